using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A path for the boss or an intro camera: its points are this object's children, in order.
/// </summary>
public class Q_Path : MonoBehaviour {

	public List<Vector3> drawingPoints = new List<Vector3>();

	/// <summary>
	/// Rebuilds the points on every call, so it works before this object's own Start.
	/// </summary>
	public void MakePath() {
		drawingPoints = new List<Vector3>();
		foreach (Transform point in transform)
			drawingPoints.Add(point.position);
	}
}
