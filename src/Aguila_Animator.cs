using UnityEngine;

public 

class Aguila_Animator : MonoBehaviour 
{
    public enum Direction
    {
        Stationary, Forward
    };

    public Direction MoveDirection { get; set; }

	void Awake() {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// Finalize Locomotion
	// The below methods let us determine the characters current move direction
	// The direction is then used by the motor.
	
	public void DetermineCurrentMoveDirection() {
        // This always sets Forward, so Stationary is never chosen here.
        MoveDirection = Direction.Forward;
	}

    /// <summary>
    /// Forward maps to 1 and Stationary to 2. Aguila_Motor.MoveSpeed switches on these numbers, so
    /// both must change together.
    /// </summary>
    public int getDirection()
    {
        int value = 0;
        switch (MoveDirection)
        {
            case Direction.Forward:
                value = 1;
                break;
            case Direction.Stationary:
                value = 2;
                break;
        }
        return value;
    }
}
