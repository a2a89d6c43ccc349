/*
 * Fades a light by amountIntensity per frame, up toward LightIntensityUP or down toward
 * LightIntensityDOWN depending on state, then returns to disabled.
 */
using UnityEngine;

public class LightWalls : MonoBehaviour {
	public enum LightState{disabled, LightUp, LightDown};
	public LightState state;
	
	public float LightIntensityUP;
	public float LightIntensityDOWN;
	
	public float amountIntensity;
	
	// Use this for initialization
	void Start () {
		state = LightState.disabled;
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(state){
		case LightState.disabled:
			
			break;
		case LightState.LightUp:
			LightUp();
			break;	
		case LightState.LightDown:
			LightDown();
			break;
		}
		
	}
	
	void LightUp(){
		// The last step can pass the target, and state becomes disabled on the next frame.
		if(light.intensity<LightIntensityUP){
			light.intensity += amountIntensity;
		} else {
			state = LightState.disabled;
		}
	}
	
	void LightDown(){
		if(light.intensity>LightIntensityDOWN){
			light.intensity -= amountIntensity;
		} else {
			state = LightState.disabled;
		}
	}
}
