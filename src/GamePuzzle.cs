/*
 * Runs a twenty-piece puzzle on the object this script sits on, plus the menu around it. Start
 * caches scene objects and sizes by name, then Init shuffles the pieces ("Pieza1".."Pieza20") onto
 * random sites ("Sitio1".."Sitio20") and leaves GameState at disabled. Update sends control to
 * MenuInput while disabled. Otherwise it waits timeBegin seconds, then either plays the
 * finish/up/down animations, runs the shuffle (AnimateRandom), or reads play input
 * (setPositionSelection, Look_Input, Look_Piece, in that order). Other components report hovered
 * pieces and menu options through SetPiece and SetMenuOption. A placed piece decrements num_pieces
 * until the puzzle finishes.
 */
using UnityEngine;

public class GamePuzzle : MonoBehaviour {

#region Variables

	/// <summary>
	/// These references are filled in Start by GameObject.Find on scene object names, so Start must
	/// run before any other method here; an object missing from the scene leaves its field null.
	/// </summary>
	private GameObject TextStartGame;
	private GameObject TextMenu;
	private GameObject BotonExtra;
	private GameObject PunteroAzteca;
	private GameObject SelecAzteca;
	private GameObject Finish_Effect;
	private GameObject SelecMenu;

	private GameObject Picture_Select;

	/// <summary>
	/// Counts pieces not yet placed: Init resets it to 20, Look_Piece subtracts one per placement
	/// and ends the game when it reaches 0.
	/// </summary>
	private int num_pieces = 20; // number of pieces of the puzzle
	/// <summary>
	/// Gates the menu pointer and option handling in MenuInput; when false, MenuInput only
	/// re-centres the menu selection each frame.
	/// </summary>
	public bool LookMenuInput;
	
	/// <summary>
	/// Set by AnimateFinish after a completed puzzle; it switches MenuInput to the post-completion
	/// option set until option 1 or "x" clears it.
	/// </summary>
	private bool PuzzleDone;
	private bool startTextShown;
	public float VelocityStartGameText;
	private Vector3 InitStartGame;

	/// <summary>
	/// Piece number appended to "Pieza" in every lookup; SetPiece sets it and setPositionSelection
	/// clears it to 0 when the piece is nonselected.
	/// </summary>
	private int selection; // identifier of the selected piece (0 = none)
	
	/// <summary>
	/// disabled routes Update to the menu, nonplayable runs the shuffle animation, playable reads
	/// play input, outrange skips play logic, finished runs AnimateState.
	/// </summary>
	public enum StateGame{ playable, nonplayable, outrange, finished, disabled};

    public StateGame GameState { get; set; }
	
	/// <summary>
	/// deselected means a piece is hovered and can be picked up, selected means it is carried,
	/// nonselected means the hover ended and selection is about to be cleared.
	/// </summary>
	public enum StatePieces{ selected, deselected, nonselected, zoomed, placed};

    public StatePieces PieceStates { get; set; }



	public enum AnimateGame{ disabled, AnimateUP, AnimateDown, AnimateFINISH};

    public AnimateGame AnimateState { get; set; }
	
	private  int menu_option;//0 Nothing 1 Text Menu1, 2 Text Menu2, 3 Text Menu3
	private  Color Default;
	/// <summary>
	/// Only menu option 1 resets this, so both the timeBegin start delay and the timeOut shuffle
	/// limit are measured from the moment a new game is chosen.
	/// </summary>
	private double timeLastInterval =0; // time the game was started
	private  double timeNow;    // store time now
	/// <summary>
	/// Seconds after timeLastInterval that AnimateRandom waits before snapping any piece still
	/// animating to its random target.
	/// </summary>
	private  double timeOut = 6;    // interval limit
	
	 /// <summary>
	 /// Seconds during which the start text is shown and play logic is skipped.
	 /// </summary>
	 public double timeBegin;
	
	//Calendar horizontal/vertical scope
	private  float sizeCalendarX;
	/// <summary>
	/// Full collider extents; the clamps use half of each around the origin, e.g. a width of 4
	/// keeps the selection x within -2..2.
	/// </summary>
	private  float sizeCalendarY;
	
	//Aztec calendar horizontal/vertical zoom scope
	private  float sizePunteroX;
	/// <summary>
	/// Pointer bounds scaled by FieldOfView, e.g. calendar width 4 and FieldOfView 2 give 2, so the
	/// pointer x is clamped to -1..1.
	/// </summary>
	private  float sizePunteroY;
	
	//Menu horizontal/vertical zoom scope
	private  float sizeMenuX;
	private  float sizeMenuY;
	
	//menu horizontal/vertical zoom scope
	private  float sizePunteroMX;
	private  float sizePunteroMY;
	
	/// <summary>
	/// Piece position saved by zoomPieceOn so zoomPieceOff can put the piece back.
	/// </summary>
	private Vector3 t_zoomPiece;
	/// <summary>
	/// Pointer start position, restored when menu option 1 starts a new game.
	/// </summary>
	private Vector3 Center_Puntero;
	private Vector3 Center_SelectionMenu;
	public float z_zoom; 
	
