/*
 * Runs the boss fight as a per-frame state machine: Update calls one behaviour per state, and each
 * behaviour either counts down currentTime or moves straight to the next state through a
 * set...State method. The main loop goes RETRACT, PREPARE (pick the next path from a difficulty
 * table), TRAVEL, WAIT, then a fire, feather or rush attack, then SAVEGUARD and back to RETRACT.
 * Difficulty follows Q_BaseController.life, both when picking paths and in setQTimes, which
 * retunes the timers. Hits and death arrive from Q_Base through setDamageState and setDieState.
 */
using UnityEngine;

public class Q_AI : MonoBehaviour {

	public enum MrQStates
	{
		SLEEP,
		AWAKE,
		IDLE,
		PREPARE,
		TRAVEL,
		WAIT,
		ATTACK,
		FEATHER_ATTACK,
		FIRE_ATTACK,
		RUSH_ATTACK,
		SAVEGUARD,
		RETRACT,
		DAMAGE,
		DIE
	}

	/// <summary>
	/// The values start at 1 and run from TempleCircle 1 to Rush_depth 11. Q_Path and the attack
	/// tables hold them as plain ints, and setAttackState and setTravelState switch on those same
	/// numbers.
	/// </summary>
	public enum Path
	{
		TempleCircle = 1,
		Fire_left,
		Fire_right,
		Feathers,
		Rush_left_1,
		Rush_left_2,
		Rush_left_3,
		Rush_right_1,
		Rush_right_2,
		Rush_right_3,
		Rush_depth
	}

	private const MrQStates SLEEP_STATE = MrQStates.SLEEP;
	private const MrQStates AWAKE_STATE = MrQStates.AWAKE;
	private const MrQStates IDLE_STATE = MrQStates.IDLE;
	private const MrQStates PREPARE_STATE = MrQStates.PREPARE;
	private const MrQStates TRAVEL_STATE = MrQStates.TRAVEL;
	private const MrQStates WAIT_STATE = MrQStates.WAIT;
	private const MrQStates ATTACK_STATE = MrQStates.ATTACK;
	private const MrQStates FEATHER_ATTACK_STATE = MrQStates.FEATHER_ATTACK;
	private const MrQStates FIRE_ATTACK_STATE = MrQStates.FIRE_ATTACK;
	private const MrQStates RUSH_ATTACK_STATE = MrQStates.RUSH_ATTACK;
	private const MrQStates SAVEGUARD_STATE = MrQStates.SAVEGUARD;
	private const MrQStates RETRACT_STATE = MrQStates.RETRACT;
	private const MrQStates DAMAGE_STATE = MrQStates.DAMAGE;
	private const MrQStates DIE_STATE = MrQStates.DIE;

	/// <summary>
	/// Update reads this every frame, and Q_Base reads it to ignore hits while it is DAMAGE.
	/// </summary>
	public MrQStates state;
    public Q_Movement Q_MoveController;
	public Q_Retract Q_RetractController;
	public Q_Base Q_BaseController;

	/// <summary>
	/// This is a countdown shared by every timed state. The setter that starts a timed state loads
	/// it, and that state's behaviour subtracts Time.deltaTime and leaves once it drops below zero.
	/// </summary>
	public float currentTime;
	float waitTime = 0.5f;
	/// <summary>
	/// It is used only as a lerp rate, attackTime/3 per second, by the rush and saveguard movement.
	/// </summary>
	public float attackTime = 6f;
	/// <summary>
	/// These are defaults that setQTimes replaces from the boss's life in Start and again on every
	/// hit.
	/// </summary>
	float saveguardTime = 2f;
	float rushAttackTime = 2f;
	float fireAttackTime = 8f;
	float featherAttackTime = 4f;
	float damageTime = 1f;
	float dieTime = 2f;
	public float Rush_Speed = 3f;

	//waypoints for rush attacks
	public Transform RushAttakLeft1_start;
	public Transform RushAttakLeft1_end;
	public Transform RushAttakLeft2_start;
	public Transform RushAttakLeft2_end;
	public Transform RushAttakLeft3_start;
	public Transform RushAttakLeft3_end;
	public Transform RushAttakRight1_start;
	public Transform RushAttakRight1_end;
	public Transform RushAttakRight2_start;
	public Transform RushAttakRight2_end;
	public Transform RushAttakRight3_start;
	public Transform RushAttakRight3_end;
    public Transform RushAttackDepth;
    public Transform SaveguardPoint;

