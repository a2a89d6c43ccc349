/*
 * Trigger on a falling platform: a Player-tagged collider entering sets MoveFallPlatform's flag so
 * the platform sinks, and the same collider leaving clears it.
 */
using UnityEngine;

public class CollisionFallDown : MonoBehaviour {

	private bool PlatformActivated;
	public MoveFallPlatform moveFallPlatform;

	void Start () {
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
				moveFallPlatform.PlatformActivated = true;
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(PlatformActivated)
		{
			if(other.gameObject.tag == "Player")
			{
				PlatformActivated = false;
				moveFallPlatform.PlatformActivated = false;
			}
		}
	}
}
