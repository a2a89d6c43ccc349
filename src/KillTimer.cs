/*
 * Destroys this GameObject after a delay, with killSelf starting killNow as a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KillTimer : MonoBehaviour {

	public void killSelf (float timeKill) {
		StartCoroutine(killNow (timeKill));
	}
	
	public IEnumerator killNow (float timeKill) {
		// Waits in scaled time, so setting Time.timeScale to zero postpones the destruction.
		yield return new WaitForSeconds(timeKill);
		Destroy(gameObject);
	}
}