	private Vector3 start_point;
	/// <summary>
	/// This is the target of the rush and saveguard lerps.
	/// </summary>
	private Vector3 end_point;

	//waypoints for attacks series
	public int[][] arrAttacks_easy = new int[8][];
	public int[][] arrAttacks_normal = new int[8][];
	public int[][] arrAttacks_hard = new int[8][];
	/// <summary>
	/// These pick the series and the step that the next setPrepareState reads. They stay in 0 to 7
	/// and 0 to 3.
	/// </summary>
	public int AttackSeriesCount;
	public int AttackCount;

    //Attacks
    public BreathFire BreathFireAttack;
    public FeathersShake FeathersExplosionAttack;
    public FeathersAttack Feathers_Attack;
    public int Q_Path;


    //estados
    public void setSleepState()
    {
        state = MrQStates.SLEEP;
    }

	public void setAwakeState()
	{
		state = MrQStates.AWAKE;
	}

    public void setIdleState()
    {
		state = MrQStates.IDLE;
    }

	public void setPrepareState()
	{
		state = MrQStates.PREPARE;
		// The path is read from the current indices first, then the indices advance. After step 3
		// the count resets and the series moves on, wrapping from 7 to 0, so from series 0 step 3
		// the next call reads series 1 step 0.
		this.Q_Path = selectAttackPath (AttackSeriesCount,AttackCount);
		Q_MoveController.SetPath(this.Q_Path);

		AttackCount++;
		if(AttackCount>3)
		{
			AttackCount = 0;
			AttackSeriesCount++;
			if(AttackSeriesCount>7)
			{
				AttackSeriesCount = 0;
			}

		}
	}

	public void setTravelState()
	{
		// Only the rush paths, 5 to 11, retune the camera before travelling.
		switch (this.Q_Path) 
		{
			case 5 :
			case 6 :
			case 7 :
			case 8 :
			case 9 :
			case 10 :
			case 11 :
	            Messenger<float, float, float>.Broadcast("setup_cam",20, 40, 0.0f);
				break;
		}
		state = MrQStates.TRAVEL;
	}

	public void setWaitState()
	{
		state = MrQStates.WAIT;
		currentTime = waitTime;
	}

	public void setAttackState()
	{
		state = MrQStates.ATTACK;
		// Path 1 has no attack case, so it falls to default and a new path is chosen in the same
		// frame.
		switch (this.Q_Path) 
		{
		case 2 :
			setFireAttackState ();
			break;
		case 3 :
			setFireAttackState ();
			break;
		case 4 :
			setFeatherAttackState ();
			break;
		case 5 :
			// The rush points are set before setRushAttackState aims lookAt at end_point.
			start_point = RushAttakLeft1_start.position;
			end_point = RushAttakLeft1_end.position;
			setRushAttackState ();
			break;
		case 6 :
			start_point = RushAttakLeft2_start.position;
			end_point = RushAttakLeft2_end.position;
			setRushAttackState ();
			break;
		case 7 :
			start_point = RushAttakLeft3_start.position;
			end_point = RushAttakLeft3_end.position;
			setRushAttackState ();
			break;
		case 8 :
			start_point = RushAttakRight1_start.position;
			end_point = RushAttakRight1_end.position;
			setRushAttackState ();
			break;
		case 9 :
			start_point = RushAttakRight2_start.position;
			end_point = RushAttakRight2_end.position;
			setRushAttackState ();
			break;
		case 10 :
			start_point = RushAttakRight3_start.position;
			end_point = RushAttakRight3_end.position;
			setRushAttackState ();
			break;
		case 11 :
			// The depth rush aims at a point scaled from the player's position. For a player at x
			// 28, y 20, playerX is 116*28/56 = 58 and playerY is 0. The depth marker is moved
			// there and becomes end_point.
			float playerY = -(60 * ((20 - Shaman_Controller.Instance.transform.position.y) / 56));
			float playerX = (116 * Shaman_Controller.Instance.transform.position.x) / 56;
			RushAttackDepth.position= new Vector3(playerX,playerY,RushAttackDepth.position.z);
			end_point = RushAttackDepth.position;
			setRushAttackState ();
			break;
		default:
			setPrepareState ();
			break;
		}
	}