	public  float  velocityRotation;
	public  float  velocityTranslation;
	public  float  velocityMouse;
	public  float  heightUP;
	/// <summary>
	/// Distance travelled in the current up or down animation; t_speed alternates between speedUP
	/// and speedDOWN as each animation ends.
	/// </summary>
	private  float t_size;
	public float speedUP;
	public float speedDOWN;
	private float t_speed;
	private  GameObject Mouse;
	
	public  float  FieldOfView;
	public  float  FieldOfViewMenu;
#endregion
#region behaviours
	// Use this for initialization
	void Start () {//it runs once at the beginning	
		PunteroAzteca = GameObject.Find("Puntero");
		// Captured before anything moves the pointer, so a new game can return it here.
		Center_Puntero =  PunteroAzteca.transform.position;
		
		//Game Objects Selection and Pointer;
		SelecAzteca = GameObject.Find("Selection");
		SelecMenu = GameObject.Find("SelectionMenu");
		Center_SelectionMenu = SelecMenu.transform.position;
		//Finish Effect
		Finish_Effect = GameObject.Find("FinishEffect");
		
		//Look at the menu, cursor disable
		PunteroAzteca.renderer.enabled=false;
		
		//Scope of horizontal/vertical Calendar
		sizeCalendarX = transform.GetComponent<Collider>().bounds.size.x;
		// Calendar extents come from the collider on this same object, in world units.
		sizeCalendarY = transform.GetComponent<Collider>().bounds.size.y;

		//Scope of Aztec calendar zoom in/out proportional to it's size 
		sizePunteroX = sizeCalendarX/FieldOfView;
		sizePunteroY = sizeCalendarY/FieldOfView;
		
		//Scope of horizontal/vertical menu
		sizeMenuX = GameObject.Find("BoxSelectionMenu").GetComponent<Collider>().bounds.size.x;
		sizeMenuY = GameObject.Find("BoxSelectionMenu").GetComponent<Collider>().bounds.size.y;

		//Scope of menu zoom in/out proportional to it's size 
		sizePunteroMX = sizeMenuX/FieldOfView;
		sizePunteroMY = sizeMenuY/FieldOfView;
		
		//Translation of the Calendar
		t_speed = speedUP;
		t_size = 0; 

		//Assign 0 to the choice of menu
		menu_option = 0;
		
		//Get Assets to be positionated
		TextMenu = GameObject.Find("MenuText");
		TextStartGame = GameObject.Find("StartGameText");
		// Update pushes the start text along z each frame during the delay, so its original
		// position is kept for Init to restore.
		InitStartGame = TextStartGame.transform.position;
		
		startTextShown = false;
		LookMenuInput=false;
		
		BotonExtra = GameObject.Find("TextDOWN");
		TextMenu.SetActiveRecursively(false);
		timeOut = 6; 
		
		Mouse = GameObject.Find("MouseLook");
		
		//Get Picture to be showed in the calendar
		Picture_Select = GameObject.Find("PictureSelect");
		Picture_Select.SetActiveRecursively(false);
		
		// Init runs last because it uses TextStartGame and InitStartGame, which are set above.
		Init();
	}
	
	//Init all variables
	void Init(){
		// Resets per-game state; called once from Start and again through InitAll whenever a new
		// game or replay is chosen.
		selection = 0;
		num_pieces = 20;
		// Targets and rotations are randomised before InitIdentity numbers each piece and calls
		// its PositionPuzzle.Init.
		RandomPiezas();
		PieceStates = StatePieces.deselected;
		// Leaving the state at disabled keeps Update in MenuInput until a menu choice starts play.
		GameState = StateGame.disabled;
		AnimateState = AnimateGame.disabled;
		TextStartGame.transform.position = new Vector3(InitStartGame.x,InitStartGame.y,InitStartGame.z);
		TextStartGame.SetActiveRecursively(false);
		InitIdentity();
		
	}
	
	//Init all scene
	void InitAll(){
		// Besides this script's own state, it resets the calendar camera, main camera, room
		// animation and wall information components found by name.
		Init();
		GameObject.Find("CameraCalendar").GetComponent<CameraCalendar>().Init();
		GameObject.Find("Main Camera").GetComponent<MainCameraCalendar>().Init();
		GameObject.Find("Sala3D").GetComponent<Sala3DAnimation>().Init();
		GameObject.Find("WallInformation").GetComponent<WallInformation>().Init();
	}
	
