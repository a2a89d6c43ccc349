/*
 * Knocks the column down when a moving stone charge hits it, shaking the camera and destroying the
 * stone.
 */
using UnityEngine;

public class ColumnMove : MonoBehaviour {
	
	public void OnTriggerEnter(Collider other) {
		if(other.CompareTag("stonecharge")){
			// The stone's parent body needs a speed above 0.1 on both x and y, so motion that is
			// purely horizontal or purely vertical is ignored.
			if(other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.x>0.1f || other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.x<-0.1f){
				if(other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.y>0.1f || other.transform.parent.gameObject.GetComponent<Rigidbody>().velocity.y<-0.1f){
					Destroy(gameObject.GetComponent<BoxCollider>());
					CameraShake.IncreaseMagnitude(5.0f);
					animation.Play();
					other.transform.parent.gameObject.GetComponent<StoneController>().GuardianStoneDestruction();
				}
			}
		}	
	}
}
