/*
 * Fades a GUI texture in, holds it, then fades it out once. Awake scales the texture's inset to
 * the screen and makes it transparent. Update then runs the states START, FADEIN, WAIT and FADEOUT
 * and stops in UNSET. currentTime counts down in every state, and each setter reloads it for the
 * next phase.
 */
using UnityEngine;

public class TextureFadeInOut : MonoBehaviour {
	
	public GUITexture Imagen;
	
	private float currentTime;
	private float origRed;
	private float origGreen;
	private float origBlue;
	private float fadeDuration = 1;
	public float waitTime = 2f;
	private float startDuration = 0.5f;
	
	void Awake(){
		// startDuration is taken out of the wait, so with the default of 2 the hold lasts 1.5
		// seconds.
		waitTime = waitTime - startDuration;
		origBlue = Imagen.color.b;
		origGreen = Imagen.color.g;
		origRed = Imagen.color.r;
		
		// The inset is authored for a 1024x768 screen, so on 1920x1080 an x of 100 becomes 187.5.
		Rect fixInset = new Rect(
			Imagen.pixelInset.x*(Screen.width/1024f),
			Imagen.pixelInset.y*(Screen.height/768f),
			Imagen.pixelInset.width*(Screen.width/1024f),
			Imagen.pixelInset.height*(Screen.height/768f)
		);
		
		// With zero position and scale, the GUITexture is placed by its pixel inset alone.
		this.transform.position = Vector3.zero;
		this.transform.localScale = Vector3.zero;
		
		Imagen.pixelInset=fixInset;
		Imagen.color = new Color(origRed,origGreen,origBlue,0);
	}
	
	void Start(){
		setStartState();
	}
	
	public enum TextureFadeInOutStates {
		START,
		FADEIN,
		FADEOUT,
		WAIT,
		UNSET
	};
	
	public TextureFadeInOutStates state;
	
	private void setStartState(){
		state = TextureFadeInOutStates.START;
		currentTime = startDuration;
	}
	
	private void setFadeInState(){
		state = TextureFadeInOutStates.FADEIN;
		currentTime = fadeDuration;
	}
	
	private void setFadeOutState(){
		state = TextureFadeInOutStates.FADEOUT;
		currentTime = 0;
	}
	
	private void setWaitState(){
		state = TextureFadeInOutStates.WAIT;
		currentTime = waitTime;
	}
	
	private void setUnsetState(){
		state = TextureFadeInOutStates.UNSET;
	}
	
	private void StartBehaviour(){
		currentTime -= Time.deltaTime;
		
		if(currentTime<0){
			setFadeInState();
		}
	}
	
	private void FadeInBehaviour(){
		currentTime -= Time.deltaTime;
		// alfa runs from 1 down to 0 with currentTime, so the alpha 1 - alfa rises to full;
		// halfway through, the alpha is 0.5.
		float alfa = currentTime/fadeDuration;
		if (alfa>1){alfa=1;}
		Imagen.color = new Color(origRed,origGreen,origBlue,1-alfa);
		if(currentTime<0){
			setWaitState();
		}
	}
	
	private void FadeOutBehaviour(){
		currentTime -= Time.deltaTime;
		// currentTime goes below zero here, so alfa rises from 0 to 1 and the alpha falls. The
		// phase ends at -fadeDuration.
		float alfa = currentTime/(-fadeDuration);
		if (alfa<0){alfa=0;}
		Imagen.color = new Color(origRed,origGreen,origBlue,1-alfa);
		if(currentTime<(-fadeDuration)){
			setUnsetState();
		}
	}
	
	private void WaitBehaviour(){
		currentTime -= Time.deltaTime;
		
		if(currentTime<0){
			setFadeOutState();
		}
	}
	
	void Update () {
		switch (state) {
		case TextureFadeInOutStates.START:
			StartBehaviour();
			break;
			
		case TextureFadeInOutStates.FADEIN:
			FadeInBehaviour();
			break;			
			
		case TextureFadeInOutStates.FADEOUT:
			FadeOutBehaviour();
			break;
			
		case TextureFadeInOutStates.WAIT:
			WaitBehaviour();
			break;
			
		case TextureFadeInOutStates.UNSET:
			break;
					
		default:
			break;
		}
	}
}
