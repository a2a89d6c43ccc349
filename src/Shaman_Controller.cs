/*
 * A frame-driven state machine for the player character that runs two tracks side by side. Update
 * first runs the behaviour chosen by the main state (`state`), then the one chosen by the snake
 * state (`snakeState`), and finally checks the god-mode and pause keys. Setter methods switch
 * states and often seed a countdown (currentTime, currentJumpTime, recoverTime) that the matching
 * behaviour then reduces by Time.deltaTime. Locomotion behaviours read input into Shaman_Motor,
 * turn the character, handle action keys and then drive the motor. Snake loading picks up a stone
 * or guardian through a raycast, carries it on this transform and later throws it along x, while
 * damage, death and respawn share the life counter and _respawnPosition.
 */
using UnityEngine;

public class Shaman_Controller : MonoBehaviour
{
	// ESTADOS SHAMAN
	private const ShamanStates IDLE_STATE			=  ShamanStates.IDLE;             
	private const ShamanStates RUN_STATE 	 		=  ShamanStates.RUN;
	private const ShamanStates JUMP_STATE 	 		=  ShamanStates.JUMP;
	private const ShamanStates FALL_STATE 			=  ShamanStates.FALL;
	private const ShamanStates DIE_STATE  			=  ShamanStates.DIE;
	private const ShamanStates DAMAGE_STATE 		=  ShamanStates.DAMAGE;

	private const ShamanStates SNAKE_ATTACK_STATE	=  ShamanStates.SNAKE_ATTACK;
	private const ShamanStates MASK_ATTACK_STATE	=  ShamanStates.MASK_ATTACK;

	private const ShamanStates GODMODE_STATE 		=  ShamanStates.GODMODE;

	private const ShamanStates HOOK_INIT_STATE     	=  ShamanStates.HOOK_INIT;
	private const ShamanStates HOOKING_STATE		=  ShamanStates.HOOKING;
	private const ShamanStates HOOK_IDLE_STATE		=  ShamanStates.HOOK_IDLE;
	private const ShamanStates HOOK_JUMP_STATE		=  ShamanStates.HOOK_JUMP;
	private const ShamanStates HOOK_DIE_STATE		=  ShamanStates.HOOK_DIE;
	private const ShamanStates HOOK_MASK_STATE		=  ShamanStates.HOOK_MASK;

	private const ShamanStates SNAKE_LOAD_INIT_STATE    	=  ShamanStates.SNAKE_LOAD_INIT;
	private const ShamanStates SNAKE_LOADING_STATE    		=  ShamanStates.SNAKE_LOADING;
	private const ShamanStates SNAKE_LOAD_IDLE_STATE		=  ShamanStates.SNAKE_LOAD_IDLE;
	private const ShamanStates SNAKE_LOAD_RUN_STATE			=  ShamanStates.SNAKE_LOAD_RUN;
	private const ShamanStates SNAKE_LOAD_JUMP_STATE		=  ShamanStates.SNAKE_LOAD_JUMP;
	private const ShamanStates SNAKE_LOAD_DIE_STATE			=  ShamanStates.SNAKE_LOAD_DIE;
	private const ShamanStates SNAKE_LOAD_MASK_STATE		=  ShamanStates.SNAKE_LOAD_MASK;
	private const ShamanStates SNAKE_UNLOAD_STATE			=  ShamanStates.SNAKE_UNLOAD;

	private const ShamanStates CREEPER_INIT_STATE     	=  ShamanStates.CREEPER_INIT;
	private const ShamanStates CREEPER_IDLE_STATE		=  ShamanStates.CREEPER_IDLE;
	private const ShamanStates CREEPER_RUN_STATE		=  ShamanStates.CREEPER_RUN;
	private const ShamanStates CREEPER_JUMP_STATE		=  ShamanStates.CREEPER_JUMP;
	private const ShamanStates CREEPER_DIE_STATE		=  ShamanStates.CREEPER_DIE;
	private const ShamanStates CREEPER_MASK_STATE		=  ShamanStates.CREEPER_MASK;

	private const ShamanStates GAMEOVER_STATE			=  ShamanStates.GAMEOVER;
	private const ShamanStates INTRO_STATE				=  ShamanStates.INTRO;

	/// <summary>
	/// Only one value is held at a time, in `state`, and Update maps each value to exactly one
	/// behaviour method. For the many states whose behaviour is empty, this class does nothing per
	/// frame until some other call changes `state`.
	/// </summary>
	public enum ShamanStates{
		IDLE,
		RUN,
		JUMP,
		FALL,
		DIE,
		DAMAGE,
		SNAKE_ATTACK,
		MASK_ATTACK,
		GODMODE,
		HOOK_INIT,
		HOOKING,
		HOOK_IDLE,
		HOOK_JUMP,
		HOOK_DIE,
		HOOK_MASK,
		SNAKE_LOAD_INIT,
		SNAKE_LOADING,
		SNAKE_LOAD_IDLE,
		SNAKE_LOAD_RUN,
		SNAKE_LOAD_JUMP,
		SNAKE_LOAD_DIE,
		SNAKE_LOAD_MASK,
		SNAKE_UNLOAD,
		CREEPER_INIT,
		CREEPER_IDLE,
		CREEPER_RUN,
		CREEPER_JUMP,
		CREEPER_DIE,
		CREEPER_MASK,
		GAMEOVER,
		INTRO
	}

