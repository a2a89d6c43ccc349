/*
 * A mask projectile that, on collision, finds an enemy by tag, deals it 3 damage, plays a hit
 * sound and destroys itself; any other non-trigger collider also ends it. Every collision, trigger
 * ones included, spawns an explosion. Each physics step pins it to z = 0.
 */
using UnityEngine;
using System;
public class MaskProjectileFire : MonoBehaviour
{
	public GameObject ExplosionPrefab;
	private Transform myTransform;

	public MaskProjectileFire()
	{
	}

	private void Start()
	{
		// FixedUpdate relies on this cached reference.
		myTransform = transform;
	}

	private void Update()
	{
	}

	private void PlaySound()
	{
		CoreManager.Audio.Play(CoreManager.Audio.MaskFireHit,transform.position,0.5f);
	}

	private void OnCollisionEnter(Collision hit)
	{
		if(hit.gameObject.tag == "TezcatlipocaCollider")
		{
			TezcatlipocaBase tezcatlipocaBase = hit.gameObject.GetComponent<TezcatlipocaBase>();
			tezcatlipocaBase.ApplyDamage(3);
			PlaySound();
			Destroy(gameObject);
		}
		else if(hit.gameObject.tag == "EagleCollider")
		{
			EagleBase eagleBase = hit.gameObject.GetComponent<EagleBase>();
			eagleBase.ApplyDamage(3);
			PlaySound();
			Destroy(gameObject);
		}
		else if(hit.gameObject.tag == "JaguarStatueCollider")
		{
			JaguarStatueBase jaguarStatueBase = hit.gameObject.GetComponent<JaguarStatueBase>();
			jaguarStatueBase.ApplyDamage(3);
			PlaySound();
			Destroy(gameObject);
		}
		// Any other solid collider ends the mask too; an enemy's has been handled above.
		else if(!hit.gameObject.collider.isTrigger)
		{
			PlaySound();
			Destroy(gameObject);
		}
		// Destroy is deferred to the end of the frame, so the transform is still readable here.
		GameObject explosion = (GameObject)Instantiate(ExplosionPrefab,transform.position,transform.rotation);
		explosion.SendMessage("killSelf",1f);
	}

	private void FixedUpdate()
	{
		// Zeroing z every physics step keeps the mask in the x–y plane.
		myTransform.position = new Vector3(myTransform.position.x,myTransform.position.y,0f);
	}

}
