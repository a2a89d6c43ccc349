/*
 * Plays the boss intro cutscene as a timed state machine driven from Update. The path runs from
 * INIT through the shaman climbing the pyramid, the moon movement, the lens flare, the eclipse
 * rays, the quake, the pyramid's destruction and the Q reveal, and ends in DISABLE. Each set
 * method loads currentTime from its inspector time, and each behaviour counts it down and calls
 * the next set method once it drops below zero. camSwap switches between cameras along the way,
 * and the last state advances the level and starts the game.
 */
using UnityEngine;

public class IntroBossController : MonoBehaviour {

	public enum IntroBossStates {INIT, Q_SHOW, SHAMAN_UP_PYRAMID, ENABLE_ECLIPSE, MOVEMENT_MOON, ENABLE_LENSFLARE_ECLIPSE, ENABLE_QUAKE, ENABLE_DESTROY_PYRAMID,
							ENABLE_ECLIPSE_RAYS, RISE_Q, DISABLE};

	private const IntroBossStates INIT_STATE 						  		= IntroBossStates.INIT;
	private const IntroBossStates ENABLE_ECLIPSE_STATE                 		= IntroBossStates.ENABLE_ECLIPSE;
	private const IntroBossStates SHAMAN_UP_PYRAMID_STATE			  		= IntroBossStates.SHAMAN_UP_PYRAMID;
	private const IntroBossStates MOVEMENT_MOON_STATE			  	   		= IntroBossStates.MOVEMENT_MOON;
	private const IntroBossStates ENABLE_LENSFLARE_ECLIPSE_STATE	  		= IntroBossStates.ENABLE_LENSFLARE_ECLIPSE;
	private const IntroBossStates ENABLE_ECLIPSE_RAYS_STATE			  		= IntroBossStates.ENABLE_ECLIPSE_RAYS;
	private const IntroBossStates ENABLE_QUAKE_STATE	  		    		= IntroBossStates.ENABLE_QUAKE;
	private const IntroBossStates ENABLE_DESTROY_PYRAMID_STATE		  		= IntroBossStates.ENABLE_DESTROY_PYRAMID;
	private const IntroBossStates Q_SHOW_STATE						  		= IntroBossStates.Q_SHOW;
	private const IntroBossStates RISE_Q_STATE						  		= IntroBossStates.RISE_Q;
	private const IntroBossStates DISABLE_STATE						  		= IntroBossStates.DISABLE;

	public float duration = 10F;
	public float shamanMovement = 45F;
	public float xMoonPosition = 1.5F;
	public float zMoonPosition = 1.5F;
	public Color colorStart;
    public Color colorEnd;
	public GameObject shaman;
	public GameObject shamanAnimation;
	public GameObject qIntro;
	public GameObject meshQ;
	public GameObject meshPlumasQ;
	public ParticleEmitter fire1Q;
	public ParticleEmitter fire2Q;
	public ParticleEmitter eyes1Q;
	public ParticleEmitter eyes2Q;
	public Material shieldQ;
	public Material textureBumpedQ;
	public Material textureTransparentQ;
	public Material textureFeathersQ;
	public Color colorStartShieldQ;
    public Color colorEndShieldQ;
	public Color colorStartTransparentQ;
    public Color colorEndTransparentQ;
	public Color colorStartPlumasQ;
    public Color colorEndPlumasQ;
	public GameObject SkySphereOrange;
	public GameObject SkySphereBlue;
	public ParticleEmitter raysBlack;
	public ParticleEmitter raysRed;
	public ParticleEmitter raysGreen;
	public GameObject explosions;
	public GameObject explosionCuspide;
	public GameObject fumeExplosions;
	public GameObject moon;
	public GameObject sun;
	public GameObject newEclipse;
	public GameObject lensFlareMoon;
	public GameObject ancientCuspide;
	public GameObject newCuspide;
	public float currentTime;
	public float shamanUpPyramidTime;
	public float riseQTime;
	public float eclipseTime;
	public float raysTime;
	public float movementMoonTime;
	public float lensFlareMoonTime;
	public float quakeTime;
	public float destroyPyramidTime;
	public float qShowTime;
    /// <summary>
    /// Counts frames in the second leg of the climb so that the turn and the camera switch happen
    /// once; setShamanUpPyramid resets it.
    /// </summary>
    private int contador;
	public IntroBossStates state;

