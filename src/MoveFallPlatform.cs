/*
 * Sinks the platform at heightSpeed while its child trigger reports the player, down to
 * distanceLimit below its start, then lifts it back to its start height.
 */
using UnityEngine;

public class MoveFallPlatform : MonoBehaviour {

	public CollisionFallDown collisionFallPlatform;
	public bool PlatformActivated;
	private float heightInit;
	private float deepLimit;
	public float heightSpeed = 3.0f;
	public float distanceLimit = 10.0f;


	public void Start () {
		collisionFallPlatform = GetComponentInChildren<CollisionFallDown>();
		collisionFallPlatform.moveFallPlatform = this;

		heightInit = transform.position.y;
		// For example, a platform starting at y 5 sinks to -5 with the default limit, which takes
		// about 3.3 seconds at 3 units per second.
		deepLimit = transform.position.y - distanceLimit;
	}
	
	void Update () {

		if(PlatformActivated)
		{	
			transform.position += new Vector3(0.0f, -heightSpeed * Time.deltaTime, 0.0f);

			if(transform.position.y < deepLimit)
			{
				PlatformActivated = false;
			}
		}
		else
		{
			if(transform.position.y < heightInit)
			{
				transform.position += new Vector3(0, heightSpeed * Time.deltaTime, 0);
			}
		}
	}
}
