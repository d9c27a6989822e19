// Stand-in for Unity's engine, not Unity's code: the host side, doing what the editor and player did.
// It resets everything, sets the screen and platform, registers scene builders, gives input, steps
// frames and keeps what they drew, played and logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static (float x, float y)? click;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>The GUI calls of the last frame.</summary>
        public static readonly List<Drawing> Drawn = new List<Drawing>();
        /// <summary>The clips played and the lines logged since the reset.</summary>
        public static readonly List<string> Played = new List<string>(), Logged = new List<string>();

        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); destroys.Clear(); scenes.Clear(); touching.Clear();
            Drawn.Clear(); Played.Clear(); Logged.Clear(); Input.held.Clear(); Input.down.Clear();
            PlayerPrefs.values.Clear();
            click = null;
            GUI.skin = null;
            Time.timeScale = 1; Time.deltaTime = 0; Time.clock = 0;
            Application.loadedLevel = 0; Application.levelToLoad = null;
            Application.platform = RuntimePlatform.Android;
            Random.numbers = new System.Random(1);
            SetScreen(1280, 720);
        }

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;
        public static void Scene(int level, Action build) => scenes[level] = build;
        public static void Hold(KeyCode key) => Input.held.Add(key);
        /// <summary>Down on the next frame, and held until released.</summary>
        public static void Press(KeyCode key) { Input.down.Add(key); Input.held.Add(key); }
        public static void Release(KeyCode key) => Input.held.Remove(key);
        /// <summary>A click for the next frame, in pixels from the top left.</summary>
        public static void Click(float x, float y) => click = (x, y);

        /// <summary>Ends every object and builds the level's scene, if one was registered.</summary>
        public static void Load(int level)
        {
            foreach (var o in objects.ToList()) End(o);
            invokes.Clear(); destroys.Clear(); touching.Clear();
            Application.loadedLevel = level;
            if (scenes.TryGetValue(level, out var build)) build();
        }

        public static void Step(float seconds = 1 / 30f, int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame(seconds);
        }

        static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.clock += Time.deltaTime;
            Drawn.Clear();
            var scripts = Live<MonoBehaviour>().ToList();
            foreach (var s in scripts.Where(s => !s.started))
                if (Running(s)) { s.started = true; Send(s, "Main"); Send(s, "Start"); }
            foreach (var s in scripts) if (s.started && Running(s)) Send(s, "Update");
            foreach (var call in invokes.Where(i => Due(i.due)).OrderBy(i => i.due).ToList())
                if (invokes.Remove(call)) Send(call.target, call.method);
            // In this stub, physics and OnTriggerEnter run after Update and the due Invoke calls
            // of the frame. Unity runs physics and trigger messages before Update.
            PhysicsStep();
            foreach (var s in Live<MonoBehaviour>().ToList()) if (s.started && Running(s)) Send(s, "OnGUI");
            click = null;
            Input.down.Clear();
            foreach (var d in destroys.Where(d => Due(d.due)).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject o) End(o);
                else if (d.obj is Component c) { c.destroyed = true; c.go.components.Remove(c); }
            }
            if (Application.levelToLoad is int level) { Application.levelToLoad = null; Load(level); }
        }

        static bool Due(double due) => due <= Time.clock + 1e-6;
        /// <summary>Ends come only at a frame's end, so a script taken from Live is not destroyed within it.</summary>
        static bool Running(MonoBehaviour s) => s.enabled && s.go.active;

        static void PhysicsStep()
        {
            foreach (var body in Live<Rigidbody>())
                if (body.moveTo is Vector3 to) { body.transform.position = to; body.moveTo = null; }
            var colliders = Live<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // A pair here needs only one trigger. Unity also requires a Rigidbody on at
                    // least one of the two before it sends trigger messages.
                    if (a.go == b.go || !(a.isTrigger || b.isTrigger)) continue;
                    // Contact here is the distance between the objects' positions against the
                    // summed reach values. Unity tests the actual collider shapes.
                    if (Vector3.Distance(a.transform.position, b.transform.position) >= a.reach + b.reach) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var s in a.go.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", b);
                    foreach (var s in b.go.components.OfType<MonoBehaviour>().ToList()) Send(s, "OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static IEnumerable<T> Live<T>() =>
            objects.Where(o => o.active && !o.destroyed).SelectMany(o => o.components).OfType<T>();

        static void End(GameObject o)
        {
            o.destroyed = true;
            foreach (var c in o.components) c.destroyed = true;
            objects.Remove(o);
            invokes.RemoveAll(i => i.target.go == o);
        }

        internal static MethodInfo Method(Type type, string name, int parameters) =>
            type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);

        /// <summary>Calls a message by name, if the script has it; what it throws is logged, as Unity did.</summary>
        static void Send(MonoBehaviour s, string message, object arg = null)
        {
            var method = Method(s.GetType(), message, arg == null ? 0 : 1);
            try { method?.Invoke(s, arg == null ? null : new[] { arg }); }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + s.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour s && !s.awoken) { s.awoken = true; Send(s, "Awake"); }
        }

        /// <summary>Copies an object and its components; fields pointing into the original point into the copy.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)", false) { tag = original.tag, active = original.active };
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy };
            foreach (var c in original.components)
            {
                // MemberwiseClone copies every field, private ones included, and shares any list
                // or array with the original. Unity's Instantiate copies only serialized fields
                // and copies serialized lists rather than sharing them.
                var k = (Component)c.Clone();
                k.go = copy;
                k.Copied();
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var k in copy.components)
                for (var type = k.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(k) is Object v && map.TryGetValue(v, out var mapped)) f.SetValue(k, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.active) foreach (var k in copy.components) Awake(k);
            return copy;
        }

        internal static void Write(string line)
        {
            Console.WriteLine(line);
            Logged.Add(line);
        }
    }
}
