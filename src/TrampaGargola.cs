/*
 * Alternates between idling for timeOff seconds and firing for timeOn seconds. While firing, the
 * child SourceProjectile shoots every timeBalls seconds, up to num_balls shots per phase. The
 * first shot comes timeBalls after the phase begins.
 */
using UnityEngine;

public class TrampaGargola : MonoBehaviour {
	double timeLastInterval;
	double timeShoot;
	public float timeOff;
	public float timeOn;
	public float timeBalls;
	public int num_balls;
	private int balls;
	int state;
	public float damage;
		
	void Start() {
		state = 0;
		Init();
	}
	
	void Init() {
		timeLastInterval = Time.realtimeSinceStartup;
		timeShoot = Time.realtimeSinceStartup;
	}
	
	void Update () {
		switch(state){
		case 0 : 
			FireOff();
			break;
		case 1 :
			FireOn();
			break;
		}
	}
	
	void FireOff(){
		if(Time.realtimeSinceStartup > timeLastInterval + timeOff){
			state = 1;
			Init();
		}
	}
	
	void FireOn(){
		if(Time.realtimeSinceStartup > timeLastInterval + timeOn){
			state = 0;
			balls = 0;
			Init();
		}else if(Time.realtimeSinceStartup > timeShoot + timeBalls){
			if(balls < num_balls){
				GetComponentInChildren<SourceProjectile>().ShootProjectile();
				CoreManager.Audio.Play(CoreManager.Audio.TrampaGargolaThrow, transform,0.8f);
			}
			// The shot timer and count keep advancing past the limit, so later intervals fire
			// nothing until the phase ends and balls is reset.
			timeShoot = Time.realtimeSinceStartup;
			balls++;
		}
	}
}
