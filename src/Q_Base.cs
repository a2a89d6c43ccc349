/*
 * Holds the boss's life, shows it as tagged gem objects, and passes hits on to the Q_AI child.
 * Awake links the two controllers both ways so that Q_AI can read life from its own Start.
 * ApplyDamage lowers life, switches Q_AI to its damage or die state, then refreshes the gems.
 */
using UnityEngine;

public class Q_Base : MonoBehaviour {

	public enum QStates
	{
		RELAX,
		ANGRY,
		MAD
	}

	private const QStates RELAX_STATE = QStates.RELAX;
	private const QStates ANGRY_STATE = QStates.ANGRY;
	private const QStates MAD_STATE = QStates.MAD;

	public QStates state;
	public GameObject[] LifesQ;
	public Q_AI Q_AIController;
	public int life = 10;

	public void setRelaxState()
	{
		state = QStates.RELAX;
	}

	public void setAngryState()
	{
		state = QStates.ANGRY;
	}

	public void setMadState()
	{
		state = QStates.MAD;
	}

	public void RelaxBehaviour()
	{
		
	}

	public void AngryBehaviour()
	{
	

	}

	public void MadBehaviour()
	{
		
	}

	void Awake()
	{
		LifesQ = GameObject.FindGameObjectsWithTag("QLifeGem");
		Q_AIController = GetComponentInChildren<Q_AI> ();
        Q_AIController.Q_BaseController = this;
	}
	// Use this for initialization
	void Start () 
	{
		showQLifeGems ();	
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (state)
		{
			case QStates.RELAX :
				RelaxBehaviour ();
				break;
			case QStates.ANGRY :
				AngryBehaviour ();
				break;
			case QStates.MAD :
				MadBehaviour ();
				break;
		}
	}
    public void ApplyDamage(int damage)
    {
		// Hits during Q_AI's DAMAGE state are ignored, giving damageTime seconds of
		// invulnerability. From life 3, a damage-1 hit leaves 2 and enters DAMAGE.
		if (Q_AIController.state != Q_AI.MrQStates.DAMAGE) 
		{
			life -= damage;
			if (life < 1) {
                Q_AIController.setDieState();
			} else {
                Q_AIController.setDamageState();
			}
		}
		showQLifeGems ();
    }

	public void showQLifeGems()
	{

		// All gems are hidden first, so after a hit the gems above the new life stay off.
		foreach (GameObject i in LifesQ) 
		{
			Debug.Log("VIDA Q:" + i);
			i.SetActiveRecursively (false);
		}
		
		// One gem is shown for each life: with life 10 that is LifesQ[0] to LifesQ[9], so at
		// least life gems must be tagged.
		for(int i=0;i<life;i++)
		{
			Debug.Log("VIDAs Q:" + i);
            LifesQ[i].SetActiveRecursively(true);
			
		}
	}
		
}
