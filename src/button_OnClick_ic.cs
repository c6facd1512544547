/*
 * Routes in-game button presses to the car. The throttle goes to CarMain.gaz or CarMain.fren
 * depending on the current gear, and the brake button sets the static frenDurumu, which Update
 * turns into CarControl.brakeInput each frame. Other buttons switch camera, light the stop object
 * of the selected car, or load scenes, including stepping the shared levels_button.level flags to
 * the next level.
 */
using UnityEngine;

public class button_OnClick_ic : MonoBehaviour 
{ 
	public GameObject vites_d;
	public GameObject vites_r;
	public GameObject stop_0;
	public GameObject stop_1;
	public GameObject stop_2;
	public GameObject stop;
	private CarMain carMain;
	protected CarControl Car;
	private bool vitesDurumu=false;
	/// <summary>
	/// Static, so it is shared by every instance; Start clears it each time a scene loads.
	/// </summary>
	public static bool frenDurumu=false;
	
	void OnEnable()
    {
      Car = GetComponent<CarControl>();
    }

	void Start()
	{
		if (PlayerPrefs.GetInt("startupCar",0)==2) 
		{
			// Picks the stop object belonging to the car saved in startupCar, so the brake buttons
			// light the right one.
			stop=stop_2;
		}
		else if (PlayerPrefs.GetInt("startupCar",0)==1)
		{
			stop=stop_1;
		}
		else 
		{
			stop=stop_0;
		}		

		vitesDurumu=false;
		frenDurumu=false;
			vites_d.SetActive(true);
			vites_r.SetActive(false);
	}
	void Update()
	{
		/*-----------------FREN---------------*/
		if(frenDurumu)
		{
			CarControl.brakeInput = 1;
		}
		else
		{
			CarControl.brakeInput = 0;
		}
	}

    public void Gaz() 
    {
		// With vitesDurumu true, which Vites_D sets, the throttle feeds CarMain.fren instead of
		// CarMain.gaz.
		if(!vitesDurumu)
			CarMain.gaz=1;
		else if(vitesDurumu==true)
			CarMain.fren=1;
   
    }
    public void Gaz_Cek() 
    {
    	// Releasing the throttle clears both inputs, whichever gear was active.
    	CarMain.gaz=0;
    	CarMain.fren=0;
    }
    public void Fren() 
    {
		frenDurumu=true;
                if(stop)
                    stop.SetActive(true);
    }
    public void Fren_Cek() 
    {
		frenDurumu=false;
                if(stop)
                    stop.SetActive(false);
   
    }
    public void Vites_D() 
    {
		vitesDurumu=true;
		vites_d.SetActive(false);
		vites_r.SetActive(true);
    }
    public void Vites_R() 
    {
		vitesDurumu=false;
		vites_d.SetActive(true);
		vites_r.SetActive(false);
    }

    public void Kamera() 
    {
    // Cycles camera 0 to 1 to 2 to 0; any other current index leaves the camera as it is.
    if(kameraSc.m_currCamera==0)
    	kameraSc.SwitchTo(1);
	else if(kameraSc.m_currCamera==1)
    	kameraSc.SwitchTo(2);
	else if(kameraSc.m_currCamera==2)
    	kameraSc.SwitchTo(0);
    }

    public void Ana_Menu() 
    {
		Application.LoadLevel("main_menu");
    }
    public void LevelSelect() 
    {
		Application.LoadLevel("level_select_new");
    }
    public void Restart() 
    {
    	Application.LoadLevel(Application.loadedLevel);
    }
    public void Next_Level() 
    {
    	// Moves the first set flag to the next level and reloads the current scene. For the last
    	// level it clears the flag and loads scene 0. If no flag is set, nothing happens.
    	for(int i=0;i<levels_button.level.Length;i++)
		{
			if(levels_button.level[i]==true)
			{
			if(i==levels_button.level.Length-1)
			{
				levels_button.level[i]=false;
				Application.LoadLevel(0);
			}
			else
			{
				levels_button.level[i]=false;
				levels_button.level[i+1]=true;
				Application.LoadLevel(Application.loadedLevel);
			}
			break;
			}
		}
	}
	/// <summary>
	/// Must be assigned in the Inspector for Kamera to work.
	/// </summary>
	public CameraControl kameraSc;
}
