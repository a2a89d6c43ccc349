using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on the boss's parent and puts the boss's parts back at the local poses they had when the
/// fight began.
/// </summary>
public class Q_Retract : MonoBehaviour {

	private List<Transform> parts = new List<Transform>();
	private List<Vector3> positions = new List<Vector3>();
	private List<Quaternion> rotations = new List<Quaternion>();

	void Awake () {
		keep(transform);
	}

	private void keep(Transform parent) {
		foreach (Transform part in parent) {
			parts.Add(part);
			positions.Add(part.localPosition);
			rotations.Add(part.localRotation);
			keep(part);
		}
	}

	public void ResetPositions() {
		for (int i = 0; i < parts.Count; i++) {
			parts[i].localPosition = positions[i];
			parts[i].localRotation = rotations[i];
		}
	}
}
