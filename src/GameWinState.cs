/*
 * Requests WinMenu and freezes time by setting timeScale to zero on activation; deactivation
 * requests ClearMenu and restores timeScale to one.
 */
using UnityEngine;

public class GameWinState : iState {
	public static string Name = "GameWinState";

	public override void OnActivate ()
	{
		CoreManager.Screen.SetStateGUI ("WinMenu");
		Time.timeScale = 0.0f;
	}

	public override void OnDeactivate ()
	{
		CoreManager.Screen.SetStateGUI ("ClearMenu");
		Time.timeScale = 1.0f;
	}

	public override void OnUpdate ()
	{
	
	}
}
