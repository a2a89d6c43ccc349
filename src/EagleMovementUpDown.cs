/*
 * Flies an enemy bird up or down along its local Y axis on the XY plane, using a state machine
 * that runs one step per frame. Awake links the child EagleAnimationUpDown back to this component
 * and sets Init. The Start coroutine then steps through Init and Setup into Up or Down, with
 * Damage and Die as timed detours. Other scripts set the fields through MoveMeForward, RotateMe,
 * Damage, Die and ChangeStateDesplacement, and the state handlers act on them on the next frame.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class EagleMovementUpDown : MonoBehaviour
{
	/// <summary>
	/// Turn values are applied as degrees around Y every frame. Left and right keep turning one
	/// degree per frame while set. Changedirection turns 180 degrees once, then the Up or Down
	/// handler resets it to none.
	/// </summary>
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
	
	public EagleAnimationUpDown eagleAnimationUpDown;

	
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
		Up, 
		Down,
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
			case State.Up:
				ActionUp();
				break;
			case State.Down:
				ActionDown();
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
		
		_state = State.Init;
		
		eagleAnimationUpDown = GetComponentInChildren<EagleAnimationUpDown>();	
		eagleAnimationUpDown.eagleMovementUpDown = this;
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
		
		_damage = false;
		_die = false;
		
		_state = State.Up;
		
		currentDamageTime = waitDamageSeconds;
	
		currentDieTime = waitDieSeconds;
	}
	
	void ActionUp ()
	{
		_myTransform.Rotate(0, (int)_turn, 0);
		_myTransform.position = new Vector3 (_myTransform.position.x, _myTransform.position.y, 0);
		
		if (_turn == Turn.changedirection)
		{
			_turn = Turn.none;
		}
		
				airTime = 0f;
				
				_moveDirection = new Vector3(0, (int)_forward, 0);
				
				// Example: forward=1 gives (0,1,0) in local space, turned into world space and
				// normalized, then multiplied by walkSpeed 3 for 3 units per second. At 0.02 s per
				// frame, Move shifts the bird 0.06. With Forward.none the vector is zero and the
				// bird hovers.
				_moveDirection = _myTransform.TransformDirection(_moveDirection).normalized;
				
				_moveDirection *= walkSpeed;
				
				// manejo de estados , animaciones y movimiento
				if (_forward != Forward.none)
				{
					// The Damage and Die flags are only acted on while _forward is not none, so a
					// hovering bird keeps them pending. When both flags are set, damage is handled
					// first.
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
						FlyUp();
					}
				} 
		
		// ejecucion del controlador _controller.Move
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
	}
	
	void ActionDown ()
	{
		_myTransform.Rotate(0, (int)_turn, 0);
		_myTransform.position = new Vector3 (_myTransform.position.x, _myTransform.position.y, 0);
		
		if (_turn == Turn.changedirection)
		{
			_turn = Turn.none;
		}
		
				airTime = 0f;
				
				// Negating _forward makes the same Forward value move the bird down in this state,
				// so ChangeStateDesplacement reverses travel without the caller changing it.
				_moveDirection = new Vector3(0, -((int)_forward), 0);
				
				_moveDirection = _myTransform.TransformDirection(_moveDirection).normalized;
				
				_moveDirection *= walkSpeed;
				
				// manejo de estados , animaciones y movimiento
				if (_forward != Forward.none)
				{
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
						FlyDown();
					}
				} 
		
		// ejecucion del controlador _controller.Move
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
	}
	
	private void DamagePicker()
	{
		// Counts down from waitDamageSeconds (0.5 by default) while the bird stands still. Once
		// the timer drops below zero it is refilled for the next hit and movement resumes in Up,
		// whichever of Up or Down was active before.
		currentDamageTime -= Time.deltaTime;
		
		_moveDirection = new Vector3(0, 0, 0);
		
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
		
		eagleAnimationUpDown.Damage();
		
		if (currentDamageTime < 0)
		{
			_damage = false;
			currentDamageTime = waitDamageSeconds;
			
			_state = State.Up;
		}
	}
	
	private void DiePicker()
	{
		currentDieTime -= Time.deltaTime;
		
		_moveDirection = new Vector3(0, 0, 0);
		
		_collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
		
		eagleAnimationUpDown.Die();
		
		// The state stays Die after EnemyDead is sent, so the countdown starts over and the
		// message repeats every waitDieSeconds while the object still exists.
		if (currentDieTime < 0)
		{
			_die = false;
			currentDieTime = waitDieSeconds;
			
			SendMessage("EnemyDead");
		}
	}
	
	public void MoveMeForward(Forward z)
	{
		_forward = z;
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
	
	public void FlyUp()
	{
		eagleAnimationUpDown.FlyUp();
	}
	
	public void FlyDown()
	{
		eagleAnimationUpDown.FlyDown();
	}
	
	public void Damage(){

		_damage = true;

	}
	
	public void Die(){

		_die = true;

	}
	
	/// <summary>
	/// Only flips between Up and Down; calls made in any other state change nothing.
	/// </summary>
	public void ChangeStateDesplacement ()
	{
		if (_state == State.Up)
		{
			_state = State.Down;
		}
		else if (_state == State.Down)
		{
			_state = State.Up;
		}
	}
	
}
