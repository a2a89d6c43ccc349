/*
 * Mirrors the A platform by tilting toward -angleLimit while the player is on its child trigger,
 * then turning back up toward angleBalance.
 */
using UnityEngine;

public class ParentBalanceB : MonoBehaviour {

	public bool PlatformActivated = false;
	private Transform _myTransform = null;
	public float angleBalance;
	public RotationPlatformBalanceB rotationPlatformBalanceB;
	public float angleLimit = 0.4f;
	public float speedAngleMov = 30.0f;


	public void Start () {
		rotationPlatformBalanceB = GetComponentInChildren<RotationPlatformBalanceB>();
		rotationPlatformBalanceB.parentBalanceB = this;
	}
	
	void Update () {

		if(PlatformActivated)
		{
			if(transform.rotation.z > -angleLimit)
			{
				transform.Rotate(Vector3.forward, -(speedAngleMov * Time.deltaTime));	
			}
			
			if(transform.rotation.z <= -angleLimit)
			{
				// The platform turns back once the limit is reached even if the player stays on
				// it, because the child trigger reports again only after an exit and a re-entry.
				PlatformActivated = false;
			}
		}
		else
		{
			if(transform.rotation.z < angleBalance)
			{
				transform.Rotate(Vector3.forward, speedAngleMov * Time.deltaTime);
			}	
		}
	}
}
