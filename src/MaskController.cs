/*
 * Runs the mask attack in two modes, each with its own charges. MaskAttackRealize dispatches on
 * maskAttackState to a basic or a fire throw. Each throw spawns a charge effect and a projectile
 * at the mask source point, spends one charge and redraws the HUD. Basic charges come back one at
 * a time in Update, or all at once through ReloadMask, which has to be called every frame to count
 * down. Fire mode falls back to basic when its charges run out. The HUD reads MaskAmmo and
 * MaskAmmoFire through Shaman_Mesh.Instance.maskController, so a count must change before the HUD
 * is redrawn.
 */
using UnityEngine;

public class MaskController : MonoBehaviour {
	
    public MaskSourcePoint maskSourcePoint;
    public int MaskAmmo;
	public int MaskAmmoFire;
	public int MaskAmmoCount = 5;
	public int MaskAmmoFireCount = 5;
	public GameObject maskChargeBase;
	public GameObject maskChargeFire;
    public GameObject MaskProjectilePrefab;
	public GameObject MaskProjectileFirePrefab;
    public float MaskThrowForce = 500.0f;
    public MaskAttackStates maskAttackState;
	public int throwForce = 1000;
	public float maskAttackTime = 0.5f;
	public float maskReloadTime = 1.5f;
	public float maskReloadPowerTime = 1.5f;
	private bool _AmmoReloading = false;
	public float currentTime;
	public float reloadTime;

	/** Defines el estado de ataque de la mascara */
    public enum MaskAttackStates 
	{
		MASK_BASIC,
		MASK_FIRE
	}
	const MaskAttackStates MASK_BASIC_STATE = MaskAttackStates.MASK_BASIC;
	const MaskAttackStates MASK_FIRE_STATE = MaskAttackStates.MASK_FIRE;
	
	/// <summary>
	/// Refills basic charges to MaskAmmoCount before redrawing, because the HUD draws from
	/// MaskAmmo.
	/// </summary>
	public void setMaskBasicState() {
		maskAttackState = MASK_BASIC_STATE;
		MaskAmmo = MaskAmmoCount;
		Shaman_HUD.Instance.showMaskPower();
	}

	/// <summary>
	/// Leaves MaskAmmoFire unchanged, so fire throws only happen once it has been raised elsewhere;
	/// Awake starts it at zero.
	/// </summary>
	public void setMaskFireState() {
		MaskAmmo = MaskAmmoCount;
		maskAttackState = MASK_FIRE_STATE;
	}
	
	public void MaskBasicBehaviour() {	
        if (MaskAmmo > 0) {			
			// The charge effect is parented to this controller's source point so it follows the
			// mask, and it lasts one second.
			GameObject basicChargePrefab = Instantiate(maskChargeBase, Shaman_Mesh.Instance.maskController.maskSourcePoint.transform.position, Quaternion.identity) as GameObject ;
			basicChargePrefab.transform.parent = maskSourcePoint.transform;
			Destroy(basicChargePrefab, 1);
			GameObject maskPrefab = Instantiate(MaskProjectilePrefab, Shaman_Mesh.Instance.maskController.maskSourcePoint.transform.position, Quaternion.identity) as GameObject;
			// Keeps the new projectile from colliding with the shaman who throws it.
			Physics.IgnoreCollision(maskPrefab.collider, Shaman_Controller.Instance.collider);
			Shaman_Motor.Instance.AudioMaskProyection();
			MaskAmmo--;
        }
		// Runs even when no charge is left, so every attempt redraws the HUD.
		Shaman_HUD.Instance.showMaskPower();
	}
	
