/*
 * Moves an object along x from its start toward endPositionX, then snaps it back to the start and
 * repeats, after a one-time wait of waitSeconds. While it moves it rises before positionRiseX and
 * sinks past positionDeepX. Between those two points it drifts toward endPositionY and stops once
 * it reaches it. Start fixes both directions by comparing the start position with the end
 * positions.
 */
using UnityEngine;

public class MoveRiseDeepChild : MonoBehaviour {

	private float initPositionX;
	private float initPositionY;
	private bool desplacementPositiveX;
	private bool desplacementPositiveY;
	public enum DesplacementY{down = -1, none = 0, up = 1};
	private DesplacementY desplacementY;
	public float desplacementVariationX = 1.5f;
	public float desplacementVariationY = 1.5f;
	public float riseVariationY = 3.0f;
	public float deepVariationY = 3.0f;
	public float endPositionX;
	public float endPositionY;
	public float positionRiseX;
	public float positionDeepX;
	private bool rise;
	private bool deep;
	private float currentTime;
	public float waitSeconds;

	public void Start(){
		initPositionX = transform.position.x;
		initPositionY = transform.position.y;

		// Equal start and end x counts as moving toward -x, so the object reaches endPositionX on
		// its first step and is sent back to the start every frame.
		if(initPositionX < endPositionX){
			desplacementPositiveX = true;	
		}else{
			desplacementPositiveX = false;	
		}

		if(initPositionY < endPositionY){
			desplacementY = DesplacementY.up;
		}else if(initPositionY > endPositionY){
			desplacementY = DesplacementY.down;	
		}else{
			desplacementY = DesplacementY.none;	
		}

		currentTime = waitSeconds;
	}

	void Update () {

		// The countdown is never reset, so the wait applies only once and currentTime keeps
		// falling afterwards.
		currentTime -= Time.deltaTime;

		if(currentTime < 0.0f)
		{
			if(desplacementPositiveX)
			{
				// The rise and sink zones are chosen from the x position before this frame's step.
				if(transform.position.x < positionRiseX){
					rise = true;
					deep = false;
				}else if(transform.position.x > positionDeepX){
					rise = false;
					deep = true;
				}else{
					rise = false;
					deep = false;
				}

				// For example, moving from x 0 to endPositionX 10 at the default 1.5 units per
				// second, one pass takes about 6.7 seconds.
				transform.position += new Vector3(desplacementVariationX * Time.deltaTime, 0.0f,0.0f);

				if(transform.position.x >= endPositionX){					
					ResPawn();
				}
			}else{
				if(transform.position.x > positionRiseX){
					rise = true;
					deep = false;
				}else if(transform.position.x < positionDeepX){
					rise = false;
					deep = true;
				}else{
					rise = false;
					deep = false;
				}

				transform.position += new Vector3(-desplacementVariationX * Time.deltaTime, 0.0f,0.0f);
				
				if(transform.position.x <= endPositionX){					
					ResPawn();
				}
			}
			
			// Rising or sinking replaces the drift toward endPositionY for that frame.
			if(rise)
			{
				transform.position += new Vector3(0, riseVariationY * Time.deltaTime, 0);
			}else if(deep){
				transform.position += new Vector3(0, -deepVariationY * Time.deltaTime, 0);
			}else{
				switch(desplacementY){
					
				case DesplacementY.up:	
					if(transform.position.y < endPositionY){
						transform.position += new Vector3(0, desplacementVariationY * Time.deltaTime, 0);
					}
					break;
					
				case DesplacementY.down:
					if(transform.position.y > endPositionY){
						transform.position += new Vector3(0, -desplacementVariationY * Time.deltaTime, 0);
					}
					break;
					
				case DesplacementY.none:	
					break;
				}
			}
		}
	}
	
	private void ResPawn()
	{
		// Restores both the start x and the start y but keeps the current z.
		transform.position = new Vector3(initPositionX, initPositionY, transform.position.z);
	}
}
