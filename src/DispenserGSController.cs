/*
 * Runs a dispenser that spawns a guardian stone when the player presses its button. Update
 * dispatches on state: INIT moves straight to ENABLE, ENABLE waits for an outside call to
 * setRiseState, RISE counts down riseTime, and DISABLE counts down regenerateTime before
 * setInitState shows the button again. The button trigger sets activateGS before it calls
 * setRiseState, and only that flag makes setRiseState spawn a guardian. Outside DISABLE the
 * renderer pulses between two colors.
 */
using UnityEngine;
using System.Collections;

public class DispenserGSController : MonoBehaviour {
	public enum DispenserGSStates {INIT, ENABLE, RISE, DISABLE};

	private const DispenserGSStates INIT_STATE = DispenserGSStates.INIT;
	private const DispenserGSStates ENABLE_STATE = DispenserGSStates.ENABLE;
	private const DispenserGSStates RISE_STATE = DispenserGSStates.RISE;
	private const DispenserGSStates DISABLE_STATE = DispenserGSStates.DISABLE;

	public Color colorStart = Color.white;
	public Color colorEnd = Color.red;
	public float duration = 1.0F;
	public GameObject RockGuardianPrefab;
	public float riseTime = 1.0f;
	public float regenerateTime = 10f;
	public int zone;
	public float currentTime;
    public DispenserGSStates state;
	public DispenserButtonCollider dispenserButtonCollider;
	public GameObject dispenserCollider;
	public ParticleEmitter dispenserButtonRenderer;
	public ParticleEmitter dispenserButtonRenderer2;
	public GameObject ExplosionFumeCreator;

	public bool activateGS = false;
	// Use this for initialization
	public void linkController(){
		dispenserButtonCollider = dispenserCollider.GetComponent<DispenserButtonCollider>();
	}
	
	public void setInitState() {
		state = INIT_STATE;
		// Re-arms the button trigger and the particles that setRiseState turned off.
		dispenserCollider.active = true;
		dispenserButtonRenderer.emit = true;
		dispenserButtonRenderer2.emit = true;
		Debug.Log("DispenserGS - Inicia");	
	}

	public void setEnableState() {
		state = ENABLE_STATE;
		Debug.Log("DispenserGS - Listo");
	}

	public void setRiseState() {
		Debug.Log("DispenserGS - Rise");
		currentTime = riseTime;
		// The flag is cleared at the end of this block, so each press spawns at most one guardian.
		if(activateGS){
			CoreManager.Audio.Play(CoreManager.Audio.GSActivator, gameObject.transform, 1.0f);
			GameObject RockGuardianInstance;
			GuardianStoneBase guardianStoneBase;
			RockGuardianInstance = (GameObject) Instantiate(RockGuardianPrefab);
			// The guardian keeps the dispenser's x and y but is placed at z 0.
			Vector3 rockPosition = new Vector3(transform.position.x, transform.position.y, 0);
			RockGuardianInstance.transform.position = rockPosition;
			RockGuardianInstance.transform.Rotate(Vector3.up, 0, Space.World);
			// The prefab must already carry GuardianStoneBase; EnemyBase is added here, so the
			// lookup below finds the new component.
			RockGuardianInstance.AddComponent<EnemyBase>();
			guardianStoneBase = RockGuardianInstance.GetComponent<GuardianStoneBase>();
			guardianStoneBase.id = RockGuardianInstance.GetInstanceID();   
			EnemyBase enemyBase = RockGuardianInstance.GetComponent<EnemyBase>();  
			// With zone 3 the string is zona3.
			enemyBase.zone = "zona"+zone;
			enemyBase.typeEnemy= "guardianstone";
			enemyBase.position = rockPosition;    
			// It is put to sleep first, and AwakeGS then wakes it after 0.25 seconds.
			guardianStoneBase.goToSleep();   
			StartCoroutine(AwakeGS(0.25f, guardianStoneBase));
            CoreManager.Level.listaEnemigos.AddEnemyFactory(RockGuardianInstance);
			activateGS = false;
		}

		// These steps run on every rise, with or without a spawn, and keep the button hidden until
		// DISABLE ends.
		dispenserCollider.active = false;
		dispenserButtonRenderer.emit = false;
		dispenserButtonRenderer2.emit = false;
		// The explosion is spawned 2 units back along z from the dispenser and is then sent
		// killSelf with 3.
		GameObject explosion = (GameObject) Instantiate(ExplosionFumeCreator, transform.position + new Vector3(0,0,-2), transform.rotation);
		explosion.SendMessage("killSelf",3f);
		state = RISE_STATE;
	}

	public IEnumerator AwakeGS(float timeKill, GuardianStoneBase guardianStoneBase)
    {
        yield return new WaitForSeconds(timeKill);
        guardianStoneBase.goToAwake();
    }

	public void setDisableState() {
		Debug.Log("DispenserGS - disable");
		currentTime = regenerateTime;
		state = DISABLE_STATE;
	}

	public void InitBehaviour () {
		setEnableState();
	}

	public void EnableBehaviour () {

	}

	public void RiseBehaviour () {
		currentTime = currentTime - Time.deltaTime;		

		// The test is strictly below zero: with riseTime 1 the switch comes on the first frame
		// after more than 1 second has passed.
		if ( currentTime < 0) {
			setDisableState();	
		}		
	}

	public void DisableBehaviour () {		
		currentTime = currentTime - Time.deltaTime;		

		if ( currentTime < 0) {
			setInitState();	
		}		
	}

	void Start () {
		linkController();
		setInitState();
	}

	void Update () {
		switch(state) {
		case INIT_STATE:			
			InitBehaviour();
			break;
		case ENABLE_STATE:
			EnableBehaviour();
			break;
		case RISE_STATE:
			RiseBehaviour();
			break;
		case DISABLE_STATE:
			DisableBehaviour();
			break;
		}

		if (state != DISABLE_STATE) {
			// PingPong runs from 0 up to duration and back; with duration 1 and Time.time 1.25 it
			// gives 0.75, so t is 0.75.
			float t = Mathf.PingPong(Time.time, duration) / duration;
			renderer.material.color = Color.Lerp(colorStart, colorEnd, t);
		}else {
			renderer.material.color = Color.white;
		}
	}
}
