using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the objects that each scene holds and that the game's code looks up, with no scenery.
/// Missing art (sounds, materials, textures) is a blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>The first scene: the object with CoreManager, its managers and the game states. The game starts in the menu.</summary>
    public static GameObject Start()
    {
        Host.SceneBuilder = Build;
        return Make("CoreManager", g =>
        {
            Blank(g.AddComponent<AudioManager>());
            g.AddComponent<CameraManager>();
            g.AddComponent<DebugManager>();
            g.AddComponent<GameData>();
            g.AddComponent<InputManager>();
            g.AddComponent<ScreenManager>();
            g.AddComponent<LevelManager>();
            g.AddComponent<GameManager>();
            State<MenuState>(g, "Menu");
            State<GameplayState>(g, "Gameplay");
            State<PauseState>(g, "Pause");
            State<GameOverState>(g, "GameOver");
            State<GameWinState>(g, "GameWin");
            State<DebugState>(g, "Debug");
            State<CreditsState>(g, "Credits");
            State<BonusState>(g, "Bonus");
            g.AddComponent<CoreManager>();
        });
    }

    static void State<T>(GameObject core, string name) where T : iState
    {
        var g = new GameObject(name);
        g.transform.parent = core.transform;
        g.AddComponent<T>();
    }

    /// <summary>Builds a scene's objects when the game loads it.</summary>
    public static void Build(string level)
    {
        switch (level)
        {
            case "temple01":
                Level();
                break;
            case "Credits":
                Make("FullCredits", g => Pages(g.AddComponent<FullCredits>()));
                break;
        }
    }

    /// <summary>What every playable level holds: the timer and the main camera.</summary>
    static void Level()
    {
        Make("Timer", g =>
        {
            var timer = g.AddComponent<LevelTimer>();
            timer.Timer = g.AddComponent<GUIText>();
            timer.Timer.fontSize = 25;
            timer.Eclipse = g.AddComponent<GUITexture>();
        });
        Make("Main Camera", g =>
        {
            g.tag = "MainCamera";
            g.AddComponent<Camera>();
            g.transform.position = new Vector3(0, 4, -13);
        });
    }

    /// <summary>Each GameObject field of the script gets an inactive page object named after it.</summary>
    static void Pages(MonoBehaviour script)
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.FieldType == typeof(GameObject))
            {
                var page = new GameObject(f.Name);
                page.active = false;
                f.SetValue(script, page);
            }
    }

    /// <summary>An object whose components wake once its fields are set, as a scene's do.</summary>
    public static GameObject Make(string name, Action<GameObject> setup)
    {
        var g = new GameObject(name);
        g.active = false;
        setup(g);
        g.active = true;
        return g;
    }

    /// <summary>Fills each empty sound, clip or material field of a script with a blank placeholder named after it.</summary>
    public static T Blank<T>(T script) where T : Component
    {
        foreach (var f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(script) != null) continue;
            if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(Material)) f.SetValue(script, new Material { name = f.Name });
            else if (f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) f.SetValue(script, new Texture2D { name = f.Name });
        }
        return script;
    }
}
