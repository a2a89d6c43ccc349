/*
 * Drives a physics stone that links itself to a child SnakeLoad on Awake and keeps itself on the z
 * = 0 plane every physics step. It destroys itself through GuardianStoneDestruction after resting
 * too long while activoRigidbody is set, when it strikes a tagged target while moving on both
 * axes, or on any QCollider hit. Every destruction spawns the rock explosion and plays the hit
 * sound.
 */
using UnityEngine;

public class StoneController : MonoBehaviour {
	
	public SnakeLoad snakeLoad;
	public bool activoTemp;
	public bool activoRigidbody;
	public GameObject ExplosionRockPrefab;
	public float currentTime = 10.0f;
	public float currentTimeVelocity = 0.5f;
	
	// Use this for initialization
	void Awake () {
		// Expects a SnakeLoad on this object or a child; the back-reference lets that component
		// reach this controller.
		snakeLoad = GetComponentInChildren<SnakeLoad> ();
		snakeLoad.stoneController = this;
		activoTemp = false;
		activoRigidbody = false;
	}
	
	// Update is called once per frame
	void Update () {		
		if(activoRigidbody) {
			// A frame counts as resting only when both x and y speed lie within ±0.1. The shown
			// code only ever decrements currentTimeVelocity, so with the default 0.5 the stone
			// explodes after about half a second of accumulated rest.
			if (gameObject.GetComponent<Rigidbody>().velocity.x <= 0.1f && gameObject.GetComponent<Rigidbody>().velocity.x >= -0.1f){
				if (gameObject.GetComponent<Rigidbody>().velocity.y <= 0.1f && gameObject.GetComponent<Rigidbody>().velocity.y >= -0.1f){
					currentTimeVelocity -= Time.deltaTime;
					if(currentTimeVelocity < 0) {
						GuardianStoneDestruction();
					}
				}
			}
		}
	}
	
	void FixedUpdate () {
		// Clears any z drift from the physics step, keeping the stone in the play plane.
		transform.position = new Vector3 (transform.position.x, transform.position.y, 0f);
	}
	
	
	public void ResetPosition(){
		transform.localPosition = new Vector3 (0f, 2f, 0f);
	}
	
	
	void OnCollisionEnter (Collision hit) {
		Debug.Log("Impacto con la piedra:"+hit.gameObject.tag);
		if (hit.gameObject.tag == "TezcatlipocaCollider") {
			// Damage needs both axes above 0.1 in magnitude, so a stone sliding flat at x = 5, y =
			// 0 hits this target with no effect.
			if (gameObject.GetComponent<Rigidbody>().velocity.x > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.x < -0.1f){
				        
				if (gameObject.GetComponent<Rigidbody>().velocity.y > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.y < -0.1f){
					
					TezcatlipocaBase tezcatlipocaBase = hit.gameObject.GetComponent<TezcatlipocaBase>();
					tezcatlipocaBase.ApplyDamage(5);
					
					GuardianStoneDestruction();
				}
			}
		}
		else if (hit.gameObject.tag == "EagleCollider") {
			
			if (gameObject.GetComponent<Rigidbody>().velocity.x > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.x < -0.1f){
				        
				if (gameObject.GetComponent<Rigidbody>().velocity.y > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.y < -0.1f){
					EagleBase eagleBase = hit.gameObject.GetComponent<EagleBase>();
					eagleBase.ApplyDamage(3);
					
					GuardianStoneDestruction();
				}
			}
		}
		else if (hit.gameObject.tag == "JaguarStatueCollider") {
			
			if (gameObject.GetComponent<Rigidbody>().velocity.x > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.x < -0.1f){
				        
				if (gameObject.GetComponent<Rigidbody>().velocity.y > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.y < -0.1f){
					JaguarStatueBase jaguarStatueBase = hit.gameObject.GetComponent<JaguarStatueBase>();
					jaguarStatueBase.ApplyDamage(3);
					
					GuardianStoneDestruction();
				}
			}
		}
		else if (hit.gameObject.tag == "StoneGuardian") {
			
			if (gameObject.GetComponent<Rigidbody>().velocity.x > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.x < -0.1f){
				        
				if (gameObject.GetComponent<Rigidbody>().velocity.y > 0.1f || gameObject.GetComponent<Rigidbody>().velocity.y < -0.1f){
					GuardianStoneBase guardianStoneBase = hit.gameObject.GetComponent<GuardianStoneBase>();
					guardianStoneBase.DestroyAndDie();
					
					GuardianStoneDestruction();
				}
			}
		}
		else if (hit.gameObject.tag == "QCollider") {
			
			// This hit has no speed check, and Q_Base is read from the struck collider's
			// grandparent.
			Q_Base Q = hit.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<Q_Base>();
			Q.ApplyDamage(1);
			
			GuardianStoneDestruction();
		}
	}

	public void GuardianStoneDestruction(){
		// Destroy takes effect at the end of the frame, so transform is still readable for the
		// explosion and sound below.
		Destroy (gameObject);
		GameObject explosion = (GameObject)Instantiate(ExplosionRockPrefab, transform.position, transform.rotation);
		explosion.SendMessage("killSelf", 1.5f);
		CoreManager.Audio.Play( CoreManager.Audio.GSHit, transform.position, 1f * 0.3f );
	}
}
