using UnityEngine;

/// <summary>
/// Travel match camera.
/// </summary>
public class TravelMatchCamera : MonoBehaviour {
	
	public Transform lookAt;
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
		// Turns toward lookAt every frame; only rotation changes, never position.
		transform.LookAt(lookAt);
	}
}