	// ESTADOS SNAKES
	private const SnakeStates SHAMAN_SNAKE_READY_STATE  =  SnakeStates.SNAKE_READY;
	private const SnakeStates	SHAMAN_SNAKE_IDLE_STATE   =  SnakeStates.SNAKE_IDLE;
	private const SnakeStates	SHAMAN_SNAKE_HOOK_STATE   =  SnakeStates.SNAKE_HOOK;
	private const SnakeStates	SHAMAN_SNAKE_LOAD_STATE   =  SnakeStates.SNAKE_LOAD;
	private const SnakeStates	SHAMAN_SNAKE_LOADED_STATE =  SnakeStates.SNAKE_LOADED;
	private const SnakeStates	SHAMAN_SNAKE_CREEPER_STATE=  SnakeStates.SNAKE_CREEPER;
	private const SnakeStates	SHAMAN_SNAKE_UNLOAD_STATE =  SnakeStates.SNAKE_UNLOAD;
	private const SnakeStates	SHAMAN_SNAKE_DISABLE_STATE=  SnakeStates.SNAKE_DISABLE;

	/// <summary>
	/// These values form the second track, held in `snakeState`. Traced through the code, an attack
	/// goes from READY to LOAD, then to IDLE while carrying, to LOADED on the next snake key press,
	/// then UNLOAD, DISABLE and back to READY. Each of the last steps is taken one Update frame
	/// apart.
	/// </summary>
	public enum SnakeStates{
		SNAKE_READY,
		SNAKE_IDLE,
		SNAKE_HOOK,
		SNAKE_LOAD,
		SNAKE_LOADED,
		SNAKE_UNLOAD,
		SNAKE_CREEPER,
		SNAKE_DISABLE
	}

	/// <summary>
	/// Instance is assigned in Awake and is the route by which this class, and others, reach the
	/// character. CharacterController is the component on this same object, and the jump and fall
	/// behaviours read its isGrounded.
	/// </summary>
	public static Shaman_Controller Instance;
	public static CharacterController CharacterController = null;

	//ESTADOS ACTUALES DEL SHAMAN
	public ShamanStates state;
	/// <summary>
	/// Setters mostly assign these fields without checking the current value. Only setDieState and
	/// setMaskAttack guard their change.
	/// </summary>
	public SnakeStates snakeState;

	//PARÁMETROS DE VELOCIDAD DE LAS MASCARAS
	public float MaskThrowForce = 500f;

	//PREFABS DE LAS MASCARAS
	public GameObject MaskProjectilePrefab;
	public GameObject MaskProjectileFirePrefab;
		
	//PARÁMETROS DE PARTÍCULAS
	public GameObject JumpOneShot;
	public GameObject RunParticle;
	public GameObject SnakesExplosion;

	//PARÁMETROS DE MODO DIOS
	static public bool GodMode;
	public float GodPlayerSpeed = 30f;

	/// <summary>
	/// This is the last look vector built by RotationToMoveDirection, and the rotation is only
	/// recomputed when a new vector differs from it.
	/// </summary>
	public Vector3 RelPos;

	//PARÁMETROS DE VIDA	
	public int ShamanLife;
	/// <summary>
	/// Start sets this to the starting position and UpdateCheckpoint replaces it. Death loads the
	/// zone around it, and GoToCheckpoint moves the character here.
	/// </summary>
	public Vector3 _respawnPosition;

	//SENSORES PARA EL ENGANCHE DE LA MASCARA	
	public bool Shaman_can_hook;
	public bool Start_Hooking;
	public bool Shaman_is_Hooking;
	/// <summary>
	/// These three are filled only by the "Shaman_Hook_Movement" message. HookingBehaviour moves
	/// the character back and forth between A and B.
	/// </summary>
	public Vector3 Hook_TargetA; //posición inicial
	public Vector3 Hook_TargetB; //posición final	
	public Vector3 Hook_pos; //posición del punto de enganche
	public float HookSpeed = 0.2f;

	//PARÁMETROS DE CARGA DE SNAKES	
	public RaycastHit hit;
	/// <summary>
	/// This is non-null only while something is carried. Checks such as `if (snakeLoad)` use Unity
	/// object truthiness.
	/// </summary>
	public SnakeLoad snakeLoad;
	public float SnakeThrowForce = 1000f;
	public Transform headLoadTarget;
	public float snakeLoadTime = 0.5f;
	public float snakeLoadSpeed = 10f;


	// Sonidos
	public AudioClip jump;
	public AudioClip maskProyection;
	public AudioClip maskProyectionFire;
	public AudioClip maskProyectionImpact;
	public AudioClip walkStone;
	public AudioClip walkEarth;
	public AudioClip damage;
	public AudioClip damage2;
	public AudioClip die;
	public AudioClip lavaBurn;
	public AudioClip snakeAttack;
	public AudioClip snakeAttackHook;
	public AudioClip snakeAttackLoad;

	/// <summary>
	/// currentTime is one countdown shared by the mask attack, dying and snake loading, each of
	/// which belongs to a different main state, so only one of them uses it at a time. damageTime
	/// drives the two-second invulnerability window in Update and is reset there to the literal 2.
	/// </summary>
	public float maskAttackTime = 0.5f;
	public float damageTime = 2f;
	public float recoverTime = 0.5f;	
	public float dieTime = 2.5f;
	public float jumpTime = 2f;
	public float currentTime;
	public float currentJumpTime;
	public bool isDamage;

