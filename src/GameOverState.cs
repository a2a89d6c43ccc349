/*
 * On activation, loads the gameover scene only if it is not already loaded, then requests the
 * GameoverMenu GUI; deactivation requests ClearMenu.
 */
using UnityEngine;

public class GameOverState : iState {
	public static string Name = "GameOverState";

	public override void OnActivate ()
	{
		if(Application.loadedLevelName != "gameover"){	
			Application.LoadLevel("gameover");
		}
		CoreManager.Screen.SetStateGUI ("GameoverMenu");
	}

	public override void OnDeactivate ()
	{
		CoreManager.Screen.SetStateGUI ("ClearMenu");
	}

	public override void OnUpdate ()
	{
	
	}
}
