/*
 * Plays a scripted boss-death sequence as a timed state machine. Update runs one behaviour method
 * per frame based on state. Each behaviour counts currentTime down by Time.deltaTime and, past a
 * threshold, calls a set method that loads the next phase's duration into currentTime and switches
 * state. The phases run INIT, DIE_Q, DISABLE_ECLIPSE, ENABLE_THE_END, then DISABLE, where nothing
 * more happens. Colours blend with Color.Lerp between public start and end values, and camSwap
 * changes which camera renders at set points.
 */
using UnityEngine;

public class EndBossController : MonoBehaviour
{

	public enum IntroBossStates{INIT,DIE_Q,DISABLE_ECLIPSE,ENABLE_THE_END,DISABLE};

	private const IntroBossStates INIT_STATE = IntroBossStates.INIT;
	private const IntroBossStates DIE_Q_STATE = IntroBossStates.DIE_Q;
	private const IntroBossStates DISABLE_ECLIPSE_STATE = IntroBossStates.DISABLE_ECLIPSE;
	private const IntroBossStates ENABLE_THE_END_STATE = IntroBossStates.ENABLE_THE_END;
	private const IntroBossStates DISABLE_STATE = IntroBossStates.DISABLE;

	public Color skyEclipseColorStart;
	public Color skyEclipseColorEnd;
	public Color EclipseColorStart;
	public Color EclipseColorEnd;

	public GameObject shamanAnimation;

	public GameObject qEnd;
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

	public GameObject SkyEclipse;
	public GameObject SkyEnd;
	public GameObject moon;
	public GameObject sun;
	public GameObject lensFlareMoon;
	public GameObject theEnd;
	public Color theEndColorStart;
	public Color theEndColorEnd;


	public ParticleEmitter clouds;
	public Color cloudsColorStart;
	public Color cloudsColorEnd;

	public float currentTime;
	public float qDieTime;
	public float disableEclipseTime;
	public float enableTheEndTime;
	public float disableTime;

	public float ShakeTime = 1.0f;
	public float currentShakeTime;

	private int contador;

	public IntroBossStates state;
	
	/// <summary>
	/// Resets the visuals to their start colours and turns the emitters on. It does not set
	/// currentTime, so the INIT phase lasts whatever currentTime holds from the inspector.
	/// </summary>
	public void setInitState()
	{		
		shamanAnimation.animation.CrossFade("idle");
		
		theEnd.renderer.material.color=theEndColorStart;
		theEnd.SetActiveRecursively(false);
		
		qEnd.SetActiveRecursively(true);
		fire1Q.emit=true;
		fire2Q.emit=true;
		eyes1Q.emit=true;
		eyes2Q.emit=true;
		shieldQ.color = colorStartShieldQ;
		textureTransparentQ.color = colorStartTransparentQ;
		textureFeathersQ.color = colorStartPlumasQ;
		
		SkyEclipse.renderer.material.color = skyEclipseColorStart;
		moon.renderer.material.color = EclipseColorStart;
		
		clouds.emit=true;
		clouds.renderer.material.color = cloudsColorStart;
		
		lensFlareMoon.SetActiveRecursively(true);
		
		state = IntroBossStates.INIT;
	}
	
	public void setDisableState()
	{
		currentTime = disableTime;
		state = IntroBossStates.DISABLE;
	}
	
	/// <summary>
	/// Loads qDieTime, plays the death sound and gives one shake at once, starting the repeating
	/// shake cycle.
	/// </summary>
	public void setDieQ()
	{
		CoreManager.Audio.Play( CoreManager.Audio.endQDie, transform, 0.3f );
		CameraShake.IncreaseMagnitude(15.0f);
		currentTime = qDieTime;
		state = IntroBossStates.DIE_Q;
		currentShakeTime = ShakeTime;
	}
	
	public void setDisableEclipse()
	{
		currentTime = disableEclipseTime;
		
		// Sets the clouds drifting sideways and emitting more densely while the eclipse fades.
		clouds.worldVelocity = new Vector3(5,0,0);
		clouds.minEmission = 15;
		clouds.maxEmission = 20;
		
		CoreManager.Audio.Play( CoreManager.Audio.endQDisableEclipse, transform, 0.8f);
		state = IntroBossStates.DISABLE_ECLIPSE;
	}
	
	public void setEnableTheEnd()
	{
		currentTime = enableTheEndTime;
		theEnd.SetActiveRecursively(true);
		state = IntroBossStates.ENABLE_THE_END;
	}


	
	public void InitBehaviour()
	{
		currentTime -= Time.deltaTime;			
		if(currentTime < 0.0f)
		{
			setDieQ();
		}
	}
	
