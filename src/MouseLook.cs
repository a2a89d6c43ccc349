/*
 * Hides and locks the cursor on start, then gives callers methods that shift objects by this
 * frame's mouse movement times a speed. Piece methods find an object by name; look methods move a
 * selector and a pointer together.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {


    // Use this for initialization
    void Start () {
            Screen.showCursor = false;
            Screen.lockCursor = true;
    }

    // Update is called once per frame
    void Update () {
    }


    public void PieceHorizontal(int selection, float velocityMouse) { 
    GameObject.Find("Pieza"+selection).transform.position += new Vector3(-Input.GetAxis("Mouse X") * velocityMouse, 0, 0);
      
    }

    public void PieceVertical(int selection, float velocityMouse) { 
        GameObject.Find("Pieza"+selection).transform.position += new Vector3(0, Input.GetAxis("Mouse Y") * velocityMouse, 0);

    }

	public void LookHorizontal(GameObject SelecAzteca, GameObject PunteroAzteca, float velocityMouse, float FieldOfView) { 
		SelecAzteca.transform.position += new Vector3(-Input.GetAxis("Mouse X") * velocityMouse, 0, 0);
		// The pointer's step is divided by FieldOfView: speed 2, FieldOfView 4 and mouse X 1 move
		// the selector by -2 and the pointer by -0.5.
		PunteroAzteca.transform.position += new Vector3(-Input.GetAxis("Mouse X") * velocityMouse/FieldOfView, 0, 0);

    }
	public void LookVertical(GameObject SelecAzteca, GameObject PunteroAzteca, float velocityMouse, float FieldOfView) { 
		SelecAzteca.transform.position += new Vector3(0, Input.GetAxis("Mouse Y") * velocityMouse, 0);
		PunteroAzteca.transform.position += new Vector3(0, Input.GetAxis("Mouse Y") * velocityMouse/FieldOfView, 0);

    }


}
