using UnityEngine;

/// <summary>
/// Holds an id and a few private stats; nothing here reads them.
/// </summary>
public class CheckPointBase : MonoBehaviour {
	public int id { get; set; }
	private int life;
	private int damage;
	private int velocity;
	private Transform posResPawn;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
