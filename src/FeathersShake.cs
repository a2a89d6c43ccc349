using UnityEngine;

/// <summary>
/// INIT turns both emitters off and moves straight to DISABLE. ENABLE and DISABLE do nothing each
/// frame, so emission changes only through the set methods.
/// </summary>
public class FeathersShake : MonoBehaviour {


    public enum FatherShakeStates
    {
        INIT, ENABLE, DISABLE
    }

    /// <summary>
    /// Both emitters must be assigned, because the set methods use them directly.
    /// </summary>
    public ParticleEmitter feathersRed;
    public ParticleEmitter feathersYellow;

    public FatherShakeStates state;

    const FatherShakeStates INIT_STATE = FatherShakeStates.INIT;
    const FatherShakeStates ENABLE_STATE = FatherShakeStates.ENABLE;
    const FatherShakeStates DISABLE_STATE = FatherShakeStates.DISABLE;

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
            case FatherShakeStates.INIT: InitBehaviour(); break;
            case FatherShakeStates.ENABLE: EnableBehaviour(); break;
            case FatherShakeStates.DISABLE: DisableBehaviour(); break;
        }
    }

    public void setInitState()
    {
        // This does not touch the emitters. They switch off on the next Update.
        state = FatherShakeStates.INIT;
    }


    public void setEnableState()
    {
        state = FatherShakeStates.ENABLE;
        feathersRed.emit = true;
        feathersYellow.emit = true;
    }

    public void setDisableState()
    {
        state = FatherShakeStates.DISABLE;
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
