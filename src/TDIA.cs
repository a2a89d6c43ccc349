/*
 * Runs a per-frame state machine for one enemy: Update dispatches on state to a Behaviour method,
 * and Behaviour methods move to new states through the set…State methods. Those methods also reset
 * the currentTime countdown and start sounds and animations. Most timed states subtract
 * Time.deltaTime from currentTime and move on once it drops below zero. Movement goes out as
 * SendMessage calls to MoveMeForward and RotateMe, which a sibling component must handle. Start
 * needs setSleepState to run first, because it caches _myTransform and _boxCollider, which
 * setActivate and setDesactivate dereference. The sibling TDAnimation component reads state each
 * frame to choose looping clips.
 */
using UnityEngine;

public class TDIA : MonoBehaviour {
   
    #region Constants

    //Constants to change state
    private const TezcatlipocaStates SLEEP_STATE = TezcatlipocaStates.SLEEP;
    private const TezcatlipocaStates AWAKE_STATE = TezcatlipocaStates.AWAKE;
    private const TezcatlipocaStates FINDHOME_STATE = TezcatlipocaStates.FINDHOME;
    private const TezcatlipocaStates PATROL_STATE = TezcatlipocaStates.PATROL;
    private const TezcatlipocaStates IDLE_STATE = TezcatlipocaStates.IDLE;
    private const TezcatlipocaStates ALERT_STATE = TezcatlipocaStates.ALERT;
    private const TezcatlipocaStates CHASE_STATE = TezcatlipocaStates.CHASE;
    private const TezcatlipocaStates GUARD_STATE = TezcatlipocaStates.GUARD;
    private const TezcatlipocaStates ATTACK_STATE = TezcatlipocaStates.ATTACK;
    private const TezcatlipocaStates LONGATTACK_STATE = TezcatlipocaStates.LONGATTACK;
    private const TezcatlipocaStates RETRACT_STATE = TezcatlipocaStates.RETRACT;
    private const TezcatlipocaStates DAMAGE_STATE = TezcatlipocaStates.DAMAGE;
    private const TezcatlipocaStates DIE_STATE = TezcatlipocaStates.DIE;
    private const TezcatlipocaStates UNSET_STATE = TezcatlipocaStates.UNSET;

    //Constants for movement interpolation
    private const float ROTATION_DAMP = 0.3f;
    private const float FORWARD_DUMP = 0.9f;

    private enum State
    {
        Idle,
        Init,
        Setup,
        Attack,
        Retract,
        Prepare,
        FindRetract
    }

    //Enumerator States
    public enum TezcatlipocaStates
    {
        SLEEP,
        AWAKE,
        FINDHOME,
        PATROL,
        IDLE,
        ALERT,
        CHASE,
        GUARD,
        ATTACK,
        LONGATTACK,
        RETRACT,
        DAMAGE,
        DIE,
        UNSET
    }

    public enum TezcatlipocaTYPE
    {
        NORMAL,
        HARD
    }

    /// <summary>
    /// HARD adds ranged spear throws in ChaseBehaviour; NORMAL only melees.
    /// </summary>
    public TezcatlipocaTYPE tezcatlipoca_type = TezcatlipocaTYPE.NORMAL;


    #endregion
    #region Variables

    //Variables to control behaviour
    public TezcatlipocaStates state;
    /// <summary>
    /// Holds the state from before the first of a run of hits, because setDamageState does not
    /// overwrite it while already in DAMAGE.
    /// </summary>
    public TezcatlipocaStates lastState;

    //Reference variables
    public TDAnimation TDAnimationController;
    public TDMesh TDMeshController;
    public GameObject lanzaAttackPrefab;
    public GameObject lanzaAttackSource;
    public GameObject lanzaAttackPoint;
    /// <summary>
    /// Counts down to the moment ThrowAttack releases the spear, separate from currentTime, which
    /// bounds the whole LONGATTACK state.
    /// </summary>
    public float currentAttackTime;
    public TezcatlipocaDamage tezcatlipocaDamageController;
    public TDRangeVision TDRangeVisionController;
    public GameObject LanzaMolona; 


