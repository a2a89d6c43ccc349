/*
 * While activated, this damages a player standing in the fire, at most once every two seconds
 * after the first hit.
 */
using UnityEngine;

public class FireScript : MonoBehaviour {

	private float Damage;
	private bool activated;
	private float currentTime;
	
	public void setActivated(bool newVal){
		activated = newVal;
		currentTime = 0;
	}
	
	public void setDamage(float Damage){
		this.Damage = Damage;
	}
	
	void OnTriggerStay(Collider other) {
		if(activated){
			if (other.CompareTag("Player")){
				if(currentTime<=0){
					currentTime = 2f;
					other.SendMessage("ApplyDamage", (int)Damage);
				}else{
					currentTime-=Time.deltaTime;
				}
			}
		}else{
			// Resetting here makes the first touch after activation hurt at once.
			currentTime = 0;
		}
	}
}
