/*
 * Detection trigger on a child of a jaguar statue, working through the parent's JSIA. A player
 * entering calls JSRangeDetect unless the statue is dead, unset, already alerted or attacking. A
 * player leaving sends the statue back to idle unless it is dead or unset.
 */
using UnityEngine;

public class JSRangeVision : MonoBehaviour {

	
	private JSIA JSIAController;
	// Use this for initialization
	void Start () {
	    JSIAController =  transform.parent.gameObject.GetComponent<JSIA>();
	}

    public void OnTriggerEnter(Collider other)
    {
        if(JSIAController.state!=JSIA.JaguarStatueStates.DIE && 
            JSIAController.state!=JSIA.JaguarStatueStates.UNSET && 
            JSIAController.state!=JSIA.JaguarStatueStates.ALERT 
                && JSIAController.state!=JSIA.JaguarStatueStates.ATTACK && other.CompareTag("Player"))
        {
            JSIAController.JSRangeDetect();
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if(JSIAController.state!=JSIA.JaguarStatueStates.DIE && JSIAController.state!=JSIA.JaguarStatueStates.UNSET && other.CompareTag("Player"))
        {
            JSIAController.setIdleState();
        }
    }
}
