using UnityEngine;

/// <summary>
/// Loops the fly animation every frame.
/// </summary>
public class EagleTest : MonoBehaviour {

	public EagleTest () {
	
	}
	
	// Update is called once per frame
	public void Update () {
		// CrossFade to a clip that is already playing keeps it running.
		animation.CrossFade ("fly");
	}
}
