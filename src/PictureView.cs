/*
 * Behaviour with no fields and empty methods.
 */
using UnityEngine;

public class PictureView : MonoBehaviour {
	
	public PictureView () {
	}
	
	void Start () {
	}
	
	void Update () {
	
	}
}
