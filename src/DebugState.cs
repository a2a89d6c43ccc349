/*
 * Requests the DebugMenu screen GUI on activation and ClearMenu on deactivation, without loading
 * any scene.
 */
using UnityEngine;

public class DebugState : iState {
	public static string Name = "DebugState";

	public override void OnActivate ()
	{
		CoreManager.Screen.SetStateGUI ("DebugMenu");
	}

	public override void OnDeactivate ()
	{
		CoreManager.Screen.SetStateGUI ("ClearMenu");
	}

	public override void OnUpdate ()
	{
	
	}
}
