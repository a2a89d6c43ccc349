/*
 * Trigger that carries the player on a moving platform: a Player-tagged object entering is
 * parented to this transform and registered with Shaman_Motor, and leaving undoes both.
 */
using UnityEngine;

public class CollisionMoveRiseDeep : MonoBehaviour {

	private bool PlatformActivated;
	public MoveRiseDeepChild moveRiseDeepChild;

	void OnTriggerEnter(Collider other)
	{
		if(!PlatformActivated)
		{
			if(other.gameObject.tag == "Player")
			{
				PlatformActivated = true;
				other.gameObject.transform.parent = transform;
				Shaman_Motor.Instance.collisionMoveRiseDeep = this;
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			other.gameObject.transform.parent = null;
			Shaman_Motor.Instance.collisionMoveRiseDeep = null;
			PlatformActivated = false;
		}
	}
}