	// Update is called once per frame
	void Update () {
		if(GameState!=StateGame.disabled){
			// realtimeSinceStartup is unaffected by Time.timeScale, so the delays count real
			// seconds.
			timeNow = Time.realtimeSinceStartup;  //runs each frame,
			//it start the game when the calendar has been opened.
			if(timeNow > timeLastInterval + timeBegin){
				TextStartGame.SetActiveRecursively(false);
				startTextShown =false;
				
				// This if has no braces, so it governs only the switch and the following else
				// pairs with it.
				if(GameState == StateGame.finished) //if finished
				switch(AnimateState){//AnimateState state
					case AnimateGame.disabled:		break;
					case AnimateGame.AnimateUP:		AnimatePuzzleUP();	 break;
					case AnimateGame.AnimateDown:	AnimatePuzzleDOWN(); break;
					case AnimateGame.AnimateFINISH: AnimateFinish();     break;
				}
				else if(GameState !=StateGame.outrange) //if has been in zoom
				{
					// nonplayable is set by menu option 1, so every new game first animates the
					// pieces to their shuffled places.
					if(GameState ==  StateGame.nonplayable) //randomize pieces if it's necessary
					{
						AnimateRandom();
					}
					else //Look controls to move pieces
					{
						// Selection is cleaned up before input is read, and placement is checked
						// after the piece has moved this frame.
						setPositionSelection();
						Look_Input();
						Look_Piece();
					}
				}
			}else{
				//shows the start text until the waiting time has passed
				if(!startTextShown){
					startTextShown = true;
					TextStartGame.SetActiveRecursively(startTextShown);
				}
				// The step is per frame, not scaled by deltaTime, so the text speed depends on
				// frame rate.
				TextStartGame.transform.position = TextStartGame.transform.position + new Vector3(0,0,VelocityStartGameText);
			}
			
		}else{//Menu Controls
			MenuInput();
		}
	}
#endregion
#region menuControls

	//main menu options
	void MenuInput(){
		// "m" leaves for MenuState from any menu situation, first showing and unlocking the system
		// cursor.
		if (Input.GetKeyUp("m"))
		{
			Screen.showCursor = true;
			Screen.lockCursor = false;
			CoreManager.Game.SetState(typeof(MenuState));
		}
		if(LookMenuInput) {
			// After a completed puzzle the options are: 1 or "x" dismiss the completion menu, 2
			// returns to MenuState, and 3 or "c" resets the scene and raises the calendar again.
			if(PuzzleDone){
			 	// "TextDOWN", the third option, is only offered once the puzzle has been done and
			 	// is hidden again in the other branch.
			 	BotonExtra.active = true;
				if (Input.GetKeyUp("m"))
				{
					Screen.showCursor = true;
					Screen.lockCursor = false;
					CoreManager.Game.SetState(typeof(MenuState));
				}
			
				if (Input.GetKeyUp("x") || (Input.GetMouseButtonUp(0) && menu_option == 1))
				{
					PuzzleDone = false;
					Picture_Select.SetActiveRecursively(false);
					// Returning skips the pointer movement for this frame.
					return;
				}
				if (Input.GetMouseButtonUp(0) && menu_option == 2)
				{
					Screen.showCursor = true;
		   			Screen.lockCursor = false;
					CoreManager.Game.SetState(typeof(MenuState));
				}else
				if (Input.GetKeyUp("c") || (Input.GetMouseButtonUp(0) && menu_option == 3))
				{
					// InitAll reshuffles everything; finished with AnimateUP then raises the
					// calendar, and AnimatePuzzleUP hands control back to the menu state.
					InitAll();
					GameState = StateGame.finished;
					AnimateState = AnimateGame.AnimateUP;
					TextMenu.SetActiveRecursively(false);
					PunteroAzteca.renderer.enabled=false;
					setLookMenuInput(false);
					Picture_Select.SetActiveRecursively(false);
					return;
				}
			}else{
				
				BotonExtra.SetActiveRecursively(false);
				
				if (Input.GetKeyUp("m")) 
				{
					Screen.showCursor = true;
				   	Screen.lockCursor = false;
					CoreManager.Game.SetState(typeof(MenuState));
				}			
				
				// Starts a new game: the scene is reset, nonplayable runs the shuffle animation,
				// and resetting timeLastInterval restarts both the start delay and the shuffle
				// timeout.
				if (Input.GetKeyUp("x") || (Input.GetMouseButtonUp(0) && menu_option == 1))
				{ 
					InitAll();
					GameState = StateGame.nonplayable;
					timeLastInterval = Time.realtimeSinceStartup;
					TextMenu.SetActiveRecursively(false);
					PunteroAzteca.transform.position = Center_Puntero;
					PunteroAzteca.renderer.enabled=false;
					Picture_Select.SetActiveRecursively(false);
					return;
				}
				
				if (Input.GetMouseButtonUp(0) && menu_option == 2)
				{ 
		   			Screen.showCursor = true;
		   			Screen.lockCursor = false;
					CoreManager.Game.SetState(typeof(MenuState));
				}
			}			
			// The pointer is shown whenever menu input is active.
			PunteroAzteca.renderer.enabled=true;
			
			//Limits of the Focus of the pointer
			if(SelecMenu.transform.position.x<sizeMenuX/2)
			{
				// Horizontal mouse motion is negated; the selection box moves at 1/FieldOfViewMenu
				// of the pointer's rate.
				SelecMenu.transform.position +=new Vector3(-Input.GetAxis("Mouse X")*velocityMouse/FieldOfViewMenu,0,0);
				PunteroAzteca.transform.position +=new Vector3(-Input.GetAxis("Mouse X")*velocityMouse,0,0);
			}
			if(SelecMenu.transform.position.x>-sizeMenuX/2)
			{
				SelecMenu.transform.position +=new Vector3(-Input.GetAxis("Mouse X")*velocityMouse/FieldOfViewMenu,0,0);
				PunteroAzteca.transform.position +=new Vector3(-Input.GetAxis("Mouse X")*velocityMouse,0,0);
			}
			if(SelecMenu.transform.position.y<sizeMenuY/2)
			{
				SelecMenu.transform.position +=new Vector3(0, Input.GetAxis("Mouse Y")*velocityMouse/FieldOfViewMenu,0);
				PunteroAzteca.transform.position +=new Vector3(0, Input.GetAxis("Mouse Y")*velocityMouse,0);
			}
			if(SelecMenu.transform.position.y>-sizeMenuY/2)
			{
				SelecMenu.transform.position +=new Vector3(0, Input.GetAxis("Mouse Y")*velocityMouse/FieldOfViewMenu,0);
				PunteroAzteca.transform.position +=new Vector3(0, Input.GetAxis("Mouse Y")*velocityMouse,0);
			}
			
			// The checks above can step past an edge, so position is clamped afterwards; the
			// pointer gets the same half-size value as the selection box.
			if(SelecMenu.transform.position.x >sizeMenuX/2)
			{
				SelecMenu.transform.position = new Vector3(sizeMenuX/2,SelecMenu.transform.position.y,SelecMenu.transform.position.z);
				PunteroAzteca.transform.position = new Vector3(sizeMenuX/2,PunteroAzteca.transform.position.y,PunteroAzteca.transform.position.z);
			}
			else
			if (SelecMenu.transform.position.x <-sizeMenuX/2)
			{
				SelecMenu.transform.position = new Vector3(-sizeMenuX/2,SelecMenu.transform.position.y,SelecMenu.transform.position.z);
				PunteroAzteca.transform.position = new Vector3(-sizeMenuX/2,PunteroAzteca.transform.position.y,PunteroAzteca.transform.position.z);
			}
			
			if(SelecMenu.transform.position.y >sizeMenuY/2)
			{
				SelecMenu.transform.position = new Vector3(SelecMenu.transform.position.x,sizeMenuY/2,SelecMenu.transform.position.z);
				PunteroAzteca.transform.position = new Vector3(PunteroAzteca.transform.position.x,sizeMenuY/2,PunteroAzteca.transform.position.z);
			}
			else
			if (SelecMenu.transform.position.y <-sizeMenuY/2)
			{
				SelecMenu.transform.position = new Vector3(SelecMenu.transform.position.x,-sizeMenuY/2,SelecMenu.transform.position.z);
				PunteroAzteca.transform.position = new Vector3(PunteroAzteca.transform.position.x,-sizeMenuY/2,PunteroAzteca.transform.position.z);
			}
		}else{
			// While menu input is off, the selection box and both pointers are held at the menu
			// centre every frame.
			setCenterSelectionMenu();
		}
	}
	
