// Stand-in for the Unity engine: its services to the game's scripts and its own part of each frame,
// with only what the scripts and the start (example/) use. The start builds the levels and sets
// the input, the screen and each frame's time; the renderer is text on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Set by the start for each frame; positions are in pixels, 0,0 at the bottom left.
    /// </summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static bool mouseButtonDown;
        public static Vector3 mousePosition;
        public static string inputString = "";

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseButtonDown;
        }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public struct RaycastHit2D
    {
        public Transform transform;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.transform != null;
        }
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity)
        {
            var collider = OverlapPoint(origin);
            return new RaycastHit2D { transform = collider ? collider.transform : null };
        }

        /// <summary>
        /// The first enabled box collider of the loaded level that holds the point.
        /// </summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            return Engine.scene.SelectMany(o => o.GetComponents<BoxCollider2D>()).FirstOrDefault(c => c.enabled
                && Math.Abs(point.x - c.transform.position.x) <= c.size.x / 2
                && Math.Abs(point.y - c.transform.position.y) <= c.size.y / 2);
        }
    }

    public static class Application
    {
        public static int loadedLevel;

        /// <summary>
        /// The level is swapped once the current frame is over.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.pending = name;
        }
    }

    /// <summary>
    /// Kept in memory for the whole run of the program.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public enum EventType
    {
        Repaint
    }

    /// <summary>
    /// The stand-in calls OnGUI once a frame, as the repaint.
    /// </summary>
    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public static class GUI
    {
        public static Color color = new Color(1, 1, 1, 1);
        public static int depth;

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }

        /// <summary>
        /// Adds what was typed in this frame, cut to maxLength, and prints the text when that changed it.
        /// </summary>
        public static string TextArea(Rect position, string text, int maxLength)
        {
            string typed = text + Input.inputString;
            typed = typed.Substring(0, Math.Min(typed.Length, maxLength));
            if (typed != text)
                Console.WriteLine(typed);
            return typed;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>
    /// The engine's own part: loading levels and running frames, as the start asks.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static string pending;
        static string[] levels;
        static Action<string> build;
        static int frame;
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<GameObject[]> contacts = new List<GameObject[]>();
        static readonly List<(IEnumerator routine, int frame, float at)> routines = new List<(IEnumerator, int, float)>();

        /// <summary>
        /// Starts the game afresh: levels in build order, the start's builder for each, then level 0.
        /// </summary>
        public static void Boot(string[] levelNames, Action<string> builder)
        {
            levels = levelNames;
            build = builder;
            Time.time = 0;
            PlayerPrefs.ints.Clear();
            Load(levels[0]);
        }

        /// <summary>
        /// Two objects touch in the next frame.
        /// </summary>
        public static void Contact(GameObject a, GameObject b)
        {
            contacts.Add(new[] { a, b });
        }

        public static void Frame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts)
                if (started.Add(script))
                    Call(script, "Start");
            foreach (var pair in contacts)
                Touching(pair[0], pair[1]);
            contacts.Clear();
            foreach (var script in scripts)
                Call(script, "Update");
            foreach (var r in routines.ToList())
                if (r.frame < frame && Time.time >= r.at)
                {
                    routines.Remove(r);
                    Run(r.routine);
                }
            foreach (var script in scripts)
                Call(script, "OnGUI");
            if (pending != null)
                Load(pending);
        }

        /// <summary>
        /// A trigger on either side makes it a trigger contact for both.
        /// </summary>
        static void Touching(GameObject a, GameObject b)
        {
            var colliderA = a.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);
            var colliderB = b.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled);
            if (!colliderA || !colliderB)
                return;
            bool trigger = colliderA.isTrigger || colliderB.isTrigger;
            foreach (var (self, other, otherCollider) in new[] { (a, b, colliderB), (b, a, colliderA) })
                foreach (var script in self.components.OfType<MonoBehaviour>().ToList())
                    if (trigger)
                        Call(script, "OnTriggerEnter2D", otherCollider);
                    else
                        Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
        }

        static void Load(string name)
        {
            scene.Clear();
            started.Clear();
            contacts.Clear();
            routines.Clear();
            pending = null;
            Application.loadedLevel = Array.IndexOf(levels, name);
            build(name);
        }

        /// <summary>
        /// Runs the coroutine to its next yield and keeps it until it may go on.
        /// </summary>
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, frame, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        internal static MethodInfo Method(Component script, string name)
        {
            return script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Scripts may declare their messages public or private.
        /// </summary>
        internal static void Call(Component script, string name, params object[] args)
        {
            Method(script, name)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
