/*
 * Any Player-tagged collider entering this trigger receives ApplyDamage with 1.
 */
using UnityEngine;

public class Q_Damage_Rush : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		if (other.CompareTag ("Player")) {
			other.SendMessage ("ApplyDamage",1);
		}
    }
}
