/*
 * Plays the jaguar's animation clips. Each public method logs a message and cross-fades the legacy
 * Animation component to one named clip, and Start begins with idle. JaguarMovement calls Walk,
 * Damage and Die.
 */
using UnityEngine;

public class JaguarAnimation : MonoBehaviour {
	

	public JaguarMovement jaguarMovement;
	
	void Start()
	{
		Idle();
	}
	
	public void Idle()
	{
		Debug.Log("Animacion del jaguar en reposo");
		// The clip name must exist on this object's Animation component.
		animation.CrossFade("idle");
	}
	
	public void IdleGuard()
	{
		Debug.Log("Animacion del jaguar en reposo");
		animation.CrossFade("idleguard");
	}
	
	public void Walk()
	{
		Debug.Log("Animacion del jaguar caminando");
		animation.CrossFade("walking");
	}
	
	public void WalkGuard()
	{
		Debug.Log("Animacion del jaguar caminando");
		animation.CrossFade("walkingguard");
	}
	
	public void Attack01()
	{
		Debug.Log("Ataque 01");
		animation.CrossFade("attack01");
	}
	
	public void Attack02()
	{
		Debug.Log("Ataque 02");
		animation.CrossFade("attack02");
	}
	
	public void Damage()
	{
		Debug.Log("Animacion del jaguar dañado");
		animation.CrossFade("damage");
	}
	
	public void Die()
	{
		Debug.Log("Animacion del jaguar muriendo");
		animation.CrossFade("death");
	}
	
}
