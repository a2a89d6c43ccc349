/*
 * Breaks the wall when a moving stone charge hits it: it plays the destroy animation and sound,
 * shakes the camera, makes the physical wall passable and destroys the stone. The parent object is
 * removed after currentTime seconds.
 */
using UnityEngine;

public class WallDestroy : MonoBehaviour {
	public bool activeDestruction;
	public GameObject WallPhysic;
	public float currentTime = 15.0f;

	void Start () {
		activeDestruction = false;
	}
	
	void Update () {
		if(activeDestruction){
			currentTime -= Time.deltaTime;
			if(currentTime < 0){
				Destroy(transform.parent.gameObject);
			}
		}
	}

	public void OnTriggerEnter(Collider other) {		
		if(other.CompareTag("stonecharge")){
			// The stone's parent body must move faster than 0.1 on both x and y.
			if(other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.x>0.1f || other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.x<-0.1f){
				if(other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.y>0.1f || other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.y<-0.1f){
					animation.CrossFade("destroy");
					CoreManager.Audio.Play(CoreManager.Audio.WallBreak,transform,0.6f);
					CameraShake.IncreaseMagnitude(5.0f);
					activeDestruction = true;
					// Making the collider a trigger lets objects pass through while the wall
					// crumbles.
					WallPhysic.GetComponent<BoxCollider>().isTrigger = true;
					other.transform.parent.gameObject.GetComponent<StoneController>().GuardianStoneDestruction();
				}
			}
		}
	}
}
