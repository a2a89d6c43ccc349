using UnityEngine;

/// <summary>
/// Win zone.
/// </summary>
public class WinZone : MonoBehaviour {
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void  OnTriggerEnter (Collider other){
		if(other.gameObject.tag=="Player"){
			//When we enter the zone, we charge the GameWinState
			
			//Depending the scene we save the highscore
			if(Application.loadedLevelName=="temple01"){
				CoreManager.Gamedata.SaveTemple01Time();
			}
			CoreManager.Game.SetState(typeof(GameWinState));
		}
	}	
}
