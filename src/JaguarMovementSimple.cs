/*
 * Moves the simple jaguar along its local X axis with a CharacterController under gravity. It
 * walks or runs according to the _forward and _run fields that JaguarIASimple sets by message. The
 * Start coroutine runs Init and Setup, then the Run state handler once per frame.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class JaguarMovementSimple : MonoBehaviour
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

	public float airTime;
	
	public float walkSpeed = 3.0f;
	public float runMultiplier = 10.0f;
	public float rotateSpeed = 250.0f;
	public float gravity = 20.0f;
	public float fallTime = 0.5f;
	
	
	public CollisionFlags _collisionFlags;
	
	private Vector3 _moveDirection;

	private Transform _myTransform;
	private CharacterController _controller;
	
	private Turn _turn;
	private Forward _forward;
	/// <summary>
	/// While true, walking speed is scaled by runMultiplier. Run sets it; NotRun, SetUp and isInAir
	/// clear it.
	/// </summary>
	private bool _run;
	
	public enum State
	{
		Idle,
		Init,
		Setup,
		Run,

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
			case State.Run:
				ActionPicker();
				break;
			
			}
			
			yield return null;
		}
	}
	
	public void Awake()
	{
		_myTransform = transform;
		_controller = GetComponent<CharacterController>();
		
		_state = State.Init;
	}
	
	void Init ()
	{
		if (!(GetComponent<CharacterController>()))
			return;
	
		_state = State.Setup;
	}
	
	public void SetUp()
	{
		_moveDirection = Vector3.zero;
		_turn = Turn.none;
		_forward = Forward.none;
		_run = false;
		
		_state = State.Run;
	}
	
	void ActionPicker ()
	{
		_myTransform.Rotate(0, (int)_turn, 0);
		_myTransform.position = new Vector3 (_myTransform.position.x, _myTransform.position.y, 0);
		
		if (_turn == Turn.changedirection)
		{
			_turn = Turn.none;
		}
		
		// Direction and speed are rebuilt only while grounded; airborne frames keep the last
		// velocity and add gravity.
		if (_controller.isGrounded) 
			{
				airTime = 0f;
				
				_moveDirection = new Vector3((int)_forward, 0, 0);
				_moveDirection = _myTransform.TransformDirection(_moveDirection).normalized;

				_moveDirection *= walkSpeed;
				
				// manejo de estados , animaciones y movimiento
				if (_forward != Forward.none)
				{
					if (_run)
					{
						// Example: walkSpeed 3 times runMultiplier 10 gives 30 units per second
						// instead of 3. The Run call after this only sets _run again.
						_moveDirection *= runMultiplier;
						Run();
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
	}
	

	
	public void MoveMeForward(Forward z)
	{
		_forward = z;
	}
	
	public void NotRun()
	{
		_run = false;
	}
	
	public void Run()
	{
		_run = true;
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
	}
	
	public void Fall()
	{
	}
	
	/// <summary>
	/// While airborne with nothing touched below, airTime grows. Past fallTime (0.5 s), running
	/// stops and GoToAirToRetract tells the brain to drop its waypoints.
	/// </summary>
	public void isInAir()
	{
	if (!_controller.isGrounded)
		{
			if ((_collisionFlags & CollisionFlags.CollidedBelow) == 0) 
			{
				airTime += Time.deltaTime; // float is still IN THE AIR
				if (airTime > fallTime) 
				{
					_run = false;
					SendMessage("GoToAirToRetract");
				}
			}
		
		}
	}


}
