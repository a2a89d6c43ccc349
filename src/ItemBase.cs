using UnityEngine;

/// <summary>
/// Holds zone, respawn and item type strings; nothing here reads them.
/// </summary>
public class ItemBase : MonoBehaviour {
	public string zone;
    public string respawn;
	public string typeItem;

	// Use this for initialization
	void Start(){

	}

	// Update is called once per frame
	void Update () {

	}
}
