/*
 * Unlocks the next level by writing 5 under its PlayerPrefs key once the game reaches its end
 * state with the car nearly stopped and no crash flagged. Start picks the car object from
 * CarMain.startupCar and caches its rigidbody. Update then checks the level flags on level_select
 * one by one.
 */
using UnityEngine;

public class levelFinished : MonoBehaviour {

private CarExternalInput multi; // direksiyon
private collision_detect col_det;
private timer timer; // timer
private CarMain carScript;
private EndStateControl endstate;
private level_select level_select;
private level_secimi level_secimi;
public GUIStyle level;
public GUIStyle main;
public GUIStyle restart;
public GUIStyle nextLevel;

public GUIStyle yildiz3;
public GUIStyle yildiz2;
public GUIStyle yildiz1;

public Rigidbody engineRpm;

public GameObject startapp;
private GameObject car;

public void Start (){
// If startupCar is not 0, 1 or 2, no branch matches and engineRpm keeps its Inspector value.
if (CarMain.startupCar == 0){
	car = GameObject.Find("car_0");
	engineRpm = car.rigidbody;
	}
	if (CarMain.startupCar == 1){
	car = GameObject.Find("car_1");
	engineRpm = car.rigidbody;
	}
	if (CarMain.startupCar == 2){
	car = GameObject.Find("car_2");
	engineRpm = car.rigidbody;
	}
}

public void Update (){
if(level_select.level1 && EndStateControl.EndGameState){
    // A speed below 0.1 counts as stopped, and the key is written again on every frame these
    // conditions stay true.
    if (engineRpm.velocity.magnitude  < 0.1f && !collision_detect.gameOver ){
              PlayerPrefs.SetInt("level2", 5);
	}
}
if(level_select.level2 && EndStateControl.EndGameState){
    if (engineRpm.velocity.magnitude  < 0.1f && !collision_detect.gameOver ){
              PlayerPrefs.SetInt("level3", 5);
	}
}
if(level_select.level3 && EndStateControl.EndGameState){
    if (engineRpm.velocity.magnitude  < 0.1f && !collision_detect.gameOver ){
              PlayerPrefs.SetInt("level4", 5);
	}
}


}
}