    public void setFeatherAttackState()
    {
        state = MrQStates.FEATHER_ATTACK;
        currentTime = featherAttackTime;
		FeathersExplosionAttack.setEnableState();
        CoreManager.Audio.Play(CoreManager.Audio.QFeathers, transform, 1.0f, 1.0f, false, featherAttackTime);
    }

    public void setFireAttackState()
    {
        state = MrQStates.FIRE_ATTACK;
        currentTime = fireAttackTime;
        BreathFireAttack.activo = true;
        CoreManager.Audio.Play(CoreManager.Audio.QFire, transform, 1.0f, 1.0f, false, fireAttackTime);
    }

    public void setRushAttackState()
    {
       state = MrQStates.RUSH_ATTACK;
       currentTime = rushAttackTime;
       Q_MoveController.Q_LookAtController.lookAt.position = end_point;
       CoreManager.Audio.Play(CoreManager.Audio.QRushX, Shaman_Controller.Instance.transform, 0.4f);
    }

	public void setSaveguardState()
	{
		state= MrQStates.SAVEGUARD;
		// SaveguardBehaviour lerps toward this point for saveguardTime seconds before retracting.
		end_point= SaveguardPoint.position;
		currentTime = saveguardTime;
		//Me muevo SLERP sobre el editor hasta que los puntos esten en la posicion 
		//que me parece mas adecuada, decidimos no hacer el movimiento del model
		//asi que solo llevo al pj a la posicion del punto del editor
        Messenger<float, float, float>.Broadcast("setup_cam",5, 16, 0.0f);
	}

	public void setRetractState()
	{
		state = MrQStates.RETRACT;
		// The parent's Q_Retract resets positions, and RetractBehaviour moves to PREPARE on the
		// next frame.
		Q_RetractController.ResetPositions ();
	}

	public void setDamageState()
	{
		CoreManager.Audio.Play(CoreManager.Audio.QHurt,transform,1.0f);
		state = MrQStates.DAMAGE;
		currentTime = damageTime;
        // Any running fire or feather attack is stopped. setQTimes then re-reads the already
        // lowered life, so a hit taking life from 7 to 6 switches the timers to the middle band at
        // once.
        BreathFireAttack.activo = false;
        FeathersExplosionAttack.setDisableState();
        setQTimes();
	}

	public void setDieState()
	{
		state = MrQStates.DIE;
        // The attacks are stopped so nothing keeps hitting the player during the dieTime
        // countdown.
        BreathFireAttack.activo = false;
        FeathersExplosionAttack.setDisableState();
        currentTime = dieTime;
	}


    //comportamientos
	public void SleepBehaviour()
	{
		// SLEEP, AWAKE and IDLE each last one frame: starting from SLEEP in Start, the boss
		// reaches RETRACT on the third Update.
		setAwakeState ();
	}

	public void AwakeBehaviour()
	{
		setIdleState ();
	}

    public void IdleBehaviour()
    {
		setRetractState();
    }

	public void PrepareBehaviour()
	{
		setTravelState();

	}

	public void TravelBehaviour()
	{
		// This class never leaves TRAVEL itself. Moving on is left to Q_MoveController, which gets
		// a back-reference to this controller in linkController.
		Q_MoveController.MovePath();
	}

	public void WaitBehaviour()
	{
		// With waitTime 0.5, the attack begins on the first frame after half a second has passed.
		currentTime -= Time.deltaTime;
		if(currentTime < 0)
		{
			setAttackState ();
		}
	}

	public void AttackBehaviour()
	{
		
	}

    public void FeatherAttackBehaviour()
    {
        currentTime -= Time.deltaTime;
        if(currentTime<0)
        {
            // When the shake time ends, the feather projectiles are switched on and the shake is
            // switched off before retreating.
            Feathers_Attack.activo = true;
            FeathersExplosionAttack.setDisableState();
            setSaveguardState();
        }
    }

