using UnityEngine;

public class MaskDestroy : MonoBehaviour {
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only logs collisions with objects not tagged Shaman. It has no other effect.
	/// </summary>
	void OnCollisionEnter (Collision hit){
		if(hit.gameObject.tag != "Shaman"){
			Debug.Log("collision hit: " + hit.gameObject.name);
		}
	}
}