    //Mutable variables
    public float AttackDistance = 5f;
    public float LostDistance = 15f;
    public int Damage = 2;
    public float perceptRadius;
    public float throwForce = 2000.0f;
    public Transform target;
    public float throwTime = 1;
    public float retractTime = 0.5f;
    public float baseMeleeRange = 3.5f;
    public float waitPrepareSeconds = 1.0f;
    public float waitDieSeconds = 1.0f;

    //Constant variables
    public float patrolTime = 6.0f;
    public float idleTime = 3.0f;
    public float alertTime = 0.5f;
    public float guardTime = 1.0f;
    public float attackTime = 0.5f;
    public float damageTime;
    public float dieTime = 4f;


    //Internal Variables
    public Transform waypoint1;
    public Transform waypoint2;
    Transform _myTransform;
    Transform _home;
    BoxCollider _boxCollider;
    Vector3 middlePoint;
    /// <summary>
    /// Shared countdown for every timed state; each setter that enters a timed state reloads it
    /// from the matching *Time field.
    /// </summary>
    public float currentTime;
    bool stateRetract;
    float currentDieTime;
    #endregion

    #region Change States

    /// <summary>
    /// Besides setting SLEEP, it caches the transform and the BoxCollider, which later methods use
    /// without further lookup.
    /// </summary>
    public void setSleepState()
    {
        state = TezcatlipocaStates.SLEEP;
        _myTransform = transform;
        _boxCollider = GetComponent<BoxCollider>();

        if (_boxCollider == null)
            return;
            
    }

    /// <summary>
    /// Clearing both waypoints makes OnTriggerEnter collect a fresh patrol pair after waking.
    /// </summary>
    public void setAwakeState()
    {           
        _boxCollider.isTrigger = true;
        waypoint1 = null;
        waypoint2 = null;

        state = TezcatlipocaStates.AWAKE;
    }

    public void setFindHomeState()
    {
        state = TezcatlipocaStates.FINDHOME;
        LanzaMolona.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }

    /// <summary>
    /// Entering PATROL reloads the 6 s patrolTime. PatrolBehaviour and IdleBehaviour then alternate
    /// 6 s of walking with 3 s of standing.
    /// </summary>
    public void setPatrolState()
    {
        state = TezcatlipocaStates.PATROL;
        currentTime = patrolTime;
        LanzaMolona.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }

    public void setIdleState()
    {
        state = TezcatlipocaStates.IDLE;
        currentTime = idleTime;
    }

    public void setAlertState()
    {        
        state = TezcatlipocaStates.ALERT;
        currentTime = alertTime;
        TDAnimationController.Alert();
        LanzaMolona.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }

    public void setChaseState()
    {
        state = TezcatlipocaStates.CHASE;
        LanzaMolona.GetComponent<SkinnedMeshRenderer>().enabled = true;
    }

    public void setGuardState()
    {
        state = TezcatlipocaStates.GUARD;
    }

    public void setAttackState()
    {

        state = TezcatlipocaStates.ATTACK;
        currentTime = attackTime;
        CoreManager.Audio.Play(CoreManager.Audio.TDAttack, transform, 0.6f);
        // The int overload of Random.Range excludes the upper bound, so number is 1 or 2 and one
        // of the two melee clips is always chosen.
        int number = Random.Range(1, 3);
        switch (number)
        {
            case 1:
                TDAnimationController.Attack01();
            break;
            case 2:
                TDAnimationController.Attack02();
            break;
        }
    }

    public void setLongAttackState()
    {
        state = TezcatlipocaStates.LONGATTACK;
        CoreManager.Audio.Play(CoreManager.Audio.TDAttack, transform, 0.6f);
        // The state lasts one full attack03 clip, and the spear leaves at two thirds of it. With a
        // 1.5 s clip, for example, currentTime is 1.5 and currentAttackTime is 1.5 / 3 * 2 = 1.0.
        currentTime = TDAnimationController.animation["attack03"].length;
        currentAttackTime = TDAnimationController.animation["attack03"].length / 3 * 2;
        TDAnimationController.Attack03();
    }

