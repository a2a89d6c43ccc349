/*
 * Mirrors activo onto the ExplosionFeathers1 and ExplosionFeathers2 child emitters every frame, so
 * they emit exactly while activo is true; both children are looked up by name on each frame.
 */
using UnityEngine;

public class FeathersExplosion : MonoBehaviour {

    public bool activo;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (activo)
	    {
            ((ParticleEmitter)transform.Find("ExplosionFeathers1").particleEmitter).emit = true;
            ((ParticleEmitter)transform.Find("ExplosionFeathers2").particleEmitter).emit = true;

	    }
        else
	    {
            ((ParticleEmitter)transform.Find("ExplosionFeathers1").particleEmitter).emit = false;
            ((ParticleEmitter)transform.Find("ExplosionFeathers2").particleEmitter).emit = false;
	    }
	}
}
