using UnityEngine;

/// <summary>
/// Eagle enemy: holds its life and forwards damage, sleep and wake calls to its AI and mesh.
/// </summary>
public class EagleBase : MonoBehaviour {
	
    public EagleIA EagleIAController;
    public int id { get; set; }
    private int damage;
    private int velocity;
    public int zone;
	public bool respawn;
    private Transform posResPawn;
    public EagleAnimation eagleAnimation;
    public EagleMesh eagleMeshController;
    public int life = 3;

    void Awake()
    {
        eagleMeshController = GetComponent<EagleMesh>();
        EagleIAController = GetComponent<EagleIA>();
    }

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
    //Daño del Eagle
    public void ApplyDamage(int damage)
    {
		// A dead eagle takes no more hits, so its kill is counted once.
		if (life < 1)
			return;
        life -= damage;
		if (life < 1)
        {
            CoreManager.Gamedata.addEnemyKill();
            EagleIAController.setDieState();
            eagleMeshController.setActionDie();
        }
        else
        {
            EagleIAController.setDamageState();
            eagleMeshController.setActionDamage();
        }
        
    }
	
	//Dormir
	public void goToSleep()
	{
        EagleIAController.walkingDead();
	}
	//Despertar
    public void goToAwake()
	{
        EagleIAController.riseWalkingDead();
	}
}
