using UnityEngine;

/// <summary>
/// Child trigger that reports only the first player contact to its parent. It stays silent until
/// resetState is called.
/// </summary>
public class AirDetectPlayerScript : MonoBehaviour 
{
    GameObject myParent;
    int state;

	// Use this for initialization
	void Start () 
	{
	    // Requires a parent object that handles InitAttack.
	    myParent = transform.parent.gameObject;
        state = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void resetState()
	{
		state = 0;
	}
	
	void OnTriggerEnter(Collider OtherObject) 
	{
    	if (OtherObject.tag == "Player" && state == 0) 
    	{
            myParent.SendMessage("InitAttack");   
        	state = 1;
    	}
	}
    	
}
