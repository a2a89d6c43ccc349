/*
 * Moves a selection and a pointer along world X or Y by the mouse axis delta. The pointer moves by
 * the same amount divided by FieldOfView.
 */
using UnityEngine;

public class MouseLook2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void LookHorizontal(GameObject Selection3D, GameObject Puntero3D, float velocityMouse, float FieldOfView){
		// Negated X; for example, delta 2, velocity 0.5 and FieldOfView 10 move the selection by
		// -1 and the pointer by -0.1.
		Selection3D.transform.position += new Vector3(-Input.GetAxis("Mouse X") * velocityMouse, 0.0F, 0.0F);
		Puntero3D.transform.position += new Vector3(-Input.GetAxis("Mouse X") * velocityMouse / FieldOfView, 0.0F, 0.0F);
	}
	
	public void LookVertical(GameObject Selection3D, GameObject Puntero3D, float velocityMouse, float FieldOfView){
		Selection3D.transform.position += new Vector3(0.0F, Input.GetAxis("Mouse Y") * velocityMouse, 0.0F);
		Puntero3D.transform.position += new Vector3(0.0F, Input.GetAxis("Mouse Y") * velocityMouse / FieldOfView, 0.0F);
	}
}
