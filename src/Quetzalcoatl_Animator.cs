/*
 * Classifies the Quetzalcoatl's motion from the x of its Quetzalcoatl_Motor's MoveVector and gives
 * the motor a code for choosing its speed.
 */
using UnityEngine;

public class Quetzalcoatl_Animator : MonoBehaviour {
	
	public enum Direction
	{
		Stationary = 0,
		Forward = 1,
		
	}
	
	public Direction MoveDirection{
	
		get;
		set;
	}
	
	void Awake(){
	}
	
		
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void DetermineCurrentMoveDirection(){
		
		bool forward = false;
		bool backward = false;
		
		if(GetComponent<Quetzalcoatl_Motor>().MoveVector.x > 0.0f ){
			backward = true;
		}
		if(GetComponent<Quetzalcoatl_Motor>().MoveVector.x < 0.0f){
			forward = true;
		}
		
		if(forward || backward){
			MoveDirection = Direction.Forward;
		}else{
			MoveDirection = Direction.Stationary;
		}
		
	}
	
	/*
		1 = volar
		2 = stanby
	*/
	public int getDirection (){
		int move = 0;
		// Code 1 makes the motor use ForwardSpeed and code 2 makes it stand still; a nonzero x of
		// either sign maps to 1.
		switch(MoveDirection){
			case Direction.Forward: move=1; break;
			case Direction.Stationary: move=2; break;
		}
		
		return move;
	}
	
	
}