    public void setRetractState()
    {
        state = TezcatlipocaStates.RETRACT;
        currentTime = retractTime;
    }

    public void setDamageState()
    {
        LanzaMolona.GetComponent<SkinnedMeshRenderer>().enabled = true; 
        TDMeshController.setActionDamage();
        CoreManager.Audio.Play(CoreManager.Audio.TDHurt, transform, 1.0f);

        // Keeping lastState from being overwritten by DAMAGE lets repeated hits still remember the
        // state before the first hit.
        if (state != TezcatlipocaStates.DAMAGE)
	       lastState = state;

        state = TezcatlipocaStates.DAMAGE;
        TDAnimationController.Damage();
        
        currentTime = damageTime;
			
				
	   // Yaw under 160 is treated as one facing and anything else as the other. The enemy turns
	   // 180° when the object named Shaman lies on the opposite side along x, so it faces its
	   // attacker.
	   if((transform.eulerAngles.y < 160))
       {
          if(GameObject.Find("Shaman").transform.position.x < transform.position.x)
             transform.Rotate(0f, 180f, 0f);	
       }
       else
       {
          if(GameObject.Find("Shaman").transform.position.x > transform.position.x)
             transform.Rotate(0f, 180f, 0f);	
       }
    }

    /// <summary>
    /// Shrinks the CharacterController to almost nothing and stops collision detection so the
    /// corpse no longer blocks or collides. The 4 s dieTime countdown then ends in EnemyDead.
    /// </summary>
    public void setDieState()
    {
        TDMeshController.setActionDie();
        currentTime = dieTime;
        state = TezcatlipocaStates.DIE;
        CoreManager.Audio.Play(CoreManager.Audio.TDDead, transform, 0.5f);
        TDAnimationController.Die();
        GetComponent<CharacterController>().detectCollisions = false;
        GetComponent<CharacterController>().radius = 0;
        // Reads the controller height before the next line cuts it to 0.1, then raises the
        // animated model by half that height. With height 2, for example, the model moves up by 1.
        TDAnimationController.transform.position = new Vector3(TDAnimationController.transform.position.x, TDAnimationController.transform.position.y + GetComponent<CharacterController>().height / 2, TDAnimationController.transform.position.z);
        GetComponent<CharacterController>().height = 0.1f; 
        
    }

    public void setUnsetState()
    {
        state = TezcatlipocaStates.UNSET;
    }

    #endregion
    #region Behaviours

    public void SleepBehaviour()
    {
    }
    
    public void AwakeBehaviour()
    {
        setFindHomeState();
    }

    /// <summary>
    /// Returns the enemy to its patrol area by walking forward with no target. It switches to
    /// PATROL once OnTriggerEnter has recorded two distinct waypoints.
    /// </summary>
    public void FindHomeBehaviour()
    {
        target = null;

        if (waypoint1 != null && waypoint2 != null)
        {
            setPatrolState();
        }
        SendMessage("MoveMeForward", TDMovement.Forward.forward);
    }

