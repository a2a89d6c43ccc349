/*
 * Each frame raises the object by amountMove and thins its local z scale by amountScale. It stops
 * and destroys itself once it has risen Height or z is no longer positive.
 */
using UnityEngine;

public class JumpFX : MonoBehaviour {

   public float Height;
   public float amountMove;
   public float amountScale;
   private float point;

   void Start () {
      point = 0;
   }

   void Update() {

      if (point < Height && transform.localScale.z > 0) {
         transform.position += new Vector3(0, amountMove, 0);
         transform.localScale -= new Vector3(0, 0, amountScale);
         point += amountMove;
      }
      else
         Destroy(gameObject);

   }
}
