/*
 * Requests PauseMenu and sets timeScale to zero on activation; deactivation requests ClearMenu and
 * sets timeScale back to one, resuming time.
 */
using UnityEngine;

public class PauseState : iState {
	public static string Name = "PauseState";

	public override void OnActivate ()
	{
		CoreManager.Screen.SetStateGUI ("PauseMenu");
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