	public void MaskFireBehaviour() {		
		if (MaskAmmoFire > 0) {
			
			Quaternion rotation = Quaternion.LookRotation(Shaman_Mesh.Instance.maskController.maskSourcePoint.transform.position - Shaman_Mesh.Instance.maskAttackPoint.transform.position, Vector3.up);
			// Only the z and w parts of the look rotation are kept, so the throw direction below
			// is turned about the z axis alone.
			rotation.x = 0.0f;
			rotation.y = 0.0f;

			Vector3 vectorDirection;

			// A yaw strictly between 160 and 200 degrees counts as facing left and sends the mask
			// toward -x; any other yaw sends it toward +x.
			if(Shaman_Controller.Instance.transform.eulerAngles.y > 160.0f && Shaman_Controller.Instance.transform.eulerAngles.y < 200.0f)
			{
				vectorDirection = new Vector3(-1, 0, 0);
			}
			else
			{
				vectorDirection = new Vector3(1, 0, 0);
			}
			
			Vector3 forceVectorDirection = Quaternion.Euler(rotation.eulerAngles) * vectorDirection ;

			GameObject fireChargePrefab = Instantiate(maskChargeFire, Shaman_Mesh.Instance.maskController.maskSourcePoint.transform.position, Quaternion.identity) as GameObject ;
			fireChargePrefab.transform.parent = maskSourcePoint.transform;
			Destroy(fireChargePrefab, 0.5f);
			GameObject maskPrefab = Instantiate(MaskProjectileFirePrefab, Shaman_Mesh.Instance.maskController.maskSourcePoint.transform.position, Quaternion.identity) as GameObject;
			Physics.IgnoreCollision(maskPrefab.collider, Shaman_Controller.Instance.collider);
			maskPrefab.GetComponent<Rigidbody>().isKinematic = false;
			// With the default throwForce of 1000, a level throw gets a force of (±1000, 0, 0) in
			// the default force mode.
			maskPrefab.GetComponent<Rigidbody>().AddForce(forceVectorDirection * throwForce); 
			Shaman_Motor.Instance.AudioMaskProyectionFire();
			MaskAmmoFire--;
		}

		// Checked after the throw, so the last fire charge drops straight back to basic mode with
		// full basic charges; entering fire mode with none does the same.
		if(MaskAmmoFire == 0)
		{
			setMaskBasicState();
		}
		else
		{
			Shaman_HUD.Instance.showMaskPowerFire();
		}
	}		

	/// <summary>
	/// Fills the basic charges and empties the fire charges before any Start runs.
	/// </summary>
	void Awake() {
		MaskAmmo = MaskAmmoCount;
		MaskAmmoFire = 0;
	}
	
	// Use this for initialization
	void Start () {
		// Finds the source point among the children and replaces whatever the inspector assigned.
		LinkController();
		// currentTime times ReloadMask's full refill, and reloadTime times Update's one-at-a-time
		// refill.
		currentTime = maskReloadTime;
		reloadTime = maskReloadPowerTime;
	}
	
	// Update is called once per frame
	void Update () {

		// One basic charge comes back every maskReloadPowerTime while below the literal 5,
		// regardless of MaskAmmoCount.
		if(MaskAmmo < 5)
		{
			reloadTime -= Time.deltaTime;
		
			if (reloadTime < 0.0f) 
			{
				addMaskPower();
				reloadTime = maskReloadPowerTime;
			}
		}
	}
	
	public void MaskAttackRealize() {
		switch (maskAttackState) {
			
		case MaskAttackStates.MASK_BASIC:
			MaskBasicBehaviour();
			break;
		case MaskAttackStates.MASK_FIRE:
			MaskFireBehaviour();
			break;
		}
	}

	public void ReloadMask() {
		// Counts down only while it is being called; after maskReloadTime seconds of calls, 1.5 by
		// default, basic charges refill to MaskAmmoCount and the timer restarts.
		currentTime -= Time.deltaTime;

		if (currentTime < 0.0f) {
			MaskAmmo = MaskAmmoCount;
			Shaman_HUD.Instance.showMaskPower();
			currentTime = maskReloadTime;
		}
	}

	public void addMaskPower(){
		// Has no upper bound of its own; Update only calls it while MaskAmmo is below 5.
		MaskAmmo++;
		Shaman_HUD.Instance.showMaskPower();
	}

	public void LinkController() {
		maskSourcePoint = GetComponentInChildren<MaskSourcePoint>();
	}
}
