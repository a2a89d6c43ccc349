/*
 * Counts activateWaitSeconds down by frame time and destroys the object once less than 0.05
 * seconds remain.
 */
using UnityEngine;

public class JumpFX2 : MonoBehaviour {

   private bool activateFire;
   public float activateWaitSeconds;

   public void Start() {
   }

    void Update () {
        activateWaitSeconds-= Time.deltaTime;
        if (activateWaitSeconds < 0.05f)
            Destroy(gameObject);
    }
}
