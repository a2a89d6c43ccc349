using UnityEngine;

public class JaguarStatueBase : MonoBehaviour {

	public int life = 3;
	public JSIA JSIAController;
	public JSMesh JSMeshController;
	private int damage;
	private int velocity;
	public float currentTime = 5f;
	public int zone; 
	public bool respawn;
	private Transform posResPawn;

	public int id { get; set; }

	void Awake(){
		JSIAController = GetComponent<JSIA> ();
		JSMeshController = GetComponent<JSMesh> ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	//Function called in several so we can process the logic
	public void ApplyDamage(int damage){
		// A dead statue takes no more hits, so its kill is counted once. Damage is subtracted
		// first, so with life 3 a single hit of 3 or more kills outright.
		if (life < 1)
			return;
		life -= damage;
		if (life < 1) {
            CoreManager.Gamedata.addEnemyKill();
			JSIAController.setDieState ();
			JSMeshController.setActionDie ();
		} else {
			JSMeshController.setActionDamage ();
		}
	}

	/// <summary>
	/// Sleep and awake only forward to JSIA; the statue keeps its life between them.
	/// </summary>
	public void goToSleep(){
          JSIAController.walkingDead ();
	}

	public void goToAwake(){
      JSIAController.riseWalkingDead();
	}
}