	/// <summary>
	/// Hides the effects and replacement objects used later and resets the colors. The Material
	/// fields are changed directly, so every renderer that shares them changes too.
	/// </summary>
	public void setInitState () {		
		raysBlack.emit = false;
		raysRed.emit = false;
		raysGreen.emit = false;
		explosions.SetActiveRecursively(false);
		fumeExplosions.SetActiveRecursively(false);
		explosionCuspide.SetActiveRecursively(false);
		qIntro.SetActiveRecursively(false);
		fire1Q.emit = false;
		fire2Q.emit = false;
		eyes1Q.emit = false;
		eyes2Q.emit = false;
		shieldQ.color = colorStartShieldQ;
		textureTransparentQ.color = colorStartTransparentQ;
		textureFeathersQ.color = colorStartPlumasQ;
		newCuspide.SetActiveRecursively(false);	
		SkySphereBlue.renderer.material.color = colorStart;
		lensFlareMoon.SetActiveRecursively(false);
		newEclipse.SetActiveRecursively(false);
		// currentTime is not set here, so INIT waits for whatever value the field already holds.
		state = INIT_STATE;
	}

	public void setShamanUpPyramid () {
        contador=0;
		shamanAnimation.animation.CrossFade("running");
		currentTime = shamanUpPyramidTime;
		state = SHAMAN_UP_PYRAMID_STATE;
	}

	/// <summary>
	/// ENABLE_ECLIPSE has an empty behaviour, so the machine stays there until another set method
	/// is called.
	/// </summary>
	public void setEnableState () {
		state = ENABLE_ECLIPSE_STATE;
	}

	/// <summary>
	/// RISE_Q is entered only when setRiseState is called from outside; its behaviour counts
	/// riseQTime down and then moves to DISABLE.
	/// </summary>
	public void setRiseState () {
		currentTime = riseQTime;
		state = RISE_Q_STATE;
	}

	public void setDisableState () {
		currentTime = eclipseTime;
		state = DISABLE_STATE;
	}

	public void setEnableEclipseRays() {
		CoreManager.Audio.Play(CoreManager.Audio.introQRaysEffect, gameObject.transform, 0.8f);
		raysBlack.emit = true;
		raysRed.emit = true;
		raysGreen.emit = true;
		currentTime = raysTime;
		state = ENABLE_ECLIPSE_RAYS_STATE;
	}

	public void setMovementMoon () {
		currentTime = movementMoonTime;
		state = MOVEMENT_MOON_STATE;
		// This switches to Camera5, which replaces the main camera that ShamanUpPyramidBehaviour
		// enables just before calling this.
		camSwap(5);
	}

	public void setLensFlareMoon() {
		CoreManager.Audio.Play(CoreManager.Audio.introQEclipseEffect, gameObject.transform, 0.8f);
		lensFlareMoon.SetActiveRecursively(true);
		currentTime = lensFlareMoonTime;
		state = ENABLE_LENSFLARE_ECLIPSE_STATE;
	}

	public void setEnableQuake () {
		CoreManager.Audio.Play(CoreManager.Audio.introQQuakePyramid, gameObject.transform, 0.8f);			
		raysBlack.emit = false;
		raysRed.emit = false;
		raysGreen.emit = false;
		newEclipse.SetActiveRecursively(true);
		moon.SetActiveRecursively(false);
		sun.SetActiveRecursively(false);
		CameraShake.IncreaseMagnitude(15f);
		currentTime = quakeTime;
		state = ENABLE_QUAKE_STATE;
	}

	public void setDestroyPyramid () {
		CoreManager.Audio.Play(CoreManager.Audio.introQExplosionPyramid, gameObject.transform, 0.3f);
		fumeExplosions.SetActiveRecursively(true);
		explosions.SetActiveRecursively(true);
		explosionCuspide.SetActiveRecursively(true);
		ancientCuspide.SetActiveRecursively(false);
		newCuspide.SetActiveRecursively(true);
		currentTime = destroyPyramidTime;
		state = ENABLE_DESTROY_PYRAMID_STATE;
	}

