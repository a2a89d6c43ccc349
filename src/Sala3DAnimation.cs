/*
 * Drives the room's legacy Animation clips and the frames and mural texts tied to them as a state
 * machine that Update steps each frame. Other scripts set state to animate with a step. Load and
 * PanelIN start a clip and switch to enable, where EnableSala3D waits for the clip to end before
 * telling the Main Camera to zoom. PanelOUT hides the frame given by CameraCalendar's position and
 * plays its clip, and TextMural then shows a text. setPanelAnimate must run before panel steps,
 * because its value names the clips.
 */
using UnityEngine;

public class Sala3DAnimation : MonoBehaviour {
	//Import gameobjects for frameworks and text
	private GameObject Frame1, Frame2, Frame3, Frame4, Frame5, FrameWork;
	private GameObject TextMural1, TextMural2, TextMural3, TextMural4, TextMural5, TextMural6, TextMurals;
	
	/// <summary>
	/// disable idles, animate runs the step in animate, and enable polls the playing clip.
	/// </summary>
	public enum StateSala3D{
		disable,
		animate,
		enable,
	};
	
	public enum AnimateSala3D{
		disable,
		Load,
		PanelIN,
		PanelOUT,
		Zoom,
		TextMural,
	};
	
    public StateSala3D state;
	public AnimateSala3D animate;
	/// <summary>
	/// Panel number 1 to 5 used to build clip names such as panel3IN and to pick frames and texts.
	/// </summary>
	private int panelAnimate;
	/// <summary>
	/// Lets LoadAnimation play the load clip only once until Init clears it.
	/// </summary>
	private bool wakeup;
	
	// Use this for initialization
	void Start () {
		Frame1 = GameObject.Find("Frame1");
		Frame2 = GameObject.Find("Frame2");
		Frame3 = GameObject.Find("Frame3");
		Frame4 = GameObject.Find("Frame4");
		Frame5 = GameObject.Find("Frame5");
		FrameWork = GameObject.Find("FrameWorks");
		
		TextMural1 = GameObject.Find("TextMural1");
		TextMural2 = GameObject.Find("TextMural2");
		TextMural3 = GameObject.Find("TextMural3");
		TextMural4 = GameObject.Find("TextMural4");
		TextMural5 = GameObject.Find("TextMural5");
		TextMural6 = GameObject.Find("TextMural6");
		TextMurals = GameObject.Find("TextMurals");
		
		Init ();
	}
	
