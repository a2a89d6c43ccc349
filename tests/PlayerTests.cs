using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests
{
    static Shaman_Controller Shaman { get { return Shaman_Controller.Instance; } }
    static int Count(string name) { return Host.Log.Count(l => l == name); }
    static int Live(string name) { return Resources.FindObjectsOfTypeAll(typeof(GameObject)).Count(o => o.name == name); }

    [Fact]
    public void TheShamanRunsTurnsAndJumpsBackToIdle()
    {
        Play.NewGame();
        Host.Step(10);
        Vector3 start = Shaman.transform.position;
        Host.SetAxis("Horizontal", 1);
        Host.Step(25);
        Assert.True(Shaman.transform.position.x > start.x + 3, "ran to " + Shaman.transform.position);
        Assert.Equal(Shaman_Controller.ShamanStates.RUN, Shaman.state);
        Assert.True(Live("RunParticle(Clone)") > 0);
        Host.SetAxis("Horizontal", -1);
        Host.Step(25);
        Assert.InRange(Shaman.transform.eulerAngles.y, 160f, 200f);
        Host.SetAxis("Horizontal", 0);
        Host.Step(5);

        float ground = Shaman.transform.position.y;
        Play.Press("space");
        Host.Step(10);
        Assert.True(Shaman.transform.position.y > ground + 1, "jumped to " + Shaman.transform.position);
        Assert.True(Live("JumpOneShot(Clone)") > 0);
        Assert.True(Live("Audio: jump") > 0);
        Host.Step(100);
        Assert.Equal(ground, Shaman.transform.position.y, 2);
        Assert.Equal(Shaman_Controller.ShamanStates.IDLE, Shaman.state);
    }
}
