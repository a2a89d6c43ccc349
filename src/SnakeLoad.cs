using UnityEngine;

/// <summary>
/// Only holds a StoneController reference for other scripts to use.
/// </summary>
public class SnakeLoad : MonoBehaviour {

    public StoneController stoneController;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
