/*
 * Drives the shaman's legacy Animation component from the state that Shaman_Controller holds.
 * Start sets up the clips once: it adds an upper-body copy of the attack clip, sets wrap modes and
 * layers, and then stops everything. Every frame, Update copies the controller's state, falling
 * back to IDLE if there is no controller, and a switch turns that state into a clip crossfade.
 * States with no call in the switch leave the current clip playing. DetermineCurrentMoveDirection
 * reads the motor's horizontal input and, when the character is grounded, also moves the
 * controller between run and idle.
 */
using UnityEngine;


public class Shaman_Animator : MonoBehaviour {

	//States
	const Shaman_Controller.ShamanStates	IDLE_STATE 			= Shaman_Controller.ShamanStates.IDLE;
	const Shaman_Controller.ShamanStates	RUN_STATE 				= Shaman_Controller.ShamanStates.RUN;
	const Shaman_Controller.ShamanStates	JUMP_STATE 			= Shaman_Controller.ShamanStates.JUMP;
	const Shaman_Controller.ShamanStates	FALL_STATE 			= Shaman_Controller.ShamanStates.FALL;
	const Shaman_Controller.ShamanStates	DIE_STATE 				= Shaman_Controller.ShamanStates.DIE;
	const Shaman_Controller.ShamanStates	DAMAGE_STATE 		= Shaman_Controller.ShamanStates.DAMAGE;
	const Shaman_Controller.ShamanStates	SNAKE_ATTACK_STATE 	= Shaman_Controller.ShamanStates.SNAKE_ATTACK;
	const Shaman_Controller.ShamanStates	MASK_ATTACK_STATE 	= Shaman_Controller.ShamanStates.MASK_ATTACK;
	const Shaman_Controller.ShamanStates	GODMODE_STATE 	= Shaman_Controller.ShamanStates.GODMODE;
	const Shaman_Controller.ShamanStates	HOOK_INIT_STATE 	= Shaman_Controller.ShamanStates.HOOK_INIT;
	const Shaman_Controller.ShamanStates	HOOKING_STATE 	= Shaman_Controller.ShamanStates.HOOKING;
	const Shaman_Controller.ShamanStates	HOOK_IDLE_STATE 	= Shaman_Controller.ShamanStates.HOOK_IDLE;
	const Shaman_Controller.ShamanStates	HOOK_JUMP_STATE 	= Shaman_Controller.ShamanStates.HOOK_JUMP;
	const Shaman_Controller.ShamanStates	HOOK_DIE_STATE 		= Shaman_Controller.ShamanStates.HOOK_DIE;
	const Shaman_Controller.ShamanStates	HOOK_MASK_STATE 	= Shaman_Controller.ShamanStates.HOOK_MASK;
	const Shaman_Controller.ShamanStates	SNAKE_LOAD_INIT_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOAD_INIT;
	const Shaman_Controller.ShamanStates	SNAKE_LOADING_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOADING;
	const Shaman_Controller.ShamanStates	SNAKE_LOAD_IDLE_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOAD_IDLE;
	const Shaman_Controller.ShamanStates	SNAKE_LOAD_RUN_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOAD_RUN;
	const Shaman_Controller.ShamanStates	SNAKE_LOAD_JUMP_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOAD_JUMP;
	const Shaman_Controller.ShamanStates	SNAKE_LOAD_DIE_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOAD_DIE;
	const Shaman_Controller.ShamanStates	SNAKE_LOAD_MASK_STATE 	= Shaman_Controller.ShamanStates.SNAKE_LOAD_MASK;
	const Shaman_Controller.ShamanStates	SNAKE_UNLOAD_STATE 	= Shaman_Controller.ShamanStates.SNAKE_UNLOAD;
	const Shaman_Controller.ShamanStates	CREEPER_INIT_STATE 	= Shaman_Controller.ShamanStates.CREEPER_INIT;
	const Shaman_Controller.ShamanStates	CREEPER_IDLE_STATE 	= Shaman_Controller.ShamanStates.CREEPER_IDLE;
	const Shaman_Controller.ShamanStates	CREEPER_RUN_STATE 	= Shaman_Controller.ShamanStates.CREEPER_RUN;
	const Shaman_Controller.ShamanStates	CREEPER_JUMP_STATE 	= Shaman_Controller.ShamanStates.CREEPER_JUMP;
	const Shaman_Controller.ShamanStates	CREEPER_DIE_STATE 	= Shaman_Controller.ShamanStates.CREEPER_DIE;
	const Shaman_Controller.ShamanStates	CREEPER_MASK_STATE 	= Shaman_Controller.ShamanStates.CREEPER_MASK;
	const Shaman_Controller.ShamanStates	GAMEOVER_STATE 		= Shaman_Controller.ShamanStates.GAMEOVER;
	const Shaman_Controller.ShamanStates	INTRO_STATE 		= Shaman_Controller.ShamanStates.INTRO;

    public enum Direction
    {
        Stationary,
        Left,
        Right
    }

