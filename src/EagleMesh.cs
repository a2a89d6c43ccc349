/*
 * Plays the eagle's hit flash and death fade on the body and feather renderers through a per-frame
 * state machine. setActionDamage or setActionDie picks the effect and enters START. The next
 * Update moves to WAIT, which strips the textures and either tints both meshes red or switches the
 * body to a cutout shader. WAIT counts down, fading alpha during a death, and FINISH then restores
 * textures and colours after damage or leaves the dead eagle faded. FINISH returns to UNSET, which
 * does nothing. setMeshVisible only toggles the renderers.
 */
using UnityEngine;

public class EagleMesh : MonoBehaviour {

	public SkinnedMeshRenderer mesh_body;
	public SkinnedMeshRenderer mesh_feathers;
	
	public enum MeshStates { UNSET, START, WAIT, FINISH };
	public enum MeshAction { DAMAGE, DIE };
	
	public MeshStates state;
	public MeshAction meshAction;
	
	/// <summary>
	/// Flash and fade durations in seconds, which setWaitState loads into currentTime.
	/// </summary>
	private float damage_time = 0.5f;
	private float die_time = 2.0f;
	
	public float currentTime;
	
	/// <summary>
	/// Original tints captured in Start. They restore the colours after a flash and serve as the
	/// base colour during the fade.
	/// </summary>
	private float origRed_body;
	private float origGreen_body;
	private float origBlue_body;
	
	private float origRed_feathers;
	private float origGreen_feathers;
	private float origBlue_feathers;
	
	public float alpha;
	
	public Texture texture_body;
	public Texture texture_feathers;
	
	private Shader sh_diffuse;
	private Shader sh_transDiffuse;
	private Shader sh_transVertex;
	
	/// <summary>
	/// The body starts with opaque Diffuse, while the feathers use a cutout shader from the start.
	/// </summary>
	void Awake(){
		sh_diffuse = Shader.Find("Diffuse");
		sh_transDiffuse = Shader.Find("Transparent/Cutout/Diffuse");
		sh_transVertex = Shader.Find("Transparent/VertexLitCutOff");
		mesh_body.material.shader = sh_diffuse;
		mesh_feathers.material.shader = sh_transVertex;
	}
	
	/// <summary>
	/// Colours are read after Awake has set the shaders, and the machine starts idle in UNSET.
	/// </summary>
	void Start () {
		origBlue_body = mesh_body.material.color.b;
		origGreen_body = mesh_body.material.color.g;
		origRed_body = mesh_body.material.color.r;
		
		origBlue_feathers = mesh_feathers.material.color.b;
		origGreen_feathers = mesh_feathers.material.color.g;
		origRed_feathers = mesh_feathers.material.color.r;
	
		setUnsetState();
	}
	
	void Update () {
		switch (state) {
		case MeshStates.UNSET:
			UnsetBehaviour();
			break;
		case MeshStates.START:
			StartBehaviour();
			break;
		case MeshStates.WAIT:
			WaitBehaviour();
			break;
		case MeshStates.FINISH:
			FinishBehaviour();
			break;
		}
	}
	
	public void setUnsetState(){
		state = MeshStates.UNSET;
	}
	
	public void setStartState(){
		state = MeshStates.START;
	}
	
	public void setWaitState(){
		state = MeshStates.WAIT;
		// A hit during the flash finds the textures already removed, so only a texture still
		// shown is kept as the original.
		if (mesh_body.material.mainTexture != null) texture_body = mesh_body.material.mainTexture;
		if (mesh_feathers.material.mainTexture != null) texture_feathers = mesh_feathers.material.mainTexture;
		mesh_body.material.mainTexture = null;
		mesh_feathers.material.mainTexture = null;
	
		switch (meshAction) {
		case MeshAction.DAMAGE:
			currentTime = damage_time;
			mesh_body.material.color = new Color(1,0,0,1);
			mesh_feathers.material.color = new Color(1,0,0,1);
			break;
		case MeshAction.DIE:
			mesh_body.material.shader = sh_transDiffuse;
			currentTime = die_time;
			break;
		}
	}
	
	public void setFinishState(){
		state = MeshStates.FINISH;
	}
	
	public void UnsetBehaviour(){
	}
	
	public void StartBehaviour(){
		setWaitState();
	}
	
	public void WaitBehaviour(){
		currentTime -= Time.deltaTime;
		switch (meshAction) {
		case MeshAction.DAMAGE:
			break;
		case MeshAction.DIE:
			// Alpha falls linearly with the remaining time: with die_time 2 and 0.5s left, alpha
			// is 0.25.
			alpha = currentTime / die_time;
			mesh_body.material.color = new Color(origRed_body, origGreen_body, origBlue_body, alpha);
			mesh_feathers.material.color = new Color(origRed_feathers, origGreen_feathers, origBlue_feathers, alpha);
			break;
		}
		
		// FINISH runs on the frame after the countdown passes zero.
		if (currentTime < 0.0f) {
			setFinishState();
		}
	}
	
	public void FinishBehaviour(){
		switch (meshAction) {
		case MeshAction.DAMAGE:
			// Damage only: puts back the textures saved in setWaitState and the original colours
			// at full alpha.
			mesh_body.material.mainTexture = texture_body;
			mesh_feathers.material.mainTexture = texture_feathers;
			mesh_body.material.color = new Color(origRed_body, origGreen_body, origBlue_body, 1);
			mesh_feathers.material.color = new Color(origRed_feathers, origGreen_feathers, origBlue_feathers, 1);
			break;
		case MeshAction.DIE:
			break;
		}
		setUnsetState();
	}
	
	public void setActionDamage(){
		meshAction = MeshAction.DAMAGE;
		setStartState();
	}
	
	public void setActionDie(){
		meshAction = MeshAction.DIE;
		setStartState();
	}

	public void setMeshVisible(bool meshActive){
		if (meshActive) {
			mesh_body.enabled = true;
			mesh_feathers.enabled = true;
		} else {
			mesh_body.enabled = false;
			mesh_feathers.enabled = false;
		}
	}
}
