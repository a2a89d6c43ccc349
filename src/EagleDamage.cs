/*
 * Sends ApplyDamage with 1 to any Player-tagged collider that enters this trigger.
 */
using UnityEngine;

public class EagleDamage : MonoBehaviour {

   void OnTriggerEnter(Collider other) {
      if (other.CompareTag("Player")) {
         other.SendMessage("ApplyDamage", 1);
      }
    }
}