	/// <summary>
	/// Copied from Shaman_Controller every frame by DetermineCurrentState, so any value set from
	/// outside is overwritten on the next Update.
	/// </summary>
	public Shaman_Controller.ShamanStates state; // public for debug
	
	/// <summary>
	/// Assigned in Awake; if several animators exist, the one whose Awake runs last is the one
	/// stored here.
	/// </summary>
	public static Shaman_Animator Instance;
	
	void Awake() {
		Instance = this;
	}

	Direction _MoveDirection;

    public Direction MoveDirection
    {
        get {return _MoveDirection;}
        set { _MoveDirection = value; }
    }



	// Use this for initialization
	void Start () {
		// Registers the attack01 clip a second time under a new name. The mixing transform then
		// limits that copy to the chest bone and the bones below it, so the upper body can attack
		// while the legs keep the base-layer clip.
		animation.AddClip(animation["attack01"].clip, "attack01up");
		animation["attack01up"].AddMixingTransform(this.transform.Find ("Biped:Biped/Biped:GlobalSRT/Biped:UpperBody_NeutralPose/Biped:UpperBody/Biped:Hip/Biped:HipPlate/Biped:ChestBone"));

		// Sets the default to Loop; the lines that follow switch the one-shot clips to Once.
		// diehit uses ClampForever, so it holds its last frame instead of ending.
		animation.wrapMode = WrapMode.Loop;
		
		animation["attack01"].wrapMode = WrapMode.Once;
		animation["attack01up"].wrapMode = WrapMode.Once;
		animation["damage"].wrapMode = WrapMode.Once;
		animation["diefire"].wrapMode = WrapMode.Once;
		animation["diehit"].wrapMode = WrapMode.ClampForever;
		animation["dielava"].wrapMode = WrapMode.Once;
		animation["diewall"].wrapMode = WrapMode.Once;
		animation["gameover"].wrapMode = WrapMode.Once;
		animation["jump"].wrapMode = WrapMode.Once;
		animation["snakes"].wrapMode = WrapMode.Once;
	
		// The locomotion loops sit on layer -1. jump is on layer 1 and the one-shots are on layer
		// 2, so while a higher-layer clip is playing it takes the blend weight from these loops.
		animation["idle"].layer = -1;
		animation["running"].layer = -1;
		animation["falling"].layer = -1;
		
		animation["attack01"].layer = 2;
		animation["attack01up"].layer = 2;
		animation["damage"].layer = 2;
		animation["diefire"].layer = 2;
		animation["diehit"].layer = 2;
		animation["dielava"].layer = 2;
		animation["diewall"].layer = 2;
		animation["gameover"].layer = 2;
		animation["jump"].layer = 1;
		animation["snakes"].layer = 2;
		
		// Stops all clips so nothing plays until Update selects a clip from the controller state.
		animation.Stop();
	}
	
	// Update is called once per frame
	void Update () {
		DetermineCurrentState();
		ProcessCurrentState();
	}
	
	#region Moving
	/// <summary>
	/// Uses the sign of the motor's MoveVector.x: positive means Right, negative means Left, and
	/// exactly zero means Stationary.
	/// </summary>
	public void DetermineCurrentMoveDirection() {

	    bool left = false;
	    bool right = false;
	    

	    if (Shaman_Motor.Instance.MoveVector.x > 0.0f) {
	        right = true;
	    }
	    if (Shaman_Motor.Instance.MoveVector.x < 0.0f) {
	        left = true;
	    }
	
		// The controller is switched to run or idle only when the character is grounded and not in
		// JUMP, FALL, DAMAGE or SNAKE_LOADING. In any other case only MoveDirection is updated, so
		// those states are not cut short by input.
		if (Shaman_Controller.CharacterController.isGrounded &&  
				(Shaman_Controller.Instance.state != Shaman_Controller.ShamanStates.JUMP) &&
				(Shaman_Controller.Instance.state != Shaman_Controller.ShamanStates.FALL) &&
				(Shaman_Controller.Instance.state != Shaman_Controller.ShamanStates.DAMAGE) &&
				(Shaman_Controller.Instance.state != Shaman_Controller.ShamanStates.SNAKE_LOADING)) {
				
			if (left) {
				MoveDirection = Direction.Left;
				Shaman_Controller.Instance.setRunState();
			} 
			else {
			 	if (right) {
			 		MoveDirection = Direction.Right;
			 		Shaman_Controller.Instance.setRunState();
			 	}
				else {
					MoveDirection = Direction.Stationary;
					Shaman_Controller.Instance.setIdleState();
				}
			}
			

		
		}
		else {
			if (left) {
				MoveDirection = Direction.Left;
			} 
			else {
			 	if (right) {
			 		MoveDirection = Direction.Right;
			 	}
				else {
					MoveDirection = Direction.Stationary;
				}
			}

		}
	}
	#endregion

