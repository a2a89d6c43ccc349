/*
 * Collects a puzzle piece when the player touches it, with no other condition. It calls addPuzzle
 * on the game data, plays a sound, attaches a sparkle to the player so that the sparkle follows
 * them, and destroys the piece.
 */
using UnityEngine;

public class PuzzleBase : MonoBehaviour {
	public int id { get; set; }
	private int life;
	private int damage;
	private int velocity;
	private Transform posResPawn;
	public GameObject sparklePuzzle;

	// Use this for initialization
	void Start(){

	}

	// Update is called once per frame
	void Update () {

	}

	

	void OnTriggerEnter( Collider hit ){

		if(hit.tag == "Player"){			
			CoreManager.Gamedata.addPuzzle();
			CoreManager.Audio.Play(CoreManager.Audio.Puzzle, transform.position, 0.20f);
			GameObject sparklePuzzleChild = (GameObject)(Instantiate (sparklePuzzle, transform.position, transform.rotation));
			sparklePuzzleChild.transform.parent = hit.transform;
			sparklePuzzleChild.SendMessage("killSelf",1f);
			Destroy(gameObject);
		}
	} 
}
