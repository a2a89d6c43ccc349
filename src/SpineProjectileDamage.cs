/*
 * Trigger on a child of a spine projectile. A Player hit receives ApplyDamage with damage. Hitting
 * the player or any non-trigger collider makes the parent projectile explode and be destroyed,
 * while other triggers pass through.
 */
using UnityEngine;

public class SpineProjectileDamage : MonoBehaviour {

	SpineProjectile spineProyectile;
	public int damage;

    void Start()
    {
        spineProyectile = transform.parent.gameObject.GetComponent<SpineProjectile>();
    }

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Player")) {
			other.SendMessage ("ApplyDamage", damage);
			spineProyectile.ExplosionProjectile ();
			spineProyectile.DestructProjectile ();
		} else if (!other.collider.isTrigger) {
			spineProyectile.ExplosionProjectile ();
			spineProyectile.DestructProjectile ();
		}
    }
}
