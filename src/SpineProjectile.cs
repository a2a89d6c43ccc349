/*
 * Moves a spine projectile along its local backward axis at ProjectileSpeed units per second.
 * After LifeProjectile seconds, the TimeOut coroutine explodes and destroys it.
 * ExplosionProjectile spawns the explosion effect and plays the hit sound, and
 * SpineProjectileDamage calls it together with DestructProjectile on impact. meshRotation turns
 * only the child mesh, in world space.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpineProjectile : MonoBehaviour {

   
    public float ProjectileSpeed;
    public float LifeProjectile;

    private Transform myTransform;
    public GameObject explosionPrefab;

    public GameObject spineMesh;
	// Use this for initialization
	void Start () {
	    StartCoroutine("TimeOut");

        myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	    float tspeed = ProjectileSpeed * Time.deltaTime;
        myTransform.Translate(-Vector3.forward * tspeed);
	}

    IEnumerator TimeOut()
    {
        yield return new WaitForSeconds(LifeProjectile);
        ExplosionProjectile();
        Destroy(gameObject);

    }

    public void ExplosionProjectile()
    {
        GameObject go = (GameObject)Instantiate(explosionPrefab, transform.position, transform.rotation);
        go.SendMessage("killSelf",0.5f);
        CoreManager.Audio.Play(CoreManager.Audio.JSHit,transform);
    }

    public void DestructProjectile()
    {

        Destroy(gameObject);
    }


    public void meshRotation(Vector3 rotationMesh)
    {
        spineMesh.transform.Rotate(rotationMesh, Space.World);
    }
}
