/*
 * Detects a finish that counts and records its star rating. Awake finds the car chosen in
 * PlayerPrefs and caches its Rigidbody, and Update calls finished until a finish counts. A finish
 * counts when EndStateControl.EndGameState is set, the car is below 0.1 speed and no crash is
 * flagged. It then swaps the game-over object for the finished panel, freezes the timer and
 * inputs, hides the controls and saves the stars.
 */
using UnityEngine;

public class levelFinished_new : MonoBehaviour {

private CarExternalInput multi; // direksiyon
private collision_detect col_det;
private CarMain carScript;
private EndStateControl endstate;

private levels_button levels_button;

private level_secimi level_secimi;


public GameObject level_finished;

public Rigidbody engineRpm;
public GameObject gameOver_objesi;

public GameObject controlCanvas;

public GameObject car;

private bool watchingForFinish;


public void Awake (){

// Any stored value other than 1 or 2, including no stored value, selects car_0.
if (PlayerPrefs.GetInt("startupCar",0) == 2){
   car = GameObject.Find("car_2");}
else if (PlayerPrefs.GetInt("startupCar",0) == 1){
   car = GameObject.Find("car_1");}
else {
   car = GameObject.Find("car_0");}
   engineRpm = car.GetComponent<Rigidbody>();
}

public void Start (){
watchingForFinish = true;
}


public void Update (){
// The result is written only once; watchingForFinish is cleared after the first finish that counts.
if (watchingForFinish){
	finished();
}
}

public void finished (){

if(EndStateControl.EndGameState){
      
    if (engineRpm.velocity.magnitude  < 0.1f && !collision_detect.gameOver ){
	    Destroy(gameOver_objesi);
	      level_finished.SetActive(true);
		 
		   
	    timer.zamanDevam = false;
	    CarExternalInput.wheelAngle = 0;
	    CarMain.gaz = 0;
	    CarMain.fren = 0;

	    controlCanvas.SetActive(false);
	      
	// Only the first true flag is used, and index i is saved as level i+1, so level[0] writes
	// levelStar_1 using the star animation's thresholds.
	for (int i = 0; i < levels_button.level.Length; i++) {
if (levels_button.level[i]){
	if (timer.timerStatic > 20){
    PlayerPrefs.SetInt("levelStar_"+(i+1), 3);
    break;
    }
    else if(timer.timerStatic > 6){
    PlayerPrefs.SetInt("levelStar_"+(i+1), 2);
    break;
    }
    else {
    PlayerPrefs.SetInt("levelStar_"+(i+1), 1);
    break;
    }
    
    }
}

	    watchingForFinish = false;
	}
}




}
}
