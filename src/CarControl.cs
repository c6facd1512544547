/*
 * Each frame sets zero velocity while brakeInput is positive; otherwise it sets forward times
 * speed times (gaz minus fren).
 */
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public static float brakeInput;
	public float speed = 5;

	void Update()
	{
		if(brakeInput > 0)
			GetComponent<Rigidbody>().velocity = Vector3.zero;
		else
			GetComponent<Rigidbody>().velocity = transform.forward * speed * (CarMain.gaz - CarMain.fren);
	}
}
