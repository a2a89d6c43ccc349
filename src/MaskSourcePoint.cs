using UnityEngine;

/// <summary>
/// Empty marker. MaskController finds it with GetComponentInChildren and spawns charges and
/// projectiles at its position.
/// </summary>
public class MaskSourcePoint : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
