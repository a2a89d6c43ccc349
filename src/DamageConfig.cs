using UnityEngine;

/// <summary>
/// Damage config.
/// </summary>
public class DamageConfig : MonoBehaviour {
	public int damage;
	
	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name='other'>
	/// Other.
	/// </param>
	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Player")){
			// Fixed damage per entry; staying inside does no further damage.
			other.SendMessage("ApplyDamage", damage);
		}
	}
}
