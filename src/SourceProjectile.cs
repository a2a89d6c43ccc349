/*
 * Each call spawns the shot effect prefab and the projectile prefab at this object's position and
 * rotation.
 */
using UnityEngine;

public class SourceProjectile : MonoBehaviour {
	
	public GameObject ShootPrefab;
	public GameObject ProjectilePrefab;
	
	public void ShootProjectile(){
		Instantiate(ShootPrefab, transform.position, transform.rotation);
		Instantiate(ProjectilePrefab, transform.position, transform.rotation);
	}
}
