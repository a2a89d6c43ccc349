// Scroll main texture based on time

using UnityEngine;

/// <summary>
/// Scrolls up to six texture slots of the renderer's second material. Each enabled flag drives one
/// shader property with its own X and Y speed pair.
/// </summary>
public class MoveTexture2 : MonoBehaviour {
    
    public float scrollSpeedX1;
    public float scrollSpeedY1;
    
    public float scrollSpeedX2;
    public float scrollSpeedY2;
    
    public float scrollSpeedX3;
    public float scrollSpeedY3;

    public float scrollSpeedXI;
    public float scrollSpeedYI;
    
    public float scrollSpeedXM;
    public float scrollSpeedYM;

    public float scrollSpeedXN;
    public float scrollSpeedYN;

    public bool MainTex1;
    public bool MainTex2;
    public bool MainTex3;
    public bool Illumin;
    public bool Mask;
    public bool NormalMap;

   void Start() {

   }

   /// <summary>
   /// Offsets are Time.time times speed, not summed steps, so they do not drift with frame rate;
   /// e.g. speed 0.25 after 8 seconds gives offset 2.
   /// </summary>
   void Update() {

      if (MainTex1) {
         float offset1 = Time.time * scrollSpeedX1;
         float offset2 = Time.time * scrollSpeedY1;
         // materials[1] is the second entry, so the renderer needs at least two materials whenever
         // any flag is set, or this index throws.
         renderer.materials[1].SetTextureOffset("_MainTex", new Vector2(offset1, offset2));
      }
      if (MainTex2) {
         float offset1 = Time.time * scrollSpeedX2;
         float offset2 = Time.time * scrollSpeedY2;
         renderer.materials[1].SetTextureOffset("_MainTex2", new Vector2(offset1, offset2));
      }
      if (MainTex3) {
         float offset1 = Time.time * scrollSpeedX3;
         float offset2 = Time.time * scrollSpeedY3;
         renderer.materials[1].SetTextureOffset("_MainTex3", new Vector2(offset1, offset2));
      }
      if (Illumin) {
         float offset1 = Time.time * scrollSpeedXI;
         float offset2 = Time.time * scrollSpeedYI;
         // These strings must match texture property names in the shader used by materials[1].
         renderer.materials[1].SetTextureOffset("_Illum", new Vector2(offset1, offset2));
      }

      if (Mask) {
         float offset1 = Time.time * scrollSpeedXM;
         float offset2 = Time.time * scrollSpeedYM;
         renderer.materials[1].SetTextureOffset("_Mask", new Vector2(offset1, offset2));
      }
      if (NormalMap) {
         float offset1 = Time.time * scrollSpeedXN;
         float offset2 = Time.time * scrollSpeedYN;
         renderer.materials[1].SetTextureOffset("_BumpMap", new Vector2(offset1, offset2));
      }
   }

}
