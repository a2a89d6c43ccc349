/*
 * Drives a CharacterController walker on a single plane. A coroutine started from Start acts as
 * the frame loop. Init waits for the controller, SetUp clears the input, and Run calls
 * ActionPicker every frame. MoveMeForward and RotateMe only store input for ActionPicker. A side
 * hit turns the walker around, and FindRetract sends GoToFindRetract before returning to Run.
 * LateUpdate pins z to 0 afterwards.
 */
using System.Collections;
using UnityEngine;

public class TDMovement : MonoBehaviour {
    /// <summary>
    /// Forward values are signs multiplied into walkSpeed, and Turn values are degrees of yaw
    /// applied per frame.
    /// </summary>
    public enum Forward { back = -1, none = 0, forward = 1 }
    public enum Turn { left = -1, none = 0, right = 1, changedirection = 180 }
    public enum State { Init, Setup, Alert, Idle, IdleGuard, Walking, WalkingGuard, Attack01, Attack02, Damage, Run, Die, FindRetract }

    public float walkSpeed = 1.3f;
    public float runMultiplier = 2.0f;
    public float rotateSpeed = 250.0f;
    public float gravity = 50.0f;
    public float fallTime = 0.5f;
    public float waitDieSeconds = 1f;

    public TDIA.TezcatlipocaStates state;
    public TDAnimation tdAnimationController;
    public float airTime;
    public CollisionFlags _collisionFlags;
   
   const TDIA.TezcatlipocaStates SLEEP_STATE = TDIA.TezcatlipocaStates.SLEEP;
   const TDIA.TezcatlipocaStates AWAKE_STATE = TDIA.TezcatlipocaStates.AWAKE;
   const TDIA.TezcatlipocaStates FINDHOME_STATE = TDIA.TezcatlipocaStates.FINDHOME;
   const TDIA.TezcatlipocaStates PATROL_STATE = TDIA.TezcatlipocaStates.PATROL;
   const TDIA.TezcatlipocaStates IDLE_STATE = TDIA.TezcatlipocaStates.IDLE;
   const TDIA.TezcatlipocaStates ALERT_STATE = TDIA.TezcatlipocaStates.ALERT;
   const TDIA.TezcatlipocaStates CHASE_STATE = TDIA.TezcatlipocaStates.CHASE;
   const TDIA.TezcatlipocaStates GUARD_STATE = TDIA.TezcatlipocaStates.GUARD;
   const TDIA.TezcatlipocaStates ATTACK_STATE = TDIA.TezcatlipocaStates.ATTACK;
   const TDIA.TezcatlipocaStates DAMAGE_STATE = TDIA.TezcatlipocaStates.DAMAGE;
   const TDIA.TezcatlipocaStates DIE_STATE = TDIA.TezcatlipocaStates.DIE;
   const int changeDirectionTurn = 180;


    Vector3 _moveDirection;
    Transform _myTransform;
    CharacterController _controller;
    Turn _turn;
    Forward _forward;
    bool _run;

    int contFindRetract = 0;
    float currentDieTime;

    State _state;

    /// <summary>
    /// Loops forever and yields once per frame. Only the Init, Setup, Run and FindRetract states do
    /// work; every other state leaves the walker untouched.
    /// </summary>
    IEnumerator Start() {
       while (true) {
          switch (_state) {
            case State.Init:
                Init();
                break;
            case State.Setup:
                SetUp();
                break;
            case State.Run:
                ActionPicker();
                break;
            case State.Die:
                break;
             case State.FindRetract:
                FindRetractPicker();
                break;
             case State.Alert:
                break;
            case State.IdleGuard:
                break;
            case State.Walking:
                break;
            case State.WalkingGuard:
                break;
            case State.Attack01:
                break;
            case State.Attack02:
                break;
            case State.Damage:
                break;
         }
         yield return null;
       }
    }

