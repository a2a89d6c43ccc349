/*
 * Deals 1 damage to the player on entering this trigger.
 */
using UnityEngine;

public class Trap : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")){
			other.SendMessage("ApplyDamage", 1);
		}
	}
}
