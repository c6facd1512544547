using UnityEngine;

/// <summary>
/// Holds the car in play and its throttle: gaz drives forward, fren in reverse. Awake takes the
/// car stored by the main menu and leaves only that one active.
/// </summary>
public class CarMain : MonoBehaviour
{
	public static int startupCar;
	public static float gaz;
	public static float fren;

	void Awake()
	{
		startupCar = PlayerPrefs.GetInt("startupCar",0);
		for(int i=0;i<3;i++)
		{
			GameObject car = GameObject.Find("car_"+i);
			if(car && i!=startupCar)
				car.SetActive(false);
		}
	}
}