	public void setQShow () {
		CoreManager.Audio.Play(CoreManager.Audio.introQEnableQ, gameObject.transform, 1.0f);
		qIntro.SetActiveRecursively(true);
        Debug.Log("Muestras qShowTime: " + qShowTime);
		currentTime = qShowTime;
		state = Q_SHOW_STATE;
	}

	public void InitBehaviour () {
		currentTime -= Time.deltaTime;

		if ( currentTime < 0) {			
			setShamanUpPyramid();
		}
	}

	public void EnableBehaviour () {

	}

    public void RiseBehaviour()
    {
		currentTime -= Time.deltaTime;

		if ( currentTime < 0) {			
			setDisableState();
		}
	}

	public void DisableBehaviour () {

	}

	public void ShamanUpPyramidBehaviour () {

		// First leg: while the shaman is below height -2.25 and before z -7.15, it moves up and
		// along z at shamanMovement per second.
		if(shaman.transform.position.y < -2.25){

			if(shaman.transform.position.z < -7.15){
					shaman.transform.position += new Vector3(0, shamanMovement*Time.deltaTime,shamanMovement*Time.deltaTime);
					return;
            }
		}

		// Second leg: above -2.25 the shaman moves left and along z until x passes -0.98; on the
		// first frame of this leg it turns -35 degrees and the view switches to Camera3.
		if(shaman.transform.position.y > -2.25){

			if(shaman.transform.position.x > -0.98){
                  if(contador==0){
                     shaman.transform.Rotate(0,-35,0,Space.World);
				     camSwap(3);
				  }
				  shaman.transform.position += new Vector3(-(shamanMovement*Time.deltaTime),0,shamanMovement*Time.deltaTime);
				  contador+=1;
				  return;
			}
		}

		// Last leg: past x -0.98 the shaman idles while shamanUpPyramidTime runs out, then turns
		// 20 degrees and the moon phase starts. A position of exactly -2.25 or -0.98 matches no
		// branch, so that frame does nothing.
		if(shaman.transform.position.y > -2.25){
			
			if(shaman.transform.position.x < -0.98){				
				currentTime -= Time.deltaTime;
				shamanAnimation.animation.CrossFade("idle");
				if ( currentTime < 0) {					
					shaman.transform.Rotate(0,20,0,Space.World);
					camSwap(0);
					setMovementMoon();     
				}
			}
		}
		
	 }
	

	public void EnableEclipseRaysBehaviour () {
		currentTime -= Time.deltaTime;		
		// t climbs from 0 to 1 as the timer runs out; with raysTime 4 and 3 seconds left, t is
		// 0.25. Color.Lerp clamps t, so on the last frame, when currentTime is negative, the color
		// is still colorEnd.
		float t = 1 - (currentTime/raysTime);

		SkySphereBlue.renderer.material.color = Color.Lerp(colorStart, colorEnd, t);

		if ( currentTime < 0) {
			SkySphereOrange.SetActiveRecursively(false);
			setEnableQuake();
		}	

	}

	public void MovementMoonBehaviour () {
		currentTime -= Time.deltaTime;
		moon.transform.position += new Vector3(-(xMoonPosition*Time.deltaTime), 0, 0);
		if ( currentTime < 0) {			
			setLensFlareMoon();
			// This is called after setLensFlareMoon, so the view goes back to the main camera for
			// the flare.
			camSwap(0);
		}
	}

	public void LensFlareMoonBehaviour () {
		currentTime -= Time.deltaTime;
		if ( currentTime < 0) {			
			setEnableEclipseRays();
		}
	}

	public void EnableQuakeBehaviour () {
		currentTime -= Time.deltaTime;
		if ( currentTime < 0) {			
			setDestroyPyramid();
		}
	}

