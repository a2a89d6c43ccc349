using UnityEngine;

public class RockGuardian_Motor : MonoBehaviour
{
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
		MoveVector = new Vector3 (MoveVector.x, VerticalVelocity, 0);
		
		// Apply gravity
		ApplyGravity ();
		
		// Move character (CharacterController); the walking speed scales the horizontal motion
		// only, so gravity pulls the same whether it stands or walks.
		GetComponent<IA_RockGuardian>().CharacterController.Move (new Vector3 (MoveVector.x * MoveSpeed(), MoveVector.y, 0) * Time.deltaTime);
	}

	void ApplyGravity ()
	{
		if (MoveVector.y > -TerminalVelocity) {
			MoveVector = new Vector3 (MoveVector.x, MoveVector.y - Gravity * Time.deltaTime, 0);
		}
		
		// While grounded, downward speed is held at -1 so it keeps the controller pressed to the
		// floor without building up.
		if (GetComponent<IA_RockGuardian>().CharacterController.isGrounded) {
			if (MoveVector.y < -1)
			{
				MoveVector = new Vector3 (MoveVector.x, -1, 0);
			}
		}
	}

	void ApplySlide ()
	{
		// Sliding is only evaluated on the ground; in the air the guardian does not slide.
		if (!GetComponent<IA_RockGuardian>().CharacterController.isGrounded) {
			return;
		}
			
		slideDirection = Vector3.zero;
		
		RaycastHit hit;
		
		if (Physics.Raycast (transform.position + Vector3.up, Vector3.down, out hit)) {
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
		int direction = 0;
		direction = GetComponent<RockGuardian_Animator>().getDirection();
		
		switch (direction) {
		case 1:
			moveSpeed = ForwardSpeed;
			break;
		case 2:
			moveSpeed = 0;
			break;

		}		
		return moveSpeed;
	}
}
