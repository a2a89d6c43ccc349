using UnityEngine;

public class Puntero3D : MonoBehaviour {
	
	private Transform myParent = null;
	
	// Use this for initialization
	void Start () {
		myParent = transform.parent;
		myParent.GetComponent<IIDPosition>().setPunteroTHIS(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}

}
