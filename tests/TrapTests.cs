using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TrapTests
{
    static GameObject Trigger(string name, Vector3 at, Vector3 size)
    {
        return Scenes.Make(name, g => { g.transform.position = at; g.AddComponent<BoxCollider>().size = size; g.collider.isTrigger = true; });
    }

    [Fact]
    public void AFallingBlockDropsRaisesItsDustHurtsAndRisesAgain()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(50, 1, 0);
        var block = Scenes.Make("Block", g =>
        {
            g.transform.position = new Vector3(50, 12, 0);
            g.AddComponent<BoxCollider>().size = new Vector3(3, 2, 3);
            g.collider.isTrigger = true;
            var trap = g.AddComponent<BloqueTrampa>();
            trap.timeAttack = 0.2f;
            trap.FumeShock = Scenes.Effect("FumeShock");
        });
        float lowest = 12;
        for (int i = 0; i < 60; i++) { Host.Step(); lowest = System.Math.Min(lowest, block.transform.position.y); }
        Assert.Equal(2f, lowest, 1);
        Assert.Equal(1, Live("FumeShock(Clone)"));
        Assert.Equal(Shaman_Controller.ShamanStates.DIE, Shaman.state);
        float highest = 0;
        for (int i = 0; i < 150; i++) { Host.Step(); highest = System.Math.Max(highest, block.transform.position.y); }
        Assert.Equal(12f, highest, 1);
    }

    [Fact]
    public void AFireSealBurnsAPlayerStandingInItOnlyWhileLit()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(50, 1, 0);
        Host.Step(2);
        ParticleEmitter flame = null;
        Scenes.Make("FireSeal", g =>
        {
            g.transform.position = new Vector3(50, 1, 0);
            var seal = g.AddComponent<TrampaFuego>();
            seal.timeOn = 1; seal.timeOff = 3; seal.Damage = 1;
            Scenes.Child(g, "Fire", c => { c.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2); c.collider.isTrigger = true; c.AddComponent<FireScript>(); });
            flame = Scenes.Child(g, "Flame1", c => { c.AddComponent<ParticleEmitter>(); c.AddComponent<ParticleOffOn>(); }).GetComponent<ParticleEmitter>();
            Scenes.Child(g, "Flame2", c => { c.AddComponent<ParticleEmitter>(); c.AddComponent<ParticleOffOn2>(); });
        });
        Host.Step(10);
        Assert.True(flame.emit);
        Assert.Equal(5, Shaman.ShamanLife);
        Host.Step(20);
        Assert.Equal(4, Shaman.ShamanLife);
        Host.Step(30);
        Assert.False(flame.emit);
        Host.Step(130);
        Assert.Equal(4, Shaman.ShamanLife);
    }

    /// <summary>A gargoyle ball: it flies along its back, explodes on what it touches and hurts the Player.</summary>
    static GameObject Ball()
    {
        return Scenes.Prefab("Ball", p =>
        {
            p.AddComponent<BoxCollider>().size = new Vector3(0.4f, 0.4f, 0.4f);
            p.collider.isTrigger = true;
            p.AddComponent<Rigidbody>().isKinematic = true;
            var ball = p.AddComponent<Projectile>();
            ball.ProjectileSpeed = 10; ball.LifeProjectile = 3; ball.explosionPrefab = Scenes.Effect("BallExplosion");
            Scenes.Child(p, "Burn", c => { c.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f); c.collider.isTrigger = true; c.AddComponent<DamageConfig>().damage = 1; });
        });
    }

    [Fact]
    public void AGargoyleFiresItsBallsWhileOnAndTheyHurtOrExplode()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(40, 1, 0);
        Scenes.Make("Gargoyle", g =>
        {
            g.transform.position = new Vector3(50, 1, 0);
            var gargoyle = g.AddComponent<TrampaGargola>();
            gargoyle.timeOff = 0.1f; gargoyle.timeOn = 2; gargoyle.timeBalls = 0.3f; gargoyle.num_balls = 3;
            Scenes.Child(g, "Mouth", c =>
            {
                c.transform.rotation = Quaternion.Euler(0, 90, 0);
                var source = c.AddComponent<SourceProjectile>();
                source.ShootPrefab = Scenes.Effect("Shoot");
                source.ProjectilePrefab = Ball();
            });
        });
        int most = 0;
        for (int i = 0; i < 100; i++) { Host.Step(); most = System.Math.Max(most, Live("Ball(Clone)")); }
        Assert.InRange(most, 1, 3);
        Assert.True(Shaman.ShamanLife < 5);
        Assert.True(Live("BallExplosion(Clone)") > 0);
    }

    [Fact]
    public void FireballsBobShuttleHurtAndSplashOnLava()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(50, 1, 0);
        var lava = Trigger("Lava", new Vector3(60, -1, 0), new Vector3(4, 1, 4));
        lava.tag = "lava";
        var bob = Scenes.Make("Bob", g =>
        {
            g.transform.position = new Vector3(50, 1, 0);
            g.AddComponent<BoxCollider>().isTrigger = true;
            g.AddComponent<Rigidbody>().isKinematic = true;
            g.AddComponent<TrampaBolaFuegoVertical>().height = 2;
        });
        var splash = Scenes.Prefab("Splash", p => { var a = p.AddComponent<AnimatePlash>(); a.ScaleMax = 1; a.amountScaleU = 0.1f; a.amountScaleD = 0.1f; });
        var shuttle = Scenes.Make("Shuttle", g =>
        {
            g.transform.position = new Vector3(60, -1, 0);
            g.AddComponent<BoxCollider>().isTrigger = true;
            g.AddComponent<Rigidbody>().isKinematic = true;
            var ball = g.AddComponent<FireBallHV>();
            ball.Tipo = FireBallHV.Type.Vertical; ball.Distance = 500; ball.Increment = 0.5f; ball.TimeWait = 0.2f;
            ball.SplashVPrefab = splash; ball.SplashHPrefab = splash;
        });
        float top = -1, bobTop = 0;
        for (int i = 0; i < 400; i++) { Host.Step(); top = System.Math.Max(top, shuttle.transform.position.y); bobTop = System.Math.Max(bobTop, bob.transform.position.y); }
        Assert.True(Shaman.ShamanLife < 5);
        Assert.True(top > 4, "top " + top);
        Assert.InRange(bobTop, 1.5f, 3.01f);
        Assert.True(Live("Splash(Clone)") > 0 || Play.Logged("Splash"));
    }

    [Fact]
    public void TrapsHurtByTheirDamage()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(50, 1, 0);
        Trigger("Spikes", new Vector3(50, 1, 0), Vector3.one).AddComponent<Trap>();
        Host.Step(2);
        Assert.Equal(4, Shaman.ShamanLife);
        Host.Step(110);
        Shaman.transform.position = new Vector3(60, 1, 0);
        Trigger("Thorns", new Vector3(60, 1, 0), Vector3.one).AddComponent<DamageConfig>().damage = 3;
        Host.Step(2);
        Assert.Equal(1, Shaman.ShamanLife);
    }

    [Fact]
    public void TheFireTotemGivesFireMasksExplodesAndComesBack()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(40, 1, 0);
        GameObject item = null;
        var totem = Scenes.Make("Totem", g =>
        {
            g.transform.position = new Vector3(50, 1, 0);
            g.AddComponent<MeshRenderer>();
            var totemBase = g.AddComponent<TotemFuegoBase>();
            totemBase.regenerateTime = 3;
            var enter = g.AddComponent<DispenserGSEnter>();
            enter.TotemParticles = Scenes.Effect("TotemParticles");
            enter.TotemExplosion = Scenes.Effect("TotemExplosion");
            Scenes.Child(g, "TotemTouch", c => { c.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2); c.collider.isTrigger = true; c.AddComponent<TotemFuegoCollider>(); });
            item = Scenes.Child(g, "FireItem", c => { c.AddComponent<TotemFireItem>(); Scenes.Child(c, "FireGlow", f => { }); });
        });
        Host.Step(3);
        Shaman.transform.position = new Vector3(50, 1, 0);
        Host.Step(2);
        Assert.Equal(5, Shaman_Mesh.Instance.maskController.MaskAmmoFire);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("MaskFire").Length);
        Assert.Equal(1, Live("TotemParticles(Clone)"));
        Assert.False(item.active);
        Shaman.transform.position = new Vector3(40, 1, 0);
        Host.Step(200);
        Assert.True(item.active);
        Assert.Equal(1, Live("TotemExplosion(Clone)"));
    }

    [Fact]
    public void PlatformsSinkCarryAndTiltUnderTheShaman()
    {
        Play.NewGame();
        var sinking = Scenes.Make("Sinking", g =>
        {
            g.transform.position = new Vector3(60, 3, 0);
            g.AddComponent<BoxCollider>().size = new Vector3(4, 1, 4);
            g.AddComponent<MoveFallPlatform>().distanceLimit = 20;
            Scenes.Child(g, "Top", c => { c.transform.localPosition = new Vector3(0, 1, 0); c.AddComponent<BoxCollider>().size = new Vector3(4, 1.2f, 4); c.collider.isTrigger = true; c.AddComponent<CollisionFallDown>(); });
        });
        Shaman.transform.position = new Vector3(60, 4.6f, 0);
        Host.Step(30);
        Assert.True(sinking.transform.position.y < 2.5f, sinking.transform.position.ToString());
        Shaman.transform.position = new Vector3(40, 1, 0);
        Host.Step(100);
        Assert.Equal(3f, sinking.transform.position.y, 0);

        var carrier = Scenes.Make("Carrier", g =>
        {
            g.transform.position = new Vector3(80, 1, 0);
            var move = g.AddComponent<MoveRiseDeepChild>();
            move.endPositionX = 120; move.endPositionY = 1; move.positionRiseX = 0; move.positionDeepX = 200; move.desplacementVariationX = 5;
            Scenes.Child(g, "Ride", c => { c.AddComponent<BoxCollider>().size = new Vector3(4, 3, 4); c.collider.isTrigger = true; c.AddComponent<CollisionMoveRiseDeep>(); });
        });
        Shaman.transform.position = new Vector3(80, 1, 0);
        Host.Step(50);
        Assert.True(carrier.transform.Find("Ride") == Shaman.transform.parent);
        Assert.True(Shaman.transform.position.x > 83);

        Shaman.transform.parent = null;
        var seesaw = Scenes.Make("Seesaw", g =>
        {
            g.transform.position = new Vector3(150, 1, 0);
            g.AddComponent<ParentBalanceA>();
            Scenes.Child(g, "Board", c => { c.AddComponent<BoxCollider>().size = new Vector3(4, 3, 4); c.collider.isTrigger = true; c.AddComponent<RotationPlatformBalanceA>(); });
        });
        var seesawB = Scenes.Make("SeesawB", g =>
        {
            g.transform.position = new Vector3(150, 1, 0);
            g.AddComponent<ParentBalanceB>();
            Scenes.Child(g, "BoardB", c => { c.AddComponent<BoxCollider>().size = new Vector3(4, 3, 4); c.collider.isTrigger = true; c.AddComponent<RotationPlatformBalanceB>(); });
        });
        Shaman.transform.position = new Vector3(150, 1, 0);
        Host.Step(20);
        Assert.True(seesaw.transform.rotation.z > 0.05f);
        Assert.True(seesawB.transform.rotation.z != 0);
        Shaman.transform.position = new Vector3(40, 1, 0);
        Host.Step(200);
        Assert.Equal(0f, seesaw.transform.rotation.z, 1);
        Assert.Equal(0f, seesawB.transform.rotation.z, 1);
    }

    [Fact]
    public void APuzzlePieceIsCountedSoundsAndGoes()
    {
        Play.NewGame();
        var piece = Trigger("PuzzlePiece", new Vector3(0, 1, 0), Vector3.one);
        piece.AddComponent<PuzzleBase>().sparklePuzzle = Scenes.Effect("Sparkle");
        Host.Step(2);
        Assert.Equal(1, CoreManager.Gamedata.puzzles);
        Assert.True(piece == null);
        Assert.Equal(1, Live("Audio: Puzzle"));
    }

    [Fact]
    public void ScreenTextsAndImagesScaleToTheScreenAndFade()
    {
        Play.NewGame();
        Screen.width = 2048; Screen.height = 1536;
        try
        {
            var text = Scenes.Make("Title", g =>
            {
                var t = g.AddComponent<GUIText>();
                t.font = new Font(); t.pixelOffset = new Vector2(10, 20); t.fontSize = 20;
                g.AddComponent<GUITextColor>().red = 1;
                g.AddComponent<TextFadeInOut>().waitTime = 1;
            }).GetComponent<GUIText>();
            var fixedText = Scenes.Make("Label", g => { var t = g.AddComponent<GUIText>(); t.pixelOffset = new Vector2(10, 20); t.fontSize = 20; g.AddComponent<GUITextResFix>(); }).GetComponent<GUIText>();
            var image = Scenes.Make("Picture", g =>
            {
                var t = g.AddComponent<GUITexture>();
                t.pixelInset = new Rect(1, 2, 30, 40); t.color = Color.white;
                g.AddComponent<TextureFadeInOut>().Imagen = t;
            }).GetComponent<GUITexture>();
            var fixedImage = Scenes.Make("Frame", g => { g.AddComponent<GUITexture>().pixelInset = new Rect(1, 2, 30, 40); g.AddComponent<GUITextureResFix>(); }).GetComponent<GUITexture>();
            Host.Step();

            Assert.Equal((20f, 40f, 40), (text.pixelOffset.x, text.pixelOffset.y, text.fontSize));
            Assert.Equal((20f, 40f, 40), (fixedText.pixelOffset.x, fixedText.pixelOffset.y, fixedText.fontSize));
            Assert.Equal((2f, 4f, 60f, 80f), (image.pixelInset.x, image.pixelInset.y, image.pixelInset.width, image.pixelInset.height));
            Assert.Equal(60f, fixedImage.pixelInset.width);
            Assert.InRange(text.font.material.color.a, 0f, 0.05f);
            Host.Step(75);
            Assert.InRange(text.font.material.color.a, 0.99f, 1.03f);
            Assert.InRange(image.color.a, 0.99f, 1.03f);
            Host.Step(150);
            Assert.InRange(text.font.material.color.a, -0.03f, 0.01f);
            Assert.InRange(image.color.a, -0.03f, 0.01f);
        }
        finally { Screen.width = 1024; Screen.height = 768; }
    }

    [Fact]
    public void SceneryEffectsScrollTintFlickerOrbitAndEnd()
    {
        Play.NewGame();
        var scroll = Scenes.Make("Water", g => { g.AddComponent<MeshRenderer>(); var m = g.AddComponent<MoveTexture>(); m.MainTex1 = true; m.scrollSpeedX1 = 1; }).renderer.material;
        var scroll2 = Scenes.Make("Lava2", g => { g.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() }; var m = g.AddComponent<MoveTexture2>(); m.MainTex1 = true; m.scrollSpeedX1 = 1; }).renderer.materials[1];
        var glow = Scenes.Make("Glow", g => { g.AddComponent<MeshRenderer>(); var a = g.AddComponent<AnimateTextureBase>(); a.material1 = new Material { color = Color.black }; a.material2 = new Material { color = Color.white }; a.ScaleMax = 1; a.amountScaleU = 0.05f; a.amountScaleD = 0.05f; }).renderer.material;
        var pulse = Scenes.Make("Pulse", g => { g.AddComponent<MeshRenderer>(); var c = g.AddComponent<ColorLerp>(); c.colorEnd = Color.red; }).renderer.material;
        var dark = Scenes.Make("Letters", g => { g.AddComponent<MeshRenderer>(); g.AddComponent<Text>(); }).renderer.material;
        var lamp = Scenes.Make("Lamp", g => { g.AddComponent<Light>(); var l = g.AddComponent<LightEffect>(); l.TimeOff = 0.2f; l.TimeEffect = 0.5f; l.changecycles = 3; }).light;
        var orbit = Scenes.Make("Orbit", g => { g.transform.position = new Vector3(100, 0, 0); g.AddComponent<RotateObject>().distance = 5; });
        var block = Scenes.Make("Blocked", g => { g.transform.position = new Vector3(0, -10, 0); g.AddComponent<CameraBlock>(); });
        var matched = Scenes.Make("Matched", g => g.AddComponent<CameraPosition>());
        var look = Scenes.Make("Looker", g => { g.transform.position = new Vector3(0, 0, -10); g.AddComponent<TravelMatchCamera>().lookAt = Shaman_Controller.Instance.transform; });
        var turn = Scenes.Make("Turner", g => g.AddComponent<RotateCamera>());
        var jump = Scenes.Make("JumpFx", g => { g.transform.localScale = Vector3.one; var j = g.AddComponent<JumpFX>(); j.Height = 1; j.amountMove = 0.1f; j.amountScale = 0.05f; });
        var jump2 = Scenes.Make("JumpFx2", g => g.AddComponent<JumpFX2>().activateWaitSeconds = 0.2f);
        bool flickered = false;
        for (int i = 0; i < 60; i++) { Host.Step(); flickered |= lamp.enabled; }
        Assert.True(scroll.GetTextureOffset("_MainTex").x > 0.5f && scroll2.GetTextureOffset("_MainTex").x > 0.5f);
        Assert.NotEqual(Color.black, glow.color);
        Assert.NotEqual(Color.white, pulse.color);
        Assert.Equal(Color.black, dark.color);
        Assert.True(flickered && lamp.enabled);
        Assert.Equal(5f, Vector3.Distance(new Vector3(100, 0, 0), orbit.transform.position), 1);
        Assert.Equal(-3f, block.transform.position.y);
        Assert.Equal(GameObject.Find("Main Camera").transform.position, matched.transform.position);
        Assert.True(Vector3.Dot(look.transform.forward, (Shaman_Controller.Instance.transform.position - look.transform.position).normalized) > 0.99f);
        Assert.NotEqual(0f, turn.transform.localRotation.x);
        Assert.True(jump == null && jump2 == null);
    }

    [Fact]
    public void TheLevelFileReaderLogsWhatTheFileHolds()
    {
        Play.NewGame();
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
        System.IO.Directory.CreateDirectory(dir);
        string old = System.IO.Directory.GetCurrentDirectory();
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "level1.xml"),
            "<level1><normal><platforms position=\"1,2\" orientation=\"0\" traslation=\"3\" special=\"fall\"/>" +
            "<items position=\"4,5\"/><enemies position=\"6,7\" special=\"eagle\"/><enemies position=\"8,9\"/></normal></level1>");
        try
        {
            System.IO.Directory.SetCurrentDirectory(dir);
            new GameObject("Loader").AddComponent<LoadXML>().loadXML(1, "normal");
        }
        finally { System.IO.Directory.SetCurrentDirectory(old); System.IO.Directory.Delete(dir, true); }
        Assert.True(Play.Logged("Numero de la listaEnemigos2"));
        Assert.True(Play.Logged("Plataforma sacada del XML Posicion =1,2 Orientacion=0 Traslation=3 SpecialFeature=fall"));
        Assert.True(Play.Logged("Item sacado del XML Posicion =4,5"));
        Assert.True(Play.Logged("Enemigo sacado del XML Posicion =6,7 Orientacion= Traslation= SpecialFeature=eagle"));
    }
}
