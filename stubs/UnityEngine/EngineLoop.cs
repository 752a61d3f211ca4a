// Stand-in for the Unity engine, not Unity's code: the loop that steps the scene frame by frame
// on a game clock. It is the stand-in's own; the game's start and the tests drive it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameTime = 0.05f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static bool sweep;
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static long Frame { get; private set; }

        /// <summary>
        /// The game clock in seconds.
        /// </summary>
        public static double Now
        {
            get { return Frame * (double)FrameTime; }
        }

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// Exceptions thrown by the scripts; like Unity, the loop logs them and goes on.
        /// </summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>
        /// Destroys the whole scene and starts the clock again.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                Object.Destroy(go);
            objects.Clear();
            components.Clear();
            pressed.Clear();
            keysDown.Clear();
            Errors.Clear();
            Frame = 0;
            QuitRequested = false;
        }

        /// <summary>
        /// Keeps an object out of the running scene, as a prefab that Instantiate copies.
        /// </summary>
        public static void MakePrefab(GameObject go)
        {
            go.prefab = true;
        }

        /// <summary>
        /// The scene is built: Awake and OnEnable for its active objects, before any Start.
        /// </summary>
        public static void AwakeAll()
        {
            foreach (MonoBehaviour b in Live())
                Wake(b);
        }

        /// <summary>
        /// Awake, then OnEnable, once for each script.
        /// </summary>
        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                Send(b, "OnEnable");
            }
        }

        /// <summary>
        /// An object was switched on or off: its scripts' coroutines stop when it goes off, and
        /// those already awake get OnEnable when it comes on.
        /// </summary>
        internal static void Switched(GameObject go)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    if (!go.activeInHierarchy)
                        b.routines.Clear();
                    else if (b.awoken)
                        Send(b, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                    Switched(child.gameObject);
            }
        }

        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// Components of the running scene, active or not, in the order they were made.
        /// </summary>
        public static List<Component> FindAll(Type type)
        {
            return components.FindAll(c => type.IsInstanceOfType(c) && c.gameObject.inScene && !c.destroyed);
        }

        public static void Run(float seconds)
        {
            long frames = (long)Math.Round(seconds / FrameTime);
            for (long i = 0; i < frames && !QuitRequested; i++)
                Step();
        }

        /// <summary>
        /// One frame: Awake and OnEnable, then Start, for scripts active for the first time, Update,
        /// the coroutines whose wait is over, then the agents move.
        /// </summary>
        public static void Step()
        {
            Frame++;
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && IsRunning(b))
                {
                    Wake(b);
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.started && IsRunning(b))
                    Send(b, "Update");
            }
            foreach (MonoBehaviour b in live)
            {
                foreach (Coroutine c in b.routines.ToArray())
                {
                    if (IsRunning(b) && c.lastFrame != Frame && Now >= c.resumeAt - 1e-6 && !Advance(b, c))
                        b.routines.Remove(c);
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (c is NavMeshAgent agent && !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy)
                    agent.Move(FrameTime);
            }
            keysDown.Clear();
            if (sweep)
            {
                sweep = false;
                objects.RemoveAll(go => go.destroyed);
                components.RemoveAll(c => c.destroyed);
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour b && IsRunning(b))
                    live.Add(b);
            }
            return live;
        }

        static bool IsRunning(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.inScene && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Runs a coroutine to its next yield. False when it has ended.
        /// </summary>
        internal static bool Advance(MonoBehaviour owner, Coroutine c)
        {
            c.lastFrame = Frame;
            try
            {
                if (!c.routine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Log(owner, e);
                return false;
            }
            c.resumeAt = Now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return !owner.destroyed;
        }

        static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            if (method == null)
                return;
            try
            {
                method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Log(b, e.InnerException);
            }
        }

        static void Log(MonoBehaviour b, Exception e)
        {
            Errors.Add(e);
            Console.WriteLine(e.GetType().Name + " in " + b.GetType().Name + ": " + e.Message);
        }
    }
}
