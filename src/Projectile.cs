/*
 * Moves along its local -z at ProjectileSpeed. After LifeProjectile seconds, or on touching a
 * non-trigger collider, it spawns an explosion effect and removes itself.
 */
using UnityEngine;
using System.Collections;

public class Projectile: MonoBehaviour {
	
	// Public
	public float ProjectileSpeed;
	public float LifeProjectile;
	public GameObject explosionPrefab;


	// Private
	private Transform myTransform;
	
	
	void Start () {
		// The coroutine waits before it touches the object, so myTransform is already set by the
		// time it matters.
		StartCoroutine( "TimeOut" );
		myTransform = transform;
	}

	void Update () {
		
		float Vel = ProjectileSpeed * Time.deltaTime;
		myTransform.Translate(-Vector3.forward * Vel);		
	}
	
	IEnumerator TimeOut () {
		yield return new WaitForSeconds(LifeProjectile);
		ExplosionProjectile();
		Destroy(gameObject);
	}

	public void ExplosionProjectile(){
		GameObject basicExplosionPrefab = (GameObject)Instantiate(explosionPrefab, transform.position, transform.rotation);		
		basicExplosionPrefab.SendMessage("killSelf",0.5f);
	}

	public void DestructProjectile(){
		Destroy(gameObject);
	}

	void OnTriggerEnter (Collider hit) {
		
		// Trigger volumes are ignored, and destroying the object also stops the pending TimeOut
		// coroutine.
		if (!hit.isTrigger) {
			ExplosionProjectile();
			DestructProjectile();
			CoreManager.Audio.Play(CoreManager.Audio.TrampaGargolaHit, transform.position, 1.0f);
		}
	}
	
}
