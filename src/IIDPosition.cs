/*
 * Drives one wall's selection pointer and the camera moves into and out of walls. Start caches the
 * calendar camera, the main camera and the parent transform, then Init sizes the movement limits
 * from this object's collider and disables the component. Update does nothing until state is set
 * to enable, after which Look_Input runs each frame. It first handles navigation keys and clicks,
 * which move the main camera and the Leyenda object and switch the CameraCalendar state. It then
 * moves Selection3D and Puntero3D inside the wall limits or, when Rotable, zooms and turns the
 * current 3D model; the setters must have run before that input arrives.
 */
using UnityEngine;

public class IIDPosition : MonoBehaviour {
	
	public enum StateIIDPosition {centerSelection, disable, enable};
	private GameObject CamCalendar;
	private GameObject MainCam;	
	
	public StateIIDPosition state;
	
	private int selection;	
	private string name_selection;
	
	/// <summary>
	/// Half the collider's width and height, so Selection3D is kept within the parent position plus
	/// or minus these.
	/// </summary>
	private float sizeCalendarX;
	private float sizeCalendarY;
	/// <summary>
	/// Pointer limits are the calendar half sizes divided by FieldOfView, so the pointer's range is
	/// a scaled copy of the selection's.
	/// </summary>
	private float sizePunteroX;
	private float sizePunteroY;
	public float velocityTranslation;
	public float velocityMouse;
	
	/// <summary>
	/// GetPositionSelection fills this and CenterPositionSelection applies it: the parent's x and y
	/// at the pointer's z.
	/// </summary>
	private Vector3 CenterSelection;	
	
	private Transform myParent;
	private Transform Forward;
	
	private GameObject Puntero3D;
	private GameObject Selection3D;
	
	public bool Selectable;
	public bool Rotable;
	public float ZoomMax;
	private float t_Zoom;
	public float velocityRotation;
	public float FieldOfView;
	
	// Use this for initialization
	void Start () {
		CamCalendar = GameObject.Find("CameraCalendar");
		MainCam = GameObject.Find("Main Camera");
		myParent = transform.parent;
		Init();
	}
	
	public void Init(){
		sizeCalendarX = collider.bounds.size.x/2;
		sizeCalendarY = collider.bounds.size.y/2;
		
		// A collider 4 units wide gives sizeCalendarX 2. With FieldOfView 10, sizePunteroX is 0.2,
		// matching the pointer step of velocityTranslation/FieldOfView in Look_Input.
		sizePunteroX = sizeCalendarX/FieldOfView;
		sizePunteroY = sizeCalendarY/FieldOfView;
		
		state = StateIIDPosition.disable;
		// 0 means nothing is selected, and a click acts only after setID_Picture stores a non-zero
		// ID.
		selection = 0;
	}
	
	// Update is called once per frame
	void Update () {
			
		switch(state){
		case StateIIDPosition.disable:
			
			break;
		case StateIIDPosition.enable:
			Look_Input();
			break;
		}
		
	}
	
	/// <summary>
	/// Resets the running zoom offset, so the ZoomMax limit is measured from the model's current
	/// position.
	/// </summary>
	public void InitZoom(){
		t_Zoom = 0.0f;	
	}

	public void setSelectionTHIS(GameObject Selection){		
		Selection3D = GetComponentInChildren<Selection3D>().gameObject;
	}
	
	public void setPunteroTHIS(GameObject Puntero){		
		Puntero3D = GetComponentInChildren<Puntero3D>().gameObject;
	}
	
	public void setID_Picture(int ID, string name, Transform forward){
		selection = ID;
		name_selection = name;
		Forward = forward;
	}
	
	public void GetPositionSelection(){
		CenterSelection = new Vector3(myParent.transform.position.x, myParent.transform.position.y, Puntero3D.transform.position.z);
	}
	