	/// <summary>
	/// Hides the frame and text groups recursively and idles the machine.
	/// </summary>
	public void Init(){
		FrameWork.SetActiveRecursively(false);
		TextMurals.SetActiveRecursively(false);
		state = StateSala3D.disable;
		animate = AnimateSala3D.disable;
		wakeup = false;
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		
			case Sala3DAnimation.StateSala3D.disable:
				break;
			
			case Sala3DAnimation.StateSala3D.animate:
				if(animate == AnimateSala3D.Load){
					LoadAnimation();
				}
				if(animate == AnimateSala3D.PanelIN){
					PanelIN();
				}
				if(animate == AnimateSala3D.PanelOUT){
					PanelOUT();
				}
				if(animate == AnimateSala3D.TextMural){
					TextMuralAnimation();
				}
				break;
				
			case Sala3DAnimation.StateSala3D.enable:
				EnableSala3D();
				break;
		
		}
	}
	
	/// <summary>
	/// Waits for the clip to end, then shows the text for panelAnimate if it is hidden. It idles
	/// the machine even when panelAnimate matches no case.
	/// </summary>
	public void TextMuralAnimation(){
		if(!animation.isPlaying){
			switch(panelAnimate){
			
					case 1:
						if(!TextMural1.active){
							ActivateMuralText(1);
						}
						break;
						
					case 2:
						if(!TextMural2.active){
							ActivateMuralText(2);
						}
						break;
						
					case 3:
						if(!TextMural3.active){
							ActivateMuralText(3);
						}
						break;
						
					case 4:
						if(!TextMural4.active){
							ActivateMuralText(4);
						}
						break;
						
					case 5:
						if(!TextMural5.active){
							ActivateMuralText(5);
						}
						break;
			}
			
			state = Sala3DAnimation.StateSala3D.disable;
			animate = Sala3DAnimation.AnimateSala3D.disable;
		}
	}
	
	/// <summary>
	/// After PanelIN's clip ends, it shows the frame and wall section and starts the camera zoom
	/// in. Clearing animate makes later frames do nothing. With PanelOUT it sets zoom out and
	/// leaves animate unchanged.
	/// </summary>
	public void EnableSala3D(){
		if(!animation.isPlaying){
			if(animate == AnimateSala3D.PanelIN){
				//Apparently the animation is done, Camera zoomIN on wall, active framework and wall name
				ActivateFrameWork(panelAnimate);
				GameObject.Find("WallInformation").GetComponent<WallInformation>().ActivateSection(panelAnimate);
				GameObject.Find("Main Camera").GetComponent<MainCameraCalendar>().state = MainCameraCalendar.StateMainCamera.animate;
				GameObject.Find("Main Camera").GetComponent<MainCameraCalendar>().animate = MainCameraCalendar.AnimateMainCamera.ZoomIn;
				animate = Sala3DAnimation.AnimateSala3D.disable;
			}
			if(animate == AnimateSala3D.PanelOUT){
				//Apparently the animation is done, Camera zoomOut on wall
				GameObject.Find("Main Camera").GetComponent<MainCameraCalendar>().state = MainCameraCalendar.StateMainCamera.animate;
				GameObject.Find("Main Camera").GetComponent<MainCameraCalendar>().animate = MainCameraCalendar.AnimateMainCamera.ZoomOut;
			}
		}
	}
	
	/// <summary>
	/// Lights LightSala3D2 and moves to enable with animate cleared, so EnableSala3D idles until a
	/// panel step is set.
	/// </summary>
	public void LoadAnimation(){
		if(!wakeup){
			animation.Play("load");
			GameObject.Find("LightSala3D2").GetComponent<LightSala3D>().state = LightSala3D.StateIlum.enable;
			state = Sala3DAnimation.StateSala3D.enable;
			animate = Sala3DAnimation.AnimateSala3D.disable;
			wakeup = true;
		}
	}
	
	//Send the id of the panel to all the animations of the wall and make
	public void setPanelAnimate(int panel){
		panelAnimate = panel;
	}
	
	/// <summary>
	/// Switching to enable at once means the clip starts only once; for example, panelAnimate 2
	/// plays panel2IN.
	/// </summary>
	public void PanelIN(){
		animation.Play("panel" + panelAnimate + "IN");
		state = Sala3DAnimation.StateSala3D.enable;
	}
	
	/// <summary>
	/// Hides the frame for CameraCalendar's ID_3DPosition rather than panelAnimate, then moves to
	/// TextMural so the text appears after the out clip.
	/// </summary>
	public void PanelOUT(){
		DeactivateFrameWork(GameObject.Find("CameraCalendar").GetComponent<CameraCalendar>().ID_3DPosition);
		animation.Play("panel" + panelAnimate + "OUT");
		state = Sala3DAnimation.StateSala3D.animate;
		animate = Sala3DAnimation.AnimateSala3D.TextMural;
	}
	
	/// <summary>
	/// Values outside 1 to 5 change nothing, here and in DeactivateFrameWork.
	/// </summary>
	private void ActivateFrameWork(int frame){
		switch(frame){
		
			case 1:
				Frame1.SetActiveRecursively(true);
				break;
		
				case 2:
					Frame2.SetActiveRecursively(true);
					break;
		
					case 3:
						Frame3.SetActiveRecursively(true);
						break;
		
						case 4:
							Frame4.SetActiveRecursively(true);
							break;
		
							case 5:
								Frame5.SetActiveRecursively(true);
								break;
		}
	}
	
	private void DeactivateFrameWork(int frame){
		switch(frame){
		
			case 1:
				Frame1.SetActiveRecursively(false);
				break;
		
				case 2:
					Frame2.SetActiveRecursively(false);
					break;
		
					case 3:
						Frame3.SetActiveRecursively(false);
						break;
		
						case 4:
							Frame4.SetActiveRecursively(false);
							break;
		
							case 5:
								Frame5.SetActiveRecursively(false);
								break;
		}
	}
	
	/// <summary>
	/// Accepts 1 to 6, one more than the frame methods; other values do nothing.
	/// </summary>
	public void ActivateMuralText(int mural){
		switch(mural){
		
			case 1:
				TextMural1.SetActiveRecursively(true);
				break;
		
				case 2:
					TextMural2.SetActiveRecursively(true);
					break;
		
					case 3:
						TextMural3.SetActiveRecursively(true);
						break;
		
						case 4:
							TextMural4.SetActiveRecursively(true);
							break;
		
							case 5:
								TextMural5.SetActiveRecursively(true);
								break;
								
									case 6:
										TextMural6.SetActiveRecursively(true);
										break;
		}
	}
	
	public void DeactivateMuralText(int mural){
		switch(mural){
		
			case 1:
				TextMural1.SetActiveRecursively(false);
				break;
		
				case 2:
					TextMural2.SetActiveRecursively(false);
					break;
		
					case 3:
						TextMural3.SetActiveRecursively(false);
						break;
		
						case 4:
							TextMural4.SetActiveRecursively(false);
							break;
		
							case 5:
								TextMural5.SetActiveRecursively(false);
								break;
								
								case 6:
									TextMural6.SetActiveRecursively(false);
									break;
		}
	}
}
