using UnityEngine;

/// <summary>
/// Particle off on2.
/// </summary>
public class ParticleOffOn2 : MonoBehaviour {
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
	}

	/// <summary>
	/// Particles the off.
	/// </summary>
	public void ParticleOff (){
		// Same as ParticleOffOn; it is a separate type so TrampaFuego can find each emitter with
		// GetComponentInChildren.
		particleEmitter.emit = false;
	}

	/// <summary>
	/// Particles the on.
	/// </summary>
	public void ParticleOn (){
		particleEmitter.emit = true;
	}	
}
