using UnityEngine;

public class ParticleOffOn : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	}

	/// <summary>
	/// Particles the off.
	/// </summary>
	public void ParticleOff (){
		// Turns emission on or off; particles already emitted run out on their own.
		particleEmitter.emit = false;
	}

	/// <summary>
	/// Particles the on.
	/// </summary>
	public void ParticleOn (){
		particleEmitter.emit = true;
	}	
}
