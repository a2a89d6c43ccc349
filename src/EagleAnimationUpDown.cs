/*
 * Plays eagle animations by cross-fading the GameObject's legacy Animation component to named
 * clips: fly, die3 on damage, die1 on death, flyup and flydown. Every method except FlyUp also
 * logs a message.
 */
using UnityEngine;

public class EagleAnimationUpDown : MonoBehaviour {

	public EagleMovementUpDown eagleMovementUpDown;
	
	public void Update () {
	}
	
	public void Fly(){
		Debug.Log("Animacion del águila volando");
		animation.CrossFade ("fly");
	}
	
	public void Damage(){
		Debug.Log("Animacion del águila dañada");
		animation.CrossFade ("die3");
	}
	
	public void Die(){
		Debug.Log("Animacion del águila muriendo");
		animation.CrossFade ("die1");
	}
	
	public void FlyUp(){
		animation.CrossFade ("flyup");
	}
	
	public void FlyDown(){
		Debug.Log("Animacion del águila volando abajo");
		animation.CrossFade ("flydown");
	}
}
