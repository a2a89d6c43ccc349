using UnityEngine;

/// <summary>
/// One puzzle piece. It remembers its assembled pose, animates to a scattered pose, and reports
/// selection to GamePuzzle.
/// </summary>
public class PositionPuzzle : MonoBehaviour {
	float o_positionx, o_positiony, o_positionz;
	float o_rotationx, o_rotationy, o_rotationz;
	float r_positionx, r_positiony, r_rotationx, r_rotationy;
	
	bool animated, animatedT, animatedTX, animatedTY, animatedR, animatedRX, animatedRY;
	bool placed;
	int identify;
	
	// Use this for initialization
	void Start () {
		Init ();
	}
	
	public void Init(){
		//Puzzle pieces left in the rotation Z-axis so that 
		//is easy to manipulate and find the correct place
		transform.rotation = Quaternion.Euler (0,0,0);
		// Rotation is zeroed just before capture, so the stored original rotation is always
		// (0,0,0).
		getOriginalTransform();
		animated = true;
		animatedTX = true;
		animatedTY = true;
		animatedT = true;
		animatedRX = true;
		animatedRY = true;
		animatedR = true;
		placed = false;
	}
	
	// Update is called once per frame
	void Update () {
		// animated stays true until both translation and rotation finish. Selection triggers are
		// ignored until then.
		if(!animatedT && !animatedR){
			animated = false;
		}
	}
	
	//Get the position and rotation where the piece fits in the assembled puzzle
	public void getOriginalTransform(){
		o_positionx = transform.position.x;
		o_positiony = transform.position.y;
		o_positionz = transform.position.z;
		
		o_rotationx = transform.eulerAngles.x;
		o_rotationy = transform.eulerAngles.y;
		o_rotationz = transform.eulerAngles.z;
	}
	
	/// <summary>
	/// Each angle falls in 0 to 360, since Random.value spans 0 to 1.
	/// </summary>
	public void RandomRotationPiece(){
		//Select a random position, for rotate the penultimate step of the puzzle
		r_rotationx = Random.value * 360;
		r_rotationy = Random.value * 360;
	}
	
	//Restore to the original assembly of the puzzle
	public void setOriginal(){
		transform.position = new Vector3(o_positionx, o_positiony, o_positionz);
		transform.rotation = Quaternion.Euler(o_rotationx, o_rotationy, o_rotationz);
	}
	
	//translate the piece to its scattered position
	public void TranslateToRandom(){
		float velocidad = 0.1f;
		// Within exact of the target, the axis snaps and stops. Example: target x 5 and current
		// 5.8 snaps to 5, while current 7 steps 0.1 toward it.
		float exact = 1.0f;
		//--------------------
		if(animatedTX){
			if(transform.position.x > r_positionx){
				if((r_positionx + exact) > transform.position.x){
					transform.position = new Vector3(r_positionx, transform.position.y, transform.position.z);	
					animatedTX = false;
				}else{
					// Translate moves along local axes while the test reads world x. These agree
					// only while the piece is unrotated, which holds because rotation waits for
					// translation.
					transform.Translate(-Vector3.right * velocidad);
				}
				
			}else if(transform.position.x < r_positionx){
				if((r_positionx - exact) < transform.position.x){
					transform.position = new Vector3(r_positionx, transform.position.y, transform.position.z);	
					animatedTX = false;
				}else{
					transform.Translate(Vector3.right * velocidad);
				}
			}else{
				// The axis is already on target, so it is marked done.
				transform.position = new Vector3(r_positionx, transform.position.y, transform.position.z);			
				animatedTX = false;
			}
		}
		
		if(animatedTY){
			//--------------------
			//Calculate axis and movement y axis
			if(transform.position.y > r_positiony){
				if((r_positiony + exact) > transform.position.y){
					transform.position = new Vector3(transform.position.x, r_positiony, transform.position.z);	
					animatedTY = false;
				}else{
					transform.Translate(-Vector3.up * velocidad);
				}
				
			}else if(transform.position.y < r_positiony){
				if((r_positiony - exact) < transform.position.y){
					transform.position = new Vector3(transform.position.x, r_positiony, transform.position.z);	
					animatedTY = false;
				}else{
					transform.Translate(Vector3.up * velocidad);
				}
			}else{
				transform.position = new Vector3(transform.position.x, r_positiony, transform.position.z);			
				animatedTY = false;
			}
			//--------------------
		}
		
		//Stop the translation
		if(!animatedTX && !animatedTY){
			animatedT = false;
		}
	}
	
