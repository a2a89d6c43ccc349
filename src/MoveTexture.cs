/*
 * Scrolls up to six texture slots of the object's material, each enabled by its own flag:
 * _MainTex, _MainTex2, _MainTex3, _Illum, _Mask and _BumpMap. Every frame the offset is Time.time
 * times that slot's X and Y speed, so it is recomputed from the clock rather than accumulated;
 * e.g. speed 0.5 gives offset 1.5 at 3 seconds.
 */
using UnityEngine;

public class MoveTexture : MonoBehaviour {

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

	void Start () {
	}
	
	void Update () {
        // The flags are independent, so any combination of slots can scroll in the same frame,
        // each at its own speeds.
        if(MainTex1)
        {
            float offsetx = Time.time * scrollSpeedX1;
            float offsety = Time.time * scrollSpeedY1;
            // renderer.material is this renderer's own material instance, so other objects sharing
            // the material do not scroll.
            renderer.material.SetTextureOffset("_MainTex", new Vector2(offsetx, offsety));
        }
        if (MainTex2)
        {
            float offsetx = Time.time * scrollSpeedX2;
            float offsety = Time.time * scrollSpeedY2;
            renderer.material.SetTextureOffset("_MainTex2", new Vector2(offsetx, offsety));
        }
        if (MainTex3)
        {
            float offsetx = Time.time * scrollSpeedX3;
            float offsety = Time.time * scrollSpeedY3;
            renderer.material.SetTextureOffset("_MainTex3", new Vector2(offsetx, offsety));
        }
        if (Illumin)
        {
            float offsetx = Time.time * scrollSpeedXI;
            float offsety = Time.time * scrollSpeedYI;
            renderer.material.SetTextureOffset("_Illum", new Vector2(offsetx, offsety));
        }
        if (Mask)
        {
            float offsetx = Time.time * scrollSpeedXM;
            float offsety = Time.time * scrollSpeedYM;
            renderer.material.SetTextureOffset("_Mask", new Vector2(offsetx, offsety));
        }
        if (NormalMap)
        {
            float offsetx = Time.time * scrollSpeedXN;
            float offsety = Time.time * scrollSpeedYN;
            renderer.material.SetTextureOffset("_BumpMap", new Vector2(offsetx, offsety));
        }
	}
}
