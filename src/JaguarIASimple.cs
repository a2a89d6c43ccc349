/*
 * Runs the same waypoint patrol as JaguarIA but for JaguarMovementSimple, with no life, damage or
 * player handling. The FSM coroutine prepares the trigger collider, then requests forward motion
 * every frame. Waypoint contacts reverse the walker, and GoToAirToRetract clears the remembered
 * waypoints.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(JaguarMovementSimple))]
[RequireComponent(typeof(BoxCollider))]

public class JaguarIASimple : MonoBehaviour
{
	public float perceptRadius;
	
	public Transform target;
		
	public Transform wayPoint1;
	public Transform wayPoint2;

	
	const float ROTATION_DAMP = 0.3f;
	const float FORWARD_DUMP = 0.9f;
	
	public float baseMeleeRange = 3.5f;
	
	Transform _home;
	
	enum State
	{
		Idle,
		Init,
		Setup,
		Patrol,
	}
	State _state;
	
	BoxCollider _boxCollider;
	
	void Start()
	{
		_state = State.Init;
		StartCoroutine("FSM");
	}
	
	IEnumerator FSM()
	{
		while (true)
		{
			switch (_state)
			{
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

	void Init()
	{
		_boxCollider = GetComponent<BoxCollider>();
		
		if (_boxCollider == null)
			return;
		
		_state = State.Setup;
	}
	
	void Setup()
	{
		_boxCollider.isTrigger = true;
		
		_state = State.Patrol;
	}

	void Patrol()
	{
		SendMessage("MoveMeForward", JaguarMovementSimple.Forward.forward);
	}

	/// <summary>
	/// The first distinct waypoint fills wayPoint1 and a different later one fills wayPoint2.
	/// Further touches store nothing but still send a 180-degree turn.
	/// </summary>
	public void SaveWayPoints(Transform transform)
	{

		if(wayPoint1 == null)
		{
			if(transform != wayPoint2)
			{
				wayPoint1 = transform;
			}

		}
		else
		{
			if(wayPoint2 == null && wayPoint1 != transform)
			{
				wayPoint2 = transform;
			}

		}

		SendMessage("RotateMe", JaguarMovementSimple.Turn.changedirection);

	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("waypoint"))
		{
			SaveWayPoints(other.transform);
		}

	}

	IEnumerator WaitCollisionPatrol()
	{
		
		// After one second it stops running, reverses and resumes patrol.
		yield return new WaitForSeconds (1);
			
		SendMessage("NotRun");
		SendMessage("RotateMe", JaguarMovementSimple.Turn.changedirection);
		SendMessage("MoveMeForward", JaguarMovementSimple.Forward.forward);
		_state = State.Patrol;
	}

	
	public void GoToAirToRetract()
	{
		// JaguarMovementSimple.isInAir sends this after the jaguar has been airborne longer than
		// fallTime.
		wayPoint1 = null;
		wayPoint2 = null;
		
		_state = State.Patrol;
		
	}
		
}
