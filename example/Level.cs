// The host's part, as the Unity editor and player do it: the project's settings, the scene "Level" and its frames, one typed line each (see README).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Level
{
    public static GameObject player;

    public static void Main()
    {
        Load();
        // Quitting is checked before the next line is read, so the frame that sets it still prints
        // its state and then the loop stops; end of input stops it too.
        for (string line; !Application.quitting && (line = Console.ReadLine()) != null;) Console.WriteLine(Play(line));
    }

    public static void Load()
    {
        // Layer numbers are indices into this array, so Player is 1 and FireBall is 2, which are
        // the numbers used below.
        LayerMask.layers = new[] { "Default", "Player", "FireBall" };
        Physics2D.IgnoreLayerCollision(1, 2); // a fireball starts over the player
        // LoadScene calls layOut and then sends Awake and Start to whatever it placed, so this
        // must be set before it.
        Engine.layOut = LayOut;
        SceneManager.LoadScene("Level");
    }

    static GameObject Put(Vector3 position)
    {
        var g = new GameObject { transform = new() { position = position } };
        Engine.scene.Add(g);
        return g;
    }

    static void LayOut(string sceneName)
    {
        // These prefabs are never added to Engine.scene, so frames neither update them nor test
        // them for contact; only their Instantiate clones join the scene.
        var pillar = new GameObject { tag = "pillar" };
        pillar.AddComponent<Pillar>();
        pillar.AddComponent<Collider2D>();
        var cube = new GameObject { tag = "enemy" };
        cube.AddComponent<Cube>();
        cube.AddComponent<Collider>();
        cube.AddComponent<Collider2D>();
        var fireBall = new GameObject { layer = 2 };
        fireBall.AddComponent<Projectile>().direction = Vector3.forward;
        fireBall.AddComponent<Collider2D>();

        Put(default).AddComponent<GameBuilder>().LevelFloorPrefab = new GameObject { tag = "LevelFloor 1" };
        var pillars = Put(new Vector3(0, 0, 5)).AddComponent<Pillars>();
        (pillars.pillarPrefab, pillars.gridWidth, pillars.gridHeight) = (pillar, 10, 10);
        Put(new Vector3(7, 0, 500)).AddComponent<Cubes>().cubePrefab = cube;
        player = Put(default);
        player.layer = 1;
        player.AddComponent<PlayerMovement>().spherePrefab = fireBall.GetComponent<Projectile>();
        player.AddComponent<Animator>();
        player.AddComponent<PManimations>();
        player.AddComponent<Collider>();
        player.AddComponent<Collider2D>();
    }

    public static string Play(string line)
    {
        // Split() splits on whitespace, and an empty line gives one empty word that matches no
        // key. The parse is case-sensitive, and a word like Click that names no KeyCode counts
        // only through the check below.
        var words = line.Split();
        Input.keys.Clear();
        foreach (var word in words) if (Enum.TryParse(word, out KeyCode key)) Input.keys.Add(key);
        Input.click = words.Contains("Click");
        Time.deltaTime = 0.1f;
        Engine.Frame();
        var p = player.transform.position;
        var anim = player.GetComponent<Animator>();
        // The 0.## format prints at most two decimals and drops trailing zeros, so 0.5 shows as
        // 0.5. A bool the animator never set reads False. The floor part needs at least one active
        // object tagged LevelFloor 1 in the scene.
        return $"player ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})" + string.Concat(new[] { "Hover", "FlyingFWD", "FlyingAttack" }.Select(n => $" {n} {anim.GetBool(n)}"))
            + $" pillars {GameObject.FindGameObjectsWithTag("pillar").Length} fireballs {Engine.scene.Count(g => g.layer == 2)}"
            + $" floor {GameObject.FindGameObjectsWithTag("LevelFloor 1")[0].transform.position.z:0.##}";
    }
}
