using UnityEngine;

public class DispenserButtonCollider : MonoBehaviour {
	public GameObject dispenserController; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The flag must be set before setRiseState, which only spawns a guardian when activateGS is
	/// true.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (other.CompareTag("Player")) {
			dispenserController.GetComponent<DispenserGSController>().activateGS = true;
			dispenserController.GetComponent<DispenserGSController>().setRiseState();
		}	
	}
}
