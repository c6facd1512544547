/*
 * Start slides this object over one second to konum's local x and y, with z set to 0.
 */
using UnityEngine;

public class gameOver_anim : MonoBehaviour {

public RectTransform konum;

public void Start () {

iTween.MoveTo (gameObject, iTween.Hash("islocal", true,
											 "position", new Vector3 (konum.localPosition.x, konum.localPosition.y, 0),//back
											 "time", 1.0f
											));
}
}
