/*
 * Builds a small shooting-game scene, advances it in fixed 0.02-second frames under held inputs,
 * and prints its state. Main builds once, then for each console line runs frames only when the
 * line holds four numbers (vertical, horizontal, fire, seconds), and prints the player, animator,
 * sounds, bullets and crosshair after every line.
 */
using System;
using System.Linq;
using UnityEngine;
using static UnityEngine.Object;

public static class Program
{
    static T Make<T>(string name, Component parent = null, float y = 0, float z = 0) where T : Component, new()
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(0, y, z);
        return made.AddComponent<T>();
    }

    public static void Build()
    {
        GameObject.scene.Clear();
        var player = Make<CharacterController>("Player");
        player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<PlayerMovement>();
        var gun = Make<Gun>("Gun", player, 1.5f, 0.5f);
        gun.Muzzle_Flash = Make<ParticleSystem>("Muzzle", gun, 0, 0.5f);
        Make<Camera>("Main Camera", player, 3, -6);
        var audios = Make<Audios>("Audios");
        audios.Fire = Make<AudioSource>("Fire", audios);
        audios.WalkS = Make<AudioSource>("WalkS", audios);
        audios.BWalkS = Make<AudioSource>("BWalkS", audios);
        audios.FS = new AudioClip();
        Make<Crosshair>("Crosshair");
        gun.Bullet = Make<Bullet>("Bullet").gameObject;
        // The bullet leaves the scene list, so no search finds it and it gets no frame messages;
        // it stays only as the object held in gun.Bullet.
        GameObject.scene.Remove(gun.Bullet);
        // The wall is centred at z 20 and 1 deep, so its near face is at z 19.5, where the tests
        // expect bullets to hit.
        Make<BoxCollider>("Wall", null, 0, 20).size = new Vector3(20, 20, 1);
    }

    public static void Run(float vertical, float horizontal, float fire, float seconds)
    {
        Input.values = new() { ["Vertical"] = vertical, ["Horizontal"] = horizontal, ["Fire1"] = fire };
        // The frame count is seconds / 0.02 rounded, so 0.6 seconds gives 30 frames.
        for (int frame = 0; frame < MathF.Round(seconds / 0.02f); frame++)
            GameObject.Frame(0.02f);
    }

    static void Main()
    {
        Build();
        while (Console.ReadLine() is string line)
        {
            var v = line.Split().Select(w => float.TryParse(w, out float f) ? f : float.NaN).ToArray();
            if (v.Length == 4 && !v.Any(float.IsNaN))
                Run(v[0], v[1], v[2], v[3]);
            var player = GameObject.Find("Player").transform;
            var audios = FindObjectOfType<Audios>();
            var bullets = FindObjectsOfType<Bullet>();
            Console.WriteLine($"at {player.position:F2} facing {player.forward:F2} Speed {FindObjectOfType<Animator>().GetFloat("Speed")} WalkS {audios.WalkS.isPlaying}"
                + $" BWalkS {audios.BWalkS.isPlaying} bullets {bullets.Length} hit {bullets.Count(b => b.hitBoo)} crosshair {FindObjectOfType<Crosshair>().transform.position:F0}");
        }
    }
}
