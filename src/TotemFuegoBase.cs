/*
 * Runs a fire totem as a four-state cycle polled in Update. INIT re-arms the child trigger and
 * passes straight to ENABLE, where the totem waits. When TotemFuegoCollider reports the player,
 * setRiseState refills the shaman's fire mask ammo and disarms the trigger. RISE then counts down
 * riseTime, and DISABLE counts down regenerateTime before the totem returns to INIT. Except while
 * disabled, the material pulses between two colors.
 */
using UnityEngine;

public class TotemFuegoBase : MonoBehaviour
{
	public enum TotemFuegoStates{
		INIT	= 0,
		ENABLE	= 1,
		RISE	= 2,
		DISABLE	= 3,
	}
	
	public int id{get;set;}
	
	private const TotemFuegoStates INIT_STATE	=	TotemFuegoStates.INIT;
	private const TotemFuegoStates ENABLE_STATE	=	TotemFuegoStates.ENABLE;
	private const TotemFuegoStates RISE_STATE	=	TotemFuegoStates.RISE;
	private const TotemFuegoStates DISABLE_STATE	=	TotemFuegoStates.DISABLE;
	
	private int life;
	private int damage;
	private int velocity;
	
	private Transform posResPawn;
	
	public float currentTime  = 0;
	public TotemFuegoStates state;

	public TotemFuegoCollider totemFuegoCollider;

	public Color colorStart = Color.white;
	/// <summary>
	/// Each channel is divided by 255 to fit Color's 0–1 range.
	/// </summary>
	public Color colorEnd = new Color(255 / 255f, 192 / 255f, 192 / 255f);
	public float duration = 1f;

	public float riseTime 	= 1.0f;
	public float regenerateTime = 10.0f;
	
	public void linkController()
	{
		totemFuegoCollider = GetComponentInChildren<TotemFuegoCollider>();
		totemFuegoCollider.totemFuegoBase = this;
	}
	
	public void setInitState()
	{
		state = INIT_STATE;
		totemFuegoCollider.gameObject.active = true;
		Debug.Log("Totem - Inicia");
	}
	
	public void setEnableState()
	{
		state = ENABLE_STATE;
		Debug.Log("Totem - Listo");
	}
	
	public void setRiseState()
	{
		Debug.Log("Totem - Rise");
		currentTime = riseTime;
		Shaman_Mesh.Instance.maskController.MaskAmmoFire = Shaman_Mesh.Instance.maskController.MaskAmmoFireCount;
		Shaman_Mesh.Instance.maskController.setMaskFireState();
		Shaman_HUD.Instance.showMaskPowerFire();
		// Switching the trigger off stops repeated touches from refiring while the cycle runs;
		// setInitState switches it back on.
		totemFuegoCollider.gameObject.active = false;
		state = RISE_STATE;
		
		CoreManager.Audio.Play( CoreManager.Audio.FireTotem, transform, 0.4f);
	}
	
	public void setDisableState()
	{
		Debug.Log("Totem - disable");
		currentTime = regenerateTime;
		state = DISABLE_STATE;
	}
	
	// Acciones
	public void InitBehaviour()
	{
		setEnableState();
	}
	
	public void EnableBehaviour()
	{
	}
	
	public void RiseBehaviour()
	{
		currentTime -= Time.deltaTime;
		if(currentTime < 0)
		{
			setDisableState();
		}	
	}
	
	public void DisableBehaviour()
	{
		currentTime -= Time.deltaTime;
		if(currentTime < 0)
		{
			setInitState();
		}	
	}
		
	void Start () {
		// Order matters: setInitState uses totemFuegoCollider, which linkController must fill
		// first.
		linkController();
		setInitState();
	}
	
	void Update () {
		switch(state)
		{
			case(INIT_STATE):
				InitBehaviour();
			break;

			case(ENABLE_STATE):
				EnableBehaviour();
			break;
			
			case(RISE_STATE):
				RiseBehaviour();
			break;
			
			case(DISABLE_STATE):
				DisableBehaviour();
			break;
		}
		
		if(state != TotemFuegoStates.DISABLE)
		{
	    	// PingPong makes phi rise from 0 to 1 over duration, then fall back. With duration 1,
	    	// Time.time values of 0.5 and 1.5 both give phi 0.5.
	    	float phi = Mathf.PingPong(Time.time, duration) / duration;
	    	renderer.material.color = Color.Lerp(colorStart, colorEnd, phi);
		}
		else
		{
			renderer.material.color = Color.white;
		}
		
	}
}
