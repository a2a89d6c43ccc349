/*
 * Each frame moves the material color back and forth between colorStart and colorEnd, one sweep
 * per duration.
 */
using UnityEngine;

public class ColorLerp : MonoBehaviour {

    public Color colorStart = Color.white;
    public Color colorEnd = Color.white;
    public float duration = 1.0F;

    void Update() {
       float t = Mathf.PingPong(Time.time, duration) / duration;
       renderer.material.color = Color.Lerp(colorStart , colorEnd, t);
    }
}