	public ShamanZones shamanZones;

	void Awake()
	{
		// Done in Awake so that Instance and CharacterController exist before any Start runs. Life
		// begins at 5.
		CharacterController = GetComponent<CharacterController>();
		Instance = this;
        ShamanLife = 5;
	}

	// Use this for initialization
	void Start ()
	{
		// The first respawn point is wherever the character is placed in the scene.
		// GetComponentInChildren also searches this object itself, and SetUpShaman resets state,
		// life, mask ammo and the HUD.
		_respawnPosition = transform.position;
		
		headLoadTarget = GetComponentInChildren<HeadLoad>().transform;

        SetUpShaman();
    }

	#region LOCOMOTION_STATES

	public void setIdleState ()
	{
		// Clearing the motor's move vector keeps motion from the previous state from carrying into
		// idle.
		Shaman_Motor.Instance.ResetMoveVector();
		state = IDLE_STATE;
	}

	public void setRunState ()
	{
		state = RUN_STATE;
	}

	public void setJumpState ()
	{
		state = JUMP_STATE;
		// JumpBehavior only decreases this value. On its first frame it moves to idle when
		// grounded and to fall otherwise, so the jump state lasts a single Update.
		currentJumpTime = jumpTime;
		Shaman_Animator.Instance.Jump();
	}

	public void setFallState ()
	{
		state = FALL_STATE;
	}

	public void setDamageState ()
	{
		state = DAMAGE_STATE;
		// This gives 0.5 s of controlled recovery before DamageBehaviour returns to idle. It is
		// separate from the two-second isDamage window counted in Update.
		recoverTime = 0.5f;
	}

	public void setDieState ()
	{
		// The guard keeps repeated calls while dead from counting another death or restarting the
		// die timer.
		if (state != DIE_STATE)
		{
			CoreManager.Gamedata.addShamanDeath();

			state = DIE_STATE;
			ShamanLife = 0;
			// Unparenting releases the character from any platform it was attached to before the
			// zone around the respawn point is loaded.
			transform.parent = null;
			shamanZones.LoadZone(_respawnPosition);
			currentTime = dieTime;

			//setear la piedra si la tuviera a la posición del personaje y activar el rigidbody
			if (snakeLoad != null)
			{
				// A carried stone is dropped 1 unit above the character with physics back on. The
				// snake track then returns to READY so the next attack can start.
				snakeLoad.stoneController.transform.parent = null;
                snakeLoad.stoneController.transform.position = new Vector3(Shaman_Controller.Instance.transform.position.x, Shaman_Controller.Instance.transform.position.y + 1, Shaman_Controller.Instance.transform.position.z);
				snakeLoad.stoneController.GetComponent<Rigidbody>().isKinematic = false;
                snakeLoad.stoneController.GetComponent<Rigidbody>().AddForce(0, 0, 0);
				snakeLoad.stoneController.activoRigidbody = true;

				snakeLoad.gameObject.active = true;
				snakeLoad = null;
				setSnakesReadyState();
			}
		}
	}

	#endregion

	#region MOVEMENT_BEHAVIOUR

	public void setSnakeAttack()
	{
		state = SNAKE_ATTACK_STATE;	
	}

	/// <summary>
	/// Estado que controla el disparo de las máscaras
	/// </summary>
	public void setMaskAttack()
	{
		// si no hay mascaras no podemos atacar
		if (Shaman_Mesh.Instance.maskController.MaskAmmo == 0)
			return;

		// This is reached only when ammo is not zero. Otherwise the method returns with the state
		// unchanged. currentTime then gives MaskAttackBehaviour 0.5 s before it returns to idle or
		// snake-load idle.
		Shaman_Mesh.Instance.maskController.MaskAttackRealize();
		currentTime = maskAttackTime;
		state = MASK_ATTACK_STATE;
	}

	#endregion

	#region GODMODE

	public void setGodMode(bool godmode)
	{
		// Update calls this with the negated flag on the god-mode key. Leaving god mode lands in
		// IDLE whatever the state was before entering it.
		GodMode = godmode;
		if (GodMode)
			state = GODMODE_STATE;
		else state = IDLE_STATE;	
	}

	#endregion

	#region HOOK

	public void setHookInitState()
	{
		state = HOOK_INIT_STATE;	
	}

	public void setHookingState()
	{
		state = HOOKING_STATE;
	}

	public void setHookIdleState()
	{
		state = HOOK_IDLE_STATE;
	}

	public void setHookJumpState()
	{
		state = HOOK_JUMP_STATE;
	}

	public void setHookDieState()
	{
		state = HOOK_DIE_STATE;
	}

	public void setHookMaskState()
	{
		state = HOOK_MASK_STATE;	
	}

	#endregion

	#region SNAKE_LOAD

	public void setSnakeLoadInitState()
	{
		// The hit object is hidden, and its stone controller is parented to this transform and
		// made kinematic so it follows the character. SnakeLoadingBehaviour then pulls it toward
		// the head target.
		snakeLoad = hit.collider.gameObject.GetComponent<SnakeLoad>();
		hit.collider.gameObject.active = false;
		//desactivar rigidbody y dependecia del shaman
		snakeLoad.stoneController.transform.parent = this.transform;
		snakeLoad.stoneController.GetComponent<Rigidbody>().isKinematic = true;
		snakeLoad.stoneController.activoRigidbody = false;
		snakeLoad.stoneController.currentTimeVelocity = 2f;
		state = SNAKE_LOAD_INIT_STATE;
	}

