using UnityEngine;

/// <summary>
/// Shakes whichever camera is on, by a magnitude that decays over time. The offset of the last
/// frame is taken back first, so the camera does not drift.
/// </summary>
public class CameraShake : MonoBehaviour {

	public static float magnitude;
	private static CameraShake instance;
	// World units of offset for each unit of magnitude.
	public float unitsPerMagnitude = 0.02f;
	// Share of the magnitude lost per second.
	public float decay = 2f;
	private Transform shaken;
	private Vector3 offset;
	private Vector3 shakenAt;

	public static void IncreaseMagnitude(float amount) {
		magnitude += amount;
		if (instance == null)
			instance = new GameObject("CameraShake").AddComponent<CameraShake>();
	}

	void LateUpdate () {
		// A camera that another script placed this frame keeps that place as its base.
		if (shaken != null && shaken.position == shakenAt)
			shaken.position -= offset;
		shaken = null;
		offset = Vector3.zero;
		if (magnitude <= 0.01f) {
			magnitude = 0;
			return;
		}
		Camera cam = currentCamera();
		if (cam == null)
			return;
		float size = magnitude * unitsPerMagnitude;
		offset = new Vector3(Random.Range(-size, size), Random.Range(-size, size), 0);
		shaken = cam.transform;
		shaken.position += offset;
		shakenAt = shaken.position;
		magnitude -= magnitude * Mathf.Clamp01(decay * Time.deltaTime);
	}

	private Camera currentCamera() {
		Camera main = Camera.mainCamera;
		if (main != null)
			return main;
		foreach (GameObject cam in GameObject.FindGameObjectsWithTag("cam"))
			if (cam.GetComponent<Camera>().enabled)
				return cam.GetComponent<Camera>();
		return null;
	}
}
