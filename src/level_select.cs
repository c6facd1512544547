using UnityEngine;

/// <summary>
/// The old level select of levels 1 to 3: level 1 is always open, level N once the pref levelN is 5.
/// </summary>
public class level_select : MonoBehaviour 
{
	public static bool level1;
	public static bool level2;
	public static bool level3;
	public GUIStyle level;

	void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width/4-(Screen.width/20), Screen.height/2-(Screen.width/20), Screen.width/10, Screen.width/10), "1", level)) 
		{
			Sec(1);
		}
		if (GUI.Button(new Rect(Screen.width/2-(Screen.width/20), Screen.height/2-(Screen.width/20), Screen.width/10, Screen.width/10), "2", level) && PlayerPrefs.GetInt("level2")==5) 
		{
			Sec(2);
		}
		if (GUI.Button(new Rect(Screen.width/4*3-(Screen.width/20), Screen.height/2-(Screen.width/20), Screen.width/10, Screen.width/10), "3", level) && PlayerPrefs.GetInt("level3")==5) 
		{
			Sec(3);
		}
	}

	void Sec(int no)
	{
		level1=(no==1);
		level2=(no==2);
		level3=(no==3);
		Application.LoadLevel("TheCity");
	}
}
