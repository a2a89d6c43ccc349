/*
 * Rescales a GUITexture's pixel inset from a 1024x768 layout to the current screen size when the
 * object wakes.
 */
using UnityEngine;

public class GUITextureResFix : MonoBehaviour {

	void Awake(){

		Rect fixInset = new Rect(GetComponent<GUITexture>().pixelInset.x * (Screen.width/1024.0f),
			                     GetComponent<GUITexture>().pixelInset.y * (Screen.height/768.0f),
			                     GetComponent<GUITexture>().pixelInset.width * (Screen.width/1024.0f),
			                     GetComponent<GUITexture>().pixelInset.height * (Screen.height/768.0f));
		// Zero position and scale anchor the texture at the screen's bottom-left and leave its
		// size to the inset alone.
		transform.position = Vector3.zero;
		transform.localScale = Vector3.zero;
		GetComponent<GUITexture>().pixelInset = fixInset;
	}
}
