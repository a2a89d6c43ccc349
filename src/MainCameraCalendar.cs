/*
 * Moves the camera this script is on and reacts to the markers it passes through. While state is
 * animate, Update steps the camera along its local forward axis, in or out, and the Leyenda object
 * moves with it. Sala3DAnimation starts a zoom by setting state and animate. Entering a named
 * non-trigger collider hands control to CameraCalendar, lights the walls, loads the 3D room or
 * opens the doors. Reaching a 3DPosition or Zoom marker resets both fields, which ends the zoom.
 */
using UnityEngine;

public class MainCameraCalendar : MonoBehaviour {
	
	/// <summary>
	/// Only animate lets Update act on the AnimateMainCamera value; disable ignores it.
	/// </summary>
	public enum StateMainCamera{
		disable,
		animate,
	};
	
	public enum AnimateMainCamera{
		disable,
		ZoomIn,
		ZoomOut,
	};
	
	private Transform myParent = null;
    private GameObject CamCalendar = null;
	private GameObject CalendarAztec = null;
	private GameObject Sal3D = null;
	private GameObject LightOfWalls = null;
	private GameObject Leyenda2D = null;
	
    public StateMainCamera state;
	public AnimateMainCamera animate;
	public int ID_3DPosition;
	/// <summary>
	/// Distance moved per frame, so zoom speed depends on frame rate; for example, 0.05 at 60
	/// frames per second moves 3 units per second.
	/// </summary>
	public float speedZOOM;
	/// <summary>
	/// Set by ExitTheWall and cleared at a 3DPosition marker; while it is true, Zoom markers light
	/// the walls but do not snap the camera to CamWall1.
	/// </summary>
	private bool ExitWall;
	
    // Use this for initialization
    void Start () {
        // These lookups run once, so the named objects must exist when the scene starts.
        CamCalendar = GameObject.Find("CameraCalendar");
		CalendarAztec = GameObject.Find ("CalendarioAzteca");
		Sal3D = GameObject.Find ("Sala3D");
		LightOfWalls = GameObject.Find ("LightWalls");
		Leyenda2D = GameObject.Find("Leyenda");
		myParent = transform.parent;
		ExitWall = false;
		Init ();
	}
	
	/// <summary>
	/// Called from Start, so the camera begins still; calling it later stops any running zoom.
	/// </summary>
	public void Init(){
		state = StateMainCamera.disable;
		animate = AnimateMainCamera.disable;
	}
	
	/// <summary>
	/// animate holds a single value, so at most one zoom step runs per frame.
	/// </summary>
	void Update () {
		switch(state){
		
			case MainCameraCalendar.StateMainCamera.disable:
				break;
			
			case MainCameraCalendar.StateMainCamera.animate:
				if(animate == AnimateMainCamera.ZoomIn){
					ZoomIn();
				}
				if(animate == AnimateMainCamera.ZoomOut){
					ZoomOut();
				}
				break;
		
		}
	}
	
	/// <summary>
	/// OnTriggerExit passes this ID to WallInformation.DeactivateSection.
	/// </summary>
	public void setID_3DPosition(int ID){
		ID_3DPosition = ID;
	}
	
	public void ExitTheWall(){
		ExitWall = true;
	}
	
