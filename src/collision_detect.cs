/*
 * Sets the shared static gameOver when this body collides with an object that has one of the
 * listed names or tags; Start clears it on each scene load.
 */
using UnityEngine;

public class collision_detect : MonoBehaviour {

	public static bool gameOver=false;



	void Start () 
	{
		gameOver=false;
	}
	




	void OnCollisionEnter(Collision col) 
	 {

		if(col.gameObject.name == "engel" ||col.gameObject.name == "engel_1" ||col.gameObject.name == "polySurface1" ||col.gameObject.name == "araba" || col.gameObject.tag=="engeller" || col.gameObject.tag=="TrafficCar")
			{
   			gameOver=true;
   			}
	 }
}
