using UnityEngine;

/// <summary>
/// Moves the boss point to point along one of its paths, taking Q_Speed seconds per segment, as
/// CameraMovement does for the intro camera.
/// </summary>
public class Q_Movement : MonoBehaviour {

	// The boss's paths, in the order of Q_AI.Path (1 is the first).
	public Q_Path[] Paths;
	public Q_AI Q_AIController;
	public LazyLookAt Q_LookAtController;
	public float Q_Speed = 0.5f;
	public Q_Path usePath;
	public int i;
	public float currentTime;

	void Awake () {
		Q_LookAtController = GetComponent<LazyLookAt>();
	}

	public void SetPath(int path) {
		usePath = Paths[path - 1];
		usePath.MakePath();
		i = 0;
		currentTime = Q_Speed;
	}

	public void MovePath() {
		if (i < usePath.drawingPoints.Count - 1) {
			Vector3 from = usePath.drawingPoints[i];
			Vector3 to = usePath.drawingPoints[i + 1];
			Q_LookAtController.lookAt.position = to;
			currentTime -= Time.deltaTime;
			transform.position = Vector3.Lerp(to, from, (currentTime / Q_Speed));
			if (currentTime < 0) {
				currentTime = Q_Speed;
				i = i + 1;
			}
		} else {
			Q_AIController.setWaitState();
		}
	}
}
