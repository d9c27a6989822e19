using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: resets the stand-in engine and the scripts' static state, and builds objects
/// as a scene holds them.
/// </summary>
public abstract class Play
{
    /// <summary>The scripts' static fields as their classes first set them.</summary>
    static readonly (FieldInfo field, object value)[] Initial = typeof(GameController).Assembly.GetTypes()
        .SelectMany(type =>
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            return type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        })
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected Play()
    {
        Host.Reset();
        foreach (var (field, value) in Initial) field.SetValue(null, value);
    }

    protected static GameObject Obj(string name, float x = 0, float z = 0, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, 0, z);
        return o;
    }

    /// <summary>An object with the Animation, Rigidbody and AudioSource the AI scripts use.</summary>
    protected static GameObject Body(string name, float x = 0, float z = 0, string tag = "Untagged")
    {
        var o = Obj(name, x, z, tag);
        o.AddComponent<Animation>();
        o.AddComponent<Rigidbody>();
        o.AddComponent<AudioSource>();
        return o;
    }

    /// <summary>Adds a script, giving each empty clip, sound, texture and skin field a blank one named
    /// after the field.</summary>
    public static T Add<T>(GameObject o) where T : Component, new()
    {
        var script = o.AddComponent<T>();
        foreach (var f in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
            if (f.FieldType == typeof(GUISkin))
                f.SetValue(script, new GUISkin { customStyles = Enumerable.Range(0, 23).Select(_ => new GUIStyle()).ToArray() });
            else if (new[] { typeof(AnimationClip), typeof(AudioClip), typeof(Texture) }.Contains(f.FieldType))
            {
                var blank = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
                blank.name = f.Name;
                f.SetValue(script, blank);
            }
        return script;
    }

    protected static dynamic Add(GameObject o, Type type) =>
        typeof(Play).GetMethod(nameof(Add), 1, new[] { typeof(GameObject) }).MakeGenericMethod(type).Invoke(null, new object[] { o });

    protected static void Frames(int count = 1, float seconds = 1 / 30f) => Host.Step(seconds, count);

    /// <summary>Clicks at a point given as fractions of the screen.</summary>
    protected static void Click(float x, float y) => Host.Click(x * Screen.width, y * Screen.height);

    protected static bool Drew(string texture) => Host.Drawn.Any(d => d.texture?.name == texture);

    protected static bool Errors => Host.Logged.Any(line => line.StartsWith("Error"));

    protected static int Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>A GameController with what its Start, Update and OnGUI use wired, as the level scene holds it.</summary>
    protected static GameController Game()
    {
        var level = Obj("Level");
        level.AddComponent<AudioSource>();
        var game = Add<GameController>(level);
        game.radar1 = Obj("radar1");
        game.Player_Object = Obj("Player");
        game.Death_cam = Obj("Death_cam");
        game.RAGDOLL = Obj("RAGDOLL");
        var counters = Obj("Counters");
        game.enemylengthScript = Add<enemylength>(counters);
        game.enemylengthScript1 = Add<enemylength1>(counters);
        game.enemylengthScript2 = Add<enemylength2>(counters);
        return game;
    }

    /// <summary>A prey tagged "Cars" with its StaticEnemyAI wired; the scene needs a "Player".</summary>
    protected static StaticEnemyAI Prey(string name, float z)
    {
        var ai = Add<StaticEnemyAI>(Body(name, 0, z, "Cars"));
        ai.gameObject.AddComponent<SphereCollider>();
        ai.Health1 = Obj(name + " bar");
        ai.Health1.transform.localScale = new Vector3(1, 1, 4);
        ai.Activation = ai.gameObject.AddComponent<EnemyScriptActiveDeactive>();
        ai.model = ai.enemyForDist = ai.transform;
        ai.EnemyDestroy = ai.gameObject;
        return ai;
    }

    /// <summary>A DinoEnemyAI at the origin and its target, "Tyrannosaurus", tagged "Player", at z.</summary>
    protected static DinoEnemyAI Dino(float z = 3)
    {
        var target = Obj("Tyrannosaurus", 0, z, "Player");
        target.AddComponent<SphereCollider>();
        var ai = Add<DinoEnemyAI>(Body("dino"));
        ai.model = ai.enemyForDist = ai.flamePos = ai.transform;
        ai.playerForDist = ai.checkHitByEnemy = target.transform;
        ai.flame = Obj("flame", tag: "Flame");
        ai.EnemyDestroy = ai.gameObject;
        return ai;
    }
}
