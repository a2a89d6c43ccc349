using UnityEngine;

/// <summary>
/// Moves the player through the controller's CharacterController. UpdateMotor is expected to run
/// once per frame.
/// </summary>
public class Shaman_Motor : MonoBehaviour
{
	/// <summary>
	/// These replace the inspector values of Gravity and JumpSpeed in Awake.
	/// </summary>
	public const float cGravity		= 40.0f;
	public const float cJumpSpeed	= 19f;

	public static Shaman_Motor Instance;

	// Forward speed of the character
	public float ForwardSpeed		= 10.0f;

	// Sliding Speed of the Character
	public float SlideSpeed			= 10.0f;

	// Speed the player will smoothly rotate
	public float rotationSmoothing	= 10.0f;

	// Vertical acceleration applied while falling
	public float Gravity				= 21.0f;

	// Terminal velocity is the max falling velocity the player can gain
	public float TerminalVelocity		= 20.0f;

	// if the character is sliding and the angle between the
	// surface normal and the world up vector is smaller than
	// this value, the character will slide			  
	public float SlideThreshold		= 0.9f;

	//Max allowable slide within slide threshold																	 
	public float MaxControllableSlideMagnitude = 0.4f;

	// The velocity with which the character jumps
	public float JumpSpeed			= 16.0f;
	
	// Max distance to the floor from which the character can still jump
	public float jumpFloorDistance		= 1.5f;
	
	// The direction where the character is watching
	public Vector3 Direction		= Vector3.zero;

	// Slide direction and platform tracking
    private Vector3 slideDirection;
    public  Transform	activePlatform;
    private Vector3	    activeLocalPlatformPoint;
    private Vector3	    activeGlobalPlatformPoint;
    private Quaternion	activeLocalPlatformRotation;
    private Quaternion	activeGlobalPlatformRotation;
    
	// Get MovingPlatform object
	public MoveRiseDeepChild  	movingPlatform;
	public MoveFallPlatform		movingFallPlatform;
	public MoveRiseDeepChild		movingPlatformUpDown;
	public CollisionMoveRiseDeep			movementRiseDeep;
	public MoveRiseDeepChild	movementRiseDeepChild;
	public RotationPlatformBalanceA	movingPlatformBalanceA;
	public RotationPlatformBalanceB	movingPlatformBalanceB;
	public CollisionFallDown 		collisionFallDown;
	public CollisionMoveRiseDeep	collisionMoveRiseDeep;
	public MoveRiseDeepChild		moveRiseDeepChild;

	// Getter and Setter
	public Vector3 MoveVector { get; set;}
	public float VerticalVelocity { get; set;}
	
	// Awake method
	void Awake(){
		Instance = this;
		
		//set the player's initial facing direction
		Direction = transform.TransformDirection(Vector3.forward);
		
		// Any inspector value is overwritten here: Gravity becomes 40 and JumpSpeed becomes 19.
		Gravity = cGravity;
		JumpSpeed = cJumpSpeed;
	}
	
	// Update Motor
	public void UpdateMotor(){
		this.SnapAlignCharacterWithCamera();
		this.ProcessMotion();
	}
	
	// Process the movement and craft a final motion vector that can be passed into the CharacterController.Move function
	void ProcessMotion(){
		//transform MoveVector from local space into world space, we don't want the animations to have to be aligned
		//with the direction the character is facing, as then we would be locked into only being 
		//able to move the direction the animations are facing.
		MoveVector = transform.TransformDirection(MoveVector);
		
		//normalize vector if needed
		if (MoveVector.magnitude > 1)
		  MoveVector = Vector3.Normalize(MoveVector);
	
		// The slide is applied before scaling, so a slide gets multiplied by SlideSpeed instead of
		// ForwardSpeed.
		this.ApplySlide();
		// Scale the move vector with the current movement speed
		MoveVector *= this.MoveSpeed();
		// Maintains the VerticalVelocity in the MoveVector
		MoveVector = new Vector3(MoveVector.x, VerticalVelocity, MoveVector.z);
		
		// Maintains the Gravity
		this.ApplyGravity();
		
		this.PlatformMotion();
		
		// While airborne every platform reference is cleared, so none of them keeps allowing a
		// jump.
		if( ! Shaman_Controller.CharacterController.isGrounded ){
			this.OutOfPlatforms();
		}
	}
	
