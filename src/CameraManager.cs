using UnityEngine;

public class CameraManager : MonoBehaviour {

	void Start () {
	
	}
	/// <summary>
	/// A level that holds an intro camera (a CameraFSM on "Camera"+n) starts with its fly-through.
	/// </summary>
	void OnLevelWasLoaded () {
		foreach (CameraFSM intro in Resources.FindObjectsOfTypeAll(typeof(CameraFSM)))
			camSwap(int.Parse(intro.name.Substring("Camera".Length)));
	}
	void Update(){
	}
	/// <summary>
	/// Every "cam"-tagged camera and the main camera are disabled before one is enabled. 0 resumes
	/// the timer on the main camera. Any other n pauses the timer and wakes "Camera"+n (3 gives
	/// "Camera3"), which needs a CameraFSM.
	/// </summary>
	public void camSwap(int currentCam ){
		GameObject [] cameras;
		cameras = GameObject.FindGameObjectsWithTag("cam");
		foreach (GameObject cam in cameras)
		{
			Camera camTemp = cam.GetComponent<Camera>();
			camTemp.enabled = false;
		}
		Camera MainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		MainCamera.enabled = false;
		
		if(currentCam == 0){
            GameObject.Find("Timer").GetComponent<LevelTimer>().setONState();
			string nextCam = "MainCamera";
			Camera camera2 = GameObject.FindGameObjectWithTag(nextCam).GetComponent<Camera>();
			camera2.enabled= true;
		}else{
            GameObject.Find("Timer").GetComponent<LevelTimer>().setOFFState();
			string nextCam = "Camera"+ currentCam;
			Camera camera2 = GameObject.Find(nextCam).GetComponent<Camera>();
			camera2.enabled= true;
			camera2.gameObject.GetComponent<CameraFSM>().setAwakeState();
		}
	}
}