    /// <summary>
    /// A TDAnimation must exist in a child object or this assignment throws. That component gets a
    /// reference back to this mover.
    /// </summary>
    public void Awake() {
        _myTransform = transform;
        _controller = GetComponent<CharacterController>();
        tdAnimationController = GetComponentInChildren<TDAnimation>();
        tdAnimationController.TDMovementController = this;
        currentDieTime = waitDieSeconds;
        _state = State.Init;
    }

    void Init() {
        // Without a CharacterController the state stays Init and this check repeats every frame.
        if (!GetComponent<CharacterController>())
            return;
        _state = State.Setup;
    }

    public void SetUp() {
        _moveDirection = Vector3.zero;
        _turn = Turn.none;
        _forward = Forward.none;
        _run = false;

        contFindRetract = 0;
        _state = State.Run;
    }

    void ActionPicker() {

        //Rotate
        _myTransform.Rotate(0, (int)_turn, 0);
        // Left and right keep rotating one degree every frame until changed, while a 180 turn is
        // applied once and then cleared.
        if (_turn == Turn.changedirection)
           _turn = Turn.none;

        if (_controller.isGrounded) {
            airTime = 0;

            // Movement follows the local x axis; e.g. forward with walkSpeed 1.3 and runMultiplier
            // 2 gives 2.6 units per second when running.
            _moveDirection = new Vector3((int)_forward, 0, 0);
            _moveDirection = _myTransform.TransformDirection(_moveDirection).normalized;
            _moveDirection *= walkSpeed;

            if ((int)_forward != 0) {
                if (_run) {
                    _moveDirection *= runMultiplier;
                    Attack01();
                }
                else
                    Walk();
            }
            else
                Idle();
        }
        else if ((_collisionFlags & CollisionFlags.Above) == 0) {
            // Air time grows only while the controller reports nothing overhead. After fallTime
            // seconds airborne, Fall clears the run flag.
            airTime += Time.deltaTime;
            if (airTime > fallTime)
                Fall();
        }

        // These flags come from the previous frame's Move. Only the first frame of a side contact
        // turns the character around; the counter starts again once it is off the wall.
        if ((_collisionFlags & CollisionFlags.Sides) != 0) {
            contFindRetract++;
            if (contFindRetract == 1) {
               RotateMe(Turn.changedirection);
               _state = State.FindRetract;
            }
        }
        else {
            contFindRetract = 0;
        }

        //Move
        _moveDirection.y -= gravity * Time.deltaTime;
        _collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
    }

    /// <summary>
    /// These setters only store values that ActionPicker reads on its next Run frame.
    /// </summary>
    public void MoveMeForward(Forward z) {
        _forward = z;
    }

    public void NotRun() {
        _run = false;
    }

    public void RotateMe(Turn y) {
        _turn = y;
    }

    /// <summary>
    /// Idle, Walk and Fall clear the run flag and Attack01 and Attack02 set it; the flag multiplies
    /// speed in ActionPicker.
    /// </summary>
    public void Idle() {
        _run = false;
    }

    public void Walk() {
        _run = false;
    }

    public void Fall() {
        _run = false;
    }

    public void Attack01() {
        _run = true;
    }

    public void Attack02() {
        _run = true;
    }

    public void Die() {
    }

    void RestaurateFindRetract() {
        contFindRetract = 0;
    }

    void FindRetractPicker() {
       Debug.Log("Choco con un Muro!");
       _run = false;
       Walk();

       // Calls GoToFindRetract on this GameObject's components. The 180 turn set in ActionPicker
       // is applied on the next Run frame.
       SendMessage("GoToFindRetract");
       _state = State.Run;
    }

    void DiePicker()
    {
       // Holds the walker still, and each time waitDieSeconds pass it sends EnemyDead and restarts
       // the timer.
       currentDieTime -= Time.deltaTime;
       _moveDirection = new Vector3(0, 0, 0);
       _collisionFlags = _controller.Move(_moveDirection * Time.deltaTime);
       if (currentDieTime < 0) {
          currentDieTime = waitDieSeconds;
          SendMessage("EnemyDead");
       }
    }

    void LateUpdate() {

        // Runs after the coroutine's frame step and pins z to 0, keeping the walker on one plane.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0);
    }

}//class