	// determine current state from shaman controller
	public void DetermineCurrentState() {
		// Without a controller, the state falls back to IDLE, which Idle then maps to idle or
		// falling.
		if(Shaman_Controller.Instance != null) {
			state = Shaman_Controller.Instance.state;		
		} 
		else {
			state = Shaman_Controller.ShamanStates.IDLE;		
		
		}
	}
	
	public void ProcessCurrentState() {
		// Many states have an empty case on purpose; these states rely on a clip that a direct
		// call such as Jump, Snakes or a Die method has already started.
		switch (state) {
			case IDLE_STATE: 				Idle(); 				break;
			case RUN_STATE: 				Running(); 				break;
			case JUMP_STATE: 				Jumping(); 				break;
			case FALL_STATE: 				Falling(); 				break;
			case DIE_STATE: 				DieHit(); 				break;
			case DAMAGE_STATE: 				Damage(); 				break;
			case SNAKE_ATTACK_STATE:		 	break;
			case MASK_ATTACK_STATE:		 	Attack03(); 	break;
			
			case GODMODE_STATE:		 	break;
			case HOOK_INIT_STATE:	 	break;
			case HOOKING_STATE:	 	break;
			case HOOK_IDLE_STATE:	 	break;
			case HOOK_JUMP_STATE:	 	break;
			case HOOK_DIE_STATE:	 	break;	   
			case HOOK_MASK_STATE:	 	break;

			case SNAKE_LOAD_INIT_STATE:	 	break;
			case SNAKE_LOADING_STATE:	 		Snaking(); break;
			case SNAKE_LOAD_IDLE_STATE:	 	break;
			case SNAKE_LOAD_RUN_STATE:	 	break;
			case SNAKE_LOAD_JUMP_STATE:	 	break;
			case SNAKE_LOAD_DIE_STATE:	 	break;	    
			case SNAKE_LOAD_MASK_STATE:	 	break;
			case SNAKE_UNLOAD_STATE:	 	break;

			case CREEPER_INIT_STATE:	 	break;
			case CREEPER_IDLE_STATE:	 	break;
			case CREEPER_RUN_STATE:	 	break;
			case CREEPER_JUMP_STATE:	 	break;
			case CREEPER_DIE_STATE:	 	break;
			case CREEPER_MASK_STATE:	 	break;

			case GAMEOVER_STATE: 			GameOver (); 				break;
			case INTRO_STATE: 				Intro (); 				break;
			
		}
	}
	
	// idle enter
	public void Idle () {
		// An idle state while airborne still shows the falling loop.
		if (Shaman_Controller.CharacterController.isGrounded) {
			animation.CrossFade("idle", 0.1f);
		} 
		else {
			animation.CrossFade("falling");
		}
	}	
	public void Running () {


		// Stays 0 when the ray hits nothing, which passes the 1.2 test below and keeps the running
		// clip.
		float distance_from_below = 0.0f;
		RaycastHit below;
		
		if (Physics.Raycast (Shaman_Controller.CharacterController.transform.position, -Vector3.up, out below)) {
			distance_from_below = below.distance;
		}	
	
		// Lets small drops count as ground. For example, a hit 0.8 below the controller's position
		// keeps running even when isGrounded is false, while a hit 2.0 below switches to falling.
		if (Shaman_Controller.CharacterController.isGrounded || distance_from_below < 1.2f) {
			animation.CrossFade("running");
		} 
		else {
			animation.CrossFade("falling");
		}
	}	
	public void Jump () {
		animation.CrossFade("jump");
	}	
	public void Jumping () {
		// The parameterless isPlaying checks every clip. Falling starts only once nothing at all
		// is playing, such as after the Once-mode jump clip ends with no loop still active.
		if(!animation.isPlaying) {
			animation.CrossFade("falling");
		}
	}	
	public void Falling () {
		animation.CrossFade("falling");
	}

    public void Attack01()
    {
        animation.Play("attack01");
    }

    public void Attack02()
    {
    }

    public void Attack03()
    {
        // PlayNow starts the queued upper-body attack at once, blending in over 0.1 seconds,
        // rather than waiting for the clips ahead of it.
        animation.CrossFadeQueued("attack01up", 0.1f, QueueMode.PlayNow);
    }

    public void Damage () {
		animation.CrossFade ("damage");
	}	
	
	public void DieFire () {
		animation.CrossFade ("diefire");
	}	
	
	public void DieHit () {
		animation.CrossFade ("diehit");
	}	
	
	public void DieLava () {
		animation.CrossFade ("dielava");
	}	
	
	public void DieWall () {
		animation.CrossFade ("diewall");
	}	
	
	public void GameOver () {
		animation.CrossFade ("gameover");
	}	
	
	public void Intro () {
		animation.CrossFade ("intro");
	}	

	public void Snakes () {
		animation.CrossFade ("snakes", 0.1f);
	}

	public void Snaking () {
		// The same check as in Jumping: idle resumes only after the component reports that no clip
		// is playing.
		if(!animation.isPlaying) {
			animation.CrossFade("idle");
		}
	}	
	
}
