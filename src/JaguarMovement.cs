/*
 * Moves the jaguar along its local X axis with a CharacterController under gravity, using a
 * per-frame state machine in the Start coroutine: Init, Setup, then Walk, with Damage and Die as
 * timed pauses. JaguarIA steers it by messages. The Walk handler turns those fields into a move,
 * an animation call and air-time tracking, and the Die handler finally sends EnemyDead back.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class JaguarMovement : MonoBehaviour
{
	public enum Turn
	{
		left = -1,
		none = 0,
		right = 1,
		changedirection = 180,
	}
	
	public enum Forward
	{
		back = -1,
		none = 0,
		forward = 1
	}
	
	private const int changeDirectionTurn = 180;	
	
	public JaguarAnimation jaguarAnimation;

	public float airTime;
	
	public float walkSpeed = 3.0f;
	public float runMultiplier = 10.0f;
	public float rotateSpeed = 250.0f;
	public float gravity = 20.0f;
	public float fallTime = 0.5f;
	
	public float waitDamageSeconds = 0.5f;
	public float waitDieSeconds = 1.0f;
	
	
	public CollisionFlags _collisionFlags;
	
	private Vector3 _moveDirection;

	private Transform _myTransform;
	private CharacterController _controller;
	
	private Turn _turn;
	private Forward _forward;
	private bool _damage = false;
	private bool _die = false;
	private float currentDamageTime;
	private float currentDieTime;
	
	public enum State
	{
		Idle,
		Init,
		Setup,
		Walk, 
		Damage,
		Die
	}
	
	State _state;
	
	
	IEnumerator Start()
	{
		while (true)
		{
			switch (_state)
			{
			case State.Init:
				Init();
				break;
			case State.Setup:
				SetUp();
				break;
			case State.Walk:
				ActionWalkPicker();
				break;
			case State.Damage:
				DamagePicker();
				break;
			case State.Die:
				DiePicker();
				break;
			
			}
			
			yield return null;
		}
	}
	
	public void Awake()
	{
		_myTransform = transform;
		_controller = GetComponent<CharacterController>();
		
		Debug.Log("Movement State Awake");
		
		jaguarAnimation = GetComponentInChildren<JaguarAnimation>();	
		jaguarAnimation.jaguarMovement = this;
		
		_state = State.Init;
	}
	
	void Init ()
	{
		if (!(GetComponent<CharacterController>()))
			return;
		
		Debug.Log("Movement State Init");
	
		_state = State.Setup;
	}
	
	public void SetUp()
	{
		_moveDirection = Vector3.zero;
		_turn = Turn.none;
		_forward = Forward.none;
		
		Debug.Log("Movement State SetUp");
		
		_state = State.Walk;
		
		currentDamageTime = waitDamageSeconds;
		currentDieTime = waitDieSeconds;
	}
	
	void ActionWalkPicker ()
	{
		_myTransform.Rotate(0, (int)_turn, 0);
		_myTransform.position = new Vector3 (_myTransform.position.x, _myTransform.position.y, 0);
		
		if (_turn == Turn.changedirection)
		{
			_turn = Turn.none;
		}
		
		// Direction is rebuilt only while grounded; in the air the last velocity is kept. Gravity
		// is subtracted every frame: with gravity 20 and 0.02 s frames, y drops by 0.4 per frame,
		// building up while airborne.
		if (_controller.isGrounded) 
			{
				airTime = 0f;
				
				// Example: forward=1 and walkSpeed 3 give 3 units per second along local X. After
				// a 180-degree turn, the same value moves the jaguar the other way in world space.
				_moveDirection = new Vector3((int)_forward, 0, 0);
				
				_moveDirection = _myTransform.TransformDirection(_moveDirection).normalized;
				
				_moveDirection *= walkSpeed;
				
				// manejo de estados , animaciones y movimiento
				if (_forward != Forward.none)
				{
					// Hits are checked only while walking on the ground, with damage before death.
					// A lethal hit therefore plays the damage pause first and dies on a later
					// walking frame.
					if (_damage)
					{
						_state = State.Damage;
					}
					else if (_die)
					{
						_state = State.Die;
					}
					else
					{
						Walk();
					}
				} 
				else
				{
					Idle();
				}
				
			} 
			else if ((_collisionFlags & CollisionFlags.CollidedBelow) == 0) 
			{
				// Air time grows while nothing is touched below. Past fallTime (0.5 s), Fall is
				// called each frame, and landing resets airTime to 0.
				airTime += Time.deltaTime; // float is still IN THE AIR
				if (airTime > fallTime) 
				{
					Fall(); // float is falling
				}
			}
		
		// aplicando gravedad
        _moveDirection.y -= gravity * Time.deltaTime;
		
		// ejecucion del controlador _controller.Move
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
		
		Debug.Log("Movement State ActionPicker");
	}
	
	private void DamagePicker()
	{
		// Stands still for waitDamageSeconds, replaying the damage clip each frame, then refills
		// the timer and returns to Walk.
		currentDamageTime -= Time.deltaTime;
		
		_moveDirection = new Vector3(0, 0, 0);
		
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
		
		jaguarAnimation.Damage();
		
		if (currentDamageTime < 0)
		{
			_damage = false;
			currentDamageTime = waitDamageSeconds;
			
			_state = State.Walk;
		}
	}
	
	private void DiePicker()
	{
		currentDieTime -= Time.deltaTime;
		
		_moveDirection = new Vector3(0, 0, 0);
		
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
		
		jaguarAnimation.Die();
		
		// The state stays Die, so the timer restarts and EnemyDead repeats every waitDieSeconds
		// while the object exists.
		if (currentDieTime < 0)
		{
			_die = false;
			currentDieTime = waitDieSeconds;
			
			//enviar un mensaje JaguarIA y el jaguar lo avisara al CoreManager para que destruya el Jaguar instanciado
			SendMessage("EnemyDead");
		}
	}
	
	public void MoveMeForward(Forward z)
	{
		_forward = z;
	}
	
	public void NotRun()
	{
	}
	
	public void Run()
	{
	}
	
	public void RotateMe(Turn y)
	{
		_turn = y;
	}
	
	public void MoveRight()
	{
	}
	
	public void Idle()
	{
	}
	
	public void Walk()
	{
		jaguarAnimation.Walk();
	}
	
	public void Fall()
	{
	}
	
	/// <summary>
	/// Uses the same air tracking as the Walk handler, but past fallTime it asks JaguarIA to drop
	/// its waypoints.
	/// </summary>
	public void isInAir()
	{
	if (!_controller.isGrounded)
		{
			Debug.Log("Esta en el aire");
			if ((_collisionFlags & CollisionFlags.CollidedBelow) == 0) 
			{
				Debug.Log("No esta pisando nada");
				airTime += Time.deltaTime; // float is still IN THE AIR
				if (airTime > fallTime) 
				{
					Debug.Log("Caemos");
					SendMessage("GoToAirToRetract");
				}
			}
		
		}
	}
	
	public void Damage(){

		_damage = true;

	}
	
	public void Die(){

		_die = true;

	}
	
}
