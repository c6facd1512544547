/*
 * Only a static float, wheelAngle, shared by every instance.
 */
using UnityEngine;

public class CarExternalInput : MonoBehaviour
{
	public static float wheelAngle; // direksiyon
}
