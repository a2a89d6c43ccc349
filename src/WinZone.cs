using UnityEngine;

public class WinZone : MonoBehaviour {
	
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
