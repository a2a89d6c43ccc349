using UnityEngine;

/// <summary>
/// Fades the room light and its scale up to IluminationSala or down to zero.
/// </summary>
public class LightSala3D : MonoBehaviour {
	public enum StateIlum{disable, enable};
	public StateIlum state;
	
	public float IluminationSala;
	public float IlumIntensity;
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	public void Init(){
		light.intensity=0;		
	}
	
	// Update is called once per frame
	void Update () {
		if(state==StateIlum.enable){
			LightON();
		}
		
		if(state==StateIlum.disable){
			LightOFF();
		}
		
	}
	
	void LightON(){
		if(light.intensity<IluminationSala){
			// The step grows by 0.001 every frame, so fading accelerates; it starts again from
			// zero once a fade is done. Intensity can overshoot the target.
			IlumIntensity += 0.001f;				
			light.intensity += IlumIntensity;			
			transform.localScale += new Vector3(IlumIntensity/3,IlumIntensity/3,IlumIntensity/3);
		}
		else IlumIntensity = 0;
	}
	
	void LightOFF(){
		if(light.intensity>0){
			IlumIntensity += 0.001f;				
			light.intensity -= IlumIntensity;			
			// Scale shrinks by a third of the intensity step, matching growth on the way up.
			transform.localScale -= new Vector3(IlumIntensity/3,IlumIntensity/3,IlumIntensity/3);
		}
		else IlumIntensity = 0;
	}	
}
