using UnityEngine;

public class Selection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	//If all is well select in the right position of puzzle and send setData
	void OnTriggerStay(Collider OtherObject) {
		// This fires on every physics step during overlap, so InsideRange is called repeatedly,
		// not once.
		if(OtherObject.name == "RangeView"){
			GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().InsideRange();
		}
	}
	
	void OnTriggerExit(Collider OtherObject) {
		// Pairs with InsideRange when the selection leaves the view range.
		if(OtherObject.name == "RangeView"){
			GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().OutOfRange();
		}
	}
}
