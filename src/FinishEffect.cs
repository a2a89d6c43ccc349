using UnityEngine;

/// <summary>
/// The effect of a solved calendar: set to start, its particles play for duration seconds, then it
/// reports finished.
/// </summary>
public class FinishEffect : MonoBehaviour {

	public enum EffectState { start, finished };

	public EffectState state = EffectState.finished;
	public float duration = 3.0f;
	private float currentTime;
	private bool playing;

	void Update () {
		if (state == EffectState.start && !playing) {
			playing = true;
			currentTime = duration;
			setEmit(true);
		}
		if (playing) {
			currentTime -= Time.deltaTime;
			if (currentTime < 0) {
				playing = false;
				setEmit(false);
				state = EffectState.finished;
			}
		}
	}

	private void setEmit(bool emit) {
		foreach (ParticleEmitter particles in GetComponentsInChildren<ParticleEmitter>())
			particles.emit = emit;
	}
}
