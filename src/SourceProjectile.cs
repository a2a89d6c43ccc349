using UnityEngine;

/// <summary>
/// Source projectile.
/// </summary>
public class SourceProjectile : MonoBehaviour {
	
	public GameObject ShootPrefab;
	public GameObject ProjectilePrefab;
	
	/// <summary>
	/// Shoots the projectile.
	/// </summary>
	public void ShootProjectile(){
		// The muzzle effect and the projectile spawn at the same pose as this source.
		Instantiate(ShootPrefab, transform.position, transform.rotation);
		Instantiate(ProjectilePrefab, transform.position, transform.rotation);
	}
}
