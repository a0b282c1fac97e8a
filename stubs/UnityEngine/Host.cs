// Stand-in for the Unity engine's player loop, not Unity itself: one global scene, frames of
// 0.02 s (Start, Update, coroutines, destruction, level loads), taps and drags, and what the
// scripts ask of the host (URLs, quitting). A test or the example drives it where Unity's player
// would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs one global scene in frames of exactly 0.02 s of game time, where Unity measures each
    /// frame's real length. Each frame starts new behaviours, runs Update, resumes due coroutines,
    /// destroys what was marked and then loads any pending level.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Host
    {
        internal const double Step = 0.02;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(int index, string name, Action build)> levels = new List<(int, string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static object pendingLoad;
        internal static double time;
        static int frame;

        /// <summary>The keys held down, read by Input.GetKey.</summary>
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();

        /// <summary>What a script threw; each is printed too, as Unity logs it, and the frame goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static string OpenedURL { get; internal set; }

        public static bool QuitRequested { get; internal set; }

        /// <summary>The build settings: the level loads by either key.</summary>
        public static void AddLevel(int index, string name, Action build) => levels.Add((index, name, build));

        /// <summary>Frames of 0.02 s until that much game time has passed.</summary>
        public static void Run(float seconds)
        {
            double end = time + seconds - 1e-6;
            while (time < end) Frame();
        }

        public static void Tap(GameObject obj)
        {
            if (!obj.activeInHierarchy) return;
            obj.SendMessage("OnMouseDown");
            obj.SendMessage("OnMouseUp");
        }

        /// <summary>Pointer down on the object, moved to worldTo in five steps, released: a frame each.</summary>
        public static void Drag(GameObject obj, Vector3 worldTo)
        {
            var from = obj.transform.position;
            for (int i = 0; i <= 6; i++)
            {
                Input.mousePosition = Camera.main.WorldToScreenPoint(from + (worldTo - from) * (Math.Min(i, 5) / 5f));
                obj.SendMessage(i == 0 ? "OnMouseDown" : i < 6 ? "OnMouseDrag" : "OnMouseUp");
                Frame();
            }
        }

        /// <summary>An empty scene at time 0, with no levels, keys held or records.</summary>
        public static void Reset()
        {
            foreach (var obj in objects.Where(o => o.transform.parent == null).ToList()) Kill(obj);
            doomed.Clear();
            routines.Clear();
            levels.Clear();
            Keys.Clear();
            Exceptions.Clear();
            time = frame = 0;
            pendingLoad = null;
            OpenedURL = null;
            QuitRequested = false;
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
            Input.mousePosition = Vector3.zero;
        }

        static void Frame()
        {
            time = ++frame * Step;
            foreach (var behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in Behaviours().Where(b => b.started))
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if (routine.frame < frame && time >= routine.resumeAt - 1e-5) Resume(routine);
            foreach (var obj in doomed.ToList()) Kill(obj);
            doomed.Clear();
            if (pendingLoad != null) Load();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
        }

        /// <summary>Every object not kept by DontDestroyOnLoad goes, then the level's builder runs.</summary>
        static void Load()
        {
            var key = pendingLoad;
            pendingLoad = null;
            foreach (var obj in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Kill(obj);
            var level = levels.Find(l => key.Equals(l.index) || key.Equals(l.name));
            Application.loadedLevel = key is int index ? index : level.build != null ? level.index : -1;
            Application.loadedLevelName = key as string ?? level.name ?? "";
            level.build?.Invoke();
        }

        static void Kill(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject gameObject)
            {
                foreach (var o in gameObject.Tree().ToList())
                {
                    foreach (var component in o.components.ToList()) Kill(component);
                    o.destroyed = true;
                    objects.Remove(o);
                }
                gameObject.transform.parent?.children.Remove(gameObject.transform);
            }
            else
            {
                var component = (Component)obj;
                // Destruction calls OnDisable but never OnDestroy, which Unity calls on each
                // behaviour it destroys.
                if (component is MonoBehaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) Call(behaviour, "OnDisable");
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            routines.Add(coroutine);
            Resume(coroutine);
            return coroutine;
        }

        /// <summary>A coroutine stops with its behaviour's destruction or its object's deactivation.</summary>
        static void Resume(Coroutine coroutine)
        {
            bool more = false;
            if (coroutine.owner && coroutine.owner.gameObject.activeInHierarchy) Guard(() => more = coroutine.routine.MoveNext());
            if (!more)
            {
                routines.Remove(coroutine);
                return;
            }
            coroutine.frame = frame;
            // Any yielded value other than WaitForSeconds, a yielded Coroutine included, resumes
            // on the next frame, whereas Unity waits for a yielded coroutine to finish.
            coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        /// <summary>Calls a method of any access by name; one that returns IEnumerator starts as a coroutine.</summary>
        internal static void Call(MonoBehaviour behaviour, string name, object value = null)
        {
            var key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                methods[key] = method;
            }
            if (method == null) return;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            Guard(() =>
            {
                if (method.Invoke(method.IsStatic ? null : behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                    behaviour.StartCoroutine(routine);
            });
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exceptions.Add(e);
                Console.WriteLine(e);
            }
        }
    }
}
