/*
 * Blends the renderer's material between material1 and material2 every frame. The blend factor
 * starts at ScaleMin, climbs to ScaleMax, falls back to ScaleMin, and repeats.
 */
using UnityEngine;

public class AnimateTextureBase : MonoBehaviour {

    private int state; // 0 == Scale Up, 1 == Scale Down
    public float ScaleMin;
    public float ScaleMax;
    public float amountScaleU;
    public float amountScaleD;
    public Material material1;
    public Material material2;

    private float lerp;

    void Start() {
        state = 0;
        lerp = ScaleMin;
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
        
        renderer.material.Lerp(material1, material2, lerp);
    }

    /// <summary>
    /// The climb adds amountScaleD and the fall subtracts amountScaleU, per frame. Either can
    /// overshoot its bound by up to one step.
    /// </summary>
    void ScaleUp() {
       if (lerp < ScaleMax) {
          lerp += amountScaleD;
        }
        else
            state = 1;
    }

    void ScaleDown() {
        if (lerp > ScaleMin) {
            lerp -= amountScaleU;
        }
        else
            state = 0;
    }
}