	/// <summary>
	/// Runs a fixed timeline keyed on the seconds left in currentTime. qDieTime should exceed 6.5
	/// for every window to be reached, because windows already passed at entry are skipped.
	/// </summary>
	public void DieQBehaviour()
	{
		
		// Re-applies a camera shake every ShakeTime seconds for as long as this phase lasts.
		currentShakeTime-=Time.deltaTime;
		if(currentShakeTime < 0.0f)
		{
			CameraShake.IncreaseMagnitude(15.0f);
			currentShakeTime=ShakeTime;
		}

		currentTime -= Time.deltaTime;	
		
		if(currentTime < 6.5f  && currentTime > (6.0f) )
		{		
			meshQ.renderer.material = textureTransparentQ;
		}
		else if(currentTime < 6.0f  && currentTime > (4.0f) )
		{
				
			// Goes from 0 to 1 over the two-second window; at currentTime 5 it is (6 - 5) / 2 =
			// 0.5.
			float colorT = (6.0f - currentTime)/(2.0f);
			meshQ.renderer.materials[0].color = Color.Lerp(colorStartTransparentQ, colorEndTransparentQ, colorT);
			meshPlumasQ.renderer.material.color = Color.Lerp(colorStartPlumasQ, colorEndPlumasQ, colorT);
		}
		else if(currentTime < 4.0f  && currentTime > (3.5f))
		{			
			fire1Q.emit=false;
			fire2Q.emit=false;
			// Runs on every frame of this half-second window, each time disabling all cameras and
			// re-enabling Camera3.
			camSwap(3);
		}
		else if(currentTime < 3.5f  && currentTime > (1.5f) )
		{
			// Blends the shield from 3.5 down to 1.5 seconds; at 2.5 it is (3.5 - 2.5) / 2 = 0.5.
			float colorT2 = (3.5f - currentTime)/(2.0f);
			meshQ.renderer.materials[1].color = Color.Lerp(colorStartShieldQ, colorEndShieldQ, colorT2);
			
			if(currentTime < 2.0f)
			{
				eyes1Q.emit = false;
				eyes2Q.emit = false;
			}
			
		}	
		else if(currentTime < 1.5f )
		{		
			
			// Runs on the first frame below 1.5; setDisableEclipse changes state, so this branch
			// does not repeat.
			qEnd.SetActiveRecursively(false);
			setDisableEclipse();
			camSwap(0);
		}
	}
	
	public void DisableEclipseBehaviour()
	{
		currentTime -= Time.deltaTime;
		
		// Every frame after entry passes this test, so colorT is elapsed time over duration; with
		// a duration of 4 and 1 second left it is 0.75. Color.Lerp clamps t to 0..1, so overshoot
		// holds the end colour.
		if(currentTime < disableEclipseTime )	
		{
			float colorT = (disableEclipseTime - currentTime)/disableEclipseTime;
			SkyEclipse.renderer.material.color = Color.Lerp(skyEclipseColorStart, skyEclipseColorEnd, colorT);
			moon.renderer.material.color = Color.Lerp(EclipseColorStart, EclipseColorEnd, colorT);
			
			clouds.renderer.material.color = Color.Lerp(cloudsColorStart, cloudsColorEnd, colorT);
		}
		
		
		if(currentTime < 0)
		{
			setEnableTheEnd();
		}
	}
	
	public void EnableTheEndBehaviour()
	{
		currentTime -= Time.deltaTime;
		
		if(currentTime < enableTheEndTime )	
		{
			float colorT = (enableTheEndTime - currentTime)/enableTheEndTime;
			theEnd.renderer.material.color = Color.Lerp(theEndColorStart, theEndColorEnd, colorT);
		}
		
		
		if(currentTime < 0)
		{
			// Hands the game to the win state, then parks this controller in DISABLE so the call
			// happens once.
			CoreManager.Game.SetState(typeof(GameWinState));			
			setDisableState();
		}
	}
	
	public void DisableBehaviour()
	{
		
	}
	
	void Start ()
	{
		setInitState();
	}	

	void Update ()
	{		
		switch(state)
		{
		case IntroBossStates.INIT:
			InitBehaviour();
			break;
		case IntroBossStates.DIE_Q:
			DieQBehaviour();
			break;
		case IntroBossStates.DISABLE_ECLIPSE:
			DisableEclipseBehaviour();
			break;
		case IntroBossStates.ENABLE_THE_END:
			EnableTheEndBehaviour();
			break;
		case IntroBossStates.DISABLE:
			DisableBehaviour();
			break;
		}
	
	}


	/// <summary>
	/// Disables every camera tagged "cam" and the one tagged "MainCamera", then enables one. 0
	/// re-enables the MainCamera-tagged camera; any other number enables the object named "Camera"
	/// plus that number, so 3 gives "Camera3".
	/// </summary>
	public void camSwap(int currentCam)	{
		
		GameObject[] otherCams = GameObject.FindGameObjectsWithTag("cam");
		foreach (GameObject cam in otherCams) {
			Camera camComponent = cam.GetComponent<Camera>();
			camComponent.enabled = false;
		}

		Camera camComponent2 = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		camComponent2.enabled = false;
		
		if (currentCam==0)
		{
			string cameraName = "MainCamera";
			Camera camComponent = GameObject.FindGameObjectWithTag(cameraName).GetComponent<Camera>();
			camComponent.enabled = true;
			
		}
		else
		{
			string cameraName = "Camera" + currentCam;
			Camera camComponent = GameObject.Find(cameraName).GetComponent<Camera>();
			camComponent.enabled = true;
		}
	}
	        
	/// <summary>
	/// Awake runs before Start, so the sequence opens on Camera2.
	/// </summary>
	void Awake ()
	{
		camSwap(2);
	}
	
}
