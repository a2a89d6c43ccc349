/*
 * Shakes the camera after each random wait and plays the shake sound at the object named Shaman.
 */
using UnityEngine;

public class CameraShakeInput : MonoBehaviour {
   public float minSeg=10f;
   public float maxSeg=20f;
   public float magnitude;
   public float currentTime;
   private Transform ShakePoint;

    void Start () {
      // The first wait is drawn from 10–20 seconds whatever minSeg and maxSeg hold; later waits
      // use those fields. Start throws if no Shaman object exists.
      currentTime = Random.Range(10f, 20f);
      ShakePoint = GameObject.Find("Shaman").transform;
    }
	
    void Update () {
       
        currentTime-=Time.deltaTime;       
        if (currentTime < 0) {                       
            CameraShake.IncreaseMagnitude(magnitude);
            currentTime = Random.Range(minSeg, maxSeg);
            CoreManager.Audio.Play(CoreManager.Audio.CameraShakeSound, ShakePoint, 0.8f, 1.0f, false, 2.0f);
        }
    }
}
