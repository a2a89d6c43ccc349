/*
 * Plays one-shot and looping sounds by spawning a temporary GameObject that carries its own
 * AudioSource, either attached to a moving emitter Transform or left at a fixed world point. The
 * public clip fields hold the sounds that callers pass back into Play. The shorter overloads fill
 * in a volume and pitch of 1.0 and forward to the four-argument versions. Each overload returns
 * the new source, so the caller can still adjust or stop it before the object is destroyed.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public AudioClip TrampaSello;
	public AudioClip TrampaGargolaThrow;
	public AudioClip TrampaGargolaHit;
	public AudioClip BlockTrap;
	public AudioClip TDHurt;
	public AudioClip TDAttack;
	public AudioClip TDDead;
	public AudioClip TDLanza;
	public AudioClip JSThrow;
    public AudioClip JSHurt;
    public AudioClip JSDead;
    public AudioClip JSHit;
	public AudioClip EagleHurt;
	public AudioClip EagleDead;
    public AudioClip Checkpoint;
    public AudioClip FireTotem;
    public AudioClip Puzzle;
    public AudioClip LifeUp;
    public AudioClip CameraShakeSound;
    
	public AudioClip GSActivator;
	public AudioClip GSWalk;
	public AudioClip GSHit;
	public AudioClip WallBreak;
	public AudioClip QHurt;
	public AudioClip QRushX;
	public AudioClip QRushZ;
	public AudioClip QFire;
	public AudioClip QFeathers;
    public AudioClip MaskPowerHit;
    public AudioClip MaskFireHit;
    public AudioClip brokePlatform;
    public AudioClip brokePlatformCuspide;
    public AudioClip introQEclipseEffect;
    public AudioClip introQRaysEffect;
    public AudioClip introQEnableQ;
    public AudioClip introQExplosionPyramid;
    public AudioClip introQQuakePyramid;

    public AudioClip endQDie;
    public AudioClip endQDisableEclipse;

	public AudioSource Play(AudioClip clip, Transform emitter){
		return Play(clip, emitter, 1.0f,1.0f);
	}
	
	public AudioSource Play(AudioClip clip, Transform emitter, float volume){
		return Play(clip, emitter, volume,1.0f);
	}
	
	public AudioSource Play(AudioClip clip, Transform emitter, float volume, float pitch) {
        // Create an empty game object
		GameObject gameObject = new GameObject("Audio: " + clip.name);
		// The object is placed at the emitter and then parented to it, so the sound follows the
		// emitter as it moves and is destroyed along with it.
		gameObject.transform.position = emitter.position;
        gameObject.transform.parent = emitter;
        var source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        // Destroys the object clip.length seconds later, so a 2 s clip frees its object after 2 s;
        // pitch plays no part in this delay.
        Destroy(gameObject, clip.length);
        return source;
    }

    public AudioSource Play(AudioClip clip, Transform emitter, float volume, float pitch, bool loop, float loopTime)
    {
        // Create an empty game object
        GameObject gameObject = new GameObject("Audio: " + clip.name);
        gameObject.transform.position = emitter.position;
        gameObject.transform.parent = emitter;
        var source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        // The source repeats whatever is passed as loop; that flag only decides whether a timed
        // Destroy is scheduled.
        source.loop = true;
        source.Play();
		// With loop false and loopTime 3, the clip repeats until the object is destroyed at 3 s;
		// with loop true nothing here ends it, so the caller owns the returned source and its
		// GameObject.
		if(!loop){
        	Destroy(gameObject, loopTime);
        }
		return source;
    }
	
	public AudioSource Play(AudioClip clip, Vector3 point){
		return Play(clip, point, 1.0f,1.0f);
	}
	
	public AudioSource Play(AudioClip clip, Vector3 point, float volume){
		return Play(clip, point, volume,1.0f);
	}
	
	/// <summary>
	/// No parent is set here, so the sound stays at the given world point even if whatever
	/// triggered it moves away.
	/// </summary>
	public AudioSource Play(AudioClip clip, Vector3 point, float volume, float pitch) {
        // Create an empty game object
        GameObject gameObject = new GameObject("Audio: " + clip.name);
        gameObject.transform.position = point;
        var source = gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.Play();
        Destroy(gameObject, clip.length);
        return source;
    }
}
