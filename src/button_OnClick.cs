/*
 * Drives a menu scene with two views: a main view and a car-selection view that iTween slides into
 * place. While selection mode is on, Sag and Sol move the sayi index around three cars, and Update
 * shows that car and a lock overlay based on level-star preferences. Select saves sayi as
 * startupCar, and Car_Select_Back rebuilds the preview from that saved value. Other buttons load
 * scenes, open stored addresses or quit.
 */
using UnityEngine;
using UnityEngine.UI;
public class button_OnClick : MonoBehaviour 
{ 
	private string face="https://www.facebook.com/examplestudio.realcarparking";
	private string more="https://play.google.com/store/apps/developer?id=Example+Studio";
	private string rate="market://details?id=com.examplestudio.citycarparking2";
	private string reklam="market://details?id=com.examplestudio.schoolofdriving";
	private bool car_select;
	public GameObject car_0;
	public GameObject car_1;
	public GameObject car_2;
	public GameObject kamera;
	public GameObject ana;
	public GameObject reklam_obje;
	public GameObject car_menu;
	public GameObject s_lock;
	public RectTransform alt;
	public RectTransform orta;
	public RectTransform car_sag;
	public RectTransform car_orta;
	public RectTransform reklam_ust;
	public RectTransform reklam_orta;
	public Text yazi;
	/// <summary>
	/// Index, 0 to 2, of the car previewed in selection mode; Sag and Sol wrap it.
	/// </summary>
	private int sayi;

	void Start()
	{
		// Any stored value other than 1 or 2, including a missing key, falls through to car 0.
		if (PlayerPrefs.GetInt("startupCar",0)==2) 
		{
			car_0.SetActive (false);
			car_1.SetActive (false);
			car_2.SetActive (true);
			sayi = 2;
		}
		else if (PlayerPrefs.GetInt("startupCar",0)==1)
		{
			car_0.SetActive (false);
			car_1.SetActive (true);
			car_2.SetActive (false);
			sayi = 1;
		}
		else 
		{
			car_0.SetActive (true);
			car_1.SetActive (false);
			car_2.SetActive (false);
			sayi = 0;
		}
		car_select = false;
		
	}
	
	void Update()
	{
		// Update does nothing until Car_Select turns selection mode on, so outside it the visible
		// car stays as Start or Back_4 left it.
		if(car_select)
		{
			if (sayi == 2)
			{
				car_0.SetActive (false);
				car_1.SetActive (false);
				car_2.SetActive (true);
				
				// The car counts as unlocked once the levelStar_34 preference is nonzero; the
				// message text is only updated while it is locked.
				if (PlayerPrefs.GetInt ("levelStar_34") != 0)
				{
					s_lock.SetActive (false);
				}
				else
				{
					s_lock.SetActive (true);
					yazi.text = "Complete 35 Levels To Unlock";
				}
			}
			else if (sayi == 1)
			{
				car_0.SetActive (false);
				car_1.SetActive (true);
				car_2.SetActive (false);
				if (PlayerPrefs.GetInt ("levelStar_14") != 0)
				{
					s_lock.SetActive (false);
				}
				else
				{
					s_lock.SetActive (true);
					yazi.text = "Complete 15 Levels To Unlock";
				}
			}
			else
			{
				car_0.SetActive (true);
				car_1.SetActive (false);
				car_2.SetActive (false);
				// Car 0 never shows the lock overlay.
				s_lock.SetActive (false);
			}
		}
	}
	
