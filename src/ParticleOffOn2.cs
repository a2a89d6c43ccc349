using UnityEngine;

public class ParticleOffOn2 : MonoBehaviour {
	
	void Start () {
	}
	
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
