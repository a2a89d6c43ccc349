/*
 * On activation, loads the MainMenu scene only if it is not already loaded, then requests the
 * MainMenu GUI; deactivation requests ClearMenu.
 */
using UnityEngine;

public class MenuState : iState {
	public static string Name = "MenuState";

	public override void OnActivate ()
	{
		if(Application.loadedLevelName != "MainMenu"){	
			Application.LoadLevel("MainMenu");
		}
		CoreManager.Screen.SetStateGUI ("MainMenu");
	}

	public override void OnDeactivate ()
	{
		CoreManager.Screen.SetStateGUI ("ClearMenu");
	}

	public override void OnUpdate ()
	{

	}
}
