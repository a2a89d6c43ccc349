using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The enemies the level manager knows: those of the open level and those a dispenser made.
/// </summary>
public class ListaEnemigos {

	public List<GameObject> enemies = new List<GameObject>();

	public void AddEnemyFactory(GameObject enemy) {
		enemies.Add(enemy);
	}
}
