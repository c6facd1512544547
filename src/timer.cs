using UnityEngine;

/// <summary>
/// The level's countdown: timerStatic is the seconds left, counted down while zamanDevam.
/// </summary>
public class timer : MonoBehaviour
{
	public static bool zamanDevam;
	public static float timerStatic;
	public float sure = 60;

	void Start()
	{
		timerStatic = sure;
		zamanDevam = true;
	}

	void Update()
	{
		if(zamanDevam)
		{
			timerStatic -= Time.deltaTime;
			if(timerStatic < 0)
				timerStatic = 0;
		}
	}
}
