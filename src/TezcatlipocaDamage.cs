/*
 * Sends ApplyDamage with Damage to a Player-tagged collider entering this trigger, unless the TDIA
 * is in DIE or UNSET.
 */
using UnityEngine;

public class TezcatlipocaDamage : MonoBehaviour {

   public int Damage = 2;
   public TDIA TDIAController;

   void Start() {
      // The TDIA must sit exactly four parent levels above this object.
      TDIAController = transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<TDIA>();
   }

   void OnTriggerEnter(Collider other) {
      if (TDIAController.state != TDIA.TezcatlipocaStates.DIE
       && TDIAController.state != TDIA.TezcatlipocaStates.UNSET
       && other.CompareTag("Player")) {
            other.SendMessage("ApplyDamage", Damage);            
        }
    }
}//class
