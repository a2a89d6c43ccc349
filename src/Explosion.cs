/*
 * Anything touching this trigger makes the parent projectile run its destruct and explosion
 * handlers.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	
	private GameObject myParent;
	
	void Start() {
		myParent = transform.parent.gameObject;
	}
	
	void OnTriggerEnter(Collider other) {
		myParent.SendMessage("DestructProjectile");
		myParent.SendMessage("ExplosionProjectile");
	}
}
