using UnityEngine;

public class TotemFuegoCollider : MonoBehaviour
{
	public TotemFuegoBase totemFuegoBase;
	GameObject myParent;
	// Use this for initialization
	void Start ()
	{
		myParent = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Player only: starts the rise, then tells the parent to run EffectExplode.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")) 
		{
			totemFuegoBase.setRiseState();
			myParent.SendMessage("EffectExplode");
		} 
	}
}
