/*
 * Keeps the player's x position between the x positions of two marker transforms, leaving y and z
 * untouched.
 */
using UnityEngine;

public class Shaman_Limits : MonoBehaviour {
	
	public Transform ShamanPlayer;
	public Transform Limit_Left;
	public Transform Limit_Right;
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// LateUpdate runs after all Update calls, so the clamp follows that frame's movement; for
	/// example, x = -3 with the left limit at -2 becomes -2.
	/// </summary>
	void LateUpdate () {
		if (ShamanPlayer.position.x < Limit_Left.position.x) {
			ShamanPlayer.position = new Vector3(Limit_Left.position.x, ShamanPlayer.position.y, ShamanPlayer.position.z);
		}
		if (ShamanPlayer.position.x > Limit_Right.position.x) {
			ShamanPlayer.position = new Vector3(Limit_Right.position.x, ShamanPlayer.position.y, ShamanPlayer.position.z);
		}
	}
}
