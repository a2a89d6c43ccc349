/*
 * While activo is set, both fire particle emitters run and, once currentTime counts below zero,
 * the FireQDamage child is switched on. While it is cleared, the emitters stop and, once
 * currentTimeOff runs out, the damage child is switched off. Each countdown is refilled from its
 * Ini value when the other side finishes, so damage lags the flames by about currentTimeIni on and
 * currentTimeOffIni off.
 */
using UnityEngine;

public class BreathFire : MonoBehaviour {

    public bool activo;
    public float currentTimeIni=1;
    public float currentTime = 1;

    public float currentTimeOffIni=1;
    public float currentTimeOff = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (activo)
	    {
            ((ParticleEmitter)transform.Find("FireExternal").particleEmitter).emit = true;
            ((ParticleEmitter)transform.Find("FireInternal").particleEmitter).emit = true;

            currentTime -= Time.deltaTime;

	        if (currentTime < 0) 
	        {
                transform.Find("FireQDamage").gameObject.SetActiveRecursively(true); 
	            // Refilled every frame while damage is on, so the off countdown starts from its
	            // full value once activo is cleared.
	            currentTimeOff = currentTimeOffIni;
	        }
	    }
        else
	    {
            ((ParticleEmitter)transform.Find("FireExternal").particleEmitter).emit = false;
            ((ParticleEmitter)transform.Find("FireInternal").particleEmitter).emit = false;

            currentTimeOff -= Time.deltaTime;

            if (currentTimeOff < 0)
            {
                transform.Find("FireQDamage").gameObject.SetActiveRecursively(false); 
                currentTime = currentTimeIni;
            }
	    }
	}
}