	public void setSnakeLoadInitState_SG()
	{

		// The guardian is put into its die state, and its ThrowGuardian prefab is instantiated at
		// the guardian's position to supply the SnakeLoad. The stone is then attached the same way
		// as on the plain stone path.
		Transform gsposition = hit.collider.gameObject.transform;

		hit.collider.gameObject.GetComponent<GSIA>().setDieState();

		snakeLoad = ((GameObject)Instantiate(hit.collider.gameObject.GetComponent<GuardianStoneBase>().ThrowGuardian, gsposition.position, Quaternion.identity)).GetComponentInChildren<SnakeLoad>();

		snakeLoad.stoneController.activoRigidbody = false;
		snakeLoad.stoneController.currentTimeVelocity = 2f;
		snakeLoad.stoneController.transform.parent = this.transform;
		snakeLoad.stoneController.GetComponent<Rigidbody>().isKinematic = true;

		snakeLoad.gameObject.active = false;

		state = SNAKE_LOAD_INIT_STATE;
	}

	public void setSnakeLoadingState()
	{
		// This opens a 0.5 s window (snakeLoadTime) during which SnakeLoadingBehaviour moves the
		// stone each frame.
		currentTime = snakeLoadTime;
		state = SNAKE_LOADING_STATE;

		Shaman_Animator.Instance.Snakes();
	}

	public void setSnakeLoadIdleState()
	{
		state = SNAKE_LOAD_IDLE_STATE;

	}

	public void setSnakeLoadRunState()
	{
		state = SNAKE_LOAD_RUN_STATE;
	}

	public void setSnakeLoadJumpState()
	{
		state = SNAKE_LOAD_JUMP_STATE;
	}
	
	public void setSnakeLoadDieState()
	{
		state = SNAKE_LOAD_DIE_STATE;
	}

	public void setSnakeLoadMaskState()
	{
		state = SNAKE_LOAD_MASK_STATE;
	}

	public void setSnakeUnloadState()
	{
		state = SNAKE_UNLOAD_STATE;

		Vector3 dirForce;
		// Yaw strictly between 160° and 200° counts as facing -x, and every other yaw counts as
		// +x. At yaw 180 the force is -1000 on x, and at yaw 0 it is +1000. The same test decides
		// facing in setSnakesLoadState and RunBehaviour.
		if (Shaman_Controller.Instance.transform.eulerAngles.y > 160 && Shaman_Controller.Instance.transform.eulerAngles.y < 200)
		{
			dirForce = new Vector3(-1, 0, 0);
		}
		else
		{
			dirForce = new Vector3(1, 0, 0);
		}

		// The stone is released 1 unit above the character with physics on, carrying ends when
		// snakeLoad is set to null, and the main state returns to idle.
		snakeLoad.stoneController.transform.parent = null;
		snakeLoad.stoneController.transform.position = new Vector3(Shaman_Controller.Instance.transform.position.x, Shaman_Controller.Instance.transform.position.y + 1, Shaman_Controller.Instance.transform.position.z);
		snakeLoad.stoneController.GetComponent<Rigidbody>().isKinematic = false;
		snakeLoad.stoneController.GetComponent<Rigidbody>().AddForce(dirForce.x * SnakeThrowForce, 0, 0);
		snakeLoad.stoneController.activoRigidbody = true;

		snakeLoad.gameObject.active = true;
		snakeLoad = null;
		setIdleState();

	}

	#endregion


	#region CREEPER_MODE

	public void setCreeperInitState()
	{
		state = CREEPER_INIT_STATE;	
	}

	public void setCreeperIdleState()
	{
		state = CREEPER_IDLE_STATE;
	}

	public void setCreeperRunState()
	{
		state = CREEPER_RUN_STATE;
	}

	public void setCreeperJumpState()
	{
		state = CREEPER_JUMP_STATE;
	}

	public void setCreeperDieState()
	{
		state = CREEPER_DIE_STATE;
	}

	public void setCreeperMaskState()
	{
		state = CREEPER_MASK_STATE;	
	}

	#endregion

	#region GAMEOVER

	public void setGameOverState()
	{
		state = GAMEOVER_STATE;
	}
	#endregion

	#region INTRO

	public void setIntroState()
	{
		state = INTRO_STATE;	
	}

	#endregion

	#region SNAKE_BEHAVIOUR

	public void setSnakesReadyState()
	{
		snakeState = SHAMAN_SNAKE_READY_STATE;
		Snakes_Animator.Instance.Update_Animation();
	}

	public void setSnakesIdleState()
	{
		snakeState = SHAMAN_SNAKE_IDLE_STATE;
		Snakes_Animator.Instance.Update_Animation();
	}

	public void setSnakesHookState()
	{
		snakeState = SHAMAN_SNAKE_HOOK_STATE;
	}
	
