/*
 * Moves an enemy through its CharacterController whenever UpdateMotor is called. The caller-set
 * MoveVector is turned into world space and capped at length 1, then bent by slope sliding. It is
 * then scaled by a speed taken from Enemy_Animator.Instance's direction, given VerticalVelocity as
 * its y, pulled down by gravity and applied.
 */
using UnityEngine;

public class Enemy_Motor : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so with several enemies it refers to the last one awoken.
	/// </summary>
	public static Enemy_Motor Instance;
	public float ForwardSpeed = 10f;
	public float Gravity = 21f;
	public float TerminalVelocity = 20f;
	public float SlideThreshold = 0.8f;
	public float MaxControllableSlideMagnitude = 0.4f;
	private Vector3 slideDirection;
	
	public Vector3 MoveVector { get; set; }
	public float VerticalVelocity { get; set; } 
	
	private void Awake ()
	{
		Instance = this;
	}

	public void UpdateMotor ()
	{
		ProcessMotion ();
	}
	
	void ProcessMotion ()
	{
		// Transform MoveVector to world space
		MoveVector = transform.TransformDirection (MoveVector);
		
		// Normalize MoveVector if magnitude > 1
		if (MoveVector.magnitude > 1) {
			MoveVector = Vector3.Normalize (MoveVector);
		}
		
		// Apply sliding (platformer sliding (2 of 4))
		ApplySlide ();
		
		// Calculate actual motion
		MoveVector *= MoveSpeed ();
		// Replaces y with the caller's VerticalVelocity and zeroes z, keeping motion on the XY
		// plane.
		MoveVector = new Vector3 (MoveVector.x, VerticalVelocity, 0);
		
		// Apply gravity
		ApplyGravity ();

		// Move the enemy
		GetComponent<CharacterController> ().Move (MoveVector * Time.deltaTime);
	}

	void ApplyGravity ()
	{
		// Gravity stops adding once y reaches -TerminalVelocity; a single step can go slightly
		// past it.
		if (MoveVector.y > -TerminalVelocity) {
			MoveVector = new Vector3 (MoveVector.x, MoveVector.y - Gravity * Time.deltaTime, 0);
		}
	}

	void ApplySlide ()
	{
		slideDirection = Vector3.zero;
		
		RaycastHit hit;
		if (Physics.Raycast (transform.position + Vector3.up, Vector3.down, out hit)) {
			// A normal.y below SlideThreshold marks a steep slope. A normal of (0.8, 0.6) gives a
			// slide of (0.8, -0.6), length 1; that is at least 0.4, so it replaces the input.
			if (hit.normal.y < SlideThreshold) {
				slideDirection = new Vector3 (hit.normal.x, -hit.normal.y, 0);
			}
		}
		
		if (slideDirection.magnitude < MaxControllableSlideMagnitude) {
			MoveVector += slideDirection;
		} else {
			MoveVector = slideDirection;
		}
	}

	float MoveSpeed ()
	{
		float moveSpeed = 0;
		
		switch (Enemy_Animator.Instance.MoveDirection) {
		case Enemy_Animator.Direction.Stationary:
			moveSpeed = 0;
			break;
		case Enemy_Animator.Direction.Forward:
			moveSpeed = ForwardSpeed;
			break;
		}

		
		return moveSpeed;
	}
}
