/*
 * Cycles a fire trap on and off. Start switches off both particle emitters and the damage trigger
 * and passes on Damage. It then leaves the fire on forever when timeOff is 0, or otherwise enters
 * the timed on state. Update counts currentTime down and flips between the on and off setters.
 * While the fire is on, the damage trigger is armed only after activeTime, so the flames show
 * before they hurt.
 */
using UnityEngine;

public class TrampaFuego : MonoBehaviour {

	private enum TrampaSelloStates {
		SET,
		UNSET,
		INFINITE
	};
	
	private float timeLastInterval;
	public float timeOff;
	public float timeOn;
	public float Damage;
	private FireScript FireSello;
	private ParticleOffOn FireParticle1;
	private ParticleOffOn2 FireParticle2;
	private TrampaSelloStates SelloState;
	private float currentTime;
	private float fireSelloTime;
	private float activeTime = 0.5f;
	
	void Awake(){
		// These child components are looked up in Awake so that Start can call them; Start throws
		// if any of them is missing.
		FireSello = GetComponentInChildren<FireScript>();
		FireParticle1 = GetComponentInChildren<ParticleOffOn>();
		FireParticle2 = GetComponentInChildren<ParticleOffOn2>();
	}
	
	void Start() {
		FireParticle1.ParticleOff();
		FireParticle2.ParticleOff();
		FireSello.setDamage(Damage);
		FireSello.setActivated(false);
		if(timeOff==0){
			setFireOnInfinite();
		}else{
			setFireOn();
		}
	}
	
	void Init() {
		timeLastInterval = Time.realtimeSinceStartup;
	}
	
	void Update () {
		switch (SelloState) {
		case TrampaSelloStates.SET:
			FireOnBehaviour();
			break;
			
		case TrampaSelloStates.UNSET:
			FireOffBehaviour();
			break;
			
		case TrampaSelloStates.INFINITE:
			break;
		}
	}
	
	private void setFireOn(){
		SelloState = TrampaSelloStates.SET;
		FireParticle1.ParticleOn();
		FireParticle2.ParticleOn();
		currentTime = timeOn;
		fireSelloTime = activeTime;
		CoreManager.Audio.Play(CoreManager.Audio.TrampaSello,transform,0.5f,1f,false,timeOn);
	}
	
	private void setFireOff(){
		SelloState = TrampaSelloStates.UNSET;
		FireParticle1.ParticleOff();
		FireParticle2.ParticleOff();
		FireSello.setActivated(false);
		currentTime = timeOff;
	}
	
	private void setFireOnInfinite(){
		SelloState = TrampaSelloStates.INFINITE;
		FireParticle1.ParticleOn();
		FireParticle2.ParticleOn();
		CoreManager.Audio.Play(CoreManager.Audio.TrampaSello,transform,0.5f,1f,true,0f);
		FireSello.setActivated(true);
	}
	
	private void FireOnBehaviour(){
		currentTime -= Time.deltaTime;
		// With timeOn at 2, for example, the flames show for 2 seconds and deal damage from 0.5
		// seconds on.
		fireSelloTime -= Time.deltaTime;
		if(fireSelloTime<0){
			FireSello.setActivated(true);
		}
		
		if(currentTime<0){
			setFireOff();
		}
	}
	
	private void FireOffBehaviour(){
		currentTime -= Time.deltaTime;
		if(currentTime<0){
			setFireOn();
		}
	}
}
