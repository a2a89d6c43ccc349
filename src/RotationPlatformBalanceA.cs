/*
 * Trigger that passes the player's presence to its ParentBalanceA: a Player-tagged collider
 * entering sets the parent's flag, and leaving clears it.
 */
using UnityEngine;

public class RotationPlatformBalanceA : MonoBehaviour {

	private bool PlatformActivated;
	public ParentBalanceA parentBalanceA;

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
				parentBalanceA.PlatformActivated = true;
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			PlatformActivated = false;
			parentBalanceA.PlatformActivated = false;
		}
	}
}
