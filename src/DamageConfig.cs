/*
 * Deals the configured damage to the player on entering this trigger.
 */
using UnityEngine;

public class DamageConfig : MonoBehaviour {
	public int damage;
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")){
			other.SendMessage("ApplyDamage", damage);
		}
	}
}