	// React with Platform
	private void PlatformMotion(){
		if (activePlatform != null) {
            var newGlobalPlatformPoint = activePlatform.TransformPoint (activeLocalPlatformPoint);
            // This is the platform's displacement since last frame, measured at the point where
            // the player stood.
            var moveDistance = (newGlobalPlatformPoint - activeGlobalPlatformPoint);
            if (moveDistance != Vector3.zero){
               Shaman_Controller.CharacterController.Move (moveDistance);
			}

            var newGlobalPlatformRotation = activePlatform.rotation * activeLocalPlatformRotation;
            var rotationDiff = newGlobalPlatformRotation * Quaternion.Inverse (activeGlobalPlatformRotation);

            // Prevent rotation of the local up vector
            rotationDiff = Quaternion.FromToRotation(rotationDiff * transform.up, transform.up) * rotationDiff;
            
            transform.rotation = rotationDiff * transform.rotation;
        }
        // Cleared before Move, because OnControllerColliderHit fires inside Move. Only a platform
        // touched during this move is tracked next frame.
        activePlatform = null;

        // Move
        Shaman_Controller.CharacterController.Move (MoveVector * Time.deltaTime);

        // Update the activeLocalPlatformPoint
        if (activePlatform != null) {
            // Stores where the player now stands relative to the platform, to compare against next
            // frame.
            activeGlobalPlatformPoint = transform.position;
            activeLocalPlatformPoint = activePlatform.InverseTransformPoint (transform.position);
            activeGlobalPlatformRotation = transform.rotation;
            activeLocalPlatformRotation = Quaternion.Inverse(activePlatform.rotation) * transform.rotation;
        }
		
	}
	
	// Apply Gravity
	private void ApplyGravity(){
		// Gravity is added only while faster than -TerminalVelocity, so one step can overshoot it.
		// For example, 40 × 0.02 s drops 0.8 per frame.
		if( MoveVector.y > -TerminalVelocity){
			MoveVector = new Vector3(MoveVector.x, MoveVector.y - Gravity * Time.deltaTime, MoveVector.z);
		}

		if( Shaman_Controller.CharacterController.isGrounded ){
			// When grounded, the downward speed is capped at 1 so the controller stays pressed to
			// the floor without building up fall speed.
			if( MoveVector.y < -1){
				MoveVector = new Vector3(MoveVector.x, -1, MoveVector.z);
			}
		}

	}
	
	// Apply Slide
	private void ApplySlide(){
		// Only grounded frames recompute the slide; in the air slideDirection keeps its last
		// value.
		if( ! Shaman_Controller.CharacterController.isGrounded ){
			return;
		}
		
		slideDirection = Vector3.zero;
		RaycastHit hit;
		// The ray starts 1 unit above the pivot so it does not begin inside the floor.
		if(Physics.Raycast(transform.position + Vector3.up, Vector3.down, out hit)){
			// With 0.9, slopes steeper than about 25.8 degrees slide.
			if(hit.normal.y < SlideThreshold){
				// Points downhill. A normal of (0.5, 0.866, 0) gives (0.5, -0.866, 0), whose
				// magnitude is 1.
				slideDirection = new Vector3(hit.normal.x, -hit.normal.y, hit.normal.z);
			}
		}

		// A weak slide nudges the input. A strong one, 0.4 or more, replaces the input entirely.
		if(slideDirection.magnitude < MaxControllableSlideMagnitude){
			MoveVector += slideDirection;
		}else{
			MoveVector = slideDirection;
		}
	}
	
