/*
 * Drives a patrolling guardian with an integer state. State 0 patrols, 1 and 2 hold still for
 * timeAttack seconds, 3 lunges with rising speed for timeEndAttack seconds, and Init then returns
 * it to patrol. Each Update writes the state's motion into the motor's MoveVector, lets the
 * animator pick a direction, then runs the motor.
 */
using UnityEngine;

public class IA_RockGuardian : MonoBehaviour {

	public CharacterController CharacterController;
	private int state;
	private int side;
	private float position_begin;
	public float space_attack;
	private float timeAttack;
	private float timeEndAttack;

	private double timeLastInterval;

	void Awake () 
	{
		CharacterController = GetComponent<CharacterController>();
	}

	void Start () 
	{
		// Random.value + 0.5 lies in 0.5..1.5, so the cast gives 0 or 1. On 0, side is set to 1 so
		// that changeSide flips it back to 0 and turns the guardian around.
		side = (int) (Random.value+0.5);
		if(side == 0) 
		{
			side = 1;
			changeSide();
		}
		Init();
	}

	void Init()
	{
		timeAttack = 0.5f;
		timeEndAttack=0.75f;
		state = 0;
		// Re-arms the child detector so the next player contact can start another attack.
		GetComponentInChildren<DetectPlayerScript>().resetState();
	}
	
	void Update () 
	{
		GetLocomotion();
		GetComponent<RockGuardian_Motor>().UpdateMotor();
	}

	void GetLocomotion ()
	{
		// Carries the vertical speed left after last frame's gravity into this frame.
		GetComponent<RockGuardian_Motor>().VerticalVelocity = GetComponent<RockGuardian_Motor>().MoveVector.y;
		IA_State();
		GetComponent<RockGuardian_Animator>().DetermineCurrentMoveDirection ();
	}

	void changeSide()
	{
		if(side == 0) 
			side = 1;
		else
			side = 0;
		CharacterController.transform.Rotate(0,180,0);
		Init();
	}

	void IA_State()
	{
		switch(state)
		{
			case 0:
				Patrol();
				break;
			case 1:
				InitAttack();
				break;
			case 2:
				Attack();
				break;
			case 3:
				EndAttack();
				break;
		}
	}

	public void Patrol()
	{
		state = 0; //PATROLLING
		GetComponent<RockGuardian_Motor>().ForwardSpeed = 5.0f;
		GetComponent<RockGuardian_Motor>().MoveVector += new Vector3 (GetComponent<RockGuardian_Motor>().ForwardSpeed, 0, 0);
	}

	public void InitAttack()
	{
		// Uses unscaled real time, so the attack timings ignore Time.timeScale.
		timeLastInterval = Time.realtimeSinceStartup;
		state = 2;
		GetComponent<RockGuardian_Motor>().ForwardSpeed = 0.0f;
	}

	public void Attack()
	{
		//ATTACK
		if(Time.realtimeSinceStartup > timeLastInterval + timeAttack)
		{
			state = 3;
			timeLastInterval = Time.realtimeSinceStartup;
		}
	}

	public void EndAttack()
	{
		//END ATTACK
		if(Time.realtimeSinceStartup > timeLastInterval + timeEndAttack)
		{
			Init ();
		}
		else
		{
			// Speed grows by one on each frame of the lunge, so how fast it builds depends on
			// frame rate.
			GetComponent<RockGuardian_Motor>().ForwardSpeed++;
			GetComponent<RockGuardian_Motor>().MoveVector += new Vector3 (GetComponent<RockGuardian_Motor>().ForwardSpeed, 0, 0);
		}
	}

	/*A wall is hit */
	void OnTriggerEnter (Collider OtherObject) {

		if(OtherObject.tag == "waypoint")
		{
			changeSide ();
			Init();
		}	

	}

	void FixedUpdate () 
	{
		// Pins z to 0 after each physics step.
		transform.position = new Vector3(transform.position.x,transform.position.y ,0);
	}
}
