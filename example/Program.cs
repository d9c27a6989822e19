// Plays the editor's part for one hunting level on the stand-in engine: builds the scene as a scene
// file would hold it, pushes the joystick toward the prey and steps frames until both are gone.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Makes a bare asset that carries only its name, and that name is what the report shows: a
    /// clip from Clip&lt;AudioClip&gt;("bleat1") is listed in Played as bleat1, and a texture draw
    /// prints the texture's name.
    /// </summary>
    static T Clip<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>
    /// Places a new object on the ground plane, at height 0 and at the given x and z.
    /// </summary>
    static GameObject Thing(string name, string tag, float x, float z)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, 0, z);
        return o;
    }

    /// <summary>
    /// Builds one prey as a scene would hold it. It is tagged "Cars", which is all PreyLeft counts,
    /// and its StaticEnemyAI references point back at this object or at named clips.
    /// </summary>
    static StaticEnemyAI Prey(string name, float x, float z)
    {
        var prey = Thing(name, "Cars", x, z);
        prey.AddComponent<Rigidbody>();
        prey.AddComponent<SphereCollider>();
        prey.AddComponent<Animation>();
        prey.AddComponent<AudioSource>();
        var ai = prey.AddComponent<StaticEnemyAI>();
        ai.Health1 = new GameObject(name + " health");
        ai.Health1.transform.localScale = new Vector3(1, 1, 2);
        ai.Activation = prey.AddComponent<EnemyScriptActiveDeactive>();
        ai.model = ai.enemyForDist = prey.transform;
        ai.EnemyDestroy = prey;
        ai.runAnim = Clip<AnimationClip>("run");
        ai.idleAnim = Clip<AnimationClip>("idle");
        ai.deathAnim = Clip<AnimationClip>("death");
        ai.attackAnim = Clip<AnimationClip>("attack");
        ai.attackAnim1 = Clip<AnimationClip>("attack1");
        ai.zombieAttack1 = Clip<AudioClip>("bleat1");
        ai.zombieAttack2 = Clip<AudioClip>("bleat2");
        return ai;
    }

    /// <summary>
    /// dynamic lets one method fill both the patrol and the patrol1 components, which share these
    /// member names. A member missing from either type fails only at run time, with a
    /// RuntimeBinderException.
    /// </summary>
    static void Flee(dynamic patrol, StaticEnemyAI prey, float x, float z)
    {
        // The refuge is tagged Untagged, so PreyLeft never counts it. The deer's refuge at (-30,
        // 40) is about 47.0 units from the deer at (-1, 3), since √(29² + 37²) ≈ 47.0, and the
        // goat's is about 35.2 from the goat.
        patrol.target = Thing(prey.name + " refuge", "Untagged", x, z).transform;
        patrol.model = prey.transform;
        patrol.speed = 8f;
        patrol.runAnim = prey.runAnim;
        patrol.idleAnim = prey.idleAnim;
    }

    /// <summary>
    /// Build is registered as level 1's scene, so Host.Load runs it after ending the earlier
    /// objects. Each object joins the host's list in creation order, and scripts are later stepped
    /// in that order.
    /// </summary>
    static void Build()
    {
        var blank = Clip<Texture>("blank");
        // One skin is shared by all four GUI scripts below, and each of its 23 custom styles is a
        // fresh GUIStyle with fontSize 0.
        var skin = new GUISkin { customStyles = Enumerable.Range(0, 23).Select(_ => new GUIStyle()).ToArray() };

        var lion = Thing("LION", "Untagged", 0, 0);
        lion.AddComponent<Animation>();
        // The lion and the player both start at the origin. The deer is about 3.16 units away
        // (√(1² + 3²)) and the goat about 20.02.
        var player = Thing("Player", "Player", 0, 0);
        player.AddComponent<CharacterController>();
        // The trigger sphere makes the player's contacts reach OnTriggerEnter, because this host
        // tests a pair only when one of the two is a trigger.
        var reach = player.AddComponent<SphereCollider>();
        reach.isTrigger = true;
        reach.radius = 1.5f;
        // This sets full forward on the left stick for the whole run; nothing in Main changes it
        // afterwards.
        player.AddComponent<JoystickTouchJS>().leftVerticalInput = 1;
        player.AddComponent<PlayerJS>().joystick = player;
        var hunt = player.AddComponent<DinoTriggerAttack>();
        hunt.Attack = Clip<AnimationClip>("bite");
        hunt.guiSkin = skin;
        hunt.Blood_effectPrefab = Thing("blood effect", "Untagged", 0, 0);
        hunt.blood = Thing("blood", "Untagged", 0, 0);
        // The blood object starts inactive, so Live and the tag searches skip it until a script
        // turns it on.
        hunt.blood.SetActive(false);
        hunt.staticEny = Prey("deer", -1, 3);
        hunt.staticEny1 = Prey("goat", 1, 20);
        Flee(hunt.staticEny.gameObject.AddComponent<patrol>(), hunt.staticEny, -30, 40);
        Flee(hunt.staticEny1.gameObject.AddComponent<patrol1>(), hunt.staticEny1, 30, 40);

        var level = Thing("Level", "Untagged", 0, 0);
        level.AddComponent<AudioSource>();
        var game = level.AddComponent<GameController>();
        game.guiSkin = skin;
        game.radar1 = Thing("radar", "Untagged", 0, 0);
        game.Player_Object = player;
        game.Death_cam = Thing("Death_cam", "Untagged", 0, 0);
        game.RAGDOLL = Thing("RAGDOLL", "Untagged", 0, 0);
        // One blank texture stands in for all three fields, and the drawing report prints it as
        // blank.
        game.Blood_Draw = game.mainMenuBG = game.mainMenuBG1 = blank;
        var bar = level.AddComponent<healthbar>();
        bar.guiSkin = skin;
        bar.clockBG = bar.clockFG = bar.dino_Button = blank;
        var health = level.AddComponent<playerHealth>();
        health.guiSkin = skin;
        health.radar1 = game.radar1;
        health.model = lion.transform;
        health.deathAnim = Clip<AnimationClip>("die");
        health.runAnim = Clip<AnimationClip>("walk");
        health.AttackAnim = hunt.Attack;
        health.IdelAnim = Clip<AnimationClip>("rest");
    }

    /// <summary>
    /// PreyLeft returns the active, undestroyed objects tagged "Cars", so a prey drops out once it
    /// is deactivated or destroyed.
    /// </summary>
    static GameObject[] PreyLeft() => GameObject.FindGameObjectsWithTag("Cars");

    static void Main()
    {
        // Reset must come first, because it clears the registered scenes and would discard Build
        // if Build were registered earlier.
        Host.Reset();
        Host.Scene(1, Build);
        // Load runs Build, and Awake runs as each script is added to an active object. Start waits
        // for the first Step.
        Host.Load(1);
        int frame = 0;
        // The loop stops when no prey remains or after 600 frames, which is 20 s at 1/30 s a
        // frame.
        while (PreyLeft().Length > 0 && frame < 600)
        {
            Host.Step(1 / 30f);
            // The test uses frame before it is incremented, so lines print after frames 1, 16, 31
            // and so on. The first line shows 1/30 ≈ 0.0 s and the second 16/30 ≈ 0.5 s. The count
            // assumes every "Cars" object holds a StaticEnemyAI.
            if (frame++ % 15 == 0)
                Console.WriteLine($"--- {frame / 30f:0.0} s: LION attacking {DinoTriggerAttack.AttackAnim_bool}, " +
                    $"enemyHealth {StaticEnemyAI.enemyHealth}, prey AI on {PreyLeft().Count(o => o.GetComponent<StaticEnemyAI>().enabled)}, patrol counters {patrol.counter} {patrol1.counter}, " +
                    $"prey left {PreyLeft().Length}");
        }
        // frame counts the steps taken, so 600 steps print as 20.0 s.
        Console.WriteLine($"--- after {frame / 30f:0.0} s the last frame drew:");
        // Drawn holds only the last frame's GUI calls, since each frame clears it first. Texture
        // draws print the texture's name and the other calls print their text.
        foreach (var d in Host.Drawn)
            Console.WriteLine($"{d.what} {d.texture?.name ?? d.text} at ({d.rect.x:0}, {d.rect.y:0}) size {d.rect.width:0}x{d.rect.height:0}");
        // Lists each clip name once, in the order it was first played, with its play count, e.g.
        // bleat1 x2.
        Console.WriteLine("--- played: " + string.Join(", ", Host.Played.GroupBy(p => p).Select(g => $"{g.Key} x{g.Count()}")));
        Console.WriteLine("prey left: " + PreyLeft().Length);
        // These are static fields with one value shared by all instances, so they show whatever
        // value a script last left.
        Console.WriteLine("StaticEnemyAI.enemyHealth: " + StaticEnemyAI.enemyHealth);
        Console.WriteLine("playerHealth.PlayerDie: " + playerHealth.PlayerDie);
    }
}