	// Jump
	public void Jump(){
		RaycastHit hit;
		// Used when the ray hits nothing; 5 is above jumpFloorDistance, so the distance rule then
		// never allows a jump.
		float distance = 5;
		if(Physics.Raycast(Shaman_Controller.Instance.transform.position, -Vector3.up, out hit)){
			distance = hit.distance;
		}
		// Any platform reference lets the player jump even when isGrounded is false, for example
		// on a platform moving away.
		if( Shaman_Controller.CharacterController.isGrounded || distance < jumpFloorDistance || movingPlatform != null || movingFallPlatform != null || movingPlatformUpDown != null || movementRiseDeep != null || movementRiseDeepChild != null || movingPlatformBalanceA != null || movingPlatformBalanceB != null){
			VerticalVelocity = JumpSpeed;
			CoreManager.Audio.Play(Shaman_Controller.Instance.jump, transform, 0.1f);
			// The jump effect is spawned 1 unit below the player's pivot.
			ParticleEmitter psys = Instantiate(Shaman_Controller.Instance.JumpOneShot,new Vector3(transform.position.x,transform.position.y-1,transform.position.z), transform.rotation) as ParticleEmitter;
		}
	}
	
	private void SnapAlignCharacterWithCamera(){
	}
	
	// UpdateMoveSpeed of the player like forwardSpeed, for the platforms and slides
	private float MoveSpeed(){

		float MoveSpeed = 0f;
		
		// Left and Right give the same value; the speed is a magnitude and carries no direction.
		switch (Shaman_Animator.Instance.MoveDirection) {
        case Shaman_Animator.Direction.Stationary:
            MoveSpeed = 0;
            break;
        case Shaman_Animator.Direction.Left:
            MoveSpeed = ForwardSpeed;
            break;
        case Shaman_Animator.Direction.Right:
            MoveSpeed = ForwardSpeed;
            break;
		}
		
		// Any active slide overrides the input speed, including Stationary.
		if( slideDirection.magnitude > 0){
			MoveSpeed = SlideSpeed;
		}

		return MoveSpeed;
	}
	
	// Add MovingPlatform_Shaman Methods
	public void ShamanOnMovingPlatform() 
	{
	}
	
	public void ResetMoveVector(){
		MoveVector = new Vector3(0.0f,0.0f,0.0f);
	}

    // Moving platforms attach
    private void OnControllerColliderHit (ControllerColliderHit hit)
    {	
		// Hits while moving upward never attach a platform.
		if(hit.moveDirection.y > 0.01){
			return;
		}
        // Only attaches when the move is mostly downward and the surface faces almost straight up.
        if(hit.moveDirection.y < -0.9){
	          	// If normal of surface is upwards, the character is fully standing on this collider
	           	if(hit.normal.y > 0.9)
	           		activePlatform = hit.collider.transform;
		}
    }
    
    /// <summary>
    /// Drops every platform and collision reference at once; Jump then relies on isGrounded or
    /// floor distance only.
    /// </summary>
    public void OutOfPlatforms(){
    	movingPlatform = null;
    	movingFallPlatform = null;
		movingPlatformUpDown = null;
		movementRiseDeep = null;
		movementRiseDeepChild = null;
		movingPlatformBalanceA = null;
		movingPlatformBalanceB = null;
		collisionFallDown = null;
		collisionMoveRiseDeep = null;
		moveRiseDeepChild = null;
    }
    
    public void AudioMaskProyection(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.maskProyection, transform, 0.2f);
	}
	
	public void AudioMaskProyectionFire(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.maskProyectionFire, transform, 0.2f);
	}
	
	public void AudioWalkEarth(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.walkEarth, transform, 0.1f);
	}
	
	public void AudioWalkStone(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.walkStone, transform, 0.1f);
	}
	
	public void AudioSnakeAttack(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.snakeAttack, transform, 0.1f);
	}
	
	public void AudioSnakeAttackHook(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.snakeAttackHook, transform, 0.1f);
	}
	
	public void AudioSnakeAttackLoad(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.snakeAttackLoad, transform, 0.1f);
	}
	
	public void AudioDamage(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.damage, transform, 0.1f);
	}
	
	public void AudioDie(){
		CoreManager.Audio.Play(Shaman_Controller.Instance.die, transform, 0.1f);
	}
}
