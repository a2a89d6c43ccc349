/*
 * Sets MoveDirection from the x of Enemy_Motor.Instance.MoveVector: any nonzero x counts as
 * Forward, zero as Stationary.
 */
using UnityEngine;

public class Enemy_Animator : MonoBehaviour {

	public enum Direction{
	
		Stationary = 0,
		Forward = 1,
	}
	
	public static Enemy_Animator Instance;
	
	public Direction MoveDirection{
	
		get;
		set;
	}
	
	void Awake () {
		// Each Awake overwrites Instance, so the last instance to wake is the one reached through
		// it.
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void DetermineCurrentMoveDirection(){
	
		bool forward = false;
		bool backward = false;
		
		if(Enemy_Motor.Instance.MoveVector.x > 0.0f ){
			backward = true;
		}
		
		if(Enemy_Motor.Instance.MoveVector.x < 0.0f){
			forward = true;
		}
		
		if(forward || backward){
			MoveDirection = Direction.Forward;
		}else{
			MoveDirection = Direction.Stationary;
		}
	}
	
	
}
