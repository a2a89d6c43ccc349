/*
 * Drives the up-down eagle with a coroutine that steps a small state machine once per frame. Init
 * caches the BoxCollider, Setup makes it a trigger, and Patrol then sends a forward command to
 * EagleMovementUpDown on every frame. Waypoint and player contacts work as in EagleIA, except that
 * waypoints send ChangeStateDesplacement instead of a turn and the player is damaged in every
 * state.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(EagleMovementUpDown))]
[RequireComponent(typeof(BoxCollider))]
public class EagleIAUpDown : MonoBehaviour {

	private const float FORWARD_DUMP = 0.9f;
	public float perceptRadius;
	
	public Transform target;
	
	public Transform wayPoint1;
	public Transform wayPoint2;
	
	private Transform _home;
	private State _state;
	private int life = 3;

	private const float ROTATION_DAMP = 0.3f;

	public float baseMeleeRange = 3.5f;
	
	private BoxCollider _boxCollider;
	private enum State
	{
		Idle,
		Init,
		Setup,
		Patrol
	}
	
	void Start(){
		_state = State.Init;
		StartCoroutine("FSM");
	}
	
	private	 IEnumerator FSM(){
		while (true) {
			switch(_state){
			case State.Init:
				Init();
				break;
			case State.Setup:
				Setup();
				break;
			case State.Patrol:
				Patrol();
				break;
			}
			yield return null;
		}
	}
	
	private void Init(){
		_boxCollider = GetComponent<BoxCollider>();
		// Without a BoxCollider the machine stays in Init and retries on every frame.
		if (_boxCollider == null) { return; }

		_state = State.Setup;
	}
	
	private void Setup(){
		_boxCollider.isTrigger = true;
		_state = State.Patrol;
	}
	
	private void Patrol(){
		SendMessage("MoveMeForward", EagleMovementUpDown.Forward.forward);
	}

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
		// Sent on every waypoint contact, even for repeats or a third waypoint.
		SendMessage("ChangeStateDesplacement");
	}
	
	public void OnTriggerEnter(Collider other){
		if (other.CompareTag ("waypoint")) {
			SaveWayPoints(other.transform);
		}
		if (other.CompareTag ("Player")) {
			other.SendMessage("ApplyDamage", 1);
		}
	}

	/// <summary>
	/// This coroutine and GoToAirToRetract both put the machine back in Patrol, which resumes
	/// forward commands on the next frame.
	/// </summary>
	private IEnumerator WaitCollisionPatrol(){
		yield return new WaitForSeconds(1);
		SendMessage("NotRun");
		SendMessage("RotateMe", EagleMovementUpDown.Turn.changedirection);
		SendMessage("MoveMeForward", EagleMovementUpDown.Forward.forward);
		_state = State.Patrol;
	}
	
	public void GoToAirToRetract(){
		wayPoint1 = null;
		wayPoint2 = null;
		_state = State.Patrol;
	}

	private void ApplyDamage(int damage){

		Debug.Log ("Aguila se daña");

		life -= damage;
		SendMessage("Damage");
		if (life < 1) {
			SendMessage("Die");
		}
	}

	private void EnemyDead(){
		Debug.Log ("Aguila muere!");
		CoreManager.Level.KillEnemySingle(gameObject.GetInstanceID());
	}
}
