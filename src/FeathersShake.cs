/*
 * Turns the red and yellow feather emitters on or off through a small state machine. Start enters
 * INIT, whose first Update switches to DISABLE and stops both emitters. setEnableState and
 * setDisableState set the state and the emission together, while the ENABLE and DISABLE behaviours
 * do nothing per frame, so emission only changes when those setters are called.
 */
using UnityEngine;

public class FeathersShake : MonoBehaviour {


    public enum FeathersShakeStates
    {
        INIT, ENABLE, DISABLE
    }

    public ParticleEmitter feathersRed;
    public ParticleEmitter feathersYellow;

    public FeathersShakeStates state;

    const FeathersShakeStates INIT_STATE = FeathersShakeStates.INIT;
    const FeathersShakeStates ENABLE_STATE = FeathersShakeStates.ENABLE;
    const FeathersShakeStates DISABLE_STATE = FeathersShakeStates.DISABLE;

    // Use this for initialization
    void Start()
    {
        setInitState();
    }

    // Update is called once per frame
    void Update()
    {
        switch (state)
        {
            case FeathersShakeStates.INIT: InitBehaviour(); break;
            case FeathersShakeStates.ENABLE: EnableBehaviour(); break;
            case FeathersShakeStates.DISABLE: DisableBehaviour(); break;
        }
    }

    public void setInitState()
    {
        // Emission is left as it is here; the next Update in INIT turns it off.
        state = FeathersShakeStates.INIT;
    }


    public void setEnableState()
    {
        state = FeathersShakeStates.ENABLE;
        feathersRed.emit = true;
        feathersYellow.emit = true;
    }

    public void setDisableState()
    {
        state = FeathersShakeStates.DISABLE;
        feathersRed.emit = false;
        feathersYellow.emit = false;
    }

    public void InitBehaviour()
    {
        setDisableState();
    }

    public void EnableBehaviour()
    {


    }

    public void DisableBehaviour()
    {
    }
}
