/*
 * Lights a checkpoint once. The first EffectsOn call spawns the particle and eye objects, plays
 * the checkpoint sound and sets the flag, and from then on Update cycles the material color
 * between colorStart and colorEnd.
 */
using UnityEngine;

public class CheckpointEnter : MonoBehaviour {

    public GameObject CheckpointParticles;
    public GameObject CheckpointSnakeEyes;
    private bool CheckpointActive;

    /// <summary>
    /// These channels are given on a 0–255 scale and divided down to the 0–1 scale Color uses.
    /// </summary>
    public Color colorStart = new Color(255 / 255f, 120 / 255f, 0);
    public Color colorEnd = new Color(216 / 255f, 255 / 255f, 0);
    public float duration = 2.0F;

    void Start() {
        CheckpointActive = false;
    }
    
    void Update() {
        if (CheckpointActive) {
            // t goes 0 to 1 and back over 2 × duration seconds; e.g. duration 2 at Time.time 3
            // gives PingPong 1, so t is 0.5.
            float t = Mathf.PingPong(Time.time, duration) / duration;
            renderer.material.color = Color.Lerp(colorStart , colorEnd, t);
        }
    }

    void EffectsOn() {
        // Later calls do nothing, so the effects spawn only once.
        if (!CheckpointActive) {
            Instantiate(CheckpointParticles, transform.position + new Vector3(0, -1, -2), transform.rotation);
            Instantiate(CheckpointSnakeEyes, transform.position + new Vector3(-0.5f, 1.5f, -0.5f), new Quaternion());
            CheckpointActive = true;
            CoreManager.Audio.Play(CoreManager.Audio.Checkpoint, transform, 1.0f);
        }
    }

}
