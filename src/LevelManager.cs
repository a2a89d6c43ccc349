using UnityEngine;

/// <summary>
/// Knows the open level's enemies (the objects with EnemyBase), puts them to sleep and wakes them by
/// zone, destroys and forgets the dead ones and moves from level to level.
/// </summary>
public class LevelManager : MonoBehaviour {

	public ListaEnemigos listaEnemigos = new ListaEnemigos();

	void OnLevelWasLoaded (int level) {
		listaEnemigos = new ListaEnemigos();
		foreach (EnemyBase enemy in Resources.FindObjectsOfTypeAll(typeof(EnemyBase)))
			listaEnemigos.AddEnemyFactory(enemy.gameObject);
	}

	public void sleepEnemies(string zone) {
		sendToZone(zone, "goToSleep");
	}

	public void awakeEnemies(string zone) {
		sendToZone(zone, "goToAwake");
	}

	private void sendToZone(string zone, string message) {
		foreach (GameObject enemy in listaEnemigos.enemies.ToArray())
			if (enemy != null && enemy.GetComponent<EnemyBase>().zone == zone)
				enemy.SendMessage(message);
	}

	/// <summary>
	/// Destroys the dead enemy of that id and forgets it. Some enemies call this on every frame of
	/// their death: an id already gone is ignored.
	/// </summary>
	public void KillEnemySingle(int id) {
		GameObject dead = listaEnemigos.enemies.Find(enemy => enemy != null && enemy.GetInstanceID() == id);
		if (dead != null)
			Destroy(dead);
		listaEnemigos.enemies.RemoveAll(enemy => enemy == null || enemy.GetInstanceID() == id);
	}

	public void NextLevel() {
		CoreManager.Gamedata.currentLevel++;
	}

	public void LoadLevel() {
		Application.LoadLevel(CoreManager.Gamedata.getLevelName(CoreManager.Gamedata.currentLevel));
	}
}
