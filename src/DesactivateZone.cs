/*
 * When the player enters this trigger and the zone is active, this puts the zone's enemies to
 * sleep and turns the zone off.
 */
using UnityEngine;

public class DesactivateZone : MonoBehaviour {
	
	public GameObject zone;
	public int zona;
	
	void Start () {
	}
	
	// Update is called once per frame
    void Update() {
    }
	
	void OnTriggerEnter(Collider other) {		
		if(other.gameObject.tag=="Player" && zone.active){
			CoreManager.Level.sleepEnemies("zona"+zona.ToString());
			zone.SetActiveRecursively(false);
		}
	}
}
