/*
 * On activation, loads the Calendario scene unless it is already loaded; deactivation and
 * per-frame updates do nothing.
 */
using UnityEngine;

public class BonusState : iState {
	public static string Name = "BonusState";

	public override void OnActivate ()
	{
		if(Application.loadedLevelName != "Calendario"){	
			Application.LoadLevel("Calendario");
		}
	}


	public override void OnDeactivate ()
	{
	
	}

	public override void OnUpdate ()
	{
	
	}
}
