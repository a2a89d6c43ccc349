/*
 * Turns this object every frame to face the lookAt target.
 */
using UnityEngine;

public class TravelMatchCamera : MonoBehaviour {
	
	public Transform lookAt;
	
	void Update () {
		transform.LookAt(lookAt);
	}
}
