// A stand-in for the Unity engine, not the engine: the scene, the frame loop with its messages,
// coroutines, triggers, input and time, as far as the game's scripts and the start use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's own part, driven by the start: scenes, frames and the inspector.</summary>
    public static class Engine
    {
        /// <summary>The seconds of real time one frame takes, so that runs are repeatable.</summary>
        public const float Step = 0.1f;
        /// <summary>The scenes of the build, each laid out by the start.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool loading;

        /// <summary>Sets an object's serialized fields by name, as the inspector does.</summary>
        public static T Set<T>(T target, params object[] fields) where T : Object
        {
            for (int i = 0; i < fields.Length; i += 2)
            {
                target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .SetValue(target, fields[i + 1]);
            }
            return target;
        }

        /// <summary>Adds a component and sets its serialized fields by name.</summary>
        public static T Add<T>(GameObject gameObject, params object[] fields) where T : Component, new() =>
            Set(gameObject.AddComponent<T>(), fields);

        internal static void Load(int index)
        {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            touching.Clear();
            loading = true;
            scenes[index]();
            loading = false;
            objects.Where(o => o.activeSelf).ToList().ForEach(Wake);
        }

        /// <summary>Awake, once, for the components of an object that is active in a loaded scene.</summary>
        internal static void Wake(GameObject gameObject)
        {
            if (loading)
            {
                return;
            }
            foreach (var component in gameObject.components.Where(c => !c.awoken).ToList())
            {
                component.awoken = true;
                Send(component, "Awake");
            }
        }

        /// <summary>Runs one frame with these keys held: Start, Update, coroutines, then triggers.</summary>
        public static void Frame(params KeyCode[] keys)
        {
            Input.down = keys.Except(Input.held).ToHashSet();
            Input.held = keys.ToHashSet();
            Time.realtime += Step;
            var live = Live().ToList();
            foreach (var component in live.Where(c => !c.started))
            {
                component.started = true;
                Send(component, "Start");
            }
            foreach (var component in live.Where(c => c.gameObject.activeSelf && !c.destroyed))
            {
                Send(component, "Update");
            }
            foreach (var c in coroutines.ToList())
            {
                if (coroutines.Contains(c) && !(c.routine.Current is WaitForSecondsRealtime wait && wait.until > Time.realtime + 1e-4)
                    && !c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                }
            }
            var colliders = Colliders().ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    bool now = (a.isTrigger || b.isTrigger)
                        && Vector2.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
                    if (now != touching.Contains((a, b)))
                    {
                        var message = now ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                        if (now) touching.Add((a, b)); else touching.Remove((a, b));
                        a.gameObject.components.ForEach(c => Send(c, message, b));
                        b.gameObject.components.ForEach(c => Send(c, message, a));
                    }
                }
            }
        }

        /// <summary>The components of the active objects, in scene order.</summary>
        internal static IEnumerable<Component> Live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components);

        internal static IEnumerable<CircleCollider2D> Colliders() => Live().OfType<CircleCollider2D>();

        static void Send(Component component, string message, params object[] args) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, args);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => Engine.Step * timeScale;
        internal static double realtime;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly double until;
        public WaitForSecondsRealtime(float time) { until = Time.realtime + time; }
    }

    public enum KeyCode { A, D, E, S, W, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static float GetAxisRaw(string axis) => axis == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);

        static float Axis(KeyCode plus, KeyCode minus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);

        /// <summary>Releases every key, so that a key held next frame is pressed anew.</summary>
        public static void ResetInputAxes() => held.Clear();
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>The stand-in's only collider.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public static class Physics2D
    {
        /// <summary>The nearest collider on those layers that reaches within the radius, else null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Engine.Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0
                    && Vector2.Distance(point, c.transform.position) <= radius + c.radius)
                .MinBy(c => Vector2.Distance(point, c.transform.position));
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}
