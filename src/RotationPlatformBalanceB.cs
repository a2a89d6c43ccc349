/*
 * Trigger that passes the player's presence to its ParentBalanceB: a Player-tagged collider
 * entering sets the parent's flag, and leaving clears it.
 */
using UnityEngine;

public class RotationPlatformBalanceB : MonoBehaviour {

	private bool PlatformActivated;
	public ParentBalanceB parentBalanceB;
	
	public void Start () {
	}
	
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!PlatformActivated)
		{
			if(other.gameObject.tag == "Player")
			{
				PlatformActivated = true;
				parentBalanceB.PlatformActivated = true;
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			PlatformActivated = false;
			parentBalanceB.PlatformActivated = false;
		}
	}
}
