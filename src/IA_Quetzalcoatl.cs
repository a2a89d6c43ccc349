using UnityEngine;

public class IA_Quetzalcoatl : MonoBehaviour {
	
	public CharacterController CharacterController;
	public Transform target;
	
	
	//VAR IA
	private int state;
	private int attack;
	private int side;
	private float position_begin;
	public float space_attack;
	
	//VAR TIME
	private float timeAttack;
	private float timeEndAttack1;
	private float timeEndAttack2;
	private float timeEndAttack3;
	private float timeEndAttack4;
	private double timeLastInterval;
	private float timeNow;
	
	
	void Awake(){
	
		// The motor moves through this public field, so it must be set before the motor's first
		// update.
		CharacterController = GetComponent<CharacterController>();
	}
	
		
	
	// Use this for initialization
	void Start () {
	
		// All phases last 2 seconds: the boss idles 2 s, attacks 2 s, then idles again.
		timeAttack=2;
		timeEndAttack1=2;
		timeEndAttack2=2;
		timeEndAttack3=2;
		timeEndAttack4=2;
		
		Init();
	}
	
	private void Init(){
		
		state = 0; //initial state
		attack=0; //initial attack kind
		
		InitAttack();
	}
	
	
	// Update is called once per frame
	void Update () {
		//Obtenemos la locomotion
		GetLocomotion();
		GetComponent<Quetzalcoatl_Motor>().UpdateMotor();
	}
	
	void GetLocomotion ()
	{
		//Funcion IA para ver los estados
		IA_State();
	
		//Funcion para determinar la aniamcion
		GetComponent<Quetzalcoatl_Animator>().DetermineCurrentMoveDirection();
		
	}
	

	private void IA_State(){
		
		switch(state){
		
			case 0://Idle
					Idle(); //case idle
					break;
			case 1: //case 1 atacar jugador
					attack_player();
					break;
		}
	}
	
	private void Idle(){

		// Real time since startup ignores Time.timeScale, so the timers keep running while the
		// game is paused.
		if( Time.realtimeSinceStartup > (timeLastInterval + timeAttack)){ //time attack in idle
			//init change to attack
			state=1;
			InitAttack();
		}else{
			//idle State
		}
	}
	
	private void attack_player(){
		
		switch(attack){
			
			case 0:	Attack_Feathers(); break;// case 0 plumas
			case 1: Attack_Fire(); break; // case 1 fuego
			case 2: Attack_RushDeep(); break; // case 2 acometida fondo
			case 3: Attack_RushSide(); break; // case 3 acometida lado
		}
	}
	

	//iniciamos el tiempo para el ataque
	private void InitAttack(){
		timeLastInterval = Time.realtimeSinceStartup;
		
	}

	//fin del ataque y hacemos un reset de la iteracion del ataque
	private void EndAttack(){
		if(attack == 3){
			attack=0;
		}else{
			attack ++;
		}
	}
	
	
	// METODOS DE ATAQUE
	
	
	//Metodo de ataque 1 , plumas
	private void Attack_Feathers(){

		if(Time.realtimeSinceStartup > (timeLastInterval + timeEndAttack1)){
			//finish attack
			state=0;
			// attack is increased here and Init resets it to 0 after the fourth attack, so the
			// order is feathers, fire, rush deep, rush side, repeated.
			attack++;
			InitAttack();
		}else{
			Debug.Log("Attack1");
			// Adds to MoveVector every frame; the motor rescales it to ForwardSpeed, so only its
			// direction matters.
			GetComponent<Quetzalcoatl_Motor>().MoveVector += new Vector3(GetComponent<Quetzalcoatl_Motor>().ForwardSpeed, 0.0f,0.0f);
		}
			
	}
	
	//Metodo de ataque 2 , fuego
	private void Attack_Fire(){

		if(Time.realtimeSinceStartup > (timeLastInterval + timeEndAttack2)){
			//finish attack
			state=0;
			attack++;
			InitAttack();
		}else{
			Debug.Log("Attack2");
			transform.LookAt(target);
			
		}
			
	}
	
	
	//Metodo de ataque 3, embestida profunda
	private void Attack_RushDeep(){

		if(Time.realtimeSinceStartup > (timeLastInterval + timeEndAttack3)){
			//finish attack
			state=0;
			attack++;
			InitAttack();
		}else{
			Debug.Log("Attack3");
			transform.LookAt(target);
			
			GetComponent<Quetzalcoatl_Motor>().MoveVector += new Vector3(GetComponent<Quetzalcoatl_Motor>().ForwardSpeed, 0.0f,0.0f);
		}
			
	}
	
	//Metodo de ataque 4, embestida lado
	private void Attack_RushSide(){

		if(Time.realtimeSinceStartup > (timeLastInterval + timeEndAttack4)){
			//finish attack
			Init();
		}else{
			Debug.Log("Attack4");
			
			// Negative local X; the animator counts either sign as moving.
			GetComponent<Quetzalcoatl_Motor>().MoveVector -= new Vector3(GetComponent<Quetzalcoatl_Motor>().ForwardSpeed, 0.0f,0.0f);
		}
		
	}
	
	
	
	
}
