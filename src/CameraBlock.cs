using UnityEngine;

/// <summary>
/// Keeps this object from going below block_value on the Y axis.
/// </summary>
public class CameraBlock : MonoBehaviour {

	public float block_value = -3.0f;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.y < block_value){
			transform.position = new Vector3(transform.position.x,block_value,transform.position.z);
		}
	}

	/// <summary>
	/// Clamped again after all Update calls, in case another script moved it down this frame.
	/// </summary>
	void LateUpdate () {
		if (transform.position.y < block_value){
			transform.position = new Vector3(transform.position.x,block_value,transform.position.z);
		}
	}
}