    public void FireAttackBehaviour()
    {
        currentTime -= Time.deltaTime;
        if(currentTime<0)
        {
            BreathFireAttack.activo = false;
            setSaveguardState();
        }
    }

    public void RushAttackBehaviour()
    {
       currentTime -= Time.deltaTime;
       if(currentTime < 0)
       {
            setSaveguardState() ;
       }
       else
		{
           // The lerp factor is a fraction of the remaining distance. With attackTime 6 and a 0.02
           // s frame it is 2*0.02 = 0.04, so the boss covers 4% of the gap each frame and slows as
           // it nears end_point.
           transform.position = Vector3.Lerp (transform.position, end_point, (attackTime/3) * Time.deltaTime);
		}
    }

	public void SaveguardBehaviour()
	{
        currentTime -= Time.deltaTime;
        if (currentTime < 0)
        {
            setRetractState();
        }
        else
        {
            // The look-at target is reset every frame so the boss keeps facing the saveguard point
            // while it moves there at the rush's rate.
            Q_MoveController.Q_LookAtController.lookAt.position = end_point;
            transform.position = Vector3.Lerp(transform.position, end_point, (attackTime / 3) * Time.deltaTime);
        }
	}

	public void RetractBehaviour()
	{
		setPrepareState ();
	}

	public void DamageBehaviour()
	{
		currentTime -= Time.deltaTime;

		// A hit always ends in SAVEGUARD. The interrupted attack is not resumed.
		if(currentTime < 0)
		{
			setSaveguardState ();
		}
	}

	public void DieBehaviour()
	{
        currentTime -= Time.deltaTime;
        if (currentTime < 0)
        {
           // Once dieTime runs out, the fight time is saved and the next level is loaded and
           // started.
           CoreManager.Gamedata.SaveCuspideTime();
           CoreManager.Level.NextLevel();
           CoreManager.Game.StartGame();
        }
	}

	// Use this for initialization
		void linkController()
		{
			// The back-reference lets Q_Movement reach this controller. Q_Retract is taken from
			// the parent object, not from this one.
			Q_MoveController = GetComponent<Q_Movement>();
			Q_MoveController.Q_AIController = this;
			Q_RetractController = transform.parent.gameObject.GetComponent<Q_Retract>();
		}
	void Awake () 
	{	
		// Linking and table setup happen in Awake so they are ready before Start. Q_BaseController
		// is assigned from Q_Base.Awake, not here.
		linkController ();
		arrAttacks_easy [0]=new int[]{ 4, 9, 3, 6 };
		arrAttacks_easy [1]=new int[]{ 2, 4, 1, 6 };
		arrAttacks_easy [2]=new int[]{ 3, 9, 4, 1 };
		arrAttacks_easy [3]=new int[]{ 2, 1, 3, 1 };
		arrAttacks_easy [4]=new int[]{ 4, 1, 2, 1 };
		arrAttacks_easy [5]=new int[]{ 11, 1, 9, 1 };
		arrAttacks_easy [6]=new int[]{ 4, 2, 3, 1 };
		arrAttacks_easy [7]=new int[]{ 6, 4, 4, 1 };

		arrAttacks_normal [0]=new int[]{ 4, 2, 1, 3 };
		arrAttacks_normal [1]=new int[]{ 6, 3, 9, 1 };
		arrAttacks_normal [2]=new int[]{ 2, 3, 4, 1 };
		arrAttacks_normal [3]=new int[]{ 4, 11, 1, 9 };
		arrAttacks_normal [4]=new int[]{ 6, 4, 4, 1 };
		arrAttacks_normal [5]=new int[]{ 3, 9, 2, 1 };
		arrAttacks_normal [6]=new int[]{ 2, 6, 1, 2 };
		arrAttacks_normal [7]=new int[]{ 11, 9, 11, 4 };

		arrAttacks_hard [0]=new int[]{ 6, 9, 11, 4 };
		arrAttacks_hard [1]=new int[]{ 2, 6, 6, 1 };
		arrAttacks_hard [2]=new int[]{ 11, 11, 11, 11 };
		arrAttacks_hard [3]=new int[]{ 3, 4, 11, 9 };
		arrAttacks_hard [4]=new int[]{ 4, 6, 4, 2 };
		arrAttacks_hard [5]=new int[]{ 2, 9, 11, 4 };
		arrAttacks_hard [6]=new int[]{ 11, 11, 11, 11 };
		arrAttacks_hard [7]=new int[]{ 9, 9, 11, 4 };

		AttackSeriesCount = 0;
		AttackCount = 0;
	}

