/*
 * Drives a flying enemy through patrol, dive and pull-out by feeding Aguila_Motor each frame.
 * Update runs the state step, which adds to the motor's MoveVector and sets ForwardSpeed, then has
 * Aguila_Animator set its direction and calls UpdateMotor to move the CharacterController.
 * InitAttack comes from a child detector's message, the dive tilts the body -90 degrees about z
 * and the pull-out restores it, and airwaypoint triggers turn it around.
 */
using UnityEngine;

public class IA_Aguila : MonoBehaviour 
{
    public CharacterController CharacterController;
    private float initial_y;
    private int state;
    private int side;
    private float position_begin;
    private float timeAttack;
    private float timeEndAttack;
    private double timeLastInterval;
    private float timeNow;

	void Awake() {
        CharacterController = GetComponent<CharacterController>();
	}
	
	void Start() {
        
        // Random.value is in [0, 1], so adding 0.5 and truncating gives 0 or 1 about evenly. For
        // 0, side is first set to 1 so that changeSide flips it back to 0 and turns the body 180
        // degrees.
        side = (int)((Random.value) + 0.5f);
        if (side == 0)
        {
            side = 1;
            changeSide();
        }

        Init();
	}

    /// <summary>
    /// Resets the attack timers, returns to patrol, re-arms the child detector so it can send
    /// InitAttack again, and restores speed 5.
    /// </summary>
    private void Init()
    {
        timeAttack = 0.0f;
        timeEndAttack = 0.75f;
        state = 0;
        GetComponentInChildren<AirDetectPlayerScript>().resetState();
        GetComponent<Aguila_Motor>().ForwardSpeed = 5;
    }
	
	// Update is called once per frame
	void Update () 
	{		
		GetLocomotion();
		GetComponent<Aguila_Motor>().UpdateMotor();
	}
	
	private void GetLocomotion() {
		IA_State();
		
		GetComponent<Aguila_Animator>().DetermineCurrentMoveDirection();
	}

    private void changeSide()
    {
        if (side == 0)
            side = 1;
        else
            side = 0;

        CharacterController.transform.Rotate(0f, 180.0f, 0f);
        Init();
    }

    private void IA_State()
    {
        switch (state)
        {
            case 0: Patrol(); break;
            case 1: InitAttack(); break;
            case 2: Attack(); break;
            case 3: EndAttack(); break;
            case 4: EndAttack2(); break;
            
        }
    }

    public void Patrol()
    {
        state = 0;
        // The motor normalizes MoveVector before moving, so the length added here only weighs the
        // direction; the distance covered comes from ForwardSpeed.
        GetComponent<Aguila_Motor>().MoveVector += new Vector3(GetComponent<Aguila_Motor>().ForwardSpeed, 0, 0);
    }

    public void InitAttack()
    {
        // The eagle hovers with speed 0; since timeAttack is 0, Attack starts the dive on the
        // first frame after this time has passed.
        timeLastInterval = Time.realtimeSinceStartup;
        state = 2;
        GetComponent<Aguila_Motor>().ForwardSpeed = 0;
        
    }

    public void Attack()
    {
        
        if (Time.realtimeSinceStartup > timeLastInterval + timeAttack)
        {
            state = 3;
            timeLastInterval = Time.realtimeSinceStartup;
            // The -90 degree tilt about z turns the local x push used below into the dive
            // direction.
            CharacterController.transform.Rotate(0f, 0f, -90);
            GetComponent<Aguila_Motor>().ForwardSpeed = 10;
            
        }
    }
    public void EndAttack()
    {
        // Counted from the dive start set in Attack: speed grows by 1 per frame for 0.375 s (half
        // of 0.75). EndAttack2 then shrinks it by 1 per frame until 0.75 s, restores the tilt and
        // returns to patrol.
        if (Time.realtimeSinceStartup > timeLastInterval + timeEndAttack/2)
        {
            state = 4;
        }
        else
        {
            GetComponent<Aguila_Motor>().ForwardSpeed = GetComponent<Aguila_Motor>().ForwardSpeed +1;
            GetComponent<Aguila_Motor>().MoveVector += new Vector3(GetComponent<Aguila_Motor>().ForwardSpeed, 0, 0);
        }
    }

    public void EndAttack2()
    {
        if (Time.realtimeSinceStartup > timeLastInterval + timeEndAttack)
        {
            CharacterController.transform.Rotate(0f, 0f, +90);
            Init();
        }
        else 
        {
            GetComponent<Aguila_Motor>().ForwardSpeed = GetComponent<Aguila_Motor>().ForwardSpeed - 1;
            GetComponent<Aguila_Motor>().MoveVector -= new Vector3(GetComponent<Aguila_Motor>().ForwardSpeed, 0, 0);
        }
    }

    // Detectar colision con Trigger airwaypoint
    void OnTriggerEnter(Collider OtherObject)
    {
        if (OtherObject.tag == "airwaypoint")
        {
            // A dive or pull-out is cut short here, so its tilt is undone before turning.
            if (state > 2)
                CharacterController.transform.Rotate(0f, 0f, +90);
            changeSide();
            Init();
        }
    }

    void FixedUpdate()
    {
        // Every physics step forces z to 0, keeping the eagle on that plane whatever the motor
        // did.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0.0f);
    }
        
        
}
