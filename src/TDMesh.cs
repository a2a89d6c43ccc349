/*
 * Plays hit and death effects on four skinned mesh parts. setActionDamage or setActionDie picks an
 * action and sets START, and the next Update moves to WAIT. Entering WAIT starts a timer and
 * either tints the parts for damage or switches three of them to a cutout shader for death. WAIT
 * counts down and fades alpha during death. FINISH restores the recorded colors after damage, and
 * both actions then return to UNSET, where Update does nothing.
 */
using UnityEngine;

public class TDMesh : MonoBehaviour {
   public enum MeshStates {UNSET, START, WAIT, FINISH}
   public enum MeshAction {DAMAGE, DIE}
   public MeshStates state;
   public MeshAction meshAction;
   public SkinnedMeshRenderer mesh_body, mesh_feathers, mesh_shield, mesh_lanza;

   public float currentTime;
   /// <summary>
   /// Timer lengths in seconds for the damage tint and the death fade.
   /// </summary>
   private float damage_time = 0.5f;
   private float die_time = 3f;
   /// <summary>
   /// Colors recorded in Start. The death fade and the damage restore rebuild colors from these, so
   /// color changes made after Start are overwritten.
   /// </summary>
   private float origRed_body;
   private float origGreen_body;
   private float origBlue_body;
   private float origRed_feathers;
   private float origGreen_feathers;
   private float origBlue_feathers;
   private float origRed_shield;
   private float origGreen_shield;
   private float origBlue_shield;
   private float origRed_lanza;
   private float origGreen_lanza;
   private float origBlue_lanza;
   public float alpha;
   public Texture texture_body;
   public Texture texture_feathers;
   public Texture texture_shield;
   public Texture texture_lanza;
   private Shader sh_diffuse;
   private Shader sh_transDiffuse;
   private Shader sh_transVertex;

   /// <summary>
   /// Awake runs before Start, so the colors Start records are read after these shader assignments.
   /// </summary>
   void Awake() {
      sh_diffuse = Shader.Find("Diffuse");
      sh_transDiffuse = Shader.Find("Transparent/Cutout/Diffuse");
      sh_transVertex = Shader.Find("Transparent/VertexLitCutOff");
      mesh_body.material.shader = sh_diffuse;
      mesh_feathers.material.shader = sh_transVertex;
      mesh_shield.material.shader = sh_diffuse;
      mesh_lanza.material.shader = sh_diffuse;
    }
   void Start () {
      origBlue_body = mesh_body.material.color.b;
      origGreen_body = mesh_body.material.color.g;
      origRed_body = mesh_body.material.color.r;
      origBlue_feathers = mesh_feathers.material.color.b;
      origGreen_feathers = mesh_feathers.material.color.g;
      origRed_feathers = mesh_feathers.material.color.r;
      origBlue_shield = mesh_shield.material.color.b;
      origGreen_shield = mesh_shield.material.color.g;
      origRed_shield = mesh_shield.material.color.r;
      origBlue_lanza = mesh_lanza.material.color.b;
      origGreen_lanza = mesh_lanza.material.color.g;
      origRed_lanza = mesh_lanza.material.color.r;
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

   public void setUnsetState() {
      state = MeshStates.UNSET;
   }

   public void setStartState() {
      state = MeshStates.START;
   }

   /// <summary>
   /// Calling an action again during WAIT passes through START once more and restarts the timer, so
   /// a new hit extends the tint.
   /// </summary>
   public void setWaitState() {
      state = MeshStates.WAIT;
      texture_body = mesh_body.material.mainTexture;
      texture_feathers = mesh_feathers.material.mainTexture;
      texture_shield = mesh_shield.material.mainTexture;
      texture_lanza = mesh_lanza.material.mainTexture;
      switch (meshAction) {
         case MeshAction.DAMAGE:
            currentTime = damage_time;
            // Red stays at 1 while green and blue are halved, with alpha 1.
            mesh_body.material.color = new Color(1,0.5f,0.5f,1);
            mesh_feathers.material.color = new Color(1,0.5f,0.5f,1);
            mesh_shield.material.color = new Color(1,0.5f,0.5f,1);
            mesh_lanza.material.color = new Color(1,0.5f,0.5f,1);
            break;
         case MeshAction.DIE:
            // The feathers keep the shader set in Awake; only the other three parts switch to the
            // cutout shader.
            mesh_body.material.shader = sh_transDiffuse;
            mesh_shield.material.shader = sh_transDiffuse;
            mesh_lanza.material.shader = sh_transDiffuse;            
            currentTime = die_time;
            break;
      }
   }

   public void setFinishState() {
      state = MeshStates.FINISH;
   }

   public void UnsetBehaviour() {
   }

   public void StartBehaviour() {
      setWaitState();
   }

   public void WaitBehaviour() {
      currentTime -= Time.deltaTime;
      switch (meshAction) {
         case MeshAction.DAMAGE:
            break;
         case MeshAction.DIE:
            // alpha falls from 1 toward 0 over die_time; e.g. 1.5 seconds left of 3 gives 0.5.
            alpha = (float)(currentTime / die_time);
            mesh_body.material.color = new Color(origRed_body, origGreen_body, origBlue_body, alpha);
            mesh_feathers.material.color = new Color(origRed_feathers, origGreen_feathers, origBlue_feathers, alpha);
            mesh_shield.material.color = new Color(origRed_shield, origGreen_shield, origBlue_shield, alpha);
            mesh_lanza.material.color = new Color(origRed_lanza, origGreen_lanza, origBlue_lanza, alpha);
            break;
      }
      // The colors are set before this check, so on the last WAIT frame alpha can sit slightly
      // below 0.
      if (currentTime<0)
		   setFinishState();
   }

   public void FinishBehaviour() {
      switch (meshAction) {
         case MeshAction.DAMAGE:
            mesh_body.material.color = new Color(origRed_body, origGreen_body, origBlue_body, 1);
            mesh_feathers.material.color = new Color(origRed_feathers, origGreen_feathers, origBlue_feathers, 1);
            mesh_shield.material.color = new Color(origRed_shield, origGreen_shield, origBlue_shield, 1);
            mesh_lanza.material.color = new Color(origRed_lanza, origGreen_lanza, origBlue_lanza, 1);
            break;
         case MeshAction.DIE:
            // After a death the parts keep their faded alpha and cutout shaders.
            break;
      }      
      setUnsetState();
   }

   public void setActionDamage() {
      meshAction = MeshAction.DAMAGE;
      setStartState();
   }

   public void setActionDie() {
      meshAction = MeshAction.DIE;
      setStartState();
   }

   /// <summary>
   /// Enables or disables all four renderers together.
   /// </summary>
   public void setMeshVisible(bool meshActive) {
      if (meshActive) {
         mesh_body.enabled = true;
         mesh_feathers.enabled = true;
         mesh_shield.enabled = true;
         mesh_lanza.enabled = true;
      }
      else {
         mesh_body.enabled = false;
         mesh_feathers.enabled = false;
         mesh_shield.enabled = false;
         mesh_lanza.enabled = false;
      }
   }
}
