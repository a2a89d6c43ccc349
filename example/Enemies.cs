using UnityEngine;

/// <summary>
/// Builds the enemies a level holds, each with the parts its scripts look up and blank art, and the
/// waypoints they turn at.
/// </summary>
public static class Enemies
{
    /// <summary>A trigger tagged as a waypoint ("waypoint" or "airwaypoint").</summary>
    public static GameObject Waypoint(string tag, Vector3 position)
    {
        return Scenes.Make(tag, g => { g.tag = tag; g.transform.position = position; g.AddComponent<BoxCollider>().isTrigger = true; });
    }

    /// <summary>An eagle of a zone ("zona"+n), asleep and hidden until the level wakes the zone.</summary>
    public static GameObject Eagle(Vector3 position, string zone)
    {
        return Scenes.Make("Eagle", g =>
        {
            g.tag = "EagleCollider";
            g.transform.position = position;
            g.AddComponent<CharacterController>();
            var mesh = g.AddComponent<EagleMesh>();
            mesh.mesh_body = Scenes.Child(g, "EagleBody", c => c.AddComponent<SkinnedMeshRenderer>()).GetComponent<SkinnedMeshRenderer>();
            mesh.mesh_feathers = Scenes.Child(g, "EagleFeathers", c => c.AddComponent<SkinnedMeshRenderer>()).GetComponent<SkinnedMeshRenderer>();
            Scenes.Child(g, "EagleModel", c => { Scenes.Clips(c.AddComponent<Animation>(), "fly", "damage", "death3"); c.AddComponent<EagleAnimation>(); });
            Scenes.Child(g, "EagleClaws", c => { c.AddComponent<BoxCollider>().isTrigger = true; c.AddComponent<EagleDamage>(); });
            g.AddComponent<EnemyBase>().zone = zone;
            g.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2.5f, 1.5f);
            g.AddComponent<EagleIA>();
            g.AddComponent<EagleBase>();
        });
    }

    /// <summary>An eagle that flies up and down between its waypoints.</summary>
    public static GameObject EagleUpDown(Vector3 position)
    {
        return Scenes.Make("EagleUpDown", g =>
        {
            g.transform.position = position;
            Scenes.Child(g, "EagleModel", c => { Scenes.Clips(c.AddComponent<Animation>(), "fly", "die1", "die3", "flyup", "flydown"); c.AddComponent<EagleAnimationUpDown>(); });
            g.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2.5f, 1.5f);
            g.AddComponent<EagleIAUpDown>();
        });
    }

    /// <summary>The diving eagle prototype, with its player detector below it.</summary>
    public static GameObject Aguila(Vector3 position)
    {
        return Scenes.Make("Aguila", g =>
        {
            g.transform.position = position;
            g.AddComponent<CharacterController>();
            g.AddComponent<Aguila_Motor>();
            g.AddComponent<Aguila_Animator>();
            Scenes.Child(g, "AirDetect", c => { c.transform.localPosition = new Vector3(0, -3, 0); c.AddComponent<BoxCollider>().size = new Vector3(2, 4, 2); c.collider.isTrigger = true; c.AddComponent<AirDetectPlayerScript>(); });
            g.AddComponent<IA_Aguila>();
        });
    }

    /// <summary>The rock guardian prototype, with its player detector ahead.</summary>
    public static GameObject RockGuardian(Vector3 position)
    {
        return Scenes.Make("RockGuardian", g =>
        {
            g.transform.position = position;
            g.AddComponent<CharacterController>();
            g.AddComponent<RockGuardian_Motor>();
            g.AddComponent<RockGuardian_Animator>();
            Scenes.Child(g, "Detect", c => { c.AddComponent<BoxCollider>().size = new Vector3(20, 2, 2); c.collider.isTrigger = true; c.AddComponent<DetectPlayerScript>(); });
            g.AddComponent<IA_RockGuardian>();
        });
    }

    /// <summary>A jaguar; the simple one walks with JaguarMovementSimple.</summary>
    public static GameObject Jaguar(Vector3 position, bool simple)
    {
        return Scenes.Make("Jaguar", g =>
        {
            g.transform.position = position;
            Scenes.Child(g, "JaguarModel", c => { Scenes.Clips(c.AddComponent<Animation>(), "idle", "idleguard", "walking", "walkingguard", "attack01", "attack02", "damage", "death"); c.AddComponent<JaguarAnimation>(); });
            g.AddComponent<BoxCollider>().size = new Vector3(1.5f, 2.5f, 1.5f);
            if (simple) g.AddComponent<JaguarIASimple>(); else g.AddComponent<JaguarIA>();
        });
    }
}
