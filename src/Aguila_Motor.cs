using UnityEngine;

public class Aguila_Motor : MonoBehaviour {
	
	public float ForwardSpeed = 5f;
	
    public Vector3 MoveVector { get; set; }

    void Awake() {
	}
	
	/// <summary>
	/// IA_Aguila.Update calls this after its state step has set MoveVector and ForwardSpeed. The
	/// vector is normalized, so only its direction counts and the speed comes from MoveSpeed. A
	/// zero vector stays zero.
	/// </summary>
	public void UpdateMotor () {
		ProcessMotion();
	}
	
	// Process Motion
	// This method deals with moving the character at the given speed in the
	// direction it is facing.
	private void ProcessMotion() {
		
		// The MoveVector we transform is coming from a local direction to a world direction.
		
        MoveVector = transform.TransformDirection(MoveVector);
		
		// The MoveVector is normalized before moving.
		
        MoveVector = Vector3.Normalize(MoveVector);
		
		// The character is moved in that direction at the current speed.
		
        GetComponent<IA_Aguila>().CharacterController.Move(MoveVector * Time.deltaTime * MoveSpeed());
	}
	
	private float MoveSpeed() {
		
		float moveSpeed = 0;
        int directionPlayer = 0;

        //Aca obtengo la direccion del player mediante el Script del animator
        directionPlayer = GetComponent<Aguila_Animator>().getDirection();
		
        // 1 gives ForwardSpeed. 2 or any other value gives zero.
        switch(directionPlayer)
        {
            case 1: //forward
                moveSpeed = ForwardSpeed;
                break;
            case (2):
                moveSpeed = 0;
                break;
        }
		
		return moveSpeed;
	}
}
