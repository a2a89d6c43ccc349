using UnityEngine;

public class DetectPlayerScript : MonoBehaviour {

	private GameObject myParent;
	private int state;
	void Start () 
	{
		myParent = transform.parent.gameObject;
		state = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void resetState()
	{
		state = 0;
	}
	/*The player is detected */
	void OnTriggerEnter (Collider OtherObject) {
		// State 1 blocks repeat detections until the parent calls resetState.
		if(OtherObject.tag == "Player" && state == 0)
		{
			// Resolved by method name on the parent's components; renaming InitAttack silently
			// breaks detection.
			myParent.SendMessage("InitAttack");
			state = 1;
		}
		
	}
}
