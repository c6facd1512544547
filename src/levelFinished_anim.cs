/*
 * Shows the level-end star rating. Start picks one, two or three stars from timer.timerStatic, and
 * each chosen star shrinks in from a large scale. All chosen star objects are switched on at once,
 * but each Image is enabled through onstart callbacks on this object only when its tween begins.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelFinished_anim : MonoBehaviour {

public GameObject star1;
public GameObject star2;
public GameObject star3;

public Image st_1;
public Image st_2;
public Image st_3;

public void Start (){
// The comparisons are strict: over 20 gives three stars, over 6 up to 20 gives two, and 6 or less
// gives one, so a timerStatic of 15 runs yildiz_2.
if (timer.timerStatic > 20){
yildiz_3();}
else if(timer.timerStatic > 6){
yildiz_2();}
else {
yildiz_1();}

}
public void yildiz_1 (){
			star1.SetActive(true);
			// The star's scene scale is saved as the tween target before the star is blown up to
			// 40 by 40, so the tween shrinks it back to its own size.
			Vector3 hedefOlcek = star1.transform.localScale;	//back
			star1.transform.localScale = new Vector3(40,40,1);
			


	// After the one second delay, iTween calls EnableStar1Render on this object as the tween
	// starts, which turns on st_1.
	iTween.ScaleTo (star1, iTween.Hash("scale", hedefOlcek,
											     "time", 0.4f,
												 "easetype", iTween.EaseType.easeInOutBack,
												 
												 "delay", 1.0f,
											     "onstart", "EnableStar1Render",
										         "onstarttarget", gameObject
											   ));
											   
}

public void yildiz_2 (){
			star1.SetActive(true);
			star2.SetActive(true);
			
			Vector3 hedefOlcek = star1.transform.localScale;	//back
			star1.transform.localScale = new Vector3(40,40,1);
			
			Vector3 hedefOlcek2 = star2.transform.localScale;	//back
			star2.transform.localScale = new Vector3(40,40,1);



	// With delays of 1.5 and 2.0 seconds, the second star starts half a second after the first.
	iTween.ScaleTo (star1, iTween.Hash("scale", hedefOlcek,
											     "time", 0.4f,
												 "easetype", iTween.EaseType.easeInOutBack,
												 
												 "delay", 1.5f,
											     "onstart", "EnableStar1Render",
										         "onstarttarget", gameObject
											   ));
											   
	iTween.ScaleTo (star2, iTween.Hash("scale", hedefOlcek2,
											     "time", 0.4f,
												 "easetype", iTween.EaseType.easeInOutBack,
												 
												 "delay", 2.0f,
											     "onstart", "EnableStar2Render",
										         "onstarttarget", gameObject
											   ));
}
public void yildiz_3 (){
			star1.SetActive(true);
			star2.SetActive(true);
			star3.SetActive(true);
			

			
			Vector3 hedefOlcek = star1.transform.localScale;	//back
			star1.transform.localScale = new Vector3(40,40,1);
			
			Vector3 hedefOlcek2 = star2.transform.localScale;	//back
			star2.transform.localScale = new Vector3(40,40,1);
			
			Vector3 hedefOlcek3 = star3.transform.localScale;	//back
			star3.transform.localScale = new Vector3(40,40,1);



	// Shorter 0.3 second tweens at delays of 1.0, 1.5 and 2.0 seconds reveal the three stars one
	// after another.
	iTween.ScaleTo (star1, iTween.Hash("scale", hedefOlcek,
											     "time", 0.3f,
												 "easetype", iTween.EaseType.easeInOutBack,
												 
												 "delay", 1.0f,
											     "onstart", "EnableStar1Render",
										         "onstarttarget", gameObject
											   ));
											   
	iTween.ScaleTo (star2, iTween.Hash("scale", hedefOlcek2,
											     "time", 0.3f,
												 "easetype", iTween.EaseType.easeInOutBack,
												 
												 "delay", 1.5f,
											     "onstart", "EnableStar2Render",
										         "onstarttarget", gameObject
											   ));
	
	
	iTween.ScaleTo (star3, iTween.Hash("scale", hedefOlcek3,
											     "time", 0.3f,
												 "easetype", iTween.EaseType.easeInOutBack,
												 
												 "delay", 2.0f,
											     "onstart", "EnableStar3Render",
										         "onstarttarget", gameObject
											   ));										   
											   
											   
											     
}


/// <summary>
/// These methods are called by name through the onstart strings, so renaming one means changing the
/// matching string in the hashes.
/// </summary>
public void EnableStar1Render() {
	st_1.enabled = true ;
}
public void EnableStar2Render() {
	st_1.enabled = true ;
	st_2.enabled = true ;
}
public void EnableStar3Render() {
	st_1.enabled = true ;
	st_3.enabled = true ;

}
}
