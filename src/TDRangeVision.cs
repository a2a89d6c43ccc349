/*
 * Reports a Player entering this trigger to the TDIA on the parent object unless it is in DIE or
 * UNSET. target is assigned after TDRangeDetect returns.
 */
using UnityEngine;

public class TDRangeVision : MonoBehaviour {

   private TDIA TDIAController;

   public void OnTriggerEnter(Collider other) {

      TDIAController = transform.parent.gameObject.GetComponent<TDIA>();

      if (TDIAController.state != TDIA.TezcatlipocaStates.DIE
       && TDIAController.state != TDIA.TezcatlipocaStates.UNSET
       && other.CompareTag("Player")) {
         TDIAController.TDRangeDetect();
         TDIAController.target = other.transform;
      }
   }
}
