using UnityEngine;

/// <summary>
/// The run's data: difficulty, levels and their times, what the player did, and the best times kept
/// across runs.
/// </summary>
public class GameData : MonoBehaviour {

	public string difficulty = "normal";
	public int currentLevel;
	// The temple, then the pyramid top: the intro cutscene, the boss fight and the ending.
	public string[] levels = { "temple01", "cuspide_intro", "cuspide", "cuspide_end" };

	// Seconds on the level timer.
	public float temple_normal_time = 660f;
	public float temple_hardcore_time = 480f;
	public float cuspide_normal_time = 300f;
	public float cuspide_hardcore_time = 210f;

	public int enemyKills;
	public int puzzles;
	public int shamanDeaths;
	public bool BonusUnlocked;

	/// <summary>
	/// A new run from the first level.
	/// </summary>
	public void NewGame(string newDifficulty) {
		difficulty = newDifficulty;
		currentLevel = 0;
		enemyKills = 0;
		puzzles = 0;
		shamanDeaths = 0;
	}

	public string getLevelName(int level) {
		return levels[level];
	}

	public void addEnemyKill() { enemyKills++; }
	public void addPuzzle() { puzzles++; }
	public void addShamanDeath() { shamanDeaths++; }

	public void SaveTemple01Time() {
		saveBestTime("temple01", difficulty == "normal" ? temple_normal_time : temple_hardcore_time);
	}

	public void SaveCuspideTime() {
		saveBestTime("cuspide", difficulty == "normal" ? cuspide_normal_time : cuspide_hardcore_time);
	}

	/// <summary>
	/// The time taken is the level's time less what is left on the timer; the lowest is kept.
	/// </summary>
	private void saveBestTime(string level, float levelTime) {
		float taken = levelTime - GameObject.Find("Timer").GetComponent<LevelTimer>().playTime;
		if (taken < getBestTime(level))
			PlayerPrefs.SetFloat(level + "_" + difficulty, taken);
	}

	public float getBestTime(string level) {
		return PlayerPrefs.GetFloat(level + "_" + difficulty, float.MaxValue);
	}
}
