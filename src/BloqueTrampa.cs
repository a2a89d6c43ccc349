/*
 * Runs a crushing block on a timed cycle from Update. The block waits timeAttack seconds, drops
 * spaceBloque units and spawns dust, then bounces. It then waits timeUp seconds, rises back and
 * starts over. Look advances the two time-gated states, and StateBlock moves the block for the
 * current state. The distance travelled in a phase is kept in space, which is reset to zero at
 * each phase change.
 */
using UnityEngine;

public class BloqueTrampa : MonoBehaviour {
	int state;
	int stateShock;
	float velocity_fall;
	float velocity_up;
	float velocity_shock;
	float spaceBloque;
	float spaceShock;
	float space;
	double timeLastInterval;
	
	public float timeAttack;
	float timeUp;
	float timeNow;
	
	public GameObject FumeShock;
	
	void Start(){
		velocity_fall = 0.5f;
		velocity_up = 0.1f;
		velocity_shock = 0.5f;
		spaceBloque = 10f;
		spaceShock = 2f;
		timeUp = 1f;
		Init();
	}
	
	void Init(){
		state = 0;
		stateShock = 0;
		space = 0;
		// The timers use real time since startup, so Time.timeScale does not affect them.
		timeLastInterval = Time.realtimeSinceStartup;
	}
	
	void Update () {
		Look();
		StateBlock();
	}
	
	void Look(){
		if(state == 0 && Time.realtimeSinceStartup > (timeLastInterval + timeAttack)){
			state = 1;
		}
		if(state == 3 && Time.realtimeSinceStartup > (timeLastInterval + timeUp)){
			state = 4;
		}
	}
	
	/// <summary>
	/// States the block.
	/// </summary>
	void StateBlock(){
		switch(state){
		case 0: // off
			break;
		case 1: // down
			goDown();
			break;
		case 2: //shock
			Shock();
			break;
		case 3: // wait
			break;
		case 4: //up
			goUp();
			break;
		}
	}
	
	/// <summary>
	/// Goes the down.
	/// </summary>
	void goDown(){
		// At 0.5 per frame, the 10-unit drop takes 20 frames.
		if(space < spaceBloque){
			transform.position -= new Vector3(0, velocity_fall, 0);
			space += velocity_fall;
		} else {
			GameObject fume = (GameObject) Instantiate(FumeShock, transform.position + new Vector3(0, -5, 0), transform.rotation);
			fume.SendMessage("killSelf", 5f);
			state = 2;
			space = 0f;
		}
	}
	
	/// <summary>
	/// The bounce has two parts: stateShock 0 moves up and 1 moves back down. space counts by
	/// velocity_shock, so each part lasts 4 frames (2 / 0.5) of 0.1-unit moves.
	/// </summary>
	void Shock(){
		if(stateShock == 0){
			if(space < spaceShock){
				transform.position += new Vector3(0, velocity_up, 0);
				space += velocity_shock;
				CoreManager.Audio.Play(CoreManager.Audio.BlockTrap,transform,0.3f);
			} else {

				space = 0f;
				stateShock = 1;
			}
		} else {
			if(space < spaceShock){
				transform.position -= new Vector3(0, velocity_up, 0);
				space += velocity_shock;
			} else {
				space = 0f;
				stateShock = 0;
				// Starts the wait that Look measures against timeUp.
				timeLastInterval = Time.realtimeSinceStartup;
				state = 3;
			}
		}
	}
	
	/// <summary>
	/// Goes the up.
	/// </summary>
	void goUp(){
		if(space < spaceBloque){
			transform.position += new Vector3(0, velocity_up, 0);
			space += velocity_up;
		} else {
			Init();
		}
	}		
	
	void OnTriggerEnter(Collider other) {
		float spaceMarginError = space - 1.7f;
		if (other.CompareTag("Player") && state == 1 && space > spaceMarginError){
			other.SendMessage("ApplyDamage", 5);
		}
	}
}
