/*
 * Heals the player who touches this pickup, as long as the player's life is below 5. In that case
 * it sends GetShamanLife with 1, attaches a sparkle to the player, plays the LifeUp sound and
 * destroys itself; at 5 or more the pickup stays in place for a later touch.
 */
using UnityEngine;
using System.Collections;

public class LifeBase : MonoBehaviour {
	public int id { get; set; }
	private int life;
	private int damage;
	private int velocity;
	private Transform posResPawn;
	public GameObject sparkleLife;

	// Use this for initialization
	void Start(){
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter( Collider hit ){

		if(hit.tag == "Player"){			
			if (GameObject.FindGameObjectWithTag("Player").GetComponent<Shaman_Controller>().ShamanLife < 5)
			{
				hit.SendMessage("GetShamanLife", 1);
				GameObject sparkleLifeChild = (GameObject)(Instantiate (sparkleLife, transform.position, transform.rotation));
				sparkleLifeChild.transform.parent = hit.transform;
				sparkleLifeChild.SendMessage("killSelf",1f);
				CoreManager.Audio.Play(CoreManager.Audio.LifeUp, transform.position, 0.3f);
				Destroy(gameObject);
			}					
		}
	} 

	IEnumerator TimeOut(){
		yield return new WaitForSeconds( 0.2f );
		Destroy(gameObject);
	}


}
