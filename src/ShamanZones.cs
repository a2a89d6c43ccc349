/*
 * Given a respawn position, LoadZone picks the first x range that contains it and resets which of
 * the nine zones are active. Zones outside the neighbourhood are turned off and the zone itself is
 * turned on. The next zone is also switched on once x passes a fixed threshold. For zones 3 to 8,
 * each change is paired with waking or sleeping the enemy group named zona plus the zone number,
 * while zones 1, 2 and 9 are toggled with no enemy call. Each switch is guarded by the zone's
 * active flag, so a zone already in the right state is left alone and its enemies are not woken or
 * slept twice.
 */
using UnityEngine;

public class ShamanZones : MonoBehaviour {
	public GameObject zone1;
	public int zone1xMin;
	public int zone1xMax;
	
	public GameObject zone2;
	public int zone2xMin;
	public int zone2xMax;
	
	public GameObject zone3;
	
	public GameObject zone4;
	public int zone4xMin;
	public int zone4xMax;
	
	public GameObject zone5;
	public int zone5xMin;
	public int zone5xMax;
	
	public GameObject zone6;
	
	public GameObject zone7;
	public int zone7xMin;
	public int zone7xMax;
	
	public GameObject zone8;
	public int zone8xMin;
	public int zone8xMax;
	
	public GameObject zone9;
	
	void Start () {
	}

	// Update is called once per frame
    void Update() {
    }
	
	public void KillZone(){		
	}
		
	/// <summary>
	/// Bounds are exclusive, and x is truncated to int before the comparison, so x = 120.9 is
	/// compared as 120. Ranges are tested in the order 1, 2, 4, 5, 7, 8, and a position outside all
	/// of them changes nothing.
	/// </summary>
	public void LoadZone(Vector3 _respawnPosition){		
		// Respawn in zone 1: every zone from 3 onward is turned off, and zones 1 and 2 are turned
		// on.
		if(zone1xMin < (int) _respawnPosition.x && (int) _respawnPosition.x <zone1xMax){
			if(zone3.active){
				zone3.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona3");
			}
			if(zone4.active){
				zone4.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona4");
			}
			if(zone5.active){
				zone5.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona5");
			}
			if(zone6.active){
				zone6.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona6");
			}
			if(zone7.active){
				zone7.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona7");
			}
			if(zone8.active){
				zone8.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona8");
			}
			if(zone9.active){
				zone9.SetActiveRecursively(false);
			}
			if(!zone1.active){
				zone1.SetActiveRecursively(true);
			}
			if(!zone2.active){
				zone2.SetActiveRecursively(true);
			}
		}else if (zone2xMin < (int) _respawnPosition.x && (int) _respawnPosition.x < zone2xMax){			
			// Respawn in zone 2: zone 1 and zones 5 to 9 go off, and zones 2 and 3 come on, along
			// with zone 3's enemies.
			if(zone1.active){
				zone1.SetActiveRecursively(false);				
			}
			if(zone5.active){
				zone5.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona5");
			}
			if(zone6.active){
				zone6.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona6");
			}
			if(zone7.active){
				zone7.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona7");
			}
			if(zone8.active){
				zone8.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona8");
			}
			if(zone9.active){
				zone9.SetActiveRecursively(false);
			}
			if(!zone2.active){
				zone2.SetActiveRecursively(true);
			}
			if(!zone3.active){
				zone3.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona3");
			}
			// Zone 4 is added only past x 773; below that, its current state is kept.
			if(!zone4.active && (int) _respawnPosition.x >773){
				zone4.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona4");
			}
		}else if (zone4xMin < (int) _respawnPosition.x && (int) _respawnPosition.x < zone4xMax){			
			// Respawn in zone 4: zones 1 to 3 and 6 to 9 go off and zone 4 comes on. Zone 5 also
			// comes on once x passes 708, and an active zone 5 below that point is kept.
			if(zone1.active){
				zone1.SetActiveRecursively(false);
			}
			if(zone2.active){
				zone2.SetActiveRecursively(false);
			}
			if(zone3.active){
				zone3.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona3");
			}
			if(zone6.active){
				zone6.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona6");
			}
			if(zone7.active){
				zone7.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona7");
			}
			if(zone8.active){
				zone8.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona8");
			}
			if(zone9.active){
				zone9.SetActiveRecursively(false);
			}
			if(!zone4.active){
				zone4.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona4");
			}
			if(!zone5.active && (int) _respawnPosition.x > 708){
				zone5.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona5");
			}
		}else if (zone5xMin < (int) _respawnPosition.x && (int) _respawnPosition.x < zone5xMax){			
			// Respawn in zone 5: zones 1 to 4, 8 and 9 go off and zone 5 comes on. Zone 6 joins
			// past x 1016 and zone 7 past x 1152, so x = 1100 adds zone 6 but not zone 7.
			if(zone1.active){
				zone1.SetActiveRecursively(false);
			}
			if(zone2.active){
				zone2.SetActiveRecursively(false);
			}
			if(zone3.active){
				zone3.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona3");
			}
			if(zone4.active){
				zone4.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona4");
			}
			if(zone8.active){
				zone8.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona8");
			}
			if(zone9.active){
				zone9.SetActiveRecursively(false);
			}
			if(!zone5.active){
				zone5.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona5");
			}
			if(!zone6.active && (int) _respawnPosition.x >1016){
				zone6.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona6");
			}
			if(!zone7.active && (int) _respawnPosition.x >1152){
				zone7.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona7");
			}
		}else if (zone7xMin < (int) _respawnPosition.x && (int) _respawnPosition.x < zone7xMax){			
			// Respawn in zone 7: zones 1 to 6 and 9 go off, zone 7 comes on, and zone 8 joins past
			// x 1296.
			if(zone1.active){
				zone1.SetActiveRecursively(false);
			}
			if(zone2.active){
				zone2.SetActiveRecursively(false);
			}
			if(zone3.active){
				zone3.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona3");
			}
			if(zone4.active){
				zone4.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona4");
			}
			if(zone5.active){
				zone5.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona5");
			}
			if(zone6.active){
				zone6.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona6");
			}
			if(zone9.active){
				zone9.SetActiveRecursively(false);
			}
			if(!zone7.active){
				zone7.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona7");
			}
			if(!zone8.active && (int) _respawnPosition.x >1296){
				zone8.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona8");
			}
		}else if (zone8xMin < (int) _respawnPosition.x && (int) _respawnPosition.x < zone8xMax){			
			// Respawn in zone 8: zones 1 to 7 go off, zone 8 comes on, and zone 9 joins past x
			// 1593 without an enemy call.
			if(zone1.active){
				zone1.SetActiveRecursively(false);
			}
			if(zone2.active){
				zone2.SetActiveRecursively(false);
			}
			if(zone3.active){
				zone3.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona3");
			}
			if(zone4.active){
				zone4.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona4");
			}
			if(zone5.active){
				zone5.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona5");
			}
			if(zone6.active){
				zone6.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona6");
			}
			if(zone7.active){
				zone7.SetActiveRecursively(false);
				CoreManager.Level.sleepEnemies("zona7");
			}
			if(!zone8.active){
				zone8.SetActiveRecursively(true);
				CoreManager.Level.awakeEnemies("zona8");
			}
			if(!zone9.active && (int) _respawnPosition.x >1593){
				zone9.SetActiveRecursively(true);
			}
		}
	}
}
