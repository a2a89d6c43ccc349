/*
 * Drives the Legacy Animation component on a child model from the state held by the sibling TDIA
 * controller. Each frame Update copies TDIA.state into the local state field and then plays the
 * clip mapped to it. TDIA also calls the one-shot methods such as Attack01, Damage and Die
 * directly when it enters a state. The per-frame handlers for those states wait until that clip
 * has finished before changing what is shown. The SLEEP_STATE to DIE_STATE constants only mirror
 * enum values and are not read here.
 */
using UnityEngine;

public class TDAnimation : MonoBehaviour {

    private const TDIA.TezcatlipocaStates SLEEP_STATE = TDIA.TezcatlipocaStates.SLEEP;
    private const TDIA.TezcatlipocaStates AWAKE_STATE = TDIA.TezcatlipocaStates.AWAKE;
    private const TDIA.TezcatlipocaStates FINDHOME_STATE = TDIA.TezcatlipocaStates.FINDHOME;
    private const TDIA.TezcatlipocaStates PATROL_STATE = TDIA.TezcatlipocaStates.PATROL;
    private const TDIA.TezcatlipocaStates IDLE_STATE = TDIA.TezcatlipocaStates.IDLE;
    private const TDIA.TezcatlipocaStates ALERT_STATE = TDIA.TezcatlipocaStates.ALERT;
    private const TDIA.TezcatlipocaStates CHASE_STATE = TDIA.TezcatlipocaStates.CHASE;
    private const TDIA.TezcatlipocaStates GUARD_STATE = TDIA.TezcatlipocaStates.GUARD;
    private const TDIA.TezcatlipocaStates ATTACK_STATE = TDIA.TezcatlipocaStates.ATTACK;
    private const TDIA.TezcatlipocaStates DAMAGE_STATE = TDIA.TezcatlipocaStates.DAMAGE;
    private const TDIA.TezcatlipocaStates DIE_STATE = TDIA.TezcatlipocaStates.DIE;

    public TDMovement TDMovementController;
    public TDIA TDIAController;

    public TDIA.TezcatlipocaStates state = TDIA.TezcatlipocaStates.SLEEP;

	// Use this for initialization
	void Start () {
        Idle();
	}

    /// <summary>
    /// TDIAController must be assigned before the first Update; TDIA.Awake and TDIA.setDesactivate
    /// both set it to themselves.
    /// </summary>
    public void DetermineCurrentState()
    {
        state = TDIAController.state;
    }

	// Update is called once per frame
	void Update () {
        DetermineCurrentState();
        ProcessCurrentState();
	}

    /// <summary>
    /// Runs every frame, so each mapped call repeats for as long as the state holds, not just on
    /// entry.
    /// </summary>
    public void ProcessCurrentState() {
        switch (state)
        {
            case TDIA.TezcatlipocaStates.SLEEP:
                // attack03 is crossfaded with idle queued behind it on every SLEEP frame.
                this.Attack03();
            break;
            case TDIA.TezcatlipocaStates.AWAKE:
            break;
            case TDIA.TezcatlipocaStates.FINDHOME:
                this.Walk();
            break;
            case TDIA.TezcatlipocaStates.PATROL:
                this.Walk();
            break;
            case TDIA.TezcatlipocaStates.IDLE:
                this.Idle();
            break;
            case TDIA.TezcatlipocaStates.ALERT:
                this.Alerting();
            break;
            case TDIA.TezcatlipocaStates.CHASE:
                this.WalkGuard();
            break;
            case TDIA.TezcatlipocaStates.GUARD:
                this.IdleGuard();
            break;
            case TDIA.TezcatlipocaStates.ATTACK:
                this.Attacking();
            break;
            case TDIA.TezcatlipocaStates.DAMAGE:
                this.Damaging();
            break;
            case TDIA.TezcatlipocaStates.DIE:
                this.Dying();
            break;
            // LONGATTACK, RETRACT and UNSET land here and change nothing, so the attack03 clip
            // started by TDIA.setLongAttackState keeps playing through the throw and retract.
            default:
            break;
        }
    }

    public void Alert() {
        animation.CrossFade("alert");
    }
    public void Idle() {
        animation.CrossFade("idle");
    }

    public void IdleGuard() {
        animation.CrossFade("idleguard");
    }

    public void Walk() {
        animation.CrossFade("walking");
    }

    public void WalkGuard() {
        animation.CrossFade("walkingguard");
    }

    public void Attack01() {
        animation.CrossFade("attack01");
    }

	public void Attack02(){
		animation.CrossFade ("attack02");
	}
	
	/// <summary>
	/// Queuing idle after attack03 means the model returns to idle once the throw clip ends,
	/// without needing another call.
	/// </summary>
	public void Attack03(){
		animation.CrossFade ("attack03");
        animation.CrossFadeQueued("idle");
	}
	
	public void Damage(){
		animation.CrossFade ("damage");
	}

    public void Die() { 
        animation.CrossFade("death");
    }

    /// <summary>
    /// Only acts once Animation.isPlaying is false, so the attack01 or attack02 clip chosen in
    /// TDIA.setAttackState is never cut short; after it ends the guard pose holds.
    /// </summary>
    public void Attacking() {
        if (!this.animation.isPlaying)
        {
            this.animation.CrossFade("idleguard");
        }
    }

    /// <summary>
    /// Lets the alert clip from TDIA.setAlertState finish, then settles into the guard pose.
    /// </summary>
    public void Alerting() {
        if (!this.animation.isPlaying)
        {
            this.animation.CrossFade("idleguard");
        }
    }

    /// <summary>
    /// Waits for the damage clip to end, then falls back to the plain idle loop.
    /// </summary>
    public void Damaging() {
        if (!this.animation.isPlaying)
        {
            this.animation.CrossFade("idle");
        }
    }

    /// <summary>
    /// After the death clip ends, stopping all animation leaves the model frozen rather than
    /// restarting any clip.
    /// </summary>
    public void Dying() {
        if (!this.animation.isPlaying)
        { 
            this.animation.Stop();
        }
    }
			
}