	public void setSnakesLoadState()
	{
		snakeState = SHAMAN_SNAKE_LOAD_STATE;
		Snakes_Animator.Instance.Update_Animation();

        // The explosion effect is placed 4 units ahead along the facing and 0.5 up, whether or not
        // anything is hit.
        float dir = 4f; // Rechts

        if (Shaman_Controller.Instance.transform.eulerAngles.y > 160 && Shaman_Controller.Instance.transform.eulerAngles.y < 200)
			dir = -4; // Izquierda

		ParticleEmitter explosion = Instantiate(SnakesExplosion, new Vector3(transform.position.x + dir, transform.position.y + .5f, transform.position.z), transform.rotation) as ParticleEmitter;

		if (!snakeLoad){

			float dirRay;
			if (Shaman_Controller.Instance.transform.eulerAngles.y > 160 && Shaman_Controller.Instance.transform.eulerAngles.y < 200)
				dirRay = -1f; // Izquierda
			else
				dirRay = 1;	  // Rrecha

			// 1 << 8 is 256, the bit for layer 8 only, so the 6-unit ray ignores every other
			// layer.
			LayerMask mask = 1 << 8;

			if (Physics.Raycast (transform.position, dirRay * Vector3.right, out hit, 6, mask)){

                Shaman_Motor.Instance.AudioSnakeAttackLoad();

                Debug.Log ("entra dentro");

				// The tag picks the pick-up path, and both paths set the snake track to IDLE while
				// carrying. If the hit has neither tag, snakeState stays at SNAKE_LOAD.
				if (hit.collider.gameObject.tag == "stonecharge"){
					Debug.Log ("Es una piedra");
					setSnakeLoadInitState();
					setSnakesIdleState();
				}

				if (hit.collider.gameObject.tag == "StoneGuardian"){
					Debug.Log ("es un guardian");
					setSnakeLoadInitState_SG();
					setSnakesIdleState();
				}	
			
			} else {
				// On a miss, the snake animator's timer is advanced by the "unload" clip length
				// less 0.2 s, and the track goes straight to UNLOAD.
				Snakes_Animator.Instance.currentTime += (Snakes_Animator.Instance.animation["unload"].length - .2f);
				setSnakesUnloadState();
			}
		
		} else {
			setSnakesUnloadState();
		}
	}
	
	public void setSnakesLoadedState()
	{
		snakeState = SHAMAN_SNAKE_LOADED_STATE;
	}
	
	public void setSnakesUnloadState()
	{
		snakeState = SHAMAN_SNAKE_UNLOAD_STATE;
		Snakes_Animator.Instance.Update_Animation();
	}
	
	public void setSnakesCreeperState()
	{
		snakeState = SHAMAN_SNAKE_CREEPER_STATE;
	}
	
	public void setSnakesDisableState()
	{
		snakeState = SHAMAN_SNAKE_DISABLE_STATE;
	}
	#endregion

	#region IDLE_BEHAVIOUR

	public void IdleBehaviour()
	{
		// Input is read first so the motor's MoveVector and Direction are fresh for the rotation
		// step. Action keys may switch the state mid-frame, yet UpdateMotor still runs this frame.
		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();
	}
	#endregion

	#region RUN_BEHAVIOUR

	public void RunBehaviour()
	{
		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();	

		// The offset is -0.5 when facing +x and +0.5 when facing -x, so each running frame spawns
		// a dust particle behind the feet.
		float dir = -.5f;
		if (Shaman_Controller.Instance.transform.eulerAngles.y > 160 && Shaman_Controller.Instance.transform.eulerAngles.y < 200)
			dir *= -1;

		ParticleEmitter particula = Instantiate(RunParticle, new Vector3(transform.position.x + dir, transform.position.y - 1, transform.position.z), transform.rotation) as ParticleEmitter;
	}

	#endregion

	#region JUMP_BEHAVIOUR

	public void JumpBehavior()
	{
		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();

		currentJumpTime -= Time.deltaTime;

		// This check runs on the first jump frame, so the state moves at once to idle or fall and
		// the motor carries the actual jump.
		if (CharacterController.isGrounded)
		{
			setIdleState();
		}
		else
		{
			setFallState();
		}

	}
	#endregion

	#region FALL_BEHAVIOUR

	public void FallBehaviour()
	{
		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();	

		if (CharacterController.isGrounded)
		{
			setIdleState();
		}

	}
	#endregion

	#region DAMAGE_BEHAVIOUR

	public void DamageBehaviour()
	{
		// Permitimos movimiento en la recuperacion
		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();	

		// Reducimos recuperación y ponemos en reposo
		recoverTime -= Time.deltaTime;
		if (recoverTime < 0)
			setIdleState();
	}

	#endregion

	#region DIE_BEHAVIOUR

	public void DieBehaviour()
	{
		// Input is not read while dead. After dieTime (2.5 s) the character is reset and moved to
		// the checkpoint.
		currentTime -= Time.deltaTime;
		if (currentTime < 0)
			RespawnShaman();
	}
		
	#endregion

	#region SNAKE_ATTACK_BEHAVIOUR

	public void SnakeAttackBehaviour()
	{

	}

	#endregion

	#region MASK_ATTACK_BEHAVIOR

	public void MaskAttackBehaviour()
	{
		// The timer is checked before input, so the state may already be idle when the input runs
		// this same frame. HandleActionInput ignores the mask key only while in MASK_ATTACK.
		currentTime -= Time.deltaTime;

		if (currentTime < 0)
		{
			if (snakeLoad)
				setSnakeLoadIdleState();
			else setIdleState();
		}

		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();
	}

	#endregion

	#region GODMODE_BEHAVIOUR

	public void GodModeBehaviour()
	{

		// God mode skips the motor and the CharacterController entirely. x moves in world space
		// and y moves through Translate in local space. With axis 1, speed 30 and a 0.02 s frame,
		// the move is 0.6 units.
		float XMove = CoreManager.Input.getHorAxis * GodPlayerSpeed * Time.deltaTime;
		transform.position += Vector3.right * XMove;

		float YMove = CoreManager.Input.getVerAxis * GodPlayerSpeed * Time.deltaTime;
		transform.Translate(Vector3.up * YMove);
	}

