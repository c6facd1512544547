using UnityEngine;

/// <summary>
/// The level grid: level holds one flag a level, and the raised one is the level in play.
/// </summary>
public class levels_button : MonoBehaviour
{
	public static bool[] level = new bool[35];

	/// <summary>
	/// The handler of the grid's buttons; no is the button's number, from 1.
	/// </summary>
	public void Level(int no)
	{
		for(int i=0;i<level.Length;i++)
			level[i]=false;
		level[no-1]=true;
		Application.LoadLevel("TheCity");
	}
}
