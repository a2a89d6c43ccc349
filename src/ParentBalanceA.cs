/*
 * Tilts the platform about z while its child trigger reports the player, up to a limit, then turns
 * it back toward angleBalance.
 */
using UnityEngine;

public class ParentBalanceA : MonoBehaviour {

	public bool PlatformActivated = false;
	private Transform _myTransform = null;
	public float angleBalance;
	public RotationPlatformBalanceA rotationPlatformBalanceA;
	public float angleLimit = 0.4f;
	public float speedAngleMov = 30.0f;

	public void Start () {
		rotationPlatformBalanceA = GetComponentInChildren<RotationPlatformBalanceA>();
		rotationPlatformBalanceA.parentBalanceA = this;
	}
	
	void Update () {

		if(PlatformActivated)
		{
			// rotation.z is the quaternion's z part, so the default 0.4 is about 47 degrees,
			// reached in about 1.6 seconds at 30 degrees per second.
			if(transform.rotation.z < angleLimit)
			{
				transform.Rotate(Vector3.forward, speedAngleMov * Time.deltaTime);	
			}
			
			if(transform.rotation.z >= angleLimit)
			{
				PlatformActivated = false;
			}
		}
		else
		{
			if(transform.rotation.z > angleBalance)
			{
				transform.Rotate(Vector3.forward, -(speedAngleMov * Time.deltaTime));
			}	
		}
	}
}
