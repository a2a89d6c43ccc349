/*
 * On activation, compares the loaded scene name with the name game data returns for the current
 * level and, only on a mismatch, logs both names and triggers a level load.
 */
using UnityEngine;

public class GameplayState : iState {
	public static string Name = "GameplayState";

	public override void OnActivate ()
	{
		if(Application.loadedLevelName != CoreManager.Gamedata.getLevelName(CoreManager.Gamedata.currentLevel)){		
			Debug.Log("application loadlevelname: " + Application.loadedLevelName);
			Debug.Log("el otro: " + CoreManager.Gamedata.getLevelName(CoreManager.Gamedata.currentLevel));
			CoreManager.Level.LoadLevel ();
		}
	}


	public override void OnDeactivate ()
	{
	
	}

	public override void OnUpdate ()
	{
	
	}
}
