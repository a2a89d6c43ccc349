/*
 * Holds zone, respawn and type labels as strings and has no behaviour.
 */
using UnityEngine;

public class PlatformBase : MonoBehaviour {

	public string zone;
	public string respawn;
	public string typePlatform;
	
	void Start () {
		
	}
	
	void Update () {
	
	}
}
