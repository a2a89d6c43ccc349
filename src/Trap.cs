using UnityEngine;

/// <summary>
/// Trap.
/// </summary>
public class Trap : MonoBehaviour {
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")){
			// Always deals 1 damage on entry.
			other.SendMessage("ApplyDamage", 1);
		}
	}
}
