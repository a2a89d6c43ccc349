using UnityEngine;

/// <summary>
/// Activate zone.
/// </summary>
public class ActivateZone : MonoBehaviour {
	
	public GameObject zone;
	public int zona;
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () {
	}
	
	// Update is called once per frame
    void Update() { 
    }
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter(Collider other) {
		// Only the player, and only when the zone is off, so entering again does nothing.
		if(other.gameObject.tag=="Player" && !zone.active){
			zone.SetActiveRecursively(true);
			// Enemies are woken after the zone is active, by the name "zona" plus the number.
			CoreManager.Level.awakeEnemies("zona"+zona.ToString());
		}
	}	
}