	//controls to move pieces
	void Look_Input()
	{
		// F1 solves the puzzle outright: every piece goes to its original place and the finish
		// effect starts, the same end state that Look_Piece reaches when num_pieces hits 0.
		if(Input.GetKeyDown("f1"))//solve puzzle
		{
			PunteroAzteca.renderer.enabled = false;
			setOriginal();
			GameState = StateGame.finished;
  			AnimateState = AnimateGame.AnimateFINISH;
			Finish_Effect.GetComponent<FinishEffect>().state = FinishEffect.EffectState.start; 
			return;
		}
		else if (Input.GetKeyUp("m")) //go to menu
		{
		
			Screen.showCursor = true;
		   	Screen.lockCursor = false;
			CoreManager.Game.SetState(typeof(MenuState));
			
		}
		else if (Input.GetKeyDown("x") || Input.GetMouseButtonUp(0)) 
		{
			
			//if a piece has bee selected 
			if(selection != 0 && PieceStates != StatePieces.zoomed)
			switch(PieceStates){
					// "x" or a click toggles carrying. A selected piece is dropped and the pointer
					// reappears; a deselected piece is picked up and the pointer is hidden.
					// setPositionSelection has already cleared selection for a nonselected piece,
					// so in practice only a hovered piece is picked up.
					case StatePieces.selected:
						PieceStates = StatePieces.deselected;
						PunteroAzteca.renderer.enabled = true;
						break;
            default:
						PieceStates = StatePieces.selected;
						PunteroAzteca.renderer.enabled=false;
						break;
			}

		}
		
		//ontrols to move pieces
  	if(PieceStates == StatePieces.selected || PieceStates == StatePieces.zoomed){
		
		//if the piece is not zoomed
		if(PieceStates != StatePieces.zoomed)
		{
			//horizontal/vertical limits of the calendar
			if(SelecAzteca.transform.position.x<sizeCalendarX/2)
			{
				// The left key adds positive x, so screen left maps to +x. The piece and the
				// selection box move by velocityTranslation and the pointer by
				// velocityTranslation/FieldOfView, matching the sizePunteroX scale.
				if (Input.GetKey("left"))
				{
					GameObject.Find("Pieza"+selection).transform.position+=new Vector3(velocityTranslation, 0f, 0f);
					SelecAzteca.transform.position+=new Vector3(velocityTranslation, 0f, 0f);
					PunteroAzteca.transform.position+=new Vector3(velocityTranslation/FieldOfView,0f,0f);
				}
				// When a MouseLook component on this object is enabled, mouse motion is handed to
				// it with the same objects and FieldOfView scale, plus the selected piece number.
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookHorizontal(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
					transform.GetComponent<MouseLook>().PieceHorizontal(selection,velocityMouse);
				}
			}
			if(SelecAzteca.transform.position.x>-sizeCalendarX/2)
			{
				if (Input.GetKey("right"))
				{
				GameObject.Find("Pieza"+selection).transform.position+=new Vector3(-velocityTranslation, 0f, 0f);
					SelecAzteca.transform.position+=new Vector3(-velocityTranslation, 0f, 0f);
					PunteroAzteca.transform.position-=new Vector3(velocityTranslation/FieldOfView,0f,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookHorizontal(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
					transform.GetComponent<MouseLook>().PieceHorizontal(selection,velocityMouse);
				}
			}
			
			if(SelecAzteca.transform.position.y<sizeCalendarY/2)
			{
				if (Input.GetKey("up"))
				{
					GameObject.Find("Pieza"+selection).transform.position+=new Vector3
						(0f, velocityTranslation, 0f);
					SelecAzteca.transform.position+=new Vector3(0f, velocityTranslation, 0f);
					PunteroAzteca.transform.position+=new Vector3(0f,velocityTranslation/FieldOfView,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookVertical(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
					transform.GetComponent<MouseLook>().PieceVertical(selection,velocityMouse);
				}
			}
			
			if(SelecAzteca.transform.position.y>-sizeCalendarY/2)
			{
				if (Input.GetKey("down"))
				{
					GameObject.Find("Pieza"+selection).transform.position-=new Vector3(0f, velocityTranslation, 0f);
					SelecAzteca.transform.position-=new Vector3(0f, velocityTranslation, 0f);
					PunteroAzteca.transform.position-=new Vector3(0f,velocityTranslation/FieldOfView,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookVertical(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
					transform.GetComponent<MouseLook>().PieceVertical(selection,velocityMouse);
				}
			}
		}
		
		// Rotation keys act while a piece is selected or zoomed, turning it velocityRotation per
		// frame; a/d, w/s and q/e are opposite pairs about the y, x and z axes.
		if(Input.GetKey("a"))
			GameObject.Find("Pieza"+selection).transform.RotateAround(new Vector3(0,1,0), velocityRotation);
		
		if(Input.GetKey("d"))
			GameObject.Find("Pieza"+selection).transform.RotateAround(new Vector3(0,-1,0), velocityRotation);
		
		if(Input.GetKey("w"))
			GameObject.Find("Pieza"+selection).transform.RotateAround(new Vector3(-1,0,0), velocityRotation);
		
		if(Input.GetKey("s"))
			GameObject.Find("Pieza"+selection).transform.RotateAround(new Vector3(1,0,0), velocityRotation);
		
		if(Input.GetKey("q"))
			GameObject.Find("Pieza"+selection).transform.RotateAround(new Vector3(0,0,-1), velocityRotation);
		
		if(Input.GetKey("e"))
			GameObject.Find("Pieza"+selection).transform.RotateAround(new Vector3(0,0,1), velocityRotation);

		}
		else //controls to zoom 
		{
			//horizontal/vertical limits of the calendar
			if(SelecAzteca.transform.position.x<sizeCalendarX/2)
			{
				// In the zoomed branch only the selection box and pointer move; the piece stays
				// where zoomPieceOn put it.
				if (Input.GetKey("left"))
				{
					
					SelecAzteca.transform.position+=new Vector3(velocityTranslation, 0f, 0f);
					PunteroAzteca.transform.position+=new Vector3(velocityTranslation/FieldOfView,0f,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookHorizontal(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
				}
			}
			if(SelecAzteca.transform.position.x>-sizeCalendarX/2)
			{
				if (Input.GetKey("right"))
				{
					SelecAzteca.transform.position+=new Vector3(-velocityTranslation, 0f, 0f);
					PunteroAzteca.transform.position+=new Vector3(-velocityTranslation/FieldOfView,0f,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookHorizontal(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
				}
			}
			
			if(SelecAzteca.transform.position.y<sizeCalendarY/2)
			{
				if (Input.GetKey("up"))
				{
					SelecAzteca.transform.position+=new Vector3(0f, velocityTranslation, 0f);
					PunteroAzteca.transform.position+=new Vector3(0f,velocityTranslation/FieldOfView,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookVertical(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
				}
			}
			
			if(SelecAzteca.transform.position.y>-sizeCalendarY/2)
			{
				if (Input.GetKey("down"))
				{
					SelecAzteca.transform.position+=new Vector3(0f, -velocityTranslation, 0f);
					PunteroAzteca.transform.position+=new Vector3(0f,-velocityTranslation/FieldOfView,0f);
				}
				if(transform.GetComponent<MouseLook>().enabled)
				{
					transform.GetComponent<MouseLook>().LookVertical(SelecAzteca,PunteroAzteca,velocityMouse,FieldOfView);
				}
			}
		}

		//limits of the calendar
		if(PieceStates != StatePieces.zoomed){
		// Clamping runs after movement: the selection box goes to the calendar half-size, the
		// pointer to the pointer half-size, and the piece is pulled to the edge only when it is
		// being carried.
		if(SelecAzteca.transform.position.x > sizeCalendarX/2)
		{
			if(PieceStates == StatePieces.selected)
			GameObject.Find("Pieza"+selection).transform.position = new Vector3
				(sizeCalendarX/2,GameObject.Find("Pieza"+selection).transform.position.y,
				GameObject.Find("Pieza"+selection).transform.position.z);
			
			SelecAzteca.transform.position = new Vector3(sizeCalendarX/2,
				SelecAzteca.transform.position.y,SelecAzteca.transform.position.z);
			PunteroAzteca.transform.position = new Vector3(sizePunteroX/2,PunteroAzteca.transform.position.y,PunteroAzteca.transform.position.z);
		}else
		if (SelecAzteca.transform.position.x < -sizeCalendarX/2)
		{
			if(PieceStates == StatePieces.selected)
			GameObject.Find("Pieza"+selection).transform.position = new Vector3
				(-sizeCalendarX/2,GameObject.Find("Pieza"+selection).transform.position.y,
				GameObject.Find("Pieza"+selection).transform.position.z);
			
			if(PieceStates != StatePieces.zoomed){
				SelecAzteca.transform.position = new Vector3(-sizeCalendarX/2,
					SelecAzteca.transform.position.y,SelecAzteca.transform.position.z);
				PunteroAzteca.transform.position = new Vector3(-sizePunteroX/2,PunteroAzteca.transform.position.y,PunteroAzteca.transform.position.z);
			}
		}
		
		if(SelecAzteca.transform.position.y > sizeCalendarY/2)
		{
			if(PieceStates == StatePieces.selected)
			GameObject.Find("Pieza"+selection).transform.position = new Vector3
				(GameObject.Find("Pieza"+selection).transform.position.x,sizeCalendarY/2,
				GameObject.Find("Pieza"+selection).transform.position.z);
			
			SelecAzteca.transform.position = new Vector3(SelecAzteca.transform.position.x,
				sizeCalendarY/2,SelecAzteca.transform.position.z);
			PunteroAzteca.transform.position = new Vector3(PunteroAzteca.transform.position.x,sizePunteroY/2,PunteroAzteca.transform.position.z);
		}else
		if (SelecAzteca.transform.position.y < -sizeCalendarY/2)
		{
			if(PieceStates == StatePieces.selected)
			GameObject.Find("Pieza"+selection).transform.position = new Vector3
				(GameObject.Find("Pieza"+selection).transform.position.x,-sizeCalendarY/2,
				GameObject.Find("Pieza"+selection).transform.position.z);
			
			SelecAzteca.transform.position = new Vector3(SelecAzteca.transform.position.x,
				-sizeCalendarY/2,SelecAzteca.transform.position.z);
			PunteroAzteca.transform.position = new Vector3(PunteroAzteca.transform.position.x,-sizePunteroY/2,PunteroAzteca.transform.position.z);
		}
		}
	}
#endregion	
#region Externos
	public void ActiveMenuText(){
		TextMenu.SetActiveRecursively(true);
	}
#endregion
#region State controls
	
	// Out of range
	public void OutOfRange()
	{
		// outrange stops play input and shuffle handling in Update, but the start-delay timing
		// still runs.
		GameState = StateGame.outrange;
	}

	// Inside of range
	public void InsideRange()
	{
		// Sets playable whatever the previous state was, including nonplayable, so AnimateRandom
		// stops being called from then on.
		GameState = StateGame.playable;
	}
	
	//Randomize pieces
	void RandomPiezas()
	{
		float x, y;
		
		//Some rotation
		for(int i = 1; i <= 20; i++)
						GameObject.Find("Pieza"+i).SendMessage("RandomRotationPiece");
		
		//Some positions
		int[] original = new int[20]; //original
		int[] randomized = new int[20]; //randomized
		
		//Random position
		for(int i = 0; i< 20; i++)
			original[i]=i+1;
			
		// Builds a random permutation of 1..20. Random.Range(0,20) yields 0..19, and draws repeat
		// until an unused slot is found, which is then marked 100. For example, drawing 7 first
		// gives randomized[0] = 8 and original[7] = 100, so later passes need more draws as slots
		// run out.
		for(int i = 0; i<20; i++)
			{
				int value;
			
			while(original[(value=Random.Range(0,20))] == 100)
			{	};
			randomized[i]=original[value];
			original[value]=100;
		}
		
		//Randomize
		for(int i = 1; i<=20; i++)
		{
			// Piece i gets the x and y of site randomized[i-1] as its random target; z is not
			// passed.
			x = GameObject.Find("Sitio"+randomized[i-1]).transform.position.x;
			y = GameObject.Find("Sitio"+randomized[i-1]).transform.position.y;
			GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().setRPosition(x,y);
		}
	}

	void InitIdentity()
	{
		// Numbers each piece after RandomPiezas has set its random target, then initialises its
		// PositionPuzzle.
		for(int i = 1; i<=20; i++)
		{
			GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().setIdentify(i);
			GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().Init();
		}
	}
	
	// Select piece from zoom stage
	void setPositionSelection()
	{
		// In effect only the nonselected state clears selection. Selected, deselected and no
		// selection all leave it unchanged.
		if(selection != 0 && PieceStates != StatePieces.selected) //nonzero & different from selected 
		{
			if(PieceStates == StatePieces.deselected)
				return;
			
			//nonselecteds wont be watched
			if(PieceStates == StatePieces.nonselected)
				selection =0;
		}
	}
	
	void AnimateRandom()
	{
		
		// Called every frame while nonplayable, so each call advances every piece one step toward
		// its random position and rotation.
		for(int i = 1; i<=20; i++){
			GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().TranslateToRandom(); 
			GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().RotateToRandom();
		}
			
		// Play is assumed ready, then any piece still animating puts the state back to
		// nonplayable.
		GameState = StateGame.playable;
		
		// Check pieces locations wether now are inside the calendar
		for(int i =1 ; i<= 20; i++)
		{	if(GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().getAnimatedPiece())
				GameState = StateGame.nonplayable;
		}

		// With timeLastInterval 100 and timeOut 6, pieces still moving at 106 are snapped into
		// place. With timeBegin 3, the animation itself has only about 3 seconds, because both
		// delays share the same base time.
		if(timeNow > timeLastInterval + timeOut)// Timeout Piece Look Out Range
		{
			for(int i =1 ; i<= 20; i++)
			{
				if(GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().getAnimatedPiece())//if Translation isn't finished
				{
					GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().setPositionRandom();//setPosition
					GameObject.Find("Pieza"+i).GetComponent<PositionPuzzle>().setRotationRandom();
				}
			}

			GameState = StateGame.playable;
		}
		// The pointer appears only once the shuffle has ended, either naturally or by timeout.
		if(GameState == StateGame.playable)
			PunteroAzteca.renderer.enabled=true;
		
	}
	
	//Puzzle solved
	void setOriginal(){
		// Sends "setOriginal" to every piece; used by the F1 shortcut.
		for(int i = 1; i<=20; i++)
			GameObject.Find("Pieza"+i).SendMessage("setOriginal");
	}
#endregion
#region pieceControls
	//Set piece identified
	public void SetPiece(int identify, bool select)
	{
		// Ignored while a piece is carried, so hovering other pieces cannot change it. select
		// false gives nonselected, which setPositionSelection turns into selection 0 on the next
		// frame. select true gives deselected, ready for pickup and placement checks.
		if(PieceStates!= StatePieces.selected){
			selection = identify;
			if(!select)
				PieceStates = StatePieces.nonselected;
			else
				PieceStates = StatePieces.deselected;
		}
	}
	
	public void SetMenuOption(int ID_menu)
	{
		// menu_option is compared with mouse clicks in MenuInput. The highlight is shown and moved
		// 0.1 along -z from the chosen option's text; 0 hides it, and values outside 0..3 leave it
		// at its previous place.
		menu_option = ID_menu;
		Picture_Select.SetActiveRecursively(true);
		switch (ID_menu){
			case 0 : Picture_Select.SetActiveRecursively(false); break;
			case 1 : Picture_Select.transform.position = GameObject.Find("TextUP").transform.position-
				new Vector3(0,0,0.1f);break;
			case 2 : Picture_Select.transform.position = GameObject.Find("TextMIDDLE").transform.position-
				new Vector3(0,0,0.1f);break;
			case 3 : Picture_Select.transform.position = GameObject.Find("TextDOWN").transform.position-
				new Vector3(0,0,0.1f);break;
		}
		
	}
	
	//position puzzle with border to locate
	void Look_Piece()
	{
		// Only a hovered piece that is not carried is checked, which means after it has been
		// dropped.
		if(selection != 0 && PieceStates == StatePieces.deselected)//there is piece selected
		{
			float tolerancia = 0.2f;//distance within which the piece is located
			float x_piece = GameObject.Find("Pieza"+selection).transform.position.x;
			float y_piece = GameObject.Find("Pieza"+selection).transform.position.y;
			
			float x_posicion = GameObject.Find("Pieza"+selection).GetComponent<PositionPuzzle>().getO_PositionX();
			float y_posicion = GameObject.Find("Pieza"+selection).GetComponent<PositionPuzzle>().getO_PositionY();
			
			// The bounds are strict, 0.2 each way: with a target of (1,2), a piece at (1.15,1.9)
			// is placed, while one at x 1.2 is not.
			if( x_piece < x_posicion+tolerancia && x_piece > x_posicion-tolerancia && y_piece < y_posicion+tolerancia && y_piece > y_posicion-tolerancia)
			{
				// The piece is marked as placed and snapped exactly onto its original position.
				GameObject.Find("Pieza"+selection).GetComponent<PositionPuzzle>().setPlacedOn();
				GameObject.Find("Pieza"+selection).GetComponent<PositionPuzzle>().setOriginal();
								
				// nonselected makes setPositionSelection clear the selection on the next frame.
				PieceStates= StatePieces.nonselected;//deactivate selection
				num_pieces--;//next piece
				
				if(num_pieces==0)//no pieces, puzzle solved
				{
					GameState = StateGame.finished;
					AnimateState = AnimateGame.AnimateFINISH;
		 			Finish_Effect.GetComponent<FinishEffect>().state = FinishEffect.EffectState.start; 
					PunteroAzteca.renderer.enabled = false;
				}
			}
		}
		
	}
	
	//Activate Input Menu
	public void setLookMenuInput(bool t_menuinput)
	{
		LookMenuInput = t_menuinput;
	}
	
	//Set menu options to center
	public void setCenterSelectionMenu()
	{
		// The menu selection box takes the stored centre; the pointer and the calendar selection
		// keep their own z and take only its x and y.
		SelecMenu.transform.position = Center_SelectionMenu;
		PunteroAzteca.transform.position = new Vector3(Center_SelectionMenu.x,Center_SelectionMenu.y,PunteroAzteca.transform.position.z);
		SelecAzteca.transform.position = new Vector3(Center_SelectionMenu.x,Center_SelectionMenu.y,SelecAzteca.transform.position.z);
	}
	
	//Zoom to the piece selected
	void zoomPieceOn()
	{
		// The position is saved before the piece is moved to (0,0,z_zoom), and zoomPieceOff
		// restores it and returns to selected.
		t_zoomPiece = GameObject.Find("Pieza"+selection).transform.position;
		
		GameObject.Find("Pieza"+selection).transform.position = new Vector3(0,0,z_zoom);
		PieceStates = StatePieces.zoomed;
	}
	
	//Stop to zoom in the piece selected
	void zoomPieceOff()
	{
		GameObject.Find("Pieza"+selection).transform.position = t_zoomPiece;
		PieceStates = StatePieces.selected;
		
	}
#endregion
#region Animations
	//Animation UP
	void AnimatePuzzleUP()
	{
		// Raises this object by t_speed per frame until t_size reaches heightUP, e.g. heightUP 5
		// and t_speed 0.5 take 10 frames. If heightUP is not a multiple of t_speed, the last step
		// overshoots.
		if(t_size < heightUP)
		{
			transform.position += new Vector3(0,t_speed,0);
			t_size+=t_speed;	
		}else{//animation has finished
			// The end of the rise resets the counter, sets the speed for the next descent,
			// notifies CameraCalendar with "SetAnimate" and hands control back to the menu state.
			t_size = 0;
			t_speed = speedDOWN;
			GameObject.Find("CameraCalendar").SendMessage("SetAnimate");
			GameState = StateGame.disabled;
			AnimateState = AnimateGame.disabled;
		}
	}
	
	//Animation DOWN
	public void AnimatePuzzleDOWN()
	{
		// Uses whatever t_speed the rise left, which is speedDOWN.
		if(t_size < heightUP)
		{
			transform.position -= new Vector3(0,t_speed,0);
			t_size+=t_speed;	
		}else{//animation has finished
			// The object is snapped to the origin instead of being trusted to land there, and then
			// the menu is shown, enabled and centred.
			transform.position = new Vector3(0,0,0);
			t_size = 0;
			t_speed = speedUP;
			GameState = StateGame.disabled;
			AnimateState = AnimateGame.disabled;
			TextMenu.SetActiveRecursively(true);
			setLookMenuInput(true);
			setCenterSelectionMenu();
		}
	}
	
	void AnimateFinish()
	{
		// Waits on the FinishEffect state each frame. Once it reports finished, the calendar
		// starts rising, and PuzzleDone makes the menu offer the completion options.
		if(Finish_Effect.GetComponent<FinishEffect>().state == FinishEffect.EffectState.finished){
			AnimateState = AnimateGame.AnimateUP;
			setLookMenuInput(false);
			PuzzleDone = true;
		}
	}
#endregion
}
