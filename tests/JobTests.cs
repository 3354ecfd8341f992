/*
 * xUnit tests that rebuild the shared static scene with Build, hold inputs for a set time with
 * Run, then check positions, sound and particle flags, and bullets.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;
using static Program;
using static UnityEngine.Object;

public class JobTests
{
    static Transform Find(string name) => GameObject.Find(name).transform;
    static Bullet[] Bullets() => FindObjectsOfType<Bullet>();
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f);

    [Fact]
    public void WalkingAndTurning()
    {
        Build();
        var audios = FindObjectOfType<Audios>();
        Run(1, 0, 0, 1);
        // Fifty frames of forward input are expected to move the player 5 units; the backward
        // second below expects only 2.
        Near(Vector3.UnitZ * 5, Find("Player").position);
        Assert.True(audios.WalkS.isPlaying && FindObjectOfType<Animator>().GetFloat("Speed") == 1);
        Run(0, 0, 0, 0.02f);
        Run(-1, 0, 0, 1);
        Near(Vector3.UnitZ * 3, Find("Player").position);
        Assert.True(audios.BWalkS.isPlaying && !audios.WalkS.isPlaying);
        Find("Player").position += Vector3.UnitY;
        Run(0, 1, 0, 1);
        // The raised player is expected back at y 0, since the stub's SimpleMove zeroes Y, so the
        // muzzle sits at y 1.5; its 1-unit offset from the player turned to (0.766, 0.643) is a 50
        // degree turn.
        Near(new Vector3(0.766f, 1.5f, 3.643f), Find("Muzzle").position);
    }

    [Fact]
    public void Firing()
    {
        Build();
        Run(0, 0, 1, 0.6f);
        Assert.True(FindObjectOfType<Audios>().Fire.isPlaying && FindObjectOfType<ParticleSystem>().isPlaying);
        // Thirty frames of fire are expected to leave five bullets that hit the wall's near face.
        Assert.Equal(5, Bullets().Count(b => b.hitBoo && b.target.Z == 19.5f));
    }

    [Fact]
    public void BulletsCleanUp()
    {
        Build();
        Run(0, 0, 1, 0.12f);
        Run(0, 0, 0, 1);
        Assert.Equal(Bullets().Single().target, Bullets().Single().transform.position);
        Run(0, 0, 0, 1.2f);
        Assert.Empty(Bullets());
    }

    [Fact]
    public void CrosshairFollowsAim()
    {
        Build();
        var muzzle = Find("Muzzle").position;
        Find("Wall").position = Vector3.UnitZ * 150;
        Run(0, 0, 1, 0.12f);
        Near(FindObjectOfType<Camera>().WorldToScreenPoint(muzzle with { Z = 149.5f }), Find("Crosshair").position);
        Near(muzzle + Vector3.UnitZ * 500, Bullets().Single().target);
    }
}
