/*
 * Escape steps back one screen: TheCity goes to level_select, level_select goes to main_menu, and
 * main_menu quits the application.
 */
using UnityEngine;

public class backPress : MonoBehaviour {


public void Update() {
if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName == "TheCity"){
Application.LoadLevel("level_select");
}
if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName == "main_menu"){
Application.Quit();
}
if (Input.GetKeyDown(KeyCode.Escape) && Application.loadedLevelName == "level_select"){
Application.LoadLevel("main_menu");
}


}
}
