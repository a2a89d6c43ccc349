/*
 * Grows the object's local z scale by amountScaleU each frame until it reaches ScaleMax, then
 * shrinks it by amountScaleD each frame and destroys the object once z falls to ScaleMin. The
 * steps are per frame, not scaled by time.
 */
using UnityEngine;

public class AnimatePlash : MonoBehaviour {

    private int state; // 0 == Scale Up, 1 == Scale Down
    public float ScaleMin;
    public float ScaleMax;
    public float amountScaleU;
    public float amountScaleD;

    void Start() {
        state = 0;
        // Flattening z to 0 makes every rise start at zero; e.g. with ScaleMax 1 and step 0.3, z
        // goes 0, 0.3, 0.6, 0.9, 1.2 before shrinking.
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, 0);
    }
    
    void Update() {
       switch (state) {
          case 0:
             ScaleUp();
             break;
          case 1:
             ScaleDown();
             break;
       }
    }

    void ScaleUp() {
        if (transform.localScale.z < ScaleMax) {
            transform.localScale +=  new Vector3(0, 0, amountScaleU);
        }
        else
            state = 1;
    }

    void ScaleDown() {
        if (transform.localScale.z > ScaleMin) {
            transform.localScale -= new Vector3(0, 0, amountScaleD);
        }
        else
            Destroy(gameObject);
    }
}
