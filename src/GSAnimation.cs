/*
 * Plays a crossfaded clip on the object's Animation component, chosen from the guardian stone's AI
 * state. Each Update copies GSIAController.state and maps it: FINDHOME and PATROL walk, ATTACK
 * rushes, DIE goes through Die, SLEEP and AWAKE leave the current clip, and the rest idle. Start
 * idles so a clip runs before the first state is read.
 */
using UnityEngine;

public class GSAnimation : MonoBehaviour
{
    const GSIA.GuardianStoneStates SLEEP_STATE = GSIA.GuardianStoneStates.SLEEP;
    const GSIA.GuardianStoneStates AWAKE_STATE = GSIA.GuardianStoneStates.AWAKE;
    const GSIA.GuardianStoneStates FINDHOME_STATE = GSIA.GuardianStoneStates.FINDHOME;
    const GSIA.GuardianStoneStates PATROL_STATE = GSIA.GuardianStoneStates.PATROL;
    const GSIA.GuardianStoneStates IDLE_STATE = GSIA.GuardianStoneStates.IDLE;
    const GSIA.GuardianStoneStates ALERT_STATE = GSIA.GuardianStoneStates.ALERT;
    const GSIA.GuardianStoneStates CHASE_STATE = GSIA.GuardianStoneStates.CHASE;
    const GSIA.GuardianStoneStates GUARD_STATE = GSIA.GuardianStoneStates.GUARD;
    const GSIA.GuardianStoneStates ATTACK_STATE = GSIA.GuardianStoneStates.ATTACK;
    const GSIA.GuardianStoneStates DAMAGE_STATE = GSIA.GuardianStoneStates.DAMAGE;
    const GSIA.GuardianStoneStates DIE_STATE = GSIA.GuardianStoneStates.DIE;

// Attributes
    
    public GSMovement GSMovementController;
    public GSIA GSIAController;
    public GSIA.GuardianStoneStates state;

// Methods

    
    void Start() {
        Idle();
    }
    
    /// <summary>
    /// GSIAController must be assigned; state is only a copy and is overwritten from the controller
    /// every frame.
    /// </summary>
    public void DetermineCurrentState() {
        state = GSIAController.state;
    }
    
    void Update()
    {
        DetermineCurrentState();
        ProcessCurrentState();
    }
    
    
    public void ProcessCurrentState() {
        // The const aliases exist because case labels must be constants; any state without a case,
        // such as UNSET, leaves the clip as is.
        switch (state) {
            case SLEEP_STATE:
                break;
            case AWAKE_STATE:
                break;
            case FINDHOME_STATE:
                Walk();
                break;
            case PATROL_STATE:
                Walk();
                break;
            case IDLE_STATE:
                Idle();
                break;
            case ALERT_STATE:
                Idle();
                break;
            case CHASE_STATE:
                Idle();
                break;
            case GUARD_STATE:
                Idle();
                break;
            case ATTACK_STATE:
                Rush();
                break;
            case DAMAGE_STATE:
                Idle();
                break;
            case DIE_STATE:
                Die();
                break;
        }
    }
    
    public void Idle() {
        // CrossFade blends to the named clip over its default fade length; repeating it every
        // frame with the same clip keeps that clip playing.
        gameObject.animation.CrossFade("idle");
    }

    public void Walk() {
        gameObject.animation.CrossFade("walk");
    }

    public void Rush()
    {
        gameObject.animation.CrossFade("rush");
    }
    
    public void Die() {
        // Die plays the "idle" clip.
        gameObject.animation.CrossFade("idle");
    }
}
