using UnityEngine;

/// <summary>
/// Has no behaviour, since both callbacks are empty.
/// </summary>
public class HeadLoad : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