	//Rotate the puzzle in that no errorOmatic circumstances
	public void RotateToRandom(){
		float velocidad = 0.05f;
		//--------------------
		
		//Move means the puzzle is reclined or rotated to compare with 
		//the puzzle position where it should be and correct
		if(!animatedT){
			float Actual = transform.eulerAngles.x; //get current
			float Actual2 = transform.eulerAngles.y; //get current
			
			if(animatedRX){
				// eulerAngles read back in 0 to 360. The piece steps by velocidad each frame until
				// the angle reaches the target, then snaps to it exactly.
				if(Actual < r_rotationx){
					transform.RotateAround(new Vector3(1, 0, 0), velocidad);
				}else{
					transform.rotation = Quaternion.Euler(r_rotationx, transform.eulerAngles.y, transform.eulerAngles.z);
					animatedRX = false;
				}
			}
			
			if(animatedRY){
				if(Actual2 < r_rotationy){
					transform.RotateAround(new Vector3(0, 1, 0), velocidad);
				}else{
					transform.rotation = Quaternion.Euler(transform.eulerAngles.x, r_rotationy, transform.eulerAngles.z);
					animatedRY = false;
				}
			}
			
		}
		
		//Stop the translation
		if(!animatedRX && !animatedRY){
			animatedR = false;
		}
		//--------------------
	}
	
	public float getO_PositionX(){
		return o_positionx;
	}
	
	public float getO_PositionY(){
		return o_positiony;
	}
	
	public float getO_PositionZ(){
		return o_positionz;
	}
	
	public float getO_RotationX(){
		return o_rotationx;
	}
	
	public float getO_RotationY(){
		return o_rotationy;
	}
	
	public float getO_RotationZ(){
		return o_rotationz;
	}
	
	public float getR_PositionX(){
		return r_positionx;
	}
	
	public float getR_PositionY(){
		return r_positiony;
	}
	
	public float getR_RotationX(){
		return r_rotationx;
	}
	
	public float getR_RotationY(){
		return r_rotationy;
	}
	
	public void setPositionRandom(){
		// Only x and y are scattered; z stays as it is.
		transform.position = new Vector3(r_positionx, r_positiony, transform.position.z);
		animatedT = false;
	}
	
	public void setRotationRandom(){
		transform.rotation = Quaternion.Euler(r_rotationx, r_rotationy, transform.eulerAngles.z);
		animatedR = false;
	}
	
	public void setRPosition(float positionX, float positionY){
		r_positionx = positionX;
		r_positiony = positionY;
	}
	
	//ID to identify the puzzle
	public void setIdentify(int id){
		identify = id;
	}
	
	public int getIdentify(){
		return identify;
	}
	
	//If you find yourself true in the position puzzle
	public void setPlacedOn(){
		placed = true;
		// Requires a PointPiece on this object or a child.
		GetComponentInChildren<PointPiece>().EffectOn();
	}
	
	public bool getAnimatedPiece(){
		return animated;
	}
	
	//If the select interacts with the puzzle
	void OnTriggerEnter(Collider OtherObject) {
		// A placed piece reports 0/false instead of its own id, so it cannot be picked again.
		if(OtherObject.name == "Selection" && !animated){
			if(!placed){
				GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().SetPiece(identify, true);
			}else{
				GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().SetPiece(0 , false);
			}
		}
	}
	
	//If the select is out the puzzle
	void OnTriggerExit(Collider OtherObject) {
		if(OtherObject.name == "Selection" && !animated){
			GameObject.Find("CalendarioAzteca").GetComponent<GamePuzzle>().SetPiece(identify, false);
		}
	}
}
