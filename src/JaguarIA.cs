/*
 * Patrol brain for the jaguar, driving JaguarMovement on the same object through SendMessage. A
 * coroutine state machine waits for the BoxCollider, makes it a trigger, then requests forward
 * motion every frame. Waypoint contacts reverse the jaguar, and player contacts deal one point of
 * damage. Hits lower life and pass Damage and Die on to the movement component.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(JaguarMovement))]
[RequireComponent(typeof(BoxCollider))]

public class JaguarIA : MonoBehaviour
{
	public float perceptRadius;
	
	public Transform target;
		
	public Transform wayPoint1;
	public Transform wayPoint2;

	public int life = 5;
	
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
				Debug.Log ("State Init");
				break;
			case State.Setup:
				Setup();
				Debug.Log ("State Setup");
				break;
			case State.Patrol:
				Patrol();
				Debug.Log ("State Patrol");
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
		// Trigger mode is what makes OnTriggerEnter fire for waypoints and the player.
		_boxCollider.isTrigger = true;
		
		_state = State.Patrol;
	}

	void Patrol()
	{
		Debug.Log ("State Patrol");	
		
		SendMessage("MoveMeForward", JaguarMovement.Forward.forward);
		
	}

	/// <summary>
	/// Remembers up to two distinct waypoints: the first new one goes into wayPoint1, a different
	/// later one into wayPoint2, and repeats are not stored. Every waypoint touch still sends a
	/// 180-degree turn.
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
		
		SendMessage("RotateMe", JaguarMovement.Turn.changedirection);

	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("waypoint"))
		{
			SaveWayPoints(other.transform);
		}
		
		if(other.CompareTag("Player"))
		{
			other.SendMessage("ApplyDamage", 1);
		}

	}

	IEnumerator WaitCollisionPatrol()
	{
		
		yield return new WaitForSeconds (1);
			
		SendMessage("NotRun");
		SendMessage("RotateMe", JaguarMovement.Turn.changedirection);
		SendMessage("MoveMeForward", JaguarMovement.Forward.forward);
		_state = State.Patrol;
	}

	
	public void GoToAirToRetract()
	{
		wayPoint1 = null;
		wayPoint2 = null;
		Debug.Log("Pasamos al estado Rectract desde el aire");
		_state = State.Patrol;
	}
	
	/// <summary>
	/// Example: with life 5, five hits of 1 reach 0, so the fifth hit sends Damage and then Die.
	/// JaguarMovement handles the damage pause first and the death after it.
	/// </summary>
	void ApplyDamage(int damage)
	{
		life = life - damage;
		SendMessage("Damage");
		if(life < 1)
		{
			SendMessage("Die");
		}
	}
	
	void EnemyDead ()
	{
		
		// Reached through the EnemyDead message that JaguarMovement sends when its death timer
		// runs out.
		CoreManager.Level.KillEnemySingle(gameObject.GetInstanceID());
	}
	
}
