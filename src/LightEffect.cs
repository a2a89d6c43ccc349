/*
 * Runs a light through a fixed sequence. It stays off for TimeOff seconds, then flickers for
 * TimeEffect seconds at a rising rate, then stays on, since nothing leaves the enabled state.
 */
using UnityEngine;

public class LightEffect : MonoBehaviour {
	private enum StateLight {disabled, enabled, effect};
	private StateLight state;
	
	private Light LightPuzzle;
	
	
	private double timeLastInterval;
	private double timeNow;
	private bool stateON;
		
	private int sumcycles;
	public int changecycles;
	
	public float TimeOff;
	public float TimeEffect;
	
	// Use this for initialization
	void Start () {
		stateON = false;
		LightPuzzle = light;
		LightPuzzle.enabled = false;
		state = StateLight.disabled;
		sumcycles = 0;
		
		Init();
	}
	
	void Init(){
		timeLastInterval = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		switch(state){
		case StateLight.disabled:
			timeNow = Time.realtimeSinceStartup;
			if(timeNow > timeLastInterval + TimeOff){
				state = StateLight.effect;
				// Restarting the timer here makes TimeEffect count from the start of the flicker.
				Init();
			}			
			break;
		case StateLight.enabled:
			LightPuzzle.enabled = true;					
			break;
		case StateLight.effect:
			timeNow = Time.realtimeSinceStartup;
			
			if(timeNow > timeLastInterval + TimeEffect){
				state = StateLight.enabled;				
			} else {
				sumcycles ++;
			
				// changecycles must be at least 1. Starting at 4, the light toggles at frames 4, 6
				// and 8; after that changecycles stays 1 and it toggles every frame.
				if(sumcycles%changecycles==0){
					ChangeLight();
				
					if(changecycles>1){
						changecycles--;
					} else {
						changecycles = 1;
					}
				}			
			}
			break;
		}
	}
	
	void ChangeLight(){
		switch(stateON){
		case false:
			stateON=true;
			LightPuzzle.enabled = true;
			break;
		case true:
			stateON=false;
			LightPuzzle.enabled = false;
			break;
		}
	}
	
}
