/*
 * Checks the example level from outside: each test drives frames through Level.Play or hand-sent
 * messages, then asserts on positions, counts, the output line or logged text. All state is
 * static, so the constructor's reload is what separates tests; xUnit builds a new instance for
 * every test, so that reload runs before each one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests() => Level.Load();

    static GameObject PillarAhead() => GameObject.FindGameObjectsWithTag("pillar").Single(p => p.transform.position.x == 0 && p.transform.position.z == 5);

    static StringWriter Log()
    {
        var log = new StringWriter();
        System.Console.SetOut(log);
        return log;
    }

    [Fact]
    public void FloorTilesLieHundredApartAndSlideBackEachFrame()
    {
        var tiles = GameObject.FindGameObjectsWithTag("LevelFloor 1");
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i * 100f), tiles.Select(t => t.transform.position.z));
        var rotations = tiles.Select(t => t.transform.rotation).ToArray();
        Level.Play("");
        Assert.Equal(Enumerable.Range(0, 10).Select(i => i * 100f - 1), tiles.Select(t => t.transform.position.z));
        Assert.Equal(rotations, tiles.Select(t => t.transform.rotation));
    }

    [Fact]
    public void PillarsLayTheirDefaultGridAsChildrenCentredOnThemselves()
    {
        // The object is built outside the scene and woken by hand, so only its clones have it as
        // parent. The asserted corners sit at the centre minus 500 and plus 490 on x and z:
        // (1−500, 0, 3−500) and (1+490, 0, 3+490).
        var pillars = new GameObject { transform = new() { position = new Vector3(1, 0, 3) } }.AddComponent<Pillars>();
        pillars.pillarPrefab = new GameObject();
        pillars.gameObject.SendMessage("Awake");
        var laid = Engine.scene.Where(g => g.transform.parent == pillars.transform).Select(g => g.transform.position).ToList();
        Assert.Equal(10000, laid.Count);
        Assert.Equal(new Vector3(-499, 0, -497), laid[0]);
        Assert.Equal(new Vector3(491, 0, 493), laid[^1]);
    }

    [Fact]
    public void CubesLayAColumnFiveToTheLeft()
    {
        var x = Engine.scene.Single(g => g.GetComponent<Cubes>() != null).transform.position.x;
        var cubes = GameObject.FindGameObjectsWithTag("enemy");
        Assert.Equal(100, cubes.Length);
        Assert.All(cubes, cube => Assert.Equal(x - 5, cube.transform.position.x));
    }

    [Fact]
    public void KeysMoveThePlayerAndEscapeQuits()
    {
        // At 0.1 s per line, W D moves the player 0.5 along x and z from the origin, and A S
        // brings it back.
        Assert.StartsWith("player (0.5, 0, 0.5)", Level.Play("W D"));
        Assert.StartsWith("player (0, 0, 0)", Level.Play("A S"));
        Level.Play("Escape");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void FireballFliesForwardBreaksThePillarAndGoesAway()
    {
        var pillar = PillarAhead();
        var broken = false;
        pillar.GetComponent<Pillar>().broken += () => broken = true;
        Level.Play("Click");
        Level.Play("F");
        var fireBalls = Engine.scene.Where(g => g.GetComponent<Projectile>() != null).ToArray();
        // The Click fireball has had one frame more than the F one, so it is 1 ahead on z. Contact
        // ignores height, so at y 20 it still meets the pillar at z 5. After three more frames it
        // is at z 4, where the squared distance of exactly 1 is not under 1. The fourth frame's
        // Update moves it to z 5 before contacts are checked.
        Assert.Equal(new[] { new Vector3(0, 20, 1), new Vector3(0, 20, 0) }, fireBalls.Select(f => f.transform.position));
        for (int i = 0; i < 4; i++) Level.Play("");
        Assert.True(broken);
        Assert.DoesNotContain(pillar, Engine.scene);
        Assert.DoesNotContain(fireBalls[0], Engine.scene);
    }

    [Fact]
    public void TouchingAPillarReloadsTheScene()
    {
        Level.Play("F");
        for (int i = 0; i < 7; i++) Level.Play("S");
        Assert.Contains("pillars 99", Level.Play("S"));
        // The reload lays the scene out again, so the player is back at the origin and 100 pillars
        // stand once more.
        Assert.Matches("^player \\(0, 0, 0\\).* pillars 100 ", Level.Play("S"));
    }

    [Fact]
    public void CubeDriftsAndTouchingThePlayerLogsGameOver()
    {
        var cube = GameObject.FindGameObjectsWithTag("enemy")[0].transform;
        var x = cube.position.x;
        var log = Log();
        Level.Play("");
        Assert.Equal(x + 0.1f, cube.position.x);
        for (int i = 0; i < 3; i++) Level.Play("D");
        // Game Over arrives through Debug.Log, which in the stub writes to the Console that Log
        // captured.
        Assert.Contains("Game Over", log.ToString());
    }

    [Fact]
    public void AnimatorHoversFliesForwardAndAttacks()
    {
        Assert.Contains("Hover False FlyingFWD True FlyingAttack False", Level.Play("W"));
        Assert.Contains("FlyingFWD False FlyingAttack True", Level.Play("Click"));
        Level.Play("W");
        Assert.Contains("Hover True FlyingFWD False", Level.Play(""));
    }

    [Fact]
    public void TriggersLeaveAloneWhatTheScriptsDoNotMatch()
    {
        // The probe stays out of the scene. Its clones sit on the pillar, the player and the cube
        // with both collider types, so every trigger message reaches each of them, and none of the
        // three may react.
        var probe = new GameObject();
        probe.AddComponent<Collider>();
        probe.AddComponent<Collider2D>();
        var (pillar, player, cube) = (PillarAhead(), Level.player, GameObject.FindGameObjectsWithTag("enemy")[0]);
        foreach (var touched in new[] { pillar, player, cube }) Object.Instantiate(probe, touched.transform.position, Quaternion.identity);
        var log = Log();
        Level.Play("");
        Assert.Contains(pillar, Engine.scene);
        Assert.Same(player, Level.player);
        Assert.DoesNotContain("Game Over", log.ToString());
    }
}
