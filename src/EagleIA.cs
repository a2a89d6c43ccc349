/*
 * Runs the eagle's behaviour as a state machine: Update dispatches on state each frame, and each
 * behaviour steers the sibling EagleMovement by sending it MoveMeForward commands. Start hides and
 * freezes the eagle in SLEEP. riseWalkingDead shows it again and sets AWAKE, which becomes
 * FINDHOME on the next frame and PATROL once trigger contacts have supplied two distinct
 * waypoints; after that, PATROL and IDLE alternate on timers. setDamageState pauses in DAMAGE and
 * then returns to the interrupted state, and DIE reports the kill to CoreManager.Level. Awake
 * links the child EagleAnimation and the EagleMesh before Start uses them.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(BoxCollider))]
[RequireComponent(typeof(EagleMovement))]
public class EagleIA : MonoBehaviour {

	public enum EagleStates { SLEEP, AWAKE, FINDHOME, PATROL, IDLE, DAMAGE, DIE, UNSET };
	private const EagleStates SLEEP_STATE = EagleStates.SLEEP;
	private const EagleStates AWAKE_STATE = EagleStates.AWAKE;
	private const EagleStates FINDHOME_STATE = EagleStates.FINDHOME;
	private const EagleStates PATROL_STATE = EagleStates.PATROL;
	private const EagleStates IDLE_STATE = EagleStates.IDLE;
	private const EagleStates DAMAGE_STATE = EagleStates.DAMAGE;
	private const EagleStates DIE_STATE = EagleStates.DIE;
	private const EagleStates UNSET_STATE = EagleStates.UNSET;
	public EagleStates state;
	public EagleStates lastState;
	public EagleAnimation EagleAnimationController;
	public EagleMesh EagleMeshController;

	public float perceptRadius;

	public Transform target;
	public Transform wayPoint1;
	public Transform wayPoint2;

	private Transform _home;

	/// <summary>
	/// Hit points. ApplyDamage subtracts each hit and sends Die once this falls below 1, so three
	/// hits of 1 kill the eagle.
	/// </summary>
	private int life = 3;

	private const float ROTATION_DAMP = 0.3f;
	private const float FORWARD_DUMP = 0.9f;
	public float baseMeleeRange = 3.5f;

	private BoxCollider _boxCollider;
	private enum State
	{
		Idle,
		Init,
		Setup,
		Patrol
	}

	/// <summary>
	/// One countdown shared by IDLE, PATROL, DAMAGE and DIE. setIdleState, setPatrolState,
	/// setDamageState and setDieState each reload it from the matching duration below.
	/// </summary>
	public float currentTime;
	public float dieTime = 2.0f;
	public float patrolTime = 6.0f;
	public float idleTime = 3.0f;
	public float damageTime = 1.0f;

	private void Start(){
		walkingDead();
	}

	public void setSleepState(){
		
		state = EagleStates.SLEEP;
		
		_boxCollider = GetComponent<BoxCollider>();
		if (_boxCollider == null) { return; }

	}

	public void setAwakeState(){
		_boxCollider.isTrigger = true;

		wayPoint1 = null;
		wayPoint2 = null;

		state = EagleStates.AWAKE;
	}

	/// <summary>
	/// The order matters: setSleepState caches _boxCollider, which setDesactivate then writes to.
	/// </summary>
	public void walkingDead(){
		setSleepState();
		setDesactivate();
	}

	public void riseWalkingDead(){
		setActivate();
		setAwakeState();
	}

	public void setActivate(){
		GetComponent<CharacterController>().detectCollisions = true;
		_boxCollider.isTrigger = true;
		
		EagleMeshController.setMeshVisible(true);
	}

	public void setDesactivate(){
	
		_boxCollider.isTrigger = false;

		wayPoint1 = null;
		wayPoint2 = null;

		GetComponent<CharacterController>().detectCollisions = false;
			
		// Stops EagleMovement from advancing and sets its state field to AWAKE directly.
		SendMessage("MoveMeForward", EagleMovement.Forward.none);
		GetComponent<EagleMovement>().state = EagleStates.AWAKE;
		
		EagleAnimationController = GetComponentInChildren<EagleAnimation>();
		EagleAnimationController.EagleIAController = this;
		
		EagleAnimationController.Idle();
		EagleAnimationController.animation.Stop();
		
		EagleMeshController.setMeshVisible(false);

		state = EagleStates.SLEEP;
	}

	/// <summary>
	/// Restores lastState after DAMAGE. In this class only setDamageState writes lastState, and it
	/// never stores DAMAGE. Timed states restart with a full timer: an eagle hit while patrolling
	/// with 2s left returns to PATROL with 6s.
	/// </summary>
	public void goBackState(){

		switch (lastState) {
			case EagleStates.SLEEP:
				setSleepState();
				break;
			case EagleStates.AWAKE:
				setAwakeState();
				break;
			case EagleStates.FINDHOME:
				setFindHomeState();
				break;
			case EagleStates.PATROL:
				setPatrolState();
				break;
			case EagleStates.IDLE:
				setIdleState();
				break;
			case EagleStates.DIE:
				setDieState();
				break;
			case EagleStates.UNSET:
				setUnsetState();
				break;
		}
	}

	void Update(){
		switch (state) {
			case EagleStates.SLEEP:
				SleepBehaviour();
				break;
			case EagleStates.AWAKE:
				AwakeBehaviour();
				break;
			case EagleStates.FINDHOME:
				FindHomeBehaviour();
				break;
			case EagleStates.PATROL:
				PatrolBehaviour();
				break;
			case EagleStates.IDLE:
				IdleBehaviour();
				break;
			case EagleStates.DAMAGE:
				DamageBehaviour();
				break;
			case EagleStates.DIE:
				DieBehaviour();
				break;
			case EagleStates.UNSET:
				UnsetBehaviour();
				break;
		}
	}

	private void Init(){
		_boxCollider = GetComponent<BoxCollider>();
		if (_boxCollider == null) { return; }
	}
	private void Setup(){
		_boxCollider.isTrigger = true;
	}

	private void Patrol(){
		SendMessage("MoveMeForward", EagleMovement.Forward.forward);
	}

	/// <summary>
	/// Keeps up to two distinct waypoints: the first contact fills wayPoint1, a different one fills
	/// wayPoint2, and repeats are ignored. Every waypoint contact still turns the eagle 180
	/// degrees, so it shuttles between the pair. Touching A and then B fills both slots and lets
	/// FindHomeBehaviour start the patrol.
	/// </summary>
	public void SaveWayPoints(Transform transform){
		if (wayPoint1 == null) {
			if(transform != wayPoint2){
				wayPoint1 = transform;
			}
		} else {
			if(wayPoint2 == null && wayPoint1 != transform){
				wayPoint2 = transform;
			}
		}
		SendMessage("RotateMe", EagleMovement.Turn.changedirection);
	}
	
	public void OnTriggerEnter(Collider other){
		if (other.CompareTag ("waypoint")) {
			SaveWayPoints(other.transform);
		}
		// Touching the player deals 1 damage unless the eagle is dying.
		if (state != EagleStates.DIE && other.CompareTag ("Player")) {
			other.SendMessage("ApplyDamage", 1);
		}
	}
	
	
	private IEnumerator WaitCollisionPatrol(){
		yield return new WaitForSeconds(1);
		SendMessage("NotRun");
		SendMessage("RotateMe", EagleMovement.Turn.changedirection);
		SendMessage("MoveMeForward", EagleMovement.Forward.forward);
	}
	
	public void GoToAirToRetract(){
		wayPoint1 = null;
		wayPoint2 = null;
	}
	
	
	/// <summary>
	/// Reached through SendMessage. Damage and Die go to every component on this GameObject that
	/// has those methods, such as EagleMovement, whose handlers raise its hurt and death flags.
	/// </summary>
	private void ApplyDamage(int damage){
	
		Debug.Log ("Aguila se daña");

		life -= damage;
		SendMessage("Damage");
		if (life < 1) {
			SendMessage("Die");
		}
	}

	/// <summary>
	/// Runs when EagleMovement's death timer ends and from DieBehaviour. It reports the kill keyed
	/// by this GameObject's instance id.
	/// </summary>
	private void EnemyDead(){
		Debug.Log ("Aguila muere!");
		CoreManager.Level.KillEnemySingle(gameObject.GetInstanceID());
	}

	/// <summary>
	/// Starts the death: plays the die animation and loads dieTime. It also shrinks the
	/// CharacterController and BoxCollider to zero size, with both centres moved to local z -2.
	/// </summary>
	public void setDieState(){
	
		state = EagleStates.DIE;
		EagleAnimationController.Die();
		currentTime = dieTime;
		GetComponent<CharacterController>().detectCollisions = false;
		GetComponent<CharacterController>().radius = 0;
		GetComponent<CharacterController>().height = 0;
		GetComponent<CharacterController>().center = new Vector3(0,0,-2);
		
		GetComponent<BoxCollider>().size = new Vector3(0,0,0);
		GetComponent<BoxCollider>().center = new Vector3(0,0,-2);
		
		CoreManager.Audio.Play(CoreManager.Audio.EagleDead, transform, 0.5f);
	}

	public void setDamageState(){
		// Records only the state being interrupted, so a second hit during DAMAGE restarts the
		// timer but keeps the original state to return to.
		if (state != EagleStates.DAMAGE) { lastState = state; }
		state = EagleStates.DAMAGE;
		currentTime = damageTime;

		CoreManager.Audio.Play(CoreManager.Audio.EagleHurt, transform, 0.3f);
		EagleAnimationController.Damage();
	}
	
	public void DieBehaviour(){
		currentTime -= Time.deltaTime;
		if (currentTime < 0.0f) {
			EnemyDead();
		}
		SendMessage("MoveMeForward", EagleMovement.Forward.none);
		GetComponent<CharacterController>().detectCollisions = false;
		GetComponent<CharacterController>().radius = 0;

	}

	public void setUnsetState(){
		state = EagleStates.UNSET;
	}

	public void UnsetBehaviour(){

	}

	/// <summary>
	/// Holds the eagle still for damageTime. The stop command is sent even on the frame goBackState
	/// runs; the restored behaviour sends its own command on the next frame.
	/// </summary>
	public void DamageBehaviour(){
		currentTime -= Time.deltaTime;
		if (currentTime < 0.0f) {
			goBackState();
		}
		SendMessage("MoveMeForward", EagleMovement.Forward.none);
	}

	public void SleepBehaviour(){
	}

	public void AwakeBehaviour(){
		setFindHomeState();
	}

	public void setFindHomeState(){
		state = EagleStates.FINDHOME;
	}

	public void setPatrolState(){
		state = EagleStates.PATROL;
		currentTime = patrolTime;
	}

	public void IdleBehaviour(){
		// IDLE and PATROL swap each time their timer runs out.
		currentTime -= Time.deltaTime;
		if (currentTime < 0.0f) {
			setPatrolState();
		}
		SendMessage("MoveMeForward", EagleMovement.Forward.none);
	}

	/// <summary>
	/// Flies forward for patrolTime, then hands over to IDLE. With the defaults, the eagle spends
	/// 6s flying and 3s hovering in turn.
	/// </summary>
	public void PatrolBehaviour(){
		currentTime -= Time.deltaTime;
		if (currentTime < 0.0f) {
			setIdleState();
		}
		SendMessage("MoveMeForward", EagleMovement.Forward.forward);
	}

	/// <summary>
	/// Drops any target and keeps flying forward until both waypoints are known, then starts
	/// patrolling.
	/// </summary>
	public void FindHomeBehaviour(){
		target = null;
		if (wayPoint1 != null && wayPoint2 != null) {
			setPatrolState();
		}
		SendMessage("MoveMeForward", EagleMovement.Forward.forward);
	}

	public void setIdleState(){
		state = EagleStates.IDLE;
		currentTime = idleTime;
	}
	
	private void Awake(){
		LinkController();
	}

	/// <summary>
	/// Runs in Awake, so both controllers exist before Start's setDesactivate uses them. The
	/// animation controller is also given this IA as its owner.
	/// </summary>
	private void LinkController(){
		EagleAnimationController = GetComponentInChildren<EagleAnimation>();
		EagleAnimationController.EagleIAController = this;

		EagleMeshController = GetComponent<EagleMesh>();
	}
}