	#endregion

	#region HOOK_BEHAVIOUR

	public void HookInitBehaviour()
	{

	}

	public void HookingBehaviour()
	{
		Start_Hooking = false;
		// The factor swings between 1 and 0 over a period of 1/HookSpeed, which is 5 s at 0.2. At
		// factor 1 the character is at A, and after half a period it is at B. Because Time.time is
		// used, the phase depends on the game clock and not on when hooking began.
		float FracComplete = (Mathf.Cos(Time.time * HookSpeed * 2 * Mathf.PI) * 0.5f + 0.5f);
		transform.position = Hook_TargetA * FracComplete + Hook_TargetB * (1.0f - FracComplete);
		}

	public void HookIdleBehaviour()
	{

	}

	public void HookJumpBehaviour()
	{

	}
	
	public void HookDieBehaviour()
	{

	}

	public void HookMaskBehaviour()
	{

	}

	#endregion

	#region SNAKE_LOAD_BEHAVIOR

	public void SnakeLoadInitBehaviour()
	{
		setSnakeLoadingState();
	}

	public void SnakeLoadingBehaviour()
	{
		currentTime -= Time.deltaTime;
		if (currentTime > 0)
		{
			// Each frame closes the fraction deltaTime × 10 of the remaining gap, about one sixth
			// at 60 frames per second. When currentTime runs out, the state becomes snake-load
			// idle wherever the stone is.
			snakeLoad.stoneController.transform.localPosition = Vector3.Lerp(snakeLoad.stoneController.transform.localPosition, headLoadTarget.localPosition, Time.deltaTime * snakeLoadSpeed);
		}
		else setSnakeLoadIdleState();
	}

	public void SnakeLoadIdleBehaviour()
	{
		GetLocomotionInput();
		RotationToMoveDirection();
		HandleActionInput();

		Shaman_Motor.Instance.UpdateMotor();
	}

	public void SnakeLoadRunBehaviour()
	{
		
	}

	public void SnakeLoadJumpBehaviour()
	{
		
	}

	public void SnakeLoadDieBehaviour()
	{
		
	}

	public void SnakeLoadMaskBehaviour()
	{
		
	}

	public void SnakeUnloadBehaviour()
	{
		
	}


	#endregion

	#region CREEPER_BEHAVIOR

	public void CreeperInitBehaviour()
	{
			
	}

	public void CreeperIdleBehaviour()
	{
		
	}

	public void CreeperRunBehaviour()
	{
		
	}

	public void CreeperJumpBehaviour()
	{
		
	}

	public void CreeperDieBehaviour()
	{
		
	}

	public void CreeperMaskBehaviour()
	{
		
	}


	#endregion

	#region SNAKES_BEHAVIOR

	public void SnakesReadyBehaviour()
	{
		
	}

	public void SnakesIdleBehaviour()
	{
		
	}

	public void SnakeHookBehaviour()
	{
		
	}

	public void SnakesLoadBehaviour()
	{
		
	}

	public void SnakesLoadedBehaviour()
	{
		// With a load, this throws it and starts the snake unload. Without one, the track stays
		// LOADED.
		if (snakeLoad)
		{
			setSnakeUnloadState();
			setSnakesUnloadState();
		}
	}


	public void SnakesUnloadBehaviour()
	{
		// The UNLOAD and DISABLE steps each last exactly one frame before the track returns to
		// READY.
		setSnakesDisableState();
	}

	public void SnakeCreeperBehaviour()
	{
		
	}

	public void SnakesDisableBehaviour()
	{
		setSnakesReadyState();
	}
	#endregion

	#region GAMEOVER_BEHAVIOR

	public void GameOverBehaviour()
	{
		
	}

	#endregion

	#region INTRO_BEHAVIOR

	public void IntroBehaviour()
	{
		
	}

	#endregion

	#region UNITY_DRIVE_BEHAVIOR

