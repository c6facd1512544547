using UnityEngine;
using System.Collections;

public class gameOver : MonoBehaviour {

private collision_detect col_det;
private CarExternalInput multi; // direksiyon
private timer timer; // timer

private CarMain carScript;

public GameObject gameOverObjesi;
public GameObject startapp;
public GameObject ana;

private int rastgeleSayi;



private bool watchingForCrash;


public void Start (){
// Picks 0, 1 or 2, because the upper bound is exclusive for ints; only 2 brings up startapp, so
// about one time in three.
rastgeleSayi = Random.Range(0, 3);
watchingForCrash = true;
}

public void Update (){

if (watchingForCrash){
   // Each frame starts a new coroutine until watchingForCrash goes false; that happens only after
   // a crash and after the wait.
   StartCoroutine(GameOver());
}

}

public IEnumerator GameOver (){
if (collision_detect.gameOver){
   timer.zamanDevam = false;
	CarExternalInput.wheelAngle = 0;
	// Zero throttle and brake so the car stops taking input after a crash.
	CarMain.gaz = 0;
	CarMain.fren = 0;
	
	ana.SetActive(false);
	
	if (gameOverObjesi != null){
	gameOverObjesi.SetActive(true);
	      
		if (rastgeleSayi == 2){
		yield return new WaitForSeconds (0.2f);
		startapp.SetActive(true);
		}
		
	}

	watchingForCrash = false;
}



}
}
