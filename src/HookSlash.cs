/*
 * Marks this hook point in the editor with a gizmo icon.
 */
using UnityEngine;

public class HookSlash : MonoBehaviour {

	void OnDrawGizmos(){
		Gizmos.DrawIcon (transform.position, "greenstone_fish_hook.png");
	}
}