	void Update()
	{
		// While isDamage is set, ApplyDamage ignores hits. The flag clears after damageTime
		// reaches below zero.
		if (isDamage)
		{
			damageTime -= Time.deltaTime;
			if (damageTime < 0)
			{
				isDamage = false;
				damageTime = 2f;
			}
		}

		switch (state)
		{
			case IDLE_STATE:
				IdleBehaviour();
				break;
			case RUN_STATE:
				RunBehaviour();
				break;
			case JUMP_STATE:
				JumpBehavior();
				break;
			case FALL_STATE:
				FallBehaviour();
				break;
			case DIE_STATE:
				DieBehaviour();
				break;
			case DAMAGE_STATE:
				DamageBehaviour();
				break;
			case SNAKE_ATTACK_STATE:
				SnakeAttackBehaviour();
				break;
			case MASK_ATTACK_STATE:
				MaskAttackBehaviour();
				break;
			case GODMODE_STATE:
				GodModeBehaviour();
				break;
			case HOOK_INIT_STATE:
				HookInitBehaviour();
				break;
			case HOOKING_STATE:
				HookingBehaviour();
				break;
			case HOOK_IDLE_STATE:
				HookIdleBehaviour();
				break;
			case HOOK_JUMP_STATE:
				HookJumpBehaviour();
				break;
			case HOOK_DIE_STATE:
				HookDieBehaviour();
				break;
			case HOOK_MASK_STATE:
				HookMaskBehaviour();
				break;
			case SNAKE_LOAD_INIT_STATE:
				SnakeLoadInitBehaviour();
				break;
			case SNAKE_LOADING_STATE:
				SnakeLoadingBehaviour();
				break;
			case SNAKE_LOAD_IDLE_STATE:
				SnakeLoadIdleBehaviour();
				break;
			case SNAKE_LOAD_RUN_STATE:
				SnakeLoadRunBehaviour();
				break;
			case SNAKE_LOAD_JUMP_STATE:
				SnakeLoadJumpBehaviour();
				break;
			case SNAKE_LOAD_DIE_STATE:
				SnakeLoadDieBehaviour();
				break;
			case SNAKE_LOAD_MASK_STATE:
				SnakeLoadMaskBehaviour();
				break;
			case SNAKE_UNLOAD_STATE:
				SnakeUnloadBehaviour();
				break;
			case CREEPER_INIT_STATE:
				CreeperInitBehaviour();
				break;
			case CREEPER_IDLE_STATE:
				CreeperIdleBehaviour();
				break;
			case CREEPER_RUN_STATE:
				CreeperRunBehaviour();
				break;
			case CREEPER_JUMP_STATE:
				CreeperJumpBehaviour();
				break;
			case CREEPER_DIE_STATE:
				CreeperDieBehaviour();
				break;
			case CREEPER_MASK_STATE:
				CreeperMaskBehaviour();
				break;
			case GAMEOVER_STATE:
				GameOverBehaviour();
				break;
			case INTRO_STATE:
				IntroBehaviour();
				break;
		}

		switch (snakeState)
		{
			case SHAMAN_SNAKE_HOOK_STATE:
				SnakeHookBehaviour();
				break;
			case SHAMAN_SNAKE_READY_STATE:
				SnakesReadyBehaviour();
				break;
			case SHAMAN_SNAKE_CREEPER_STATE:
				SnakeCreeperBehaviour();
				break;
			case SHAMAN_SNAKE_IDLE_STATE:
				SnakesIdleBehaviour();
				break;
			case SHAMAN_SNAKE_LOADED_STATE:
				SnakesLoadedBehaviour();
				break;
			case SHAMAN_SNAKE_LOAD_STATE:
				SnakesLoadBehaviour();
				break;
			case SHAMAN_SNAKE_UNLOAD_STATE:
				SnakesUnloadBehaviour();
				break;
			case SHAMAN_SNAKE_DISABLE_STATE:
				SnakesDisableBehaviour();
				break;

		}

		// Comprobación del modo dios
		if (CoreManager.Input.getGodMode || CoreManager.Input.getKeyF4)
			setGodMode(!GodMode);

		// Ventana pausa activada
		if (CoreManager.Input.getKeyEsc)
			CoreManager.Game.SetState(typeof(PauseState));

	}
	#endregion

