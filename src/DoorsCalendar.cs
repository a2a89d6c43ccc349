using UnityEngine;

/// <summary>
/// The doors of the room of walls: they open once, when the camera first passes them.
/// </summary>
public class DoorsCalendar : MonoBehaviour {

	private bool opened;

	public void OpenDoors() {
		if (!opened) {
			animation.Play("open");
			opened = true;
		}
	}
}
