/*
 * At start, cross-fades the Animation component to the clip matching the pose chosen in the
 * inspector: intro, gameover or idle.
 */
using UnityEngine;

public class Shaman_Cinematics : MonoBehaviour {
	
	/// <summary>
	/// Defaults to INTRO, the first enum value, when left unset.
	/// </summary>
	public ShamanCinematics Shaman_pose;
	
	public enum ShamanCinematics {INTRO, GAMEOVER, IDLE};
	
	// Use this for initialization
	void Start () {
	
		switch (Shaman_pose) {
		case ShamanCinematics.GAMEOVER:
			this.animation.CrossFade("gameover");
			break;
		case ShamanCinematics.INTRO:
			this.animation.CrossFade("intro");
			break;
		case ShamanCinematics.IDLE:
			this.animation.CrossFade("idle");
			break;
		}
		
	}
	
}
