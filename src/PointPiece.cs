using UnityEngine;

public class PointPiece : MonoBehaviour {
	//Particle effect the find point to puzzle
	public GameObject PointEffect;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Each call spawns a new effect copy at the piece's pose. Nothing here removes it.
	/// </summary>
	public void EffectOn(){
		Instantiate(PointEffect, transform.position, transform.rotation);
	}
}
