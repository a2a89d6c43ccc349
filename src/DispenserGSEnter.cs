/*
 * Hides and restores a totem's fire item on a timer. EffectExplode acts only while the totem is
 * active: it spawns particles, turns off the fire item and its direct children, and marks the
 * totem inactive. Update then counts down the regenerate time read from TotemFuegoBase, and once
 * that passes zero, EffectRespawn turns everything back on and Init rearms the timer.
 */
using UnityEngine;

public class DispenserGSEnter : MonoBehaviour {

	public GameObject TotemParticles;
	public GameObject TotemExplosion;

	private float TimeRespawn;

	private GameObject TotemFireItem;

	private bool DispenserGSActive;

	private float CurrentTime;

	// Use this for initialization
	void Start () {
		
		TotemFireItem = GetComponentInChildren<TotemFireItem>().gameObject;		
		getTimeRespawn();
		Init();
	}

	private void Init(){
		CurrentTime		= TimeRespawn;
		DispenserGSActive 	= true;
	}

	// Update is called once per frame
	void Update () {
		if(!DispenserGSActive){
			CurrentTime -= Time.deltaTime;

			if(CurrentTime < 0){
				EffectRespawn();
				Init();
			}
		}
	}

	private void EffectExplode()
	{

		if(DispenserGSActive)
		{
			Instantiate(TotemParticles, transform.position + new Vector3(0, 1.9628265f, 0), transform.rotation);		
			TotemFireItem.active = false;
			
			foreach (Transform tr in TotemFireItem.transform)
			{ 
			    tr.gameObject.active = false;
			}
			DispenserGSActive = false;
		}
	}

	private void EffectRespawn(){
		Instantiate(TotemExplosion, transform.position, transform.rotation);
		TotemFireItem.active = true;
		
		foreach (Transform tr in TotemFireItem.transform)
		{ 
		    tr.gameObject.active = true;
		}
	}

	private void getTimeRespawn(){
		// This needs a TotemFuegoBase on this same object.
		TimeRespawn		= this.GetComponent<TotemFuegoBase>().regenerateTime;
	}
}
