/*
 * Moves the eagle with its CharacterController according to commands that other scripts send by
 * SendMessage. Start runs as a coroutine that steps a state machine once per frame. Init waits for
 * the controller, SetUp clears commands and timers, and Run applies the latest MoveMeForward and
 * RotateMe values while pinning the eagle to the z = 0 plane. Damage and Die only raise flags: Run
 * then holds the eagle still for waitDamageSeconds before resuming, or for waitDieSeconds before
 * sending EnemyDead.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]
public class EagleMovement : MonoBehaviour {

	public float walkSpeed = 3;
	public float runMultiplier = 10.0f;
	public float rotateSpeed = 250;
	
	public float gravity = 20;
	public float fallTime = 0.5f;
	
	public float waitDamageSeconds = 0.5f;
	public float waitDieSeconds = 1f;
	
	public EagleIA.EagleStates state;
	private const EagleIA.EagleStates SLEEP_STATE = EagleIA.EagleStates.SLEEP;
	private const EagleIA.EagleStates AWAKE_STATE = EagleIA.EagleStates.AWAKE;
	private const EagleIA.EagleStates FINDHOME_STATE = EagleIA.EagleStates.FINDHOME;
	private const EagleIA.EagleStates PATROL_STATE = EagleIA.EagleStates.PATROL;
	private const EagleIA.EagleStates IDLE_STATE = EagleIA.EagleStates.IDLE;
	private const EagleIA.EagleStates DAMAGE_STATE = EagleIA.EagleStates.DAMAGE;
	private const EagleIA.EagleStates DIE_STATE = EagleIA.EagleStates.DIE;
	private const EagleIA.EagleStates UNSET_STATE = EagleIA.EagleStates.UNSET;

	/// <summary>
	/// Forward sets the sign of travel along local x. Turn values are degrees added each frame, so
	/// left and right rotate 1 degree per frame while set.
	/// </summary>
	public enum Forward  { back = -1, none = 0, forward = 1 };
	public enum Turn 	 { left = -1, none = 0, right = 1, changedirection = 180 };
	public enum State 	 { Idle, Init, Setup, Run, Damage, Die};
	
	public EagleAnimation EagleAnimationController;
	
	public float airTime = 0;
	
	public CollisionFlags _collisionFlags;
	
	private const int changeDirectionTurn = 180;
	
	private Vector3 _moveDirection;
	private Transform _myTransform;
	private CharacterController _controller;
	
	private Turn _turn;
	private Forward _forward;
	
	private float currentDamageTime;
	private float currentDieTime;
	
	private State _state;
	
	private bool _damage;
	private bool _die;
	
	IEnumerator Start(){
		while (true) {
			switch (_state) {
			case State.Init:
				Init ();
				break;
			case State.Setup:
				SetUp ();
				break;
			case State.Run:
				ActionPicker ();
				break;
			case State.Damage:
				DamagePicker ();
				break;
			case State.Die:
				DiePicker ();
				break;
			}
			yield return null;
		}
	}
	
	public void Awake(){
		_myTransform = transform;
		_controller = GetComponent<CharacterController>();
		EagleAnimationController = GetComponentInChildren<EagleAnimation>();
		EagleAnimationController.EagleMovementController = this;
		_state = State.Init;
	}
	
	private void Init(){
		if (GetComponent<CharacterController>()) {
			_state = State.Setup;
		}
	}
	
	public void SetUp(){
		_moveDirection = Vector3.zero;
		_turn = Turn.none;
		_forward = Forward.none;
		_damage = false;
		_die = false;
		_state = State.Run;	
		currentDamageTime = waitDamageSeconds;
		currentDieTime = waitDieSeconds;
		Fly ();
	}
	
	private void ActionPicker(){
		_myTransform.Rotate (0, (float)_turn, 0 );
		//seguir eje z = 0
		_myTransform.position = new Vector3 (_myTransform.position.x, _myTransform.position.y, 0);
		
		// changedirection is one-shot: the 180-degree turn is applied on one frame and then
		// cleared, so the eagle doesn't flip on every frame.
		if (_turn == Turn.changedirection) {
			_turn = Turn.none;
		}
		
		airTime = 0;
		// Example: for an eagle that started unrotated and has turned 180 degrees, forward maps
		// local +x to world -x, so with walkSpeed 3 it moves 3 units per second along -x.
		_moveDirection = new Vector3 ((float)_forward, 0, 0);
		_moveDirection = _myTransform.TransformDirection(_moveDirection);
		_moveDirection = _moveDirection.normalized;
		_moveDirection *= walkSpeed;
	
		if ((int)_forward != 0) {
			Fly();
		}
		
		// Damage wins if both flags are set. _die stays raised, so Die follows once the damage
		// pause ends.
		if (_damage) {
			_state = State.Damage;
		} else if (_die) {
			_state = State.Die;
		}

		_collisionFlags = _controller.Move(_moveDirection*Time.deltaTime);
	}
	
	private void DamagePicker(){
		currentDamageTime -= Time.deltaTime;
		_moveDirection = new Vector3 (0, 0, 0);
		_collisionFlags = _controller.Move(_moveDirection*Time.deltaTime);
		EagleAnimationController.Damage();
		if (currentDamageTime < 0.0f) {
			_damage = false;
			// The timer is reloaded so the next hit gets the full pause.
			currentDamageTime = waitDamageSeconds;
			_state = State.Run;
		}
	}
	
	private void DiePicker(){
		currentDieTime -= Time.deltaTime;
		_moveDirection = new Vector3 (0, 0, 0);
		_collisionFlags = _controller.Move(_moveDirection*Time.deltaTime);
		EagleAnimationController.Die();
		
		if (currentDieTime < 0.0f) {
			_die = false;
			currentDieTime = waitDieSeconds;
			// EnemyDead reaches the AI components on this GameObject, which report the kill.
			SendMessage("EnemyDead");
		}
	}
	
	/// <summary>
	/// Commands are only stored here; ActionPicker applies them on its next step.
	/// </summary>
	public void MoveMeForward(Forward z){
		_forward = z;
	}
	
	public void RotateMe(Turn y){
		_turn = y;
	}
	
	/* ANIMATION METHODS */
	/* ================= */
	public void MoveRight(){
	}
	
	public void Idle(){
	}
	
	public void Walk(){
	}
	
	public void Fall(){
	}
	
	public void Fly(){
		EagleAnimationController.Fly();
	}
	
	public void Damage(){
		_damage = true;
	}
	
	public void Die(){
		_die = true;
	}
}
