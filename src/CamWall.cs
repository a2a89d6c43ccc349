using UnityEngine;

/// <summary>
/// A camera pose in front of a wall of the room. Back is the pose the camera returns to when it
/// steps back from this wall.
/// </summary>
public class CamWall : MonoBehaviour {

	public Transform Back;
}