	/// <summary>
	/// Skips trigger colliders and chooses a branch by the object's name; any unlisted name does
	/// nothing.
	/// </summary>
	void OnTriggerEnter(Collider hit) {
		if(!hit.collider.isTrigger){
        	switch (hit.name) {
		        // Stops CameraCalendar and sets its speed with 'L'. The puzzle menu opens only
		        // when GamePuzzle is not already animating.
		        case "PuzzleGame2":
					CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.disable;
		            CamCalendar.GetComponent<CameraCalendar>().animate = CameraCalendar.AnimateCamera.disable;
					if(CalendarAztec.GetComponent<GamePuzzle>().AnimateState == GamePuzzle.AnimateGame.disabled){
						CalendarAztec.GetComponent<GamePuzzle>().ActiveMenuText();
						CalendarAztec.GetComponent<GamePuzzle>().LookMenuInput = true;
					}
					CamCalendar.GetComponent<CameraCalendar>().SetSpeedCAM('L');
					GameObject.Find("LightSala3D2").GetComponent<LightSala3D>().state = LightSala3D.StateIlum.disable;
		            break;
		        case "SpeedUPToCenter":
		            CamCalendar.GetComponent<CameraCalendar>().SetSpeedCAM('H');
		            break;
		        case "Animate3D":
					Sal3D.GetComponent<Sala3DAnimation>().state = Sala3DAnimation.StateSala3D.animate;
					Sal3D.GetComponent<Sala3DAnimation>().animate = Sala3DAnimation.AnimateSala3D.Load;
		            break;
				// Skipped while CameraCalendar already rotates. Otherwise it snaps both cameras
				// and places the legend, hands over to rotation, and ends the zoom. An arrival
				// during ZoomOut also restarts the Sala3D animation with whatever step it holds.
				case "3DPosition1":
				case "3DPosition2":
				case "3DPosition3":
				case "3DPosition4":
				case "3DPosition5":
					if(CamCalendar.GetComponent<CameraCalendar>().state != CameraCalendar.StateCamera.rotate){
						CamCalendar.transform.position = GameObject.Find("3DPosition").transform.position;
						transform.position = GameObject.Find (hit.name).transform.position;
						
						Leyenda2D.transform.position = transform.position;
						// Translate uses the legend's local axes, so this offset follows its
						// current rotation.
						Leyenda2D.transform.Translate(new Vector3 (0.0F, 0.1353655F, -0.52852F));
						
						CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.rotate;
						CamCalendar.GetComponent<CameraCalendar>().animate = CameraCalendar.AnimateCamera.disable;
						if(animate == MainCameraCalendar.AnimateMainCamera.ZoomOut){
							Sal3D.GetComponent<Sala3DAnimation>().state = Sala3DAnimation.StateSala3D.animate;
						}
						state = StateMainCamera.disable;
						animate = AnimateMainCamera.disable;
					}
					// Cleared even when the snap was skipped, so the next Zoom marker can snap the
					// camera again.
					ExitWall = false;
				break;
				
				case "Zoom1":
				case "Zoom2":
				case "Zoom3":
				case "Zoom4":
				case "Zoom5":
					// Walls light up on every Zoom entry, before the ExitWall check.
					LightOfWalls.GetComponent<LightWalls>().state = LightWalls.LightState.LightUp;
					if(!ExitWall){
						transform.position = GameObject.Find ("CamWall1").transform.position;
						transform.rotation = GameObject.Find ("CamWall1").transform.rotation;
						
						Leyenda2D.transform.position = transform.position;
						Leyenda2D.transform.rotation = transform.rotation;
						Leyenda2D.transform.Translate(new Vector3 (0.0F, 0.1353655F, -0.52852F));
						
						// The legend copied the rotation before this turn, so it keeps CamWall1's
						// facing while the camera turns to face the opposite way.
						transform.Rotate(0.0F,180.0F, 0.0F);
						CamCalendar.GetComponent<CameraCalendar>().state = CameraCalendar.StateCamera.select;
						GameObject.Find("BoxSelection").GetComponent<IIDPosition>().state = IIDPosition.StateIIDPosition.enable;
						state = StateMainCamera.disable;
						animate = AnimateMainCamera.disable;
					}
		        break;
				
		        case "OpenDoors":
					GameObject.Find("DoorsCalendar").GetComponent<DoorsCalendar>().OpenDoors();
		            break;
				
				// Any of the 14 wall cameras dims the walls, updates the BoxSelection position and
				// enables the IIDPosition under that wall.
				case "CamWall1":
				case "CamWall2":
				case "CamWall3":
				case "CamWall4":
				case "CamWall5":
				case "CamWall6":
				case "CamWall7":
				case "CamWall8":
				case "CamWall9":
				case "CamWall10":
				case "CamWall11":
				case "CamWall12":
				case "CamWall13":
				case "CamWall14":
					LightOfWalls.GetComponent<LightWalls>().state = LightWalls.LightState.LightDown;
					
					GameObject.Find("BoxSelection").GetComponent<IIDPosition>().GetPositionSelection();
					hit.GetComponentInChildren<IIDPosition>().state = IIDPosition.StateIIDPosition.enable;
				break;
		        default:
		            break;
			   }
		  }
    }
    
    /// <summary>
    /// Leaving a wall re-centres the selection and disables that wall's IIDPosition. The stored
    /// section is removed only while CameraCalendar is animating.
    /// </summary>
    void OnTriggerExit(Collider hit) {
		if(!hit.collider.isTrigger){
		     switch (hit.name) {
				    case "CamWall1":
					case "CamWall2":
					case "CamWall3":
					case "CamWall4":
					case "CamWall5":
					case "CamWall6":
					case "CamWall7":
					case "CamWall8":
					case "CamWall9":
					case "CamWall10":
					case "CamWall11":
					case "CamWall12":
					case "CamWall13":
					case "CamWall14":
						GameObject.Find("BoxSelection").GetComponent<IIDPosition>().CenterPositionSelection();
						hit.GetComponentInChildren<IIDPosition>().state = IIDPosition.StateIIDPosition.disable;
					
						if(CamCalendar.GetComponent<CameraCalendar>().state == CameraCalendar.StateCamera.animate){
							GameObject.Find("WallInformation").GetComponent<WallInformation>().DeactivateSection(ID_3DPosition);
						}
					break;
		     	default:
		            break;
			}
		}
    }
	
	/// <summary>
	/// Leyenda gets the same speed as the camera, so the legend keeps pace with the zoom.
	/// </summary>
	private void ZoomIn(){
		transform.Translate(Vector3.forward * speedZOOM);
		Leyenda2D.GetComponent<Leyenda>().ZoomIn(speedZOOM);
	}
	
	private void ZoomOut(){
		transform.Translate(-Vector3.forward * speedZOOM);
		Leyenda2D.GetComponent<Leyenda>().ZoomOut(speedZOOM);
	}
}
