/*
 * Checks the behaviour of the level's traps, platforms, collectables, screen overlays, scenery
 * effects and XML level loader. Each test starts a new game, places the shaman at a chosen x
 * position and advances frames with Host.Step. It then asserts on object positions, shaman life,
 * spawned clones counted by Live, or logged messages. Where a value changes over time, a loop
 * tracks its lowest or highest value across many steps. That way the check does not depend on the
 * exact frame the extreme falls on.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TrapTests
{
    [Fact]
    public void AFallingBlockDropsRaisesItsDustHurtsAndRisesAgain()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(292, 1, 0);
        var block = GameObject.Find("Block");
        // lowest starts at 12 and highest at 0, each on the far side of the value expected, so any
        // real movement replaces them.
        float lowest = 12;
        for (int i = 0; i < 60; i++) { Host.Step(); lowest = System.Math.Min(lowest, block.transform.position.y); }
        // The precision argument rounds both values to one decimal place, so a lowest point of
        // 1.96 still matches 2.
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
        var flame = GameObject.Find("Flame1").particleEmitter;
        Shaman.transform.position = new Vector3(312, 1, 0);
        // After 10 steps the flame is lit but has not yet hurt the shaman; by step 30 it has taken
        // one life, 5 to 4.
        Host.Step(10);
        Assert.True(flame.emit);
        Assert.Equal(5, Shaman.ShamanLife);
        Host.Step(20);
        Assert.Equal(4, Shaman.ShamanLife);
        Host.Step(30);
        Assert.False(flame.emit);
        // The flame is already out by step 60, and 130 further steps standing in the same spot
        // cost no life.
        Host.Step(130);
        Assert.Equal(4, Shaman.ShamanLife);
    }

    [Fact]
    public void AGargoyleFiresItsBallsWhileOnAndTheyHurtOrExplode()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(338, 1, 0);
        int most = 0, exploded = 0;
        // Live counts are sampled every step, so most and exploded hold the peak numbers of balls
        // and explosions alive at once.
        for (int i = 0; i < 250; i++) { Host.Step(); most = System.Math.Max(most, Live("Ball(Clone)")); exploded = System.Math.Max(exploded, Live("BallExplosion(Clone)")); }
        Assert.InRange(most, 1, 3);
        Assert.True(Shaman.ShamanLife < 5);
        Assert.True(exploded > 0);
    }

    [Fact]
    public void FireballsBobShuttleHurtAndSplashOnLava()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(352, 1, 0);
        var bob = GameObject.Find("Bob");
        var shuttle = GameObject.Find("ShuttleVertical");
        var across = GameObject.Find("ShuttleHorizontal");
        // top starts at -1 and far at -3 as floors below any expected position, so each Max picks
        // up the first real value.
        float top = -1, bobTop = 0, far = -3;
        for (int i = 0; i < 400; i++) { Host.Step(); top = System.Math.Max(top, shuttle.transform.position.y); bobTop = System.Math.Max(bobTop, bob.transform.position.y); far = System.Math.Max(far, across.transform.position.z); }
        Assert.True(Shaman.ShamanLife < 5);
        Assert.True(top > 4 && far > 1, "top " + top + " far " + far);
        Assert.InRange(bobTop, 1.5f, 3.01f);
        // The splash counts as seen either as a live clone at the end or as a logged message.
        Assert.True(Live("Splash(Clone)") > 0 || Play.Logged("Splash"));
    }

    [Fact]
    public void TrapsHurtByTheirDamage()
    {
        Play.NewGame();
        Shaman.transform.position = new Vector3(378, 1, 0);
        Host.Step(2);
        // The first trap takes one life, 5 to 4.
        Assert.Equal(4, Shaman.ShamanLife);
        Host.Step(110);
        Shaman.transform.position = new Vector3(384, 1, 0);
        Host.Step(2);
        // After the 110-step wait the second trap takes three, 4 to 1, so the two traps differ in
        // damage.
        Assert.Equal(1, Shaman.ShamanLife);
    }

    [Fact]
    public void TheFireTotemGivesFireMasksExplodesAndComesBack()
    {
        Play.NewGame();
        var item = GameObject.Find("FireItem");
        // Three steps run before the shaman is moved, so the totem scene has updated before it is
        // touched.
        Host.Step(3);
        Shaman.transform.position = new Vector3(402, 1, 0);
        Host.Step(2);
        Assert.Equal(5, Shaman_Mesh.Instance.maskController.MaskAmmoFire);
        // The ammo count and the number of MaskFire-tagged objects must both be 5.
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("MaskFire").Length);
        Assert.Equal(1, Live("TotemParticles(Clone)"));
        Assert.False(item.active);
        // Moving back to x 396 takes the shaman off the totem; after 200 steps the item is active
        // again and one explosion clone is alive.
        Shaman.transform.position = new Vector3(396, 1, 0);
        Host.Step(200);
        Assert.True(item.active);
        Assert.Equal(1, Live("TotemExplosion(Clone)"));
    }

    [Fact]
    public void PlatformsSinkCarryAndTiltUnderTheShaman()
    {
        Play.NewGame();
        var sinking = GameObject.Find("Sinking");
        Shaman.transform.position = new Vector3(426, 4.6f, 0);
        Host.Step(30);
        // Standing on the sinking platform for 30 steps must take it below y 2.5.
        Assert.True(sinking.transform.position.y < 2.5f, sinking.transform.position.ToString());
        Shaman.transform.position = new Vector3(420, 1, 0);
        Host.Step(100);
        // With precision 0 the comparison is to the nearest whole number, so the platform has
        // risen back to about 3 after the shaman leaves.
        Assert.Equal(3f, sinking.transform.position.y, 0);

        var carrier = GameObject.Find("Carrier");
        Vector3 boarded = carrier.transform.position;
        Shaman.transform.position = boarded;
        Host.Step(20);
        // Riding is shown by the shaman being parented to the carrier's Ride child and carried
        // more than 1.5 units along x in 20 steps.
        Assert.True(carrier.transform.Find("Ride") == Shaman.transform.parent);
        Assert.True(Shaman.transform.position.x > boarded.x + 1.5f, boarded + " " + Shaman.transform.position);

        // The shaman is unparented first so the carrier no longer moves it while it is placed on
        // the seesaws.
        Shaman.transform.parent = null;
        var seesaw = GameObject.Find("Seesaw");
        var seesawB = GameObject.Find("SeesawB");
        Shaman.transform.position = new Vector3(458, 1, 0);
        Host.Step(20);
        // rotation.z is the quaternion component, not an angle in degrees, so 0.05 is a small
        // tilt.
        Assert.True(seesaw.transform.rotation.z > 0.05f);
        Shaman.transform.position = new Vector3(466, 1, 0);
        Host.Step(20);
        Assert.True(seesawB.transform.rotation.z != 0);
        Shaman.transform.position = new Vector3(440, 1, 0);
        Host.Step(200);
        // After 200 steps away at x 440, both seesaws have levelled back to zero to one decimal
        // place.
        Assert.Equal(0f, seesaw.transform.rotation.z, 1);
        Assert.Equal(0f, seesawB.transform.rotation.z, 1);
    }

    [Fact]
    public void APuzzlePieceIsCountedSoundsAndGoes()
    {
        Play.NewGame();
        var piece = GameObject.Find("PuzzlePiece");
        Shaman.transform.position = piece.transform.position;
        Host.Step(2);
        Assert.Equal(1, CoreManager.Gamedata.puzzles);
        // Comparing the piece with null checks that it has been destroyed, not that the reference
        // was cleared.
        Assert.True(piece == null);
        Assert.Equal(1, Live("Audio: Puzzle"));
    }

    [Fact]
    public void ScreenTextsAndImagesScaleToTheScreenAndFade()
    {
        // The finally block restores 1024 by 768, so later tests see the screen size they expect
        // even if an assert here fails.
        Screen.width = 2048; Screen.height = 1536;
        try
        {
            Play.NewGame();
            var text = Play.Find<GUIText>("Title");
            var fixedText = Play.Find<GUIText>("Label");
            var image = Play.Find<GUITexture>("Picture");
            var fixedImage = Play.Find<GUITexture>("Frame");

            Assert.Equal((20f, 40f, 40), (text.pixelOffset.x, text.pixelOffset.y, text.fontSize));
            Assert.Equal((20f, 40f, 40), (fixedText.pixelOffset.x, fixedText.pixelOffset.y, fixedText.fontSize));
            Assert.Equal((2f, 4f, 60f, 80f), (image.pixelInset.x, image.pixelInset.y, image.pixelInset.width, image.pixelInset.height));
            Assert.Equal(60f, fixedImage.pixelInset.width);
            // Before any step the title's alpha is at most 0.05, so it starts invisible.
            Assert.InRange(text.material.color.a, 0f, 0.05f);
            // A second text of the same font that waits longer fades apart from it.
            var second = Scenes.Make("Subtitle", g => { g.AddComponent<GUIText>().font = text.font; g.AddComponent<TextFadeInOut>().waitTime = 10; }).GetComponent<GUIText>();
            Host.Step(75);
            // The ranges allow small overshoot past 1 and below 0 from the fade steps.
            Assert.InRange(text.material.color.a, 0.99f, 1.03f);
            Assert.InRange(image.color.a, 0.99f, 1.03f);
            Host.Step(150);
            Assert.InRange(text.material.color.a, -0.03f, 0.01f);
            Assert.InRange(image.color.a, -0.03f, 0.01f);
            // After 225 steps the title and image have faded out again, while the later-waiting
            // subtitle is still fully visible.
            Assert.InRange(second.material.color.a, 0.99f, 1.03f);
        }
        finally { Screen.width = 1024; Screen.height = 768; }
    }

    [Fact]
    public void SceneryEffectsScrollTintFlickerOrbitAndEnd()
    {
        Play.NewGame();
        var scroll = Play.Find<Renderer>("Water").material;
        var scroll2 = Play.Find<Renderer>("Lava2").materials[1];
        var glow = Play.Find<Renderer>("Glow").material;
        var pulse = Play.Find<Renderer>("Pulse").material;
        var dark = Play.Find<Renderer>("Letters").material;
        var lamp = Play.Find<Light>("Lamp");
        var orbit = GameObject.Find("Orbit");
        var block = GameObject.Find("Blocked");
        var matched = GameObject.Find("Matched");
        var look = GameObject.Find("Looker");
        var turn = GameObject.Find("Turner");
        var jump = Scenes.Make("JumpFx", g => { g.transform.localScale = Vector3.one; var j = g.AddComponent<JumpFX>(); j.Height = 1; j.amountMove = 0.1f; j.amountScale = 0.05f; });
        bool flickered = false;
        // The lamp is sampled every step and flickered stays true once it has been on, so a
        // flicker between samples of the final state still counts.
        for (int i = 0; i < 60; i++) { Host.Step(); flickered |= lamp.enabled; }
        Assert.True(scroll.GetTextureOffset("_MainTex").x > 0.5f && scroll2.GetTextureOffset("_MainTex").x > 0.5f);
        Assert.True(scroll.GetTextureOffset("_Illum").x > 0.5f && scroll2.GetTextureOffset("_Illum").x > 0.5f);
        Assert.NotEqual(Color.black, glow.color);
        Assert.NotEqual(Color.white, pulse.color);
        Assert.Equal(Color.black, dark.color);
        Assert.True(flickered && lamp.enabled);
        // The orbiting object must stay 5 units from the centre at (200, 8, 10), to one decimal
        // place.
        Assert.Equal(5f, Vector3.Distance(new Vector3(200, 8, 10), orbit.transform.position), 1);
        Assert.Equal(-3f, block.transform.position.y);
        Assert.Equal(GameObject.Find("Main Camera").transform.position, matched.transform.position);
        // A dot product above 0.99 means the looker's forward axis points almost straight at the
        // shaman.
        Assert.True(Vector3.Dot(look.transform.forward, (Shaman_Controller.Instance.transform.position - look.transform.position).normalized) > 0.99f);
        Assert.NotEqual(0f, turn.transform.localRotation.x);
        // The JumpFx object made above has been destroyed within the 60 steps.
        Assert.True(jump == null);
        // After its duration the turn stays at its end angles.
        Host.Step(200);
        Assert.InRange(turn.transform.eulerAngles.x, 341.7f, 341.9f);
        Assert.InRange(turn.transform.eulerAngles.y, 346f, 346.2f);
    }

    [Fact]
    public void TheLevelFileReaderLogsWhatTheFileHolds()
    {
        Play.NewGame();
        // A fresh folder under the temp path keeps the written level1.xml apart from any other
        // files.
        string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
        System.IO.Directory.CreateDirectory(dir);
        string old = System.IO.Directory.GetCurrentDirectory();
        System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "level1.xml"),
            "<level1><normal><platforms position=\"1,2\" orientation=\"0\" traslation=\"3\" special=\"fall\"/>" +
            "<items position=\"4,5\"/><enemies position=\"6,7\" special=\"eagle\"/><enemies position=\"8,9\"/></normal></level1>");
        try
        {
            System.IO.Directory.SetCurrentDirectory(dir);
            // The loader runs with the working directory set to that folder, so the level1.xml
            // written there is the file it reads; the finally block restores the directory and
            // deletes the folder even if loading throws.
            new GameObject("Loader").AddComponent<LoadXML>().loadXML(1, "normal");
        }
        finally { System.IO.Directory.SetCurrentDirectory(old); System.IO.Directory.Delete(dir, true); }
        // The file holds two enemies entries, and the logged list count ends in 2.
        Assert.True(Play.Logged("Numero de la listaEnemigos2"));
        Assert.True(Play.Logged("Plataforma sacada del XML Posicion =1,2 Orientacion=0 Traslation=3 SpecialFeature=fall"));
        Assert.True(Play.Logged("Item sacado del XML Posicion =4,5"));
        // The first enemy has no orientation or traslation attributes, so those fields are logged
        // as empty.
        Assert.True(Play.Logged("Enemigo sacado del XML Posicion =6,7 Orientacion= Traslation= SpecialFeature=eagle"));
    }
}
