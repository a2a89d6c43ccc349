/*
 * Spawns a shooting effect and a spine projectile at this object's position and rotation, then
 * turns the projectile's mesh by rotationMesh in world space.
 */
using UnityEngine;

public class SpineSourceProjectile : MonoBehaviour {


    public GameObject ShootPrefab;
    public GameObject ProjectilePrefab;

    public void ShootSpineProjectile(Vector3 rotationMesh)
    {
        GameObject sp = (GameObject)Instantiate(ShootPrefab, transform.position, transform.rotation);
        GameObject go = (GameObject)Instantiate(ProjectilePrefab, transform.position, transform.rotation);
        go.GetComponent<SpineProjectile>().meshRotation(rotationMesh);
    }
}
