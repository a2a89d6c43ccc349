using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, and drives it.</summary>
public static class Play
{
    public static void Start()
    {
        Host.Reset();
        Application.dataPath = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Data");
        PlayerPrefs.path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "shaman-tests-prefs.txt");
        System.IO.File.Delete(PlayerPrefs.path);
        Scenes.Start();
        Host.Step();
    }

    /// <summary>From the menu into temple01 at that difficulty.</summary>
    public static void NewGame(string difficulty = "normal")
    {
        Start();
        Host.Click("New game (" + difficulty + ")");
        Host.Step(2);
    }

    /// <summary>A new game opened at the level of that index (1 the intro cutscene, 2 the boss fight, 3 the ending).</summary>
    public static void Open(int level)
    {
        Start();
        CoreManager.Gamedata.currentLevel = level;
        CoreManager.Game.StartGame();
        Host.Step(2);
    }

    /// <summary>Runs the frames and gives the lowest and highest x the object reached.</summary>
    public static (float min, float max) SpanX(Transform t, int frames)
    {
        float min = t.position.x, max = min;
        for (int i = 0; i < frames; i++) { Host.Step(); min = System.Math.Min(min, t.position.x); max = System.Math.Max(max, t.position.x); }
        return (min, max);
    }

    public static void Press(string key) { Host.Press(key); Host.Step(); }
    public static void Click(string text) { Host.Click(text); Host.Step(2); }
    public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
    public static string State { get { return CoreManager.Game.State.name; } }
    public static Shaman_Controller Shaman { get { return Shaman_Controller.Instance; } }
    /// <summary>How many objects of that name are alive, prefabs and clones alike.</summary>
    public static int Live(string name) { return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(o => o.name == name); }
    /// <summary>Whether the level manager still knows the enemy.</summary>
    public static bool Known(GameObject enemy) { return CoreManager.Level.listaEnemigos.enemies.Contains(enemy); }
    public static bool Logged(string text) { return Host.Log.Any(l => l.Contains(text)); }
}
