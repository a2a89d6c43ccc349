/*
 * Base for game states: subclasses implement the activation, deactivation and per-frame update
 * hooks.
 */
using UnityEngine;

public abstract class iState : MonoBehaviour {
	
	public abstract void OnActivate ();
	public abstract void OnDeactivate ();
	public abstract void OnUpdate ();

	
}
