/*
 * Basic mask projectile that flies along ±x at 20 units per second for 0.4 seconds, about 8 units,
 * and then fades out. Hitting one of three enemy collider tags deals 1 damage. Every hit spawns an
 * explosion effect, and a hit on an enemy or on a solid collider removes the mask.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MaskProjectile : MonoBehaviour {
	
	public GameObject ExplosionPrefab;
	public GameObject FadeExplosionPrefab;
	private Transform myTransform;
	private float ProjectileSpeed = 20.0f;
	private Vector3 MoveVector;

	void Awake () {
		
		// The direction is fixed at spawn from the shaman's yaw, using the same 160 to 200 degree
		// left-facing band as MaskController.
		if(Shaman_Controller.Instance.transform.eulerAngles.y > 160.0f && Shaman_Controller.Instance.transform.eulerAngles.y < 200.0f)
		{
			MoveVector = new Vector3(-1, 0, 0);
		}
		else
		{
			MoveVector = new Vector3(1, 0, 0);
		}
	}	
	
	void Start () {
		myTransform = transform;
      	StartCoroutine("TimeOut");
	}

	void Update () {
		float Vel = ProjectileSpeed * Time.deltaTime;
		// Translate moves the mask in its own local space.
		myTransform.Translate(MoveVector * Vel);
	}
	
	void PlaySound(){
		CoreManager.Audio.Play(CoreManager.Audio.MaskPowerHit, transform.position, 0.4f);
	}
	
	
	void OnCollisionEnter (Collision hit) {
		if (hit.gameObject.tag == "TezcatlipocaCollider") {
			TezcatlipocaBase tezcatlipoca = hit.gameObject.GetComponent<TezcatlipocaBase>();
			tezcatlipoca.ApplyDamage(1);
			Destroy(gameObject);
			// Destroy takes effect at the end of the frame, so PlaySound can still read this
			// transform.
			PlaySound();
		}
		
		else if (hit.gameObject.tag == "EagleCollider") {
			EagleBase eagle = hit.gameObject.GetComponent<EagleBase>();
			eagle.ApplyDamage(1);
			Destroy(gameObject);
			PlaySound();
		}

		else if (hit.gameObject.tag == "JaguarStatueCollider") {
			JaguarStatueBase jaguarstatue = hit.gameObject.GetComponent<JaguarStatueBase>();
			jaguarstatue.ApplyDamage(1);
			Destroy(gameObject);
			PlaySound();
		}

		// Any other solid collider ends the mask too; an enemy's has been handled above.
		else if (!hit.gameObject.collider.isTrigger) {
			PlaySound();
			Destroy(gameObject);
		}
		// Runs for every collision, including those that leave the mask alive.
		GameObject basicExplosionPrefab = (GameObject)Instantiate(ExplosionPrefab, transform.position, transform.rotation);
		// The explosion prefab needs a component with a killSelf method that takes a float.
		basicExplosionPrefab.SendMessage("killSelf",0.5f);
	}
	
	void FixedUpdate () { 
        // Pins the mask to the z = 0 plane on every physics step.
        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, 0);
    }
	
	IEnumerator TimeOut () {
		yield return new WaitForSeconds(0.4f);
		GameObject fadeExplosionBasePreFab = (GameObject)Instantiate(FadeExplosionPrefab, transform.position, transform.rotation);		
		fadeExplosionBasePreFab.SendMessage("killSelf", 1.5f);
		Destroy(gameObject);
	}
}