	public void CenterPositionSelection(){
		// Places the selection and the pointer at the same point.
		Selection3D.transform.position = CenterSelection;
		Puntero3D.transform.position = CenterSelection;
	}
	void Look_Input(){
		// Checked every frame before any other input, whatever the calendar camera's state.
		if(Input.GetKeyUp("m")){
			Screen.showCursor = true;
			Screen.lockCursor = false;
			
			CoreManager.Game.SetState(typeof(MenuState));
		}
		
		// In the select state, escape leaves the wall. In any other state, z or the right mouse
		// button moves back to the wall stored as Back.
		if(CamCalendar.GetComponent<CameraCalendar>().state == CameraCalendar.StateCamera.select){
			if(Input.GetKeyUp("escape")){			
				MainCam.transform.position = myParent.GetComponent<CamWall>().Back.position;
				MainCam.transform.rotation = myParent.GetComponent<CamWall>().Back.rotation;
				
				GameObject.Find("Leyenda").transform.position = myParent.GetComponent<CamWall>().Back.position;
				GameObject.Find("Leyenda").transform.rotation = myParent.GetComponent<CamWall>().Back.rotation;
				GameObject.Find("Leyenda").transform.Translate(new Vector3(0,0.1353655f,-0.52852f));
				
				// The camera takes Back's rotation and then turns half a turn about Y.
				MainCam.transform.Rotate(0,180,0);
				
				CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.animate;
				CamCalendar.GetComponent<CameraCalendar>().animate = CameraCalendar.AnimateCamera.ExitWall;
				
				// Disabling and returning ends Look_Input for this frame, so the later escape
				// check does not handle the same press again.
				state = StateIIDPosition.disable;
				MainCam.GetComponent<MainCameraCalendar>().ExitTheWall();
				
				return;
			}
		} else {
			if(Input.GetKeyUp("z") || Input.GetMouseButtonDown(1)){
				MainCam.transform.position = myParent.GetComponent<CamWall>().Back.position;
	
				GameObject.Find("Leyenda").transform.position = MainCam.transform.position;
				GameObject.Find("Leyenda").transform.Translate(new Vector3(0,0.1353655f,-0.52852f));
				
				// Only a Back named CamWall1 puts the calendar camera back into select.
				if(myParent.GetComponent<CamWall>().Back.name == "CamWall1"){
				   CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.select;
				}
			}
		}
		
		// Escape reaches here only when the calendar camera was not in select, since that case
		// returned above. It always goes to CamWall1.
		if(Input.GetKeyUp("escape") || Input.GetMouseButtonDown(2)){			
			MainCam.transform.position = GameObject.Find("CamWall1").transform.position;
			
			GameObject.Find("Leyenda").transform.position = MainCam.transform.position;
			GameObject.Find("Leyenda").transform.Translate(new Vector3(0,0.1353655f,-0.52852f));
			
			CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.select;
		} else if(Input.GetKeyUp("x") || Input.GetMouseButtonUp(0)){
			if(selection!=0){
				
				// The selected object is looked up by name each time, and its Identification type
				// decides the action.
				if(GameObject.Find(name_selection).GetComponent<Identification>().TypeSelection == Identification.Type.link){
			
					Debug.Log("Eres un link:"+name_selection);
				
					// Four recognised link names each open a fixed address; any other link name
					// only logs.
					if(name_selection.Equals("wordpress")){
						Application.OpenURL("http://blog.studio.example");
					} else if (name_selection.Equals("facebook")){
						Application.OpenURL("http://social.studio.example/pages/game-page");
					} else if (name_selection.Equals("vimeo")){
						Application.OpenURL("http://video.studio.example/videos");
					} else if (name_selection.Equals("youtube")){
						Application.OpenURL("http://channel.studio.example/user/studio");
					}
			
				} else {
					// Non-link selections first move the camera to Forward and switch to navigate.
					// The type checks below add to this.
					MainCam.transform.position = Forward.position;
					
					GameObject.Find("Leyenda").transform.position = MainCam.transform.position;
					GameObject.Find("Leyenda").transform.Translate(new Vector3(0,0.1353655f,-0.52852f));
					
					CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.navigate;
					CamCalendar.GetComponent<CameraCalendar>().animate = CameraCalendar.AnimateCamera.disable;
					
					if(GameObject.Find(name_selection).GetComponent<Identification>().TypeSelection==Identification.Type.picture){
						GameObject.Find("PictureView").renderer.material = GameObject.Find(name_selection).renderer.material;					
						// Marks this wall as the one that z and escape on Forward's wall return
						// to.
						GameObject.Find(Forward.name).GetComponent<CamWall>().Back = myParent.transform;
					}
					if(GameObject.Find(name_selection).GetComponent<Identification>().TypeSelection==Identification.Type.model3D){
						GameObject.Find("Models3D").GetComponent<Models3D>().Init( GameObject.Find(name_selection).GetComponent<Identification>().ID);
						GameObject.Find(Forward.name).GetComponent<CamWall>().Back = myParent.transform;
						
						// Resets zoom on the wall being entered, so the new model starts at zero
						// offset.
						GameObject.Find(Forward.name).GetComponentInChildren<IIDPosition>().InitZoom();
					}
					
					if(GameObject.Find(name_selection).GetComponent<Identification>().TypeSelection == Identification.Type.menu){
						// A menu selection replaces the move to Forward with the same exit that
						// escape uses in the select state.
						MainCam.transform.position = myParent.GetComponent<CamWall>().Back.position;
						MainCam.transform.rotation = myParent.GetComponent<CamWall>().Back.rotation;
						
						GameObject.Find("Leyenda").transform.position = myParent.GetComponent<CamWall>().Back.position;
						GameObject.Find("Leyenda").transform.rotation = myParent.GetComponent<CamWall>().Back.rotation;
						GameObject.Find("Leyenda").transform.Translate(new Vector3(0,0.1353655f,-0.52852f));
						
						MainCam.transform.Rotate(0,180,0);
						
						CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.animate;
						CamCalendar.GetComponent<CameraCalendar>().animate = CameraCalendar.AnimateCamera.ExitWall;
						
						state = StateIIDPosition.disable;
						MainCam.GetComponent<MainCameraCalendar>().ExitTheWall();
						
						return;
					}
					
					
				}
			}
		}
		
		// Each direction moves only while the selection is inside that side's limit, and mouse
		// look for an axis also runs only there. Left adds to x and right subtracts, and the
		// pointer moves FieldOfView times less.
		if(Selectable && state == StateIIDPosition.enable){		
			if(Selection3D.transform.position.x<(myParent.transform.position.x+sizeCalendarX)){
				if(Input.GetKey("left")){
					Selection3D.transform.position = Selection3D.transform.position + new Vector3(velocityTranslation, 0, 0);
					Puntero3D.transform.position = Puntero3D.transform.position + new Vector3(velocityTranslation/FieldOfView, 0, 0);
				}
			
				GetComponent<MouseLook2>().LookHorizontal(Selection3D,Puntero3D,velocityMouse,FieldOfView);
			}
		
			if(Selection3D.transform.position.x>(myParent.transform.position.x-sizeCalendarX)){
				if(Input.GetKey("right")){
					Selection3D.transform.position = Selection3D.transform.position + new Vector3(-velocityTranslation, 0, 0);
					Puntero3D.transform.position = Puntero3D.transform.position + new Vector3(-velocityTranslation/FieldOfView, 0, 0);
				}
			
				GetComponent<MouseLook2>().LookHorizontal(Selection3D, Puntero3D, velocityMouse, FieldOfView);		
			}
		
			if(Selection3D.transform.position.y<(myParent.transform.position.y+sizeCalendarY)){
				if(Input.GetKey("up")){
					Selection3D.transform.position = Selection3D.transform.position + new Vector3(0, velocityTranslation, 0);
					Puntero3D.transform.position = Puntero3D.transform.position + new Vector3(0, velocityTranslation/FieldOfView, 0);
				}
			
				GetComponent<MouseLook2>().LookVertical(Selection3D, Puntero3D, velocityMouse, FieldOfView);			
			}
		
			if(Selection3D.transform.position.y>(myParent.transform.position.y-sizeCalendarY)){
				if(Input.GetKey("down")){
					Selection3D.transform.position = Selection3D.transform.position + new Vector3(0, -velocityTranslation, 0);
					Puntero3D.transform.position = Puntero3D.transform.position + new Vector3(0, -velocityTranslation/FieldOfView, 0);
				}
			
				GetComponent<MouseLook2>().LookVertical(Selection3D, Puntero3D, velocityMouse, FieldOfView);
			
			}
			
		}
		
		if(Rotable && state == StateIIDPosition.enable){
			int j = GameObject.Find("Models3D").GetComponent<Models3D>().ID_Model3D;
			
			// t_Zoom tracks the total z offset and can pass the limit by one step. With ZoomMax 1
			// and velocityTranslation 0.3 it goes 0.3, 0.6, 0.9, 1.2 and then stops.
			if(Input.GetKey("up") && t_Zoom<ZoomMax){
				t_Zoom += velocityTranslation;
				GameObject.Find("Model"+j).transform.position = GameObject.Find("Model"+j).transform.position + new Vector3(0,0,velocityTranslation);
			}
			
			if(Input.GetKey("down") && t_Zoom>-ZoomMax){
				t_Zoom -= velocityTranslation;
				GameObject.Find("Model"+j).transform.position = GameObject.Find("Model"+j).transform.position - new Vector3(0,0,velocityTranslation);
			}
			
			// Each held key turns the model by velocityRotation per frame. Paired keys use
			// opposite axes, so they turn it opposite ways.
			if(Input.GetKey("a")){
				GameObject.Find("Model"+j).transform.RotateAround(new Vector3(0,1,0), velocityRotation);
			}
			if(Input.GetKey("d")){
				GameObject.Find("Model"+j).transform.RotateAround(new Vector3(0,-1,0), velocityRotation);
			}
			
			if(Input.GetKey("w")){
				GameObject.Find("Model"+j).transform.RotateAround(new Vector3(-1,0,0), velocityRotation);
			}
			if(Input.GetKey("s")){
				GameObject.Find("Model"+j).transform.RotateAround(new Vector3(1,0,0), velocityRotation);
			}
			
			if(Input.GetKey("q")){
				GameObject.Find("Model"+j).transform.RotateAround(new Vector3(0,0,-1), velocityRotation);
			}
			if(Input.GetKey("e")){
				GameObject.Find("Model"+j).transform.RotateAround(new Vector3(0,0,1), velocityRotation);
			}
		}
		
		// Snaps any overshoot back to the exact limit and puts the pointer at its own scaled
		// limit. With the parent at x 0, sizeCalendarX 2 and sizePunteroX 0.2, a selection at x
		// 2.1 is set to 2 and the pointer to 0.2.
		if(Selectable){			
			if(Selection3D.transform.position.x>(myParent.transform.position.x+sizeCalendarX)){			
				Selection3D.transform.position = new Vector3(myParent.transform.position.x+sizeCalendarX, Selection3D.transform.position.y, Selection3D.transform.position.z);
				Puntero3D.transform.position = new Vector3(myParent.transform.position.x+sizePunteroX, Puntero3D.transform.position.y, Puntero3D.transform.position.z);
			} else if(Selection3D.transform.position.x<(myParent.transform.position.x-sizeCalendarX)){			
				Selection3D.transform.position = new Vector3(myParent.transform.position.x-sizeCalendarX, Selection3D.transform.position.y, Selection3D.transform.position.z);
				Puntero3D.transform.position = new Vector3(myParent.transform.position.x-sizePunteroX, Puntero3D.transform.position.y, Puntero3D.transform.position.z);
			}
		
			if(Selection3D.transform.position.y>(myParent.transform.position.y+sizeCalendarY)){
				Selection3D.transform.position = new Vector3(Selection3D.transform.position.x, myParent.transform.position.y+sizeCalendarY, Selection3D.transform.position.z);
				Puntero3D.transform.position = new Vector3(Puntero3D.transform.position.x, myParent.transform.position.y+sizePunteroY, Puntero3D.transform.position.z);
			} else if(Selection3D.transform.position.y<(myParent.transform.position.y-sizeCalendarY)){
				Selection3D.transform.position = new Vector3(Selection3D.transform.position.x, myParent.transform.position.y-sizeCalendarY, Selection3D.transform.position.z);
				Puntero3D.transform.position = new Vector3(Puntero3D.transform.position.x, myParent.transform.position.y-sizePunteroY, Puntero3D.transform.position.z);
			}
		}
	}
}
