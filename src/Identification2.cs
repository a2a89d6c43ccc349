/*
 * Marks the menu option under a trigger: entering sets GamePuzzle's option to this ID, and leaving
 * resets it to 0, even if another zone is still occupied.
 */
using UnityEngine;

public class Identification2 : MonoBehaviour {

	public int ID;
	public enum Type{picture, link, model3D, menu};
	public Type TypeSelection;
	
	public Transform Forward;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider OtherObject){
		GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().SetMenuOption(ID);
	}
	
	void OnTriggerExit(Collider OtherObject){
		GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().SetMenuOption(0);
	}
}