    public void Sag() 
    {
    	// Wraps forward, e.g. 2 becomes 3 and is reset to 0.
    	sayi+=1;
    	
    	
		if (sayi>2)
		{
			sayi=0;
		}
    }
    public void Sol() 
    {
    	sayi-=1;
		
		if (sayi<0)
		{
			sayi=2;
		}
    }
    public void Car_Select() 
    {
		// Each tween lasts 1 second. The camera turns to Y -12 and the panels move to the local
		// X/Y positions of the anchor rects, with Z set to 0.
		iTween.RotateTo (kamera, new Vector3 (11.5f, -12, 0), 1f);
		iTween.MoveTo ( reklam_obje, iTween.Hash ("islocal",true, "position",new Vector3(reklam_ust.localPosition.x,reklam_ust.localPosition.y,0), "time",1f ));
		iTween.MoveTo ( ana, iTween.Hash ("islocal",true, "position",new Vector3(alt.localPosition.x,alt.localPosition.y,0), "time",1f ));
		iTween.MoveTo ( car_menu, iTween.Hash ("islocal",true, "position",new Vector3(car_orta.localPosition.x,car_orta.localPosition.y,0), "time",1f ));
		// Set after the tweens start, so Update begins driving the preview at once.
		car_select=true;
    }
    public void Car_Select_Back() 
    {
		iTween.RotateTo (kamera, new Vector3 (11.5f, 0, 0), 1f);
		iTween.MoveTo ( reklam_obje, iTween.Hash ("islocal",true, "position",new Vector3(reklam_orta.localPosition.x,reklam_orta.localPosition.y,0), "time",1f ));
		iTween.MoveTo ( ana, iTween.Hash ("islocal",true, "position",new Vector3(orta.localPosition.x,orta.localPosition.y,0), "time",1f ));
		iTween.MoveTo ( car_menu, iTween.Hash ("islocal",true, "position",new Vector3(car_sag.localPosition.x,car_sag.localPosition.y,0), "time",1f ));
		// Leaving selection discards any unsaved browsing: sayi and the visible car are rebuilt
		// from the saved startupCar.
		car_select=false;
		
		if (PlayerPrefs.GetInt("startupCar",0)==2) 
		{
			car_0.SetActive (false);
			car_1.SetActive (false);
			car_2.SetActive (true);
			sayi = 2;
		}
		else if (PlayerPrefs.GetInt("startupCar",0)==1)
		{
			car_0.SetActive (false);
			car_1.SetActive (true);
			car_2.SetActive (false);
			sayi = 1;
		}
		else 
		{
			car_0.SetActive (true);
			car_1.SetActive (false);
			car_2.SetActive (false);
			sayi = 0;
		}
    }
    public void Select() 
    {
    	if (sayi==2)
    	{
			car_0.SetActive (false);
			car_1.SetActive (false);
			car_2.SetActive (true);
		 	// Saves before calling Car_Select_Back, which rereads the preference, so the preview
		 	// stays on the car just chosen.
		 	PlayerPrefs.SetInt("startupCar",2);	
			Car_Select_Back();	
		}
		else if (sayi==1)
		{
			car_0.SetActive (false);
			car_1.SetActive (true);
			car_2.SetActive (false);
		 	PlayerPrefs.SetInt("startupCar",1);
			Car_Select_Back();	
		}
		else
		{
			car_0.SetActive (true);
			car_1.SetActive (false);
			car_2.SetActive (false);
		 	PlayerPrefs.SetInt("startupCar",0);
			Car_Select_Back();
		}
    }
    
    public void Play() 
    {
		Application.LoadLevel("level_select");
    }
    /// <summary>
    /// Restores only the visible model from the saved choice; sayi and selection mode are not
    /// touched.
    /// </summary>
    public void Back_4() 
    {
		if (PlayerPrefs.GetInt("startupCar",0)==2) 
		{
			car_0.SetActive (false);
			car_1.SetActive (false);
			car_2.SetActive (true);
		}
		else if (PlayerPrefs.GetInt("startupCar",0)==1)
		{
			car_0.SetActive (false);
			car_1.SetActive (true);
			car_2.SetActive (false);
		}
		else 
		{
			car_0.SetActive (true);
			car_1.SetActive (false);
			car_2.SetActive (false);
		}
				
    }
    public void Face () 
    {
		// Opens the stored address through the platform, which handles both web and market: links.
		Application.OpenURL(face);
    }
    public void Rate () 
    {
		Application.OpenURL(rate);
    }
    public void More () 
    {
		Application.OpenURL(more);
    }
    public void School () 
    {
		Application.OpenURL(reklam);
    }
    public void Exit () 
    {
		Application.Quit();
    }
    
}
