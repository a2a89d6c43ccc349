/*
 * Derives a direction from the motor's horizontal motion and exposes it as a code that the motor
 * turns into a speed.
 */
using UnityEngine;

public class RockGuardian_Animator : MonoBehaviour
{
	
	public enum Direction
	{
		Stationary,
		Forward,
	};

	public Direction MoveDirection { get; set; } 	// Public property MoveDirection of type Direction (above)
	
	private void Awake ()
	{
	}

	void Update ()
	{

	}
	
	public void DetermineCurrentMoveDirection ()
	{
		bool back = false;
		bool forward = false;
	
	
		// Only whether x is nonzero matters; either sign counts as Forward.
		if (GetComponent<RockGuardian_Motor>().MoveVector.x > 0 ) {
			forward = true;
		}
		
		if (GetComponent<RockGuardian_Motor>().MoveVector.x < 0 ) {
			back = true;
		}

		if ((back)||(forward)) {
			MoveDirection = Direction.Forward;
		} else {
			MoveDirection = Direction.Stationary;
		}
	
	}

	/// <summary>
	/// Forward gives 1 and Stationary gives 2, the codes RockGuardian_Motor.MoveSpeed maps to
	/// ForwardSpeed or zero.
	/// </summary>
	public int getDirection()
	{
		int direction = 0;
		switch (MoveDirection) {
		
		case Direction.Forward: 
			direction = 1;
			break;
		case Direction.Stationary: 
			direction = 2;
			break;
		}
		return direction;
	}
	
	
	
}
