/*
 * On contact with the player, sends this trigger's position as the checkpoint, raised 2 units and
 * with z set to 0, and tells the parent EffectsOn.
 */
using UnityEngine;

public class UpdateRespawnPos : MonoBehaviour {

	private GameObject myParent;

	void Start () {
		myParent = transform.parent.gameObject;

	}
		
	void OnTriggerEnter(Collider other)
	{	
		//Puntos iniciales en bache x y y mas 2
		if (other.CompareTag("Player"))
		{			
			other.SendMessage("UpdateCheckpoint",new Vector3 ( transform.position.x , transform.position.y + 2 , 0));
			myParent.SendMessage("EffectsOn");
		}
	}
}
