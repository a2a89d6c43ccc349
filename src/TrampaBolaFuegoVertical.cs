/*
 * Bobs a fireball between its start point and a point height above it. It damages the player on
 * contact and spawns a splash when it touches lava.
 */
using UnityEngine;

public class TrampaBolaFuegoVertical : MonoBehaviour {
	
	public float speed = 3.0f;
	public float height = 0.3f;
	public int damage = 1;
	private Vector3 targetA;
	private Vector3 targetB;
	
	public GameObject SplashVPrefab;

	void Start(){
		// Speed becomes cycles per second: the default of 3 gives 0.09, about one round trip every
		// 11 seconds.
		speed = speed * 0.03f;
		targetA = transform.position;
	}
	
	void Update () {
		targetB = targetA + new Vector3(0, height, 0);
		
		// tempVar swings from 1 to 0 and back, so the position blends from targetA to targetB and
		// back.
		float tempVar = Mathf.Cos(Time.time * speed * 2 * Mathf.PI) * 0.5f + 0.5f;
		transform.position =  targetA * tempVar + targetB * (1.0f - tempVar);
	}

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")){
			other.SendMessage("ApplyDamage", damage);
		}
		if(other.CompareTag("lava")){
			Transform rotation = transform;
			rotation.rotation = Quaternion.Euler(90,180,0);
			Instantiate(SplashVPrefab, transform.position, rotation.rotation);
		}
	}
}
