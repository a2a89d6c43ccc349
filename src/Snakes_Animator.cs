/*
 * Drives the snake model's animations and visibility from the snake state held by
 * Shaman_Controller. Update_Animation copies that state and then acts on it: LOAD shows all child
 * skinned meshes and plays the load clip, UNLOAD queues unload and then stop, and IDLE queues a
 * cross-fade to idle. While the state is idle and the visible flag is set, Update counts
 * currentTime down and hides the meshes once it drops below zero. Awake caches the renderers
 * before Start hides them, so setValuesTo depends on Awake having run.
 */
using UnityEngine;

public class Snakes_Animator : MonoBehaviour {

  /// <summary>
  /// Local aliases of the controller's SnakeStates values, used as the case labels in
  /// ProcessCurrentState.
  /// </summary>
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_READY_STATE     = Shaman_Controller.SnakeStates.SNAKE_READY;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_IDLE_STATE      = Shaman_Controller.SnakeStates.SNAKE_IDLE;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_HOOK_STATE      = Shaman_Controller.SnakeStates.SNAKE_HOOK;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_LOAD_STATE      = Shaman_Controller.SnakeStates.SNAKE_LOAD;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_LOADED_STATE    = Shaman_Controller.SnakeStates.SNAKE_LOADED;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_CREEPER_STATE   = Shaman_Controller.SnakeStates.SNAKE_CREEPER;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_UNLOAD_STATE    = Shaman_Controller.SnakeStates.SNAKE_UNLOAD;
  const Shaman_Controller.SnakeStates SHAMAN_SNAKE_DISABLE_STATE   = Shaman_Controller.SnakeStates.SNAKE_DISABLE;
    
  public Shaman_Controller.SnakeStates snakeState;
	
  public static Snakes_Animator Instance;
  
  /// <summary>
  /// Cached in Awake; setValuesTo toggles every entry to show or hide the whole snake at once.
  /// </summary>
  private SkinnedMeshRenderer[] skinnedMeshsRenderers;
  /// <summary>
  /// Set true only in the READY state and cleared when the idle countdown expires; the countdown in
  /// Update runs only while it is true.
  /// </summary>
  private bool snakeVisible;
  
  /// <summary>
  /// Seconds left before hiding; reset to the load clip length on every call that sees LOAD, and
  /// decreased each frame while idle and visible.
  /// </summary>
  public float currentTime;
  

	// Awake method
	void Awake(){
		Instance = this;
		skinnedMeshsRenderers = GetComponentsInChildren<SkinnedMeshRenderer>();
	}
	
	// Use this for initialization
	void Start () {
		// Animations
		this.animation["load"].wrapMode = WrapMode.Once;
		// WrapMode.Once makes each of these clips stop after a single pass instead of looping.
		this.animation["unload"].wrapMode = WrapMode.Once;
		this.animation["stop"].wrapMode = WrapMode.Once;
		
		// Layer 1 gives load, unload and stop priority over layer-0 clips such as idle while they
		// play.
		this.animation["load"].layer		= 1;
        this.animation["unload"].layer		= 1;
		this.animation["stop"].layer		= 1;
		

		// Stops any automatic playback and hides the meshes, so the snake starts invisible.
		this.animation.Stop();
		setValuesTo(false);
	}
	
	// Update is called once per frame
	void Update () {
		// HOOK reset visible
		if(snakeState == SHAMAN_SNAKE_IDLE_STATE && snakeVisible){
			currentTime -= Time.deltaTime;
			// Example: currentTime 0.4 after a 0.5 s frame becomes -0.1, so the meshes are hidden
			// and the flag is cleared.
			if(currentTime < 0.0f){
				setValuesTo(false);
				snakeVisible = false;
			}
		}
	}

  	// Update all animations
  	public void Update_Animation(){
		// Determine and process Current State
		this.DetermineCurrentState();
		// The state is pulled from Shaman_Controller first, so each call processes the current
		// controller state.
		this.ProcessCurrentState();
	}
	
	// Determine Current State
	public void DetermineCurrentState(){
	
	    snakeState = Shaman_Controller.Instance.snakeState;
    }
    
    // Process current state
    public void ProcessCurrentState(){
    	switch (snakeState) {
	        case SHAMAN_SNAKE_READY_STATE:
	        	snakeVisible=true;
        	break;
        case SHAMAN_SNAKE_IDLE_STATE:
        	Idle();
	        break;
        case SHAMAN_SNAKE_LOAD_STATE:
	        	currentTime = this.animation["load"].length;
	        	setValuesTo(true);
        		this.SnakeLoad();
        	break;
        case SHAMAN_SNAKE_LOADED_STATE:
        	break;
        case SHAMAN_SNAKE_UNLOAD_STATE:
       		SnakeUnload();        	
        	break;
        case SHAMAN_SNAKE_DISABLE_STATE:
       	SnakeDisable();
        	break;
		}
    }
    
    // Idle
	public void Idle(){
			// The queued cross-fade waits for the other playing clips to finish instead of cutting
			// them off.
			this.animation.CrossFadeQueued("idle");
	}
	
	// SnakeLoad
	public void SnakeLoad(){
			this.animation.Play("load");
	}
	
	// SnakeUnload
	public void SnakeUnload(){
			// Both clips are queued, so stop begins only after unload has finished.
			this.animation.PlayQueued("unload");
			this.animation.PlayQueued("stop");
	}
	
	// SnakeDisable
	public void SnakeDisable(){
	}
	
	/// <summary>
	/// Enables or disables every cached skinned renderer, hiding the snake without deactivating its
	/// GameObject.
	/// </summary>
	private void setValuesTo(bool value){
		foreach (SkinnedMeshRenderer s in skinnedMeshsRenderers) {
			s.enabled = value;
		}
	}
}
