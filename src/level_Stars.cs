/*
 * Shows a level's saved star count, using its parent's name as the level number.
 */
using UnityEngine;
using UnityEngine.UI;

public class level_Stars : MonoBehaviour {

public Image theImage;
private string levelName;
private string lvl;
public Sprite[] starTex;
private int levelNumber;

public void Start (){

levelName = transform.parent.name;
// int.Parse throws if the parent's name is not a number.
levelNumber = int.Parse(levelName);
lvl = "levelStar_"+levelNumber;

int starCount = PlayerPrefs.GetInt(lvl, 0);
theImage.sprite = starTex[starCount];
}
}
