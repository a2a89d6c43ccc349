using UnityEngine;

/// <summary>
/// Copies the camera's position once, at Start.
/// </summary>
public class CameraPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Throws if no object is named "Main Camera"; later camera moves are not followed.
		transform.position = GameObject.Find ("Main Camera").transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
