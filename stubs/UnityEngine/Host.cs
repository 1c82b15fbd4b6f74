// Stand-in for the Unity engine's player loop. The host (a console program or a test) registers
// scene builders by name, steps time and quits through this class; everything else here is what
// the engine does between those calls: scene loading, the scripts' messages in Unity's order,
// invokes, coroutines and trigger physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's player loop, each frame here runs FixedUpdate and the trigger check exactly
    /// once while scaled time moves, and not at all when timeScale is 0. Unity instead runs as many
    /// fixed steps in a frame as fixedDeltaTime fits into the elapsed time.
    /// </summary>
    public static class Host
    {
        /// <summary>Real seconds between two frames; each frame runs one physics step.</summary>
        public const float FrameSeconds = 0.02f;

        class Timer { public MonoBehaviour owner; public string method; public double at; public float repeat; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(int frame, Action action)> later = new List<(int, Action)>();
        static HashSet<(int, int)> touching = new HashSet<(int, int)>();
        static string pendingScene;
        static bool building;
        static int frame;
        internal static double now;

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>A prefab: an object outside the scene that look-ups don't see. Instantiate puts
        /// an active copy of it into the scene.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>Runs frames for the given real seconds (at least one frame).</summary>
        public static void Step(float seconds)
        {
            for (int i = Math.Max(1, (int)Math.Round(seconds / FrameSeconds)); i > 0; i--) Frame();
        }

        /// <summary>Finishes a pending scene load and starts the scripts that have not started, as
        /// Unity does before the next frame.</summary>
        public static void Settle()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                LoadPending();
                var waiting = scripts.Where(s => s.onEnabled && !s.started && !s.destroyed).ToList();
                if (waiting.Count == 0 && pendingScene == null) return;
                foreach (var script in waiting)
                {
                    if (script.started || !script.onEnabled) continue;
                    script.started = true;
                    Call(script, "Start");
                }
            }
        }

        /// <summary>OnApplicationQuit to every object, then, as Unity does on quitting, every
        /// object is destroyed, those kept across loads too.</summary>
        public static void Quit()
        {
            foreach (var script in scripts.Where(s => s.awoken).ToList()) Call(script, "OnApplicationQuit");
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList()) Destroy(root);
        }

        static void Frame()
        {
            frame++;
            Settle();
            foreach (var item in later.Where(l => l.frame <= frame).ToList())
            {
                later.Remove(item);
                item.action();
            }
            float dt = FrameSeconds * Time.timeScale;
            Time.deltaTime = dt;
            if (dt > 0)
            {
                Send("FixedUpdate");
                Physics();
            }
            Send("Update");
            now += dt;
            RunTimers();
            foreach (var routine in routines.ToList())
                if (routine.frame > 0 ? frame >= routine.frame : now >= routine.at - 1e-6)
                    if (routines.Remove(routine)) Advance(routine);
            Settle();
        }

        static void Send(string message)
        {
            foreach (var script in scripts.ToList())
                if (script.started && script.onEnabled && !script.destroyed) Call(script, message);
        }

        /// <summary>
        /// Only pairs with at least one trigger are checked, by axis-aligned box overlap, and only
        /// OnTriggerEnter and OnTriggerStay are sent. A pair that stops overlapping is simply left
        /// out of touching, unlike Unity, which sends OnTriggerExit then. Unity also needs a
        /// Rigidbody on one of the two colliders before it sends trigger messages; this check asks
        /// for none.
        /// </summary>
        static void Physics()
        {
            var colliders = Live().SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var overlaps = new HashSet<(int, int)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.isTrigger && !b.isTrigger || a.gameObject == b.gameObject || !Overlap(a, b)) continue;
                    var key = (Math.Min(a.GetInstanceID(), b.GetInstanceID()), Math.Max(a.GetInstanceID(), b.GetInstanceID()));
                    overlaps.Add(key);
                    string message = touching.Contains(key) ? "OnTriggerStay" : "OnTriggerEnter";
                    Message(a.gameObject, message, b);
                    Message(b.gameObject, message, a);
                }
            touching = overlaps;
        }

        static bool Overlap(Collider a, Collider b)
        {
            var (aMin, aMax) = a.Bounds();
            var (bMin, bMax) = b.Bounds();
            return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
        }

        static void Message(GameObject target, string message, Collider other)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
                if (script.awoken && !script.destroyed) Call(script, message, other);
        }

        // ---- scenes ----

        internal static void Load(string scene) { pendingScene = scene; }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            string scene = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(scene, out var build))
            {
                Debug.LogError("Scene '" + scene + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (var root in objects.Where(o => o.transform.parent == null && !o.keepOnLoad).ToList()) Destroy(root);
            Application.loadedLevelName = scene;
            Console.WriteLine("[scene] " + scene);
            int first = objects.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var root in objects.Skip(first).Where(o => o.transform.parent == null).ToList()) Wake(root);
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(o => o.activeInHierarchy).ToList(); }

        internal static void Add(GameObject root)
        {
            Enter(root);
            Wake(root);
        }

        static void Enter(GameObject o)
        {
            o.inScene = true;
            objects.Add(o);
            scripts.AddRange(o.components.OfType<MonoBehaviour>());
            foreach (var child in o.transform.children) Enter(child.gameObject);
        }

        internal static void Added(Component component)
        {
            if (!(component is MonoBehaviour script) || !component.gameObject.inScene) return;
            scripts.Add(script);
            if (!building && script.gameObject.activeInHierarchy) Awaken(script);
        }

        internal static void ActiveChanged(GameObject o)
        {
            if (o.activeInHierarchy) Wake(o);
            else Sleep(o);
        }

        static void Wake(GameObject o)
        {
            if (!o.inScene || building || !o.activeInHierarchy) return;
            foreach (var script in o.components.OfType<MonoBehaviour>().ToList()) Awaken(script);
            foreach (var child in o.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Awaken(MonoBehaviour script)
        {
            if (script.destroyed || !script.gameObject.activeInHierarchy) return;
            if (!script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            Refresh(script);
        }

        static void Sleep(GameObject o)
        {
            if (!o.inScene || building) return;
            foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
            {
                routines.RemoveAll(r => r.owner == script);
                Refresh(script);
            }
            foreach (var child in o.transform.children.ToList()) Sleep(child.gameObject);
        }

        /// <summary>Sends OnEnable or OnDisable when a woken script turns on or off.</summary>
        internal static void Refresh(MonoBehaviour script)
        {
            if (!script.awoken || script.destroyed) return;
            bool on = script.enabled && script.gameObject.activeInHierarchy;
            if (on == script.onEnabled) return;
            script.onEnabled = on;
            Call(script, on ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Destruction happens during the call: OnDisable and OnDestroy run and the object is
        /// removed at once. Unity's Object.Destroy waits until the end of the current frame, so
        /// here code after Destroy in the same method already sees the object as null.
        /// </summary>
        internal static void Destroy(Object target)
        {
            if (!target) return;
            if (target is GameObject o)
            {
                if (o.transform.parent != null && !o.transform.parent.gameObject.destroyed) o.transform.parent = null;
                foreach (var part in o.components.ToList()) Destroy(part);
                foreach (var child in o.transform.children.ToList()) Destroy(child.gameObject);
                o.destroyed = true;
                objects.Remove(o);
                return;
            }
            if (target is MonoBehaviour script)
            {
                if (script.onEnabled)
                {
                    script.onEnabled = false;
                    Call(script, "OnDisable");
                }
                if (script.awoken) Call(script, "OnDestroy");
                scripts.Remove(script);
                timers.RemoveAll(t => t.owner == script);
                routines.RemoveAll(r => r.owner == script);
            }
            target.destroyed = true;
            if (target is Component component && !(target is Transform)) component.gameObject.components.Remove(component);
        }

        // ---- invokes, coroutines and deferred work ----

        internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, at = now + time, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
        }

        internal static bool IsScheduled(MonoBehaviour owner, string method)
        {
            return timers.Any(t => t.owner == owner && t.method == method);
        }

        static void RunTimers()
        {
            while (true)
            {
                var due = timers.Where(t => t.at <= now + 1e-6).OrderBy(t => t.at).FirstOrDefault();
                if (due == null) return;
                if (due.repeat > 0) due.at += due.repeat;
                else timers.Remove(due);
                if (!Call(due.owner, due.method)) Debug.LogError("Trying to Invoke method: " + due.owner.GetType().Name + "." + due.method + " couldn't be called.");
            }
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return;
            }
            Advance(new Routine { owner = owner, body = body });
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext()) return;
            if (routine.body.Current is WaitForSeconds wait)
            {
                routine.at = now + wait.seconds;
                routine.frame = 0;
            }
            else routine.frame = frame + 1;
            routines.Add(routine);
        }

        /// <summary>Runs the action on the next frame.</summary>
        internal static void Later(Action action) { later.Add((frame + 1, action)); }

        // ---- messages ----

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>Calls the named method, public or private, if the script has one taking that
        /// many arguments; a string argument is converted to the parameter's type.</summary>
        internal static bool Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); type != null && method == null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return false;
            var parameters = method.GetParameters();
            for (int i = 0; i < args.Length; i++)
                if (args[i] is string text && parameters[i].ParameterType != typeof(string) && parameters[i].ParameterType != typeof(object))
                    args[i] = parameters[i].ParameterType.IsEnum ? Enum.Parse(parameters[i].ParameterType, text)
                        : Convert.ChangeType(text, parameters[i].ParameterType, CultureInfo.InvariantCulture);
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }
}
