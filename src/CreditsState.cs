/*
 * On activation, loads the Credits scene unless it is already loaded; deactivation and per-frame
 * updates do nothing.
 */
using UnityEngine;

public class CreditsState : iState {
	public static string Name = "CreditsState";

	public override void OnActivate ()
	{
		if(Application.loadedLevelName != "Credits"){	
			Application.LoadLevel("Credits");
		}
	}


	public override void OnDeactivate ()
	{
	
	}

	public override void OnUpdate ()
	{
	
	}
}
