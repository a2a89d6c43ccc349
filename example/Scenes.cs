using System;
using System.Collections.Generic;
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
                Temple.Build();
                break;
            case "cuspide_intro":
                Pyramid.Intro();
                break;
            case "cuspide":
                Level();
                Pyramid.Fight();
                break;
            case "cuspide_end":
                Pyramid.End();
                break;
            case "Calendario":
                Calendar.Build();
                break;
            case "Credits":
                Make("FullCredits", g => Pages(g.AddComponent<FullCredits>()));
                break;
        }
    }

    /// <summary>What every playable level holds: the timer, the main camera following the shaman, the shaman and his HUD.</summary>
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
            g.AddComponent<Shaman_Camera>();
            g.transform.position = new Vector3(0, 4, -13);
        });
        Hud();
        Shaman(new Vector3(0, 1, 0));
    }

    /// <summary>The HUD: five life gems, five mask powers, five fire masks and the five faces of the life mask.</summary>
    static void Hud()
    {
        var faces = new Renderer[5];
        for (int i = 0; i < 5; i++)
        {
            new GameObject("LifeGem" + i) { tag = "LifeGem" };
            new GameObject("MaskPower" + i) { tag = "MaskPower" };
            new GameObject("MaskFire" + i) { tag = "MaskFire" };
            faces[i] = new GameObject("MaskInterface" + (i + 1)).AddComponent<MeshRenderer>();
        }
        Make("HUD", g =>
        {
            var hud = g.AddComponent<Shaman_HUD>();
            hud.MaskInterface1 = faces[0]; hud.MaskInterface2 = faces[1]; hud.MaskInterface3 = faces[2];
            hud.MaskInterface4 = faces[3]; hud.MaskInterface5 = faces[4];
        });
    }

    /// <summary>The shaman, tagged Player, with the parts his scripts look up and the prefabs his fields name.</summary>
    public static GameObject Shaman(Vector3 position)
    {
        var zones = Make("Zones", g =>
        {
            var z = g.AddComponent<ShamanZones>();
            foreach (var f in typeof(ShamanZones).GetFields())
                if (f.FieldType == typeof(GameObject)) f.SetValue(z, new GameObject(f.Name));
            z.zone1xMin = -1000; z.zone1xMax = 1000;
        }).GetComponent<ShamanZones>();
        return Make("Shaman", g =>
        {
            g.tag = "Player";
            g.transform.position = position;
            g.AddComponent<CharacterController>();
            var animation = Clips(g.AddComponent<Animation>(), "idle", "running", "falling", "jump", "attack01", "damage", "diefire", "diehit", "dielava", "diewall", "gameover", "snakes", "intro");
            // The running clip's steps.
            Host.AddEvent(animation["running"].clip, 0.25f, "AudioWalkEarth");
            Host.AddEvent(animation["running"].clip, 0.75f, "AudioWalkStone");
            var controller = Blank(g.AddComponent<Shaman_Controller>());
            controller.shamanZones = zones;
            controller.MaskProjectilePrefab = Prefab("MaskProjectile", p => Projectile(p.AddComponent<MaskProjectile>()));
            controller.JumpOneShot = Particles("JumpOneShot");
            controller.RunParticle = Particles("RunParticle");
            controller.SnakesExplosion = Particles("SnakesExplosion");
            g.AddComponent<Shaman_Motor>();
            g.AddComponent<Shaman_Animator>();
            Child(g, "Head", c => { c.transform.localPosition = new Vector3(0, 2, 0); c.AddComponent<HeadLoad>(); });
            Child(g, "MaskAttack", c => { c.transform.localPosition = new Vector3(0, 1, 0); c.AddComponent<MaskAttackPoint>(); });
            Child(g, "Mask", c =>
            {
                var masks = c.AddComponent<MaskController>();
                masks.maskChargeBase = Prefab("MaskChargeBase", p => { });
                masks.maskChargeFire = Prefab("MaskChargeFire", p => { });
                masks.MaskProjectilePrefab = controller.MaskProjectilePrefab;
                masks.MaskProjectileFirePrefab = Prefab("MaskProjectileFire", p => Projectile(p.AddComponent<MaskProjectileFire>()));
                Child(c, "MaskSource", s => { s.transform.localPosition = new Vector3(1, 1, 0); s.AddComponent<MaskSourcePoint>(); });
            });
            Child(g, "Snakes", c =>
            {
                Clips(c.AddComponent<Animation>(), "load", "unload", "stop", "idle");
                Child(c, "SnakesMesh", m => m.AddComponent<SkinnedMeshRenderer>());
                c.AddComponent<Snakes_Animator>();
            });
            g.AddComponent<Shaman_Mesh>();
        });
    }

    /// <summary>A burst of particles that removes itself after half a second.</summary>
    static GameObject Particles(string name)
    {
        return Prefab(name, p => { p.AddComponent<ParticleEmitter>(); p.AddComponent<JumpFX2>().activateWaitSeconds = 0.5f; });
    }

    /// <summary>A thrown mask: a small box on a body without gravity, so that it hits what it meets, with its explosions.</summary>
    static void Projectile(MonoBehaviour mask)
    {
        mask.gameObject.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
        mask.gameObject.AddComponent<Rigidbody>().useGravity = false;
        foreach (var f in mask.GetType().GetFields())
            if (f.FieldType == typeof(GameObject)) f.SetValue(mask, Effect(f.Name));
    }

    /// <summary>An effect prefab: it is sent "killSelf", so it carries KillTimer.</summary>
    public static GameObject Effect(string name) { return Prefab(name, p => p.AddComponent<KillTimer>()); }

    /// <summary>A solid box of that size.</summary>
    public static GameObject Volume(string name, Vector3 at, Vector3 size)
    {
        return Make(name, g => { g.transform.position = at; g.AddComponent<BoxCollider>().size = size; });
    }

    /// <summary>A trigger box of that size.</summary>
    public static GameObject Trigger(string name, Vector3 at, Vector3 size)
    {
        var g = Volume(name, at, size);
        g.collider.isTrigger = true;
        return g;
    }

    /// <summary>A stone the snakes can carry.</summary>
    public static GameObject Stone(Vector3 position)
    {
        return Make("Stone", g => { g.transform.position = position; StoneParts(g); });
    }

    /// <summary>A stone's parts: its body, and its grip, a child tagged stonecharge on layer 8.</summary>
    public static void StoneParts(GameObject g)
    {
        g.AddComponent<BoxCollider>();
        g.AddComponent<Rigidbody>();
        Child(g, "StoneCharge", c =>
        {
            c.tag = "stonecharge";
            c.layer = 8;
            c.AddComponent<BoxCollider>().isTrigger = true;
            c.AddComponent<SnakeLoad>();
        });
        g.AddComponent<StoneController>().ExplosionRockPrefab = Effect("ExplosionRock");
    }

    /// <summary>A child object, built like a scene's.</summary>
    public static GameObject Child(GameObject parent, string name, Action<GameObject> setup)
    {
        return Make(name, g => { g.transform.parent = parent.transform; g.transform.localPosition = Vector3.zero; setup(g); });
    }

    /// <summary>An object kept out of the scene, for Instantiate.</summary>
    public static GameObject Prefab(string name, Action<GameObject> setup)
    {
        var g = Host.Prefab(name);
        setup(g);
        return g;
    }

    /// <summary>Blank clips of one second each.</summary>
    public static Animation Clips(Animation animation, params string[] names)
    {
        foreach (var n in names) animation.AddClip(new AnimationClip { name = n, length = 1 }, n);
        return animation;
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

    static List<GameObject> building;

    /// <summary>An object whose components wake once its fields are set, as a scene's do. Objects
    /// made while it is built (its children) wake with it, first, once it is whole.</summary>
    public static GameObject Make(string name, Action<GameObject> setup)
    {
        var g = new GameObject(name);
        g.active = false;
        bool whole = building == null;
        if (whole) building = new List<GameObject>();
        setup(g);
        if (!whole) { building.Add(g); return g; }
        var parts = building;
        building = null;
        foreach (var part in parts) part.active = true;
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
            else if (f.FieldType == typeof(Texture)) f.SetValue(script, new Texture { name = f.Name });
        }
        return script;
    }
}
