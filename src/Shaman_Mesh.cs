using UnityEngine;

/// <summary>
/// Holds a static handle to the mask parts found under this object.
/// </summary>
public class Shaman_Mesh : MonoBehaviour {
	
	public static Shaman_Mesh Instance;
	public MaskController maskController;
	public MaskAttackPoint maskAttackPoint;
	
	// Use this for initialization
	void Awake () {
		// The last instance to wake becomes Instance.
		Instance = this;
		this.LinkController();
	}
	
  	// Use this for initialization
 	 void Start () {
  	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Takes the first matching component in the children, or null if there is none. It can be
	/// called again after the children change.
	/// </summary>
	public void LinkController(){
		this.maskController = GetComponentInChildren<MaskController>();
		this.maskAttackPoint = GetComponentInChildren<MaskAttackPoint>();
	}
}
