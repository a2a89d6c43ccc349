/*
 * Swaps help panels and returns to the menu on m. The help panel shows by default, and holding
 * space replaces it with the left and right panels.
 */
using UnityEngine;

public class Leyenda : MonoBehaviour {
	private GameObject LeyendaRIGHT;
	private GameObject LeyendaLEFT;
	private GameObject LeyendaHELP;

	// Use this for initialization
	void Start () {
		LeyendaRIGHT = GameObject.Find("LeyendaRIGHT");
		LeyendaLEFT = GameObject.Find("LeyendaLEFT");
		LeyendaHELP = GameObject.Find("LeyendaHELP");
		
		LeyendaRIGHT.SetActiveRecursively(false);
	 	LeyendaLEFT.SetActiveRecursively(false);
	 	LeyendaHELP.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp("m")){
			Screen.showCursor = true;
			Screen.lockCursor = false;
			
			CoreManager.Game.SetState(typeof(MenuState));
		}
		
		// Key down and key up are separate events, so the panels show only while space is held.
		if(Input.GetKeyDown("space")){
			LeyendaRIGHT.SetActiveRecursively(true);
	 		LeyendaLEFT.SetActiveRecursively(true);
	 		LeyendaHELP.SetActiveRecursively(false);
		}
		if(Input.GetKeyUp("space")){
			LeyendaRIGHT.SetActiveRecursively(false);
	 		LeyendaLEFT.SetActiveRecursively(false);
	 		LeyendaHELP.SetActiveRecursively(true);
		}
	}
	
	public void ZoomIn(float speedZOOM){
		// ZoomIn moves backward along local forward and ZoomOut moves forward, by speedZOOM per
		// call.
		transform.Translate(Vector3.forward*-speedZOOM);
	}
	
	public void ZoomOut(float speedZOOM){
		transform.Translate(Vector3.forward*speedZOOM);
	}
}
