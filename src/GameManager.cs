using UnityEngine;
using System;

/// <summary>
/// Runs the game states. Each iState is a component on a child object named after it ("Menu",
/// "Gameplay", "Pause", ...).
/// </summary>
public class GameManager : MonoBehaviour {

	public iState State;

	/// <summary>
	/// The old state's OnDeactivate runs before the new one's OnActivate.
	/// </summary>
	public void SetState(Type type) {
		iState next = null;
		foreach (iState s in GetComponentsInChildren<iState>())
			if (s.GetType() == type)
				next = s;
		if (State != null)
			State.OnDeactivate();
		State = next;
		State.OnActivate();
	}

	/// <summary>
	/// Enters gameplay, which opens the current level.
	/// </summary>
	public void StartGame() {
		SetState(typeof(GameplayState));
	}

	void Update () {
		if (State != null)
			State.OnUpdate();
	}
}
