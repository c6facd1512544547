/*
 * Each frame, checks whether the car picked by CarMain.startupCar sits within degree of the object
 * named Finish_2 on both the X and Z axes, and writes the result to the shared static
 * EndGameState; Start must find both objects first.
 */
using UnityEngine;

[System.Serializable]
public class EndStateControl : MonoBehaviour
{
	public float deltaX;
	public float deltaZ;
	public GameObject car;
	public GameObject finish;
	public static bool EndGameState;
	public float degree = 0.8f;

	void Start()
	{
		if(CarMain.startupCar==0)
			car = GameObject.Find("car_0");
		if(CarMain.startupCar==1)
			car = GameObject.Find("car_1");
		if(CarMain.startupCar==2)
			car = GameObject.Find("car_2");
		EndGameState = false;
		finish = GameObject.Find("Finish_2");
	}	

	void Update()
	{
		FinishControl();
	}
	
	public void FinishControl()
	{
		deltaX = Mathf.Abs(car.transform.position.x - finish.transform.position.x);
		deltaZ = Mathf.Abs(car.transform.position.z - finish.transform.position.z);
		if(deltaX < degree && deltaZ < degree)
		{
			EndGameState = true;
		}
		else
		{
			EndGameState = false;
		}
	}
}