	void Start () 
	{	
		setSleepState ();
		// setQTimes reads Q_BaseController.life and writes Q_MoveController.Q_Speed, so it needs
		// both links made during Awake.
		setQTimes ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each frame runs the current state's behaviour once. A state change made inside it takes
		// effect on the next frame.
		switch (state)
		{
			case MrQStates.SLEEP :
				SleepBehaviour ();
				break;
			case MrQStates.AWAKE :
				AwakeBehaviour ();
				break;
			case MrQStates.IDLE :
				IdleBehaviour ();
				break;
			case MrQStates.PREPARE :
				PrepareBehaviour ();
				break;
			case MrQStates.TRAVEL :
				TravelBehaviour ();
				break;
			case MrQStates.WAIT :
				WaitBehaviour ();
				break;
			case MrQStates.ATTACK :
				AttackBehaviour ();
				break;
			case MrQStates.FEATHER_ATTACK :
				FeatherAttackBehaviour ();
				break;
			case MrQStates.FIRE_ATTACK :
				FireAttackBehaviour ();
				break;
			case MrQStates.RUSH_ATTACK :
				RushAttackBehaviour ();
				break;
			case MrQStates.SAVEGUARD :
				SaveguardBehaviour ();
				break;
			case MrQStates.RETRACT :
				RetractBehaviour ();
				break;
			case MrQStates.DAMAGE :
				DamageBehaviour ();
				break;
			case MrQStates.DIE :
				DieBehaviour ();
				break;
		}
	}

	public void setQTimes()
	{
		// The life bands match selectAttackPath: below 4 is the hard band, 4 to 6 the middle, and
		// 7 or more the easy one. Lower life gives shorter saveguard, rush and feather times, a
		// longer fire time and a lower Q_Speed.
		if(Q_BaseController.life < 4)
		{
			waitTime = 0.5f;
			attackTime = 6f;
			saveguardTime = 2f;
			rushAttackTime = 1.5f;
			fireAttackTime = 10f;
			featherAttackTime = 2f;
			Q_MoveController.Q_Speed = 0.35f;
		}
		else if(Q_BaseController.life < 7)
		{
			waitTime = 0.5f;
			attackTime = 8f;
			saveguardTime = 3f;
			rushAttackTime = 2f;
			fireAttackTime = 8f;
			featherAttackTime = 3f;
			Q_MoveController.Q_Speed = 0.45f;
		}
		else
		{
			waitTime = 1f;
			attackTime = 10f;
			saveguardTime = 4f;
			rushAttackTime = 2.5f;
			fireAttackTime = 6f;
			featherAttackTime = 4f;
			Q_MoveController.Q_Speed = 0.5f;
		}
	}

	private Vector3 setRushAttackPosition()
	{
		Vector3 v;
		if(Shaman_Controller.Instance.transform.position.x > 0)
		{
			v = new Vector3(Shaman_Controller.Instance.transform.position.x+10,RushAttackDepth.position.y-15,RushAttackDepth.position.z);
		}
		else
		{
			v = new Vector3(Shaman_Controller.Instance.transform.position.x-10,RushAttackDepth.position.y-15,RushAttackDepth.position.z);
		}
		return v;

	}

	private int selectAttackPath(int series,int count)
	{
		// For example, life 5 reads arrAttacks_normal. Both indices must be in range, which
		// setPrepareState's wrapping keeps them.
		if(Q_BaseController.life < 4)
		{
			return arrAttacks_hard[series][count];
		}
		else if(Q_BaseController.life < 7)
		{
			return arrAttacks_normal[series][count];
		}
		else
		{
			return arrAttacks_easy[series][count];
		}
	}
}