	public void DestroyPyramidBehaviour () {
		currentTime -= Time.deltaTime;
		// The cuspide explosion is hidden during the last second, before the other explosions end
		// at zero.
		if (currentTime < 1) {
			explosionCuspide.SetActiveRecursively(false);
		}
		if ( currentTime < 0) {
			explosions.SetActiveRecursively(false);
			camSwap(4);
			setQShow();
		}
	}

	public void QShowBehaviour () {
		currentTime -= Time.deltaTime;
        // Each window is keyed to the seconds left. From 10 to 8 the shield material fades with t
        // = (10 - currentTime) / 2, so 9 seconds left gives 0.5. The bounds are strict, so exactly
        // 8 or 6 falls in no window, and a qShowTime below 10 skips the early part.
        if(currentTime < 10 && currentTime > 8){
            float t = (10 - currentTime)/2;
			meshQ.renderer.materials[1].color = Color.Lerp(colorStartShieldQ, colorEndShieldQ, t);
        }else if(currentTime < 8 && currentTime > 6){
			eyes1Q.emit = true;
			eyes2Q.emit = true;
            float t = (8 - currentTime)/2;
			meshQ.renderer.materials[0].color = Color.Lerp(colorStartTransparentQ, colorEndTransparentQ, t);
			meshPlumasQ.renderer.material.color = Color.Lerp(colorStartPlumasQ, colorEndPlumasQ, t);
		}else if(currentTime < 6 && currentTime > 5.5){
			fire1Q.emit = true;
			fire2Q.emit = true;
			meshQ.renderer.material = textureBumpedQ;
		}
		// setDisableState leaves Q_SHOW, and DisableBehaviour does nothing, so the level change
		// and the game start happen once.
		if(currentTime < 2.5f){    
		    CoreManager.Level.NextLevel();
			CoreManager.Game.StartGame();
		    setDisableState();
		}

	}

	private void Start () {
		setInitState();
	}

	private void Update () {		
		switch(state) {
		case INIT_STATE:
			InitBehaviour();			
			break;
		case ENABLE_ECLIPSE_STATE:
			EnableBehaviour();
			break;
		case SHAMAN_UP_PYRAMID_STATE:
			ShamanUpPyramidBehaviour();
			break;
		case ENABLE_ECLIPSE_RAYS_STATE:
			EnableEclipseRaysBehaviour();
			break;
		case MOVEMENT_MOON_STATE:
			MovementMoonBehaviour();
			break;
		case ENABLE_LENSFLARE_ECLIPSE_STATE:
			LensFlareMoonBehaviour();
			break;
		case ENABLE_QUAKE_STATE:
			EnableQuakeBehaviour();
			break;
		case ENABLE_DESTROY_PYRAMID_STATE:
			DestroyPyramidBehaviour();
			break;
		case Q_SHOW_STATE:
			QShowBehaviour();
			break;
		case RISE_Q_STATE:
			RiseBehaviour();
			break;
		case DISABLE_STATE:			
			DisableBehaviour();
			break;
		}
	}

	/// <summary>
	/// Turns off all cameras tagged cam and the main camera, then turns one on. A value of 0 picks
	/// the MainCamera tag, and any other number picks the object named Camera plus that number, so
	/// 3 finds Camera3.
	/// </summary>
	public void camSwap(int currentCam){
		
			GameObject[] camaras = GameObject.FindGameObjectsWithTag("cam");
	
			foreach(GameObject camara in camaras){
				Camera elCamara = camara.GetComponent<Camera>();
				elCamara.enabled = false;
			}
		
			Camera camaraMain           =  GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); 
			camaraMain.enabled    		=  false;
			
			if(currentCam==0){
				var nombreCamaraMain 	=  "MainCamera";
				Camera camara1       	=  GameObject.FindGameObjectWithTag(nombreCamaraMain).GetComponent<Camera>(); 
				camara1.enabled      	=  true;
			}else{
				var nombreCamara   		=  "Camera" + currentCam;
				Camera camaraX           =  GameObject.Find(nombreCamara).GetComponent<Camera>(); 
				camaraX.enabled     	 =  true;				
			}
	}

	void Awake () {
		// Awake runs before Start, so the intro opens on Camera2.
		camSwap(2);
	}
}
