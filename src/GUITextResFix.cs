/*
 * Rescales a GUIText's pixel offset by width/1024 and height/768, and its font by height alone; at
 * 1080 pixels high, font size 20 becomes 28.
 */
using UnityEngine;

public class GUITextResFix : MonoBehaviour {

	void Awake(){

		Vector2 fixOffset = new Vector2(GetComponent<GUIText>().pixelOffset.x * (Screen.width/1024.0f), GetComponent<GUIText>().pixelOffset.y * (Screen.height/768.0f));
		GetComponent<GUIText>().pixelOffset = fixOffset;
		GetComponent<GUIText>().fontSize = (int)(GetComponent<GUIText>().fontSize*(Screen.height/768.0f));
	}
}