	#region ROTATION_METHOD
	private void RotationToMoveDirection()
	{
		// Turning is considered only when the motor direction's squared length exceeds 0.01, that
		// is, when its length exceeds 0.1.
		if (Shaman_Motor.Instance.Direction.sqrMagnitude > 0.01)
		{
			Vector3 OldRelPos = RelPos;

			// The look vector points from the camera to the character, or the reverse, only when
			// Direction.x is exactly 1 or -1. Any other value leaves RelPos unchanged and skips
			// the turn.
			if (Shaman_Motor.Instance.Direction.x == -1)
				RelPos = GameObject.Find("Main Camera").transform.position - transform.position;
			else if(Shaman_Motor.Instance.Direction.x == 1)
				RelPos = transform.position - GameObject.Find("Main Camera").transform.position;

			if (OldRelPos != RelPos) 
			{
				Quaternion newRotation = Quaternion.LookRotation(RelPos);
				// Zeroing the x and z quaternion parts keeps only the turn about the vertical
				// axis. The Slerp step is 2 × rotationSmoothing of the way per call.
				newRotation.x = 0; newRotation.z = 0;
				transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 2f * Shaman_Motor.Instance.rotationSmoothing);
			}
		}
	}
	
	# endregion

	#region MOVEMENT_CODE
	private void GetLocomotionInput()
	{
		// With no main camera, neither MoveVector nor Direction is touched this frame.
		if (Camera.mainCamera == null)
			return;

		float DEADZONE = 0.1f;

		// The previous frame's vertical motion is saved into VerticalVelocity before MoveVector is
		// cleared, so gravity and jump speed carry over.
		Shaman_Motor.Instance.VerticalVelocity = Shaman_Motor.Instance.MoveVector.y;
		Shaman_Motor.Instance.MoveVector = Vector3.zero;

		// Reajuste de existir input
		if (CoreManager.Input.getHorAxis > DEADZONE || CoreManager.Input.getHorAxis < -DEADZONE)
		{
			if (Shaman_Motor.Instance.Direction.x == -1)
				Shaman_Motor.Instance.MoveVector += new Vector3(-CoreManager.Input.getHorAxis, 0, 0);
			else if (Shaman_Motor.Instance.Direction.x == 1)
				Shaman_Motor.Instance.MoveVector += new Vector3(CoreManager.Input.getHorAxis, 0, 0);

			Shaman_Motor.Instance.Direction = new Vector3(CoreManager.Input.getHorAxis, 0, 0);
		}

		Shaman_Animator.Instance.DetermineCurrentMoveDirection();
	}
	#endregion

	#region ACTION_CODE
	void HandleActionInput()
	{
		if (Camera.mainCamera == null)
			return;

		// All three keys are tested in the same frame, and the last setter called wins. For
		// example, jump and mask together end in MASK_ATTACK when ammo remains.
		if (CoreManager.Input.getJumpKey)
			Jump();

		if (state != MASK_ATTACK_STATE)
			if (CoreManager.Input.getMaskKey)
				MaskAttack();

		if (CoreManager.Input.getSnakeKey)
			SnakeAttack();
	}
	#endregion

	#region JUMP
	void Jump()
	{
		Shaman_Motor.Instance.Jump();
		// Leaving the platform's parenting and the motor's platform record before entering the
		// jump state keeps the character from being carried by the platform in the air.
		transform.parent = null;
		Shaman_Motor.Instance.activePlatform = null;
		Shaman_Motor.Instance.OutOfPlatforms();
		setJumpState();
	}
	#endregion

	#region MASK_ATTACK
	void MaskAttack()
	{
		setMaskAttack();
	}
	#endregion

	#region SNAKE_ATTACK
	void SnakeAttack()
	{
        // The sound plays on every press, but only the READY and IDLE snake states react to it.
        Shaman_Motor.Instance.AudioSnakeAttack();

        switch (snakeState)
        {
            case SHAMAN_SNAKE_READY_STATE:
                setSnakesLoadState();
                break;

            case SHAMAN_SNAKE_IDLE_STATE:
                setSnakesLoadedState();
                break;
        }
	}
	#endregion
	#region FISIX

	void FixedUpdate()
	{		
		// The depth is reset to 0 on every physics step, keeping the character on the 2D play
		// plane.
		transform.position = new Vector3(transform.position.x, transform.position.y, 0);		
	}
	#endregion

	#region HIT METHODS
	public void ApplyDamage(int damage)
	{
		// Hits are ignored in god mode, during the damage window and while dead. Starting from
		// life 5, damage 2 leaves 3 and enters the damage state. From life 1, damage 1 leaves 0
		// and leads to death.
		if (!GodMode && !isDamage && state != DIE_STATE)
		{
			isDamage = true;
			ShamanLife -= damage;
			Shaman_HUD.Instance.showLifeGems();

			Shaman_Motor.Instance.AudioDamage();

			if (ShamanLife < 1)
				ShamanDead();
			else setDamageState();
		}
	}

	void ShamanDead()
	{
		if (!GodMode)
		{
			// Before the die state, a "setup_cam" message is broadcast with three values and the
			// death sound is played.
			Messenger<float, float, float>.Broadcast("setup_cam", 4.0f, 13.0f, 0.0f);
			Shaman_Motor.Instance.AudioDie();
			setDieState();
		}
	}

	public void RespawnShaman()
	{			
		// The state and counters are reset first, then the character is moved to the stored
		// checkpoint.
		SetUpShaman();
		GoToCheckpoint();
	}

	private void SetUpShaman()
	{
		// Resetear estado Shaman
		setIdleState();
		Shaman_Animator.Instance.animation.Play("snakes");

		// Resetear vida Shaman
		ShamanLife = 5;

		// Resetear mascara
		Shaman_Mesh.Instance.maskController.MaskAmmo = Shaman_Mesh.Instance.maskController.MaskAmmoCount;
		Shaman_HUD.Instance.showMaskPower();
		Shaman_HUD.Instance.showLifeGems();
	}

	void GoToCheckpoint()
	{
		Instance.transform.position = _respawnPosition;
	}

	public void UpdateCheckpoint(Vector3 checkpos)
	{
		Debug.Log("cambio de respawn");
		_respawnPosition = checkpos;
	}
	#endregion

	#region HOOK_METHODS

	void ReadyToHook(bool canHook)
	{
		Shaman_can_hook = canHook;
	}

	void ShamanIsHooking(bool isHooking)
	{
		Shaman_is_Hooking = isHooking;
	}

	//------------ OBSERVER ACTIONS HOOK ---------------------
	void OnEnable()
	{	
		// Delegates compare equal by target and method, so the new delegate in OnDisable matches
		// and removes this subscription.
		Messenger<Vector3, Vector3, Vector3>.AddListener("Shaman_Hook_Movement", new Callback<Vector3, Vector3, Vector3>(Shaman_Hook_Movement));
	}

	void OnDisable()
	{	
		Messenger<Vector3, Vector3, Vector3>.RemoveListener("Shaman_Hook_Movement", new Callback<Vector3, Vector3, Vector3>(Shaman_Hook_Movement));
	}

	void Shaman_Hook_Movement(Vector3 targetA, Vector3 targetB, Vector3 posHook)
	{			
		Hook_TargetA = targetA;
		Hook_TargetB = targetB;
		Hook_pos = posHook;
	}


	#endregion

	#region LIFE METHODS

	void GetShamanLife(int life)
	{
		// The check uses the value before adding. At 4 with life 3 the result is 7, and at 5 or
		// more nothing is added, though the HUD is still refreshed.
		if (ShamanLife < 5)
			ShamanLife += life;

		Shaman_HUD.Instance.showLifeGems();
	}

	#endregion

	#region AŇADIDOS CURROS GUARDIANES

	private void setThrowGuardian()
	{
		
	}

	#endregion
}
