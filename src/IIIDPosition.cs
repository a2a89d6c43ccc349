/*
 * Reports a trigger zone by its ID. On enter it passes ID to both cameras and shows the matching
 * mural text unless Sala3D is animating; on exit it hides that text.
 */
using UnityEngine;

public class IIIDPosition : MonoBehaviour {

	public int ID;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider hit){
		if(GameObject.Find("Sala3D").GetComponent<Sala3DAnimation>().state != Sala3DAnimation.StateSala3D.animate){
			GameObject.Find("Sala3D").GetComponent<Sala3DAnimation>().ActivateMuralText(ID);
		}
		GameObject.Find("CameraCalendar").GetComponent<CameraCalendar>().setID_3DPosition(ID);
		GameObject.Find("Main Camera").GetComponent<MainCameraCalendar>().setID_3DPosition(ID);
	}
	
	void OnTriggerExit(Collider hit){
		GameObject.Find("Sala3D").GetComponent<Sala3DAnimation>().DeactivateMuralText(ID);
	}
}
