/*
 * Switches rendering to one camera at a time: either the main camera with the level timer running,
 * or a numbered intro camera whose CameraFSM is woken while the timer is paused.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	void Start () {
	
	}
	/// <summary>
	/// A level that holds an intro camera (a CameraFSM on "Camera"+n) starts with its fly-through.
	/// </summary>
	void OnLevelWasLoaded () {
		// FindObjectsOfTypeAll also returns inactive objects; each name must be "Camera" followed
		// by an integer, so "Camera2" gives 2, and any other name makes int.Parse throw.
		foreach (CameraFSM intro in Resources.FindObjectsOfTypeAll(typeof(CameraFSM)))
			camSwap(int.Parse(intro.name.Substring("Camera".Length)));
	}
	void Update(){
	}
	public void camSwap(int currentCam ){
		// Every tagged camera and the main one are switched off first, so only the chosen camera
		// is left rendering.
		foreach (GameObject cam in GameObject.FindGameObjectsWithTag("cam"))
			cam.GetComponent<Camera>().enabled = false;
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = false;
		
		if(currentCam == 0){
            GameObject.Find("Timer").GetComponent<LevelTimer>().setONState();
			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
		}else{
            GameObject.Find("Timer").GetComponent<LevelTimer>().setOFFState();
			Camera camera = GameObject.Find("Camera" + currentCam).GetComponent<Camera>();
			camera.enabled = true;
			camera.GetComponent<CameraFSM>().setAwakeState();
		}
	}
}