    public void PatrolBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setIdleState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.forward);
    }

    public void IdleBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setPatrolState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.none);
    }

    public void AlertBehaviour()
    {        
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setChaseState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.none);
    }

    /// <summary>
    /// A null target sends the enemy home. Otherwise the distance to the target picks an attack.
    /// The forward move message at the end still goes out in the same frame as any state change.
    /// </summary>
    public void ChaseBehaviour()
    {
        if (target == null)
        {
            setFindHomeState();
        }
        else
        {
            // HARD bands with the defaults: over 15 goes home; over 8.5 throws with force 2500;
            // over 6 throws with 1000; under 5 melees. Between 5 and 6 it just keeps chasing. At 7
            // units, for example, the second throw band sets throwForce to 1000.
            switch (tezcatlipoca_type)
            {
                case TezcatlipocaTYPE.HARD:
                    float currentDistance = Vector3.Distance(transform.position, target.transform.position);

                    if (currentDistance > LostDistance)
                    {
                        setFindHomeState();
                    }
                    else if (currentDistance > 8.5f)
                    {
                        throwForce = 2500f;
                        setLongAttackState();
                    }
                    else if (currentDistance > 6f)
                    {
                        throwForce = 1000f;
                        setLongAttackState();
                    }
                    else if (currentDistance < AttackDistance)
                    {
                        setAttackState();
                    } 
                break;
                // Both checks run each frame, but with AttackDistance below LostDistance at most
                // one of them can fire.
                case TezcatlipocaTYPE.NORMAL:
                    if (Vector3.Distance(transform.position, target.transform.position) < AttackDistance)
                    {
                        setAttackState();
                    }

                    if (Vector3.Distance(transform.position, target.transform.position) > LostDistance)
                    {
                        setFindHomeState();
                    }
                break;
            }
        }

        SendMessage("MoveMeForward", TDMovement.Forward.forward);
    }

    public void GuardBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setAttackState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.none);
    }

    public void AttackBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setChaseState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.none);
    }

    /// <summary>
    /// ThrowAttack runs before the countdown. If the spear is released this frame, the state is
    /// already RETRACT, and the decrement that follows eats into the fresh retractTime.
    /// </summary>
    public void LongAttackBehaviour()
    {
        ThrowAttack();                
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setRetractState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.none);
    }

    public void RetractBehaviour()
    {
        currentTime -= Time.deltaTime;

        if (currentTime < 0)
        {
            setChaseState(); 
        }
    }

    /// <summary>
    /// Damage always resumes in CHASE after damageTime; lastState is not consulted here.
    /// </summary>
    public void DamageBehaviour()
    {
        currentTime -= Time.deltaTime;
        if (currentTime < 0)
        {
            setChaseState();
        }

        SendMessage("MoveMeForward", TDMovement.Forward.none);
    } 

    /// <summary>
    /// Stands still for dieTime, then removes the enemy through EnemyDead.
    /// </summary>
    public void DieBehaviour()
    {
     
        currentTime -= Time.deltaTime;
        SendMessage("MoveMeForward", TDMovement.Forward.none);

        if (currentTime < 0)
        {
           EnemyDead();
        }
    }

    public void UnsetBehaviour()
    {
    }
    #endregion
    #region Commands

    /// <summary>
    /// Changes to previous state
    /// </summary>
    public void goBackState()
    {
        // DAMAGE has no case, so a lastState of DAMAGE leaves the current state unchanged.
        switch (lastState)
        {
            case TezcatlipocaStates.SLEEP:
                this.setSleepState();   
                break;
            case TezcatlipocaStates.AWAKE:
                this.setAwakeState();
                break;
            case TezcatlipocaStates.FINDHOME:
                this.setFindHomeState();
                break;
            case TezcatlipocaStates.PATROL:
                this.setPatrolState();
                break;
            case TezcatlipocaStates.IDLE:
                this.setIdleState();
                break;
            case TezcatlipocaStates.ALERT:
                this.setAlertState();
                break;
            case TezcatlipocaStates.CHASE:
                this.setChaseState();
                break;
            case TezcatlipocaStates.GUARD:
                this.setGuardState();
                break;
            case TezcatlipocaStates.ATTACK:
                this.setAttackState();
                break;
            case TezcatlipocaStates.LONGATTACK:
                this.setLongAttackState();
                break;
            case TezcatlipocaStates.RETRACT:
                this.setRetractState();
                break;
            case TezcatlipocaStates.DIE:
                this.setDieState();
                break;
            case TezcatlipocaStates.UNSET:
                this.setUnsetState();
                break;            
        }
    }
    #endregion


	/// <summary>
	/// Only one Behaviour runs per frame. A state set inside a Behaviour takes effect in the next
	/// frame's dispatch.
	/// </summary>
	void Update () {
        switch (state)
        {
            case TezcatlipocaStates.SLEEP:
                SleepBehaviour();
                break;
            case TezcatlipocaStates.AWAKE:
                AwakeBehaviour();
                break;
            case TezcatlipocaStates.FINDHOME:
                FindHomeBehaviour();
                break;
            case TezcatlipocaStates.PATROL:
                PatrolBehaviour();
                break;
            case TezcatlipocaStates.IDLE:
                IdleBehaviour();
                break;
            case TezcatlipocaStates.ALERT:
                AlertBehaviour();
                break;
            case TezcatlipocaStates.CHASE:
                ChaseBehaviour();
                break;
            case TezcatlipocaStates.GUARD:
                GuardBehaviour();
                break;
            case TezcatlipocaStates.ATTACK:
                AttackBehaviour();
                break;
            case TezcatlipocaStates.LONGATTACK:
                LongAttackBehaviour();
                break;
            case TezcatlipocaStates.RETRACT:
                RetractBehaviour();
                break;
            case TezcatlipocaStates.DAMAGE:
                DamageBehaviour();
                break;
            case TezcatlipocaStates.DIE:
                DieBehaviour();
                break;
            case TezcatlipocaStates.UNSET:
                UnsetBehaviour();
                break;
        }
	}

    // Use this for initialization
    void Start()
    {       
        // walkingDead puts the enemy to sleep and hides it; riseWalkingDead then reactivates it
        // and sets AWAKE. AwakeBehaviour then moves it to FINDHOME on the first Update.
        walkingDead();
        riseWalkingDead();
    }

    public void walkingDead()
    {        
        setSleepState();
        setDesactivate();
    }
	
	public void riseWalkingDead(){
        setActivate();
		setAwakeState();
	}
	
	/// <summary>
	/// Re-enables collisions, makes the child TDRangeDetect collider a trigger, restores gravity to
	/// 50 and shows the mesh. It relies on _myTransform and _boxCollider cached by setSleepState.
	/// </summary>
	public void setActivate(){
        GetComponent<CharacterController>().detectCollisions = true;
        GameObject myDetectRange = _myTransform.Find("TDRangeDetect").gameObject;
        BoxCollider myDetectRangeBoxCollider = myDetectRange.GetComponent<BoxCollider>();
        myDetectRangeBoxCollider.isTrigger = true;

        GetComponent<CharacterController>().detectCollisions = true;
        _boxCollider.isTrigger = true;

        GetComponent<TDMovement>().gravity = 50;
        GetComponent<TDMovement>().airTime = 0;
		
        TDMeshController.setMeshVisible(true);
	}
	
	/// <summary>
	/// Makes the enemy inert and invisible: solid non-trigger colliders, no collisions, no movement
	/// or gravity, stopped animation, hidden mesh. It finishes by forcing SLEEP.
	/// </summary>
	public void setDesactivate(){
		_boxCollider.isTrigger = false;
        waypoint1 = null;
        waypoint2 = null;
        GameObject myDetectRange = _myTransform.Find("TDRangeDetect").gameObject;
        BoxCollider myDetectRangeBoxCollider = myDetectRange.GetComponent<BoxCollider>();
        myDetectRangeBoxCollider.isTrigger = false;
        GetComponent<CharacterController>().detectCollisions = false;

        SendMessage("MoveMeForward", TDMovement.Forward.none);

        GetComponent<TDMovement>().gravity = 0;
        GetComponent<TDMovement>().state = TezcatlipocaStates.AWAKE;
        GetComponent<TDMovement>().airTime = 0;

        // Re-fetches the child TDAnimation and links it back here before calling Idle on it.
        this.TDAnimationController = GetComponentInChildren<TDAnimation>();
        TDAnimationController.TDIAController = this; 

        TDAnimationController.Idle();
        TDAnimationController.animation.Stop();
        TDMeshController.setMeshVisible(false);

        state = TezcatlipocaStates.SLEEP;
	}

    /// <summary>
    /// Switches to ALERT unless already in DAMAGE, ATTACK, CHASE, GUARD or LONGATTACK, so an enemy
    /// in combat is not reset to alert by a new detection.
    /// </summary>
    public void TDRangeDetect()
    {
        if (state != TezcatlipocaStates.DAMAGE && state != TezcatlipocaStates.ATTACK &&
            state != TezcatlipocaStates.CHASE && state != TezcatlipocaStates.GUARD && state != TezcatlipocaStates.LONGATTACK)
        {
            setAlertState();
        }
    }

    /// <summary>
    /// Sends RestaurateFindRetract once both waypoints are known and the enemy is within 1 unit of
    /// their midpoint.
    /// </summary>
    void FindRetract()
    {
        if (waypoint1 != null && waypoint2 != null && Vector3.Distance(_myTransform.position, middlePoint) < 1f)
        {
            SendMessage("RestaurateFindRetract");
        }
    }

    public void GoToFindRetract()
    {

    }
	
	/// <summary>
	/// Deals Damage to any Player-tagged collider touched while the enemy is not dead or unset.
	/// Separately, it records waypoints regardless of state.
	/// </summary>
	public void OnTriggerEnter(Collider other)
    {
        if (state != TezcatlipocaStates.DIE && state != TezcatlipocaStates.UNSET)
        {
            if (other.CompareTag("Player"))
            {
                other.SendMessage("ApplyDamage", Damage);
            }
        }

		// The first waypoint fills waypoint1. A different second one fills waypoint2, and
		// middlePoint becomes their average. Touching the same waypoint again is ignored.
		if (other.CompareTag("waypoint")){ 
			if (waypoint1 == null)
			{
				waypoint1 = other.transform;
                if (waypoint1 != null && waypoint2 != null)
                    middlePoint = (waypoint1.position + waypoint2.position) / 2;
                
			}
			else if (waypoint2 == null && waypoint1 != other.transform)
			{
                waypoint2 = other.transform;
                if (waypoint1 != null && waypoint2 != null)
                    middlePoint = (waypoint1.position + waypoint2.position) / 2;
               
			}
						
			// With both waypoints set, every waypoint contact turns the enemy around, so it walks
			// back and forth between the pair.
			if (waypoint1 != null && waypoint2 != null)
			{
                SendMessage("RotateMe", TDMovement.Turn.changedirection);
			}
		}
	}
    /// <summary>
    /// Setting UNSET first stops all further behaviour before the level manager is told, by
    /// instance id, that this enemy was killed.
    /// </summary>
    private void EnemyDead()
    {
        this.setUnsetState();
        CoreManager.Level.KillEnemySingle(gameObject.GetInstanceID());
    }
	
	/// <summary>
	/// Counts down currentAttackTime and, when it drops below zero, hides the held spear and spawns
	/// a thrown copy at lanzaAttackSource. It pushes the copy along world x, then ends LONGATTACK
	/// by entering RETRACT.
	/// </summary>
	public void ThrowAttack(){
        currentAttackTime -= Time.deltaTime;
        if (currentAttackTime < 0)
        {
            LanzaMolona.GetComponent<SkinnedMeshRenderer>().enabled = false;
            GameObject thrownLanza = (GameObject)Instantiate(lanzaAttackPrefab, lanzaAttackSource.transform.position, transform.rotation);

            // Without these two calls the new spear would start inside the enemy's own collider
            // and its vision collider and collide with them.
            Physics.IgnoreCollision(thrownLanza.collider, collider); 
            Physics.IgnoreCollision(thrownLanza.collider, TDRangeVisionController.collider); 
            thrownLanza.GetComponent<Rigidbody>().isKinematic = false;
            thrownLanza.GetComponent<Rigidbody>().mass = 3;
            float multiplier = 1f;
            // The same 160° yaw split used in setDamageState decides direction. Facing the other
            // way, a throwForce of 2500 becomes a force of -2500 on x.
            if (transform.eulerAngles.y > 160f)
            {
                multiplier = -1;
            }
            
            thrownLanza.GetComponent<Rigidbody>().AddForce(throwForce * multiplier, 0, 0);
            CoreManager.Audio.Play(CoreManager.Audio.TDLanza, transform, 0.8f);
            setRetractState();
        }
	}

    /// <summary>
    /// Awake runs before Start on this object, so the animation link and TDMesh reference already
    /// exist when Start calls setDesactivate.
    /// </summary>
    void Awake()
    {
        this.TDAnimationController  = GetComponentInChildren<TDAnimation>();
        TDAnimationController.TDIAController = this;
        TDMeshController = GetComponent<TDMesh>();
		
    }
		
}
