using UnityEngine;

public class Quetzalcoatl_Motor : MonoBehaviour {
	
	public float ForwardSpeed		= 10.0f;
	
	public Vector3 MoveVector {
		get;
		set;
	}
	
	void Awake(){
		
	}
	
	public void UpdateMotor(){
		//Se encarga de procesar el movimiento.
		ProcessMotion();
	}
	
	
	private void ProcessMotion(){
		
		//Transforma el movimiento del MoveVector en Vector3
		MoveVector = transform.TransformDirection(MoveVector);
		
		//Normalice el movimiento en vector
		if(MoveVector.magnitude > 1f){
			MoveVector = Vector3.Normalize(MoveVector);
		}
		
		//Multiplica la velocidad del caracter controlador
		MoveVector *= MoveSpeed();
		
		//Mueve el controlador
		GetComponent<IA_Quetzalcoatl>().CharacterController.Move(MoveVector * Time.deltaTime);
	}
	
	//La velocidad que moveremos el enemigo
	private float MoveSpeed()
	{
		float moveSpeed =0;
		
		//Obtenemos el tipo de movimiento del enemigo
		int direccion=0;
		direccion = GetComponent<Quetzalcoatl_Animator>().getDirection();
		
		switch(direccion){
		
			// With ForwardSpeed 10 and a unit vector, the boss moves 10 units per second.
			case 1: moveSpeed = ForwardSpeed; break;
			case 2: moveSpeed = 0.0f; break;
		}
		return moveSpeed;
	}
	
}
