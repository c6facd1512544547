/*
 * Runs an OnGUI car picker that cycles three car models with arrow buttons, keeps the chosen index
 * in the startupCar preference and mirrors it into CarMain.startupCar each frame. Cars 1 and 2 are
 * locked until the preferences level15 and level35 hold 5. A locked car is still shown, but the
 * preference is not changed to it.
 */
using UnityEngine;

public class araba_degistir : MonoBehaviour 
{

	public GUIStyle sol;
	public GUIStyle sag;
	public GUIStyle play;
	public GUIStyle locked;
	public GameObject car0;
	public GameObject car1;
	public GameObject car2;
	private bool unlocked_car1;
	private bool unlocked_car2;
	private bool car_0;
	private bool car_1;
	private bool car_2;
	private int oran;


	void Start () 
	{
		// Integer division sizes the fonts from screen width, e.g. 1920 wide gives oran 80, a play
		// font of 80 and a locked font of 120.
		oran= Screen.width/24;
		play.fontSize= oran;
		locked.fontSize=(int)(oran*1.5f);
		// Each time the scene starts, the selection is reset to car 0, so the preference only
		// moves away from 0 once an unlocked car is chosen.
		PlayerPrefs.SetInt("startupCar",0);
		car0.SetActive(true);
		car1.SetActive(false);
		car2.SetActive(false);
		car_0=true;
		car_1=false;
		car_2=false;
		unlocked_car1=false;
		unlocked_car2=false;
		// Only the exact stored value 5 unlocks a car; a missing key reads as 0 and keeps it
		// locked.
		if(PlayerPrefs.GetInt("level15")==5)
		{
			unlocked_car1=true;
		}
		if(PlayerPrefs.GetInt("level35")==5)
		{
			unlocked_car2=true;
		}
	}
	





	void Update () 
 
	
	 {
 		// Copies the stored choice into CarMain.startupCar every frame. Values 1 and 2 are only
 		// written when the car is unlocked, so those branches also mark it unlocked.
 		if(PlayerPrefs.GetInt("startupCar")==0)
			{
				CarMain.startupCar=0;
			}	
 		if(PlayerPrefs.GetInt("startupCar")==1)
			{
				CarMain.startupCar=1;
				unlocked_car1=true;
				
			}	
 		if(PlayerPrefs.GetInt("startupCar")==2)
			{
				CarMain.startupCar=2;
				unlocked_car2=true;
			}	
	}
	


	void OnGUI()
	{
		// Positions and sizes scale with the screen, e.g. at 1920x1080 this button is at about
		// (1587, 900) and is 248 by 160.
		if (GUI.Button(new Rect(Screen.width/1.21f, Screen.height/1.2f, Screen.width/7.74f, Screen.width/12), "Play", play)) 
		{
        	Application.LoadLevel("level_select");
		}

		if (GUI.Button(new Rect(Screen.width/22.22f, Screen.height/1.2f, Screen.width/7.74f, Screen.width/12), "Back", play)) 
		{
        	Application.LoadLevel("main_menu");
		}		
	
	    // The left arrow steps the shown car 0 to 2, 2 to 1 and 1 to 0, tracked by the
	    // car_0/car_1/car_2 flags, of which only one is true.
	    if(GUI.Button(new Rect(Screen.width/2-(Screen.width/3)-(Screen.width/10), Screen.height/2-(Screen.width/20), Screen.width/10, Screen.width/10), "",sol) )
	    {
			Debug.Log("sol");

	    		if(car_0)
	    		{
    			// The preference changes only if the target car is unlocked. Otherwise the locked
    			// car is displayed while the last unlocked choice stays stored for Play.
    			if(PlayerPrefs.GetInt("level35")==5)
	    			{
			    		PlayerPrefs.SetInt("startupCar",2);	
			    		unlocked_car2=true;
			    		
			    	}
			    	else
			    	{
			    	
			    		unlocked_car2=false;
			    	}	
	    			car0.SetActive(false);
					car1.SetActive(false);
					car2.SetActive(true);
					car_0=false;
					car_2=true;

	    		}
	    		else
	    		if(car_1)
	    		{

		    		PlayerPrefs.SetInt("startupCar",0);
					car0.SetActive(true);
					car1.SetActive(false);
					car2.SetActive(false);

					car_1=false;
					car_0=true;
	    		}
	    		else		    		
	    		if(car_2)
	    		{
    				if(PlayerPrefs.GetInt("level15")==5)
	    			{
			    		PlayerPrefs.SetInt("startupCar",1);	
			    		unlocked_car1=true;	    			
			    	}
			    	else
			    	{
			    		unlocked_car1=false;
			    		// Drawn inside the click branch, this box appears only during the frame
			    		// the click is handled; the lasting notice comes from the checks at the
			    		// end of OnGUI.
			    		GUI.Box(new Rect(Screen.width/2-Screen.width/20,Screen.height/2-(Screen.height/15), Screen.width/10,Screen.height/7.5f), "Unlock 15 Levels", locked);			    	
			    	}


	    			car0.SetActive(false);
					car1.SetActive(true);
					car2.SetActive(false);
					car_2=false;
					car_1=true;
	    		}
	    }
			// The right arrow steps the shown car the other way: 0 to 1, 1 to 2 and 2 to 0.
			if(GUI.Button(new Rect(Screen.width/2+(Screen.width/3), Screen.height/2-(Screen.width/20), Screen.width/10, Screen.width/10), "",sag) )
	    	{	
	    		Debug.Log("sag");
	    		if(car_0)
	    		{
	    			Debug.Log("kilitli 15 ");
    				if(PlayerPrefs.GetInt("level15")==5)
	    			{
			    		PlayerPrefs.SetInt("startupCar",1);	
			    		unlocked_car1=true;
			    	}
			    	else
			    	{
						unlocked_car1=false;

			    	}
	    			car0.SetActive(false);
					car1.SetActive(true);
					car2.SetActive(false);
					car_0=false;
					car_1=true;
	    		}
	    		else
	    		if(car_1)
	    		{
	    			Debug.Log("kilitli 35");
    				if(PlayerPrefs.GetInt("level35")==5)
	    			{
			    		PlayerPrefs.SetInt("startupCar",2);	
			    		unlocked_car2=true;
			    	}
			    	else
			    	{
						unlocked_car2=false;

			    	}
	    			car0.SetActive(false);
					car1.SetActive(false);
					car2.SetActive(true);
					car_1=false;
					car_2=true;
	    		}
	    		else
	    		if(car_2)
	    		{
		    		PlayerPrefs.SetInt("startupCar",0);
					car0.SetActive(true);
					car1.SetActive(false);
					car2.SetActive(false);
					car_2=false;
					car_0=true;
	    		}	    			    		
			}
		
		// Redrawn on every OnGUI pass while a locked car is displayed, so the notice stays up
		// until the player moves to another car.
		if(!unlocked_car1 && car_1)
		{
			GUI.Box(new Rect(Screen.width/2-Screen.width/20,Screen.height/2-(Screen.height/15), Screen.width/10,Screen.width/7.5f), "Unlock 15 Levels", locked);			    				
		}	
		if(!unlocked_car2 && car_2)
		{
			GUI.Box(new Rect(Screen.width/2-Screen.width/20,Screen.height/2-(Screen.height/15), Screen.width/10,Screen.width/7.5f), "Unlock 35 Levels", locked);			    				
		}
	}
}
