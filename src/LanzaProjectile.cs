/*
 * Damages a Player-tagged object it collides with and destroys itself; after hitting any other
 * non-trigger collider it lingers for its lifetime, then is destroyed, with z pinned to 0 each
 * physics step.
 */
using UnityEngine;

public class LanzaProjectile : MonoBehaviour {
	private Transform myTransform;
	private bool isHit = false;
	private int damage = 1;
	private float lifetime = 1f; //afterlife 
	

	// Use this for initialization
	void Start () {
		myTransform = transform;
	
	}
	
	void Update () {
		if(isHit){
			// Countdown runs only after isHit is set by a collision.
			lifetime -= Time.deltaTime;
			if(lifetime<0f){
				Destroy(gameObject);
			}
		}
	}

	void OnCollisionEnter(Collision hit)
	{
		Debug.Log("We hit: "+hit.gameObject.tag);
		if(hit.gameObject.CompareTag("Player")){ 
			hit.gameObject.SendMessage("ApplyDamage", damage); //apply damage
			Destroy(gameObject);
		}
		if(!hit.gameObject.collider.isTrigger){
			isHit=true;
		}
	}

	void FixedUpdate() {	
		myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 0f); 
	}
}
