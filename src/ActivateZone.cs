/*
 * Turns on an inactive zone and its enemies when the player enters this trigger.
 */
using UnityEngine;

public class ActivateZone : MonoBehaviour {
	
	public GameObject zone;
	public int zona;
	
	void Start () {
	}
	
	// Update is called once per frame
    void Update() { 
    }
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag=="Player" && !zone.active){
			zone.SetActiveRecursively(true);
			// The enemy group key is "zona" plus the number, e.g. zona3.
			CoreManager.Level.awakeEnemies("zona"+zona.ToString());
		}
	}	
}
