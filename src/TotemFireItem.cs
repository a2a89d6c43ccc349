/*
 * Removes its GameObject when DestroyExplode is called; Start and Update are empty.
 */
using UnityEngine;

public class TotemFireItem : MonoBehaviour {

   void Start() {
   }

   void Update () {
   }

   public void DestroyExplode() {
      Destroy(gameObject);
   }

}
