// Stand-in for the Unity player loop (Unity engine): the host-facing part that registers and loads scenes, runs frames,
// dispatches the messages that scripts define (Awake, OnEnable, Start, Update, OnDestroy, ...) and carries out Destroy.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const float FixedStep = 0.02f;
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame;
        static int? pendingLoad;

        /// <summary>Exceptions thrown by scripts; like Unity, they are logged and the frame goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static int CurrentScene { get; private set; } = -1;

        public static IReadOnlyList<GameObject> Roots => roots.Where(r => !r.isPrefab).ToList();

        public static void Reset()
        {
            roots.Clear();
            pendingStart.Clear();
            pendingDestroy.Clear();
            scenes.Clear();
            Exceptions.Clear();
            pendingLoad = null;
            CurrentScene = -1;
            lastFrame = clock.Elapsed.TotalSeconds;
            ClearInput();
        }

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        public static void LoadScene(int index)
        {
            if (!scenes.TryGetValue(index, out var build)) throw new InvalidOperationException("Scene " + index + " is not registered.");
            foreach (var root in roots.ToList()) DestroyNow(root);
            roots.Clear();
            pendingStart.Clear();
            pendingDestroy.Clear();
            CurrentScene = index;
            Loading = true;
            try { build(); }
            finally { Loading = false; }
            foreach (var root in roots.ToList())
                if (root.activeInHierarchy) root.Activate(true);
        }

        /// <summary>While a scene is being built, as while Unity loads one, components are not woken until all fields are set.</summary>
        internal static bool Loading { get; private set; }

        /// <summary>Marks an object as a prefab: kept out of the scene (not found, not updated); its copies are live.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.isPrefab = true;
            return go;
        }

        public static void Step(float deltaTime = -1f)
        {
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = deltaTime >= 0 ? deltaTime : (float)Math.Min(now - lastFrame, 0.333);
            lastFrame = now;
            RunStarts();
            var components = AllSceneObjects().SelectMany(go => go.components).ToList();
            // Only Update is sent each frame; unlike Unity, this stub never calls FixedUpdate or
            // LateUpdate.
            foreach (var mb in components.OfType<MonoBehaviour>())
                if (mb.started && mb.enabled && !mb.IsDead && mb.gameObject.activeInHierarchy) Invoke(mb, "Update", null, false);
            // Bodies only move by velocity and lose speed to drag here; Unity also applies gravity
            // and collisions.
            foreach (var rb in components.OfType<Rigidbody>())
            {
                rb.transform.position += rb.velocity * Time.deltaTime;
                rb.velocity *= Math.Max(0f, 1f - rb.drag * Time.deltaTime);
            }
            ClearInput();
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingLoad is int level)
            {
                pendingLoad = null;
                LoadScene(level);
            }
        }

        /// <summary>Runs frames for that many real seconds, about 60 a second.</summary>
        public static void Run(float seconds)
        {
            var until = clock.Elapsed.TotalSeconds + seconds;
            while (clock.Elapsed.TotalSeconds < until)
            {
                Step();
                System.Threading.Thread.Sleep(15);
            }
        }

        /// <summary>A click on the object: Unity's mouse messages reach it.</summary>
        public static void Click(GameObject go)
        {
            // Unlike Unity, the object needs no collider and no pointer position; the three
            // messages arrive together.
            foreach (var m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton" })
                if (!go.IsDead && go.activeInHierarchy) go.SendMessage(m, null, SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>A touch on the screen that hits no object, seen by the next frame.</summary>
        public static void Tap()
        {
            Input.mouseDown = Input.mouseHeld = true;
            Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
        }

        public static void PressKey(string key) => Input.keysDown.Add(key.ToLowerInvariant());

        /// <summary>Sends a message to every active script of the scene (OnApplicationPause, OnApplicationQuit, ...).</summary>
        public static void Broadcast(string message, object value = null)
        {
            foreach (var mb in AllSceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
                if (!mb.IsDead) Invoke(mb, message, value, false);
        }

        static void ClearInput()
        {
            Input.keysDown.Clear();
            Input.mouseDown = Input.mouseHeld = false;
            Input.touches = new Touch[0];
        }

        static void RunStarts()
        {
            while (true)
            {
                var ready = pendingStart.Where(mb => mb.IsDead || (mb.enabled && mb.gameObject.activeInHierarchy)).ToList();
                if (ready.Count == 0) return;
                foreach (var mb in ready)
                {
                    pendingStart.Remove(mb);
                    if (mb.IsDead || mb.started) continue;
                    mb.started = true;
                    Invoke(mb, "Start", null, false);
                }
            }
        }

        internal static void RequestLoad(int index) => pendingLoad = index;
        internal static void PendingStart(MonoBehaviour mb) => pendingStart.Add(mb);

        internal static void Register(GameObject go)
        {
            if (!roots.Contains(go)) roots.Add(go);
        }

        internal static void Unroot(GameObject go) => roots.Remove(go);

        internal static bool IsRegistered(GameObject root) => roots.Contains(root);

        internal static IEnumerable<GameObject> AllSceneObjects() => roots.Where(r => !r.isPrefab).ToList().SelectMany(r => Subtree(r));

        internal static IEnumerable<GameObject> Subtree(GameObject go, bool activeOnly = false)
        {
            yield return go;
            foreach (var child in go.transform.children.ToList())
            {
                if (activeOnly && !child.gameObject.activeSelf) continue;
                foreach (var d in Subtree(child.gameObject, activeOnly)) yield return d;
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var d in Subtree(go).Reverse().ToList())
                {
                    foreach (var c in d.components.ToList())
                        if (c is MonoBehaviour mb && mb.awoken) Invoke(mb, "OnDestroy", null, false);
                    foreach (var c in d.components) c.destroyed = true;
                    d.destroyed = true;
                }
                go.transform.Detach();
                roots.Remove(go);
            }
            else if (obj is Component comp && !(comp is Transform))
            {
                if (comp is MonoBehaviour mb && mb.awoken) Invoke(mb, "OnDestroy", null, false);
                comp.destroyed = true;
                comp.gameObject?.components.Remove(comp);
            }
        }

        /// <summary>Calls a method of that name, private or public, with the value where it takes one.</summary>
        internal static bool Invoke(MonoBehaviour target, string name, object value, bool isMessage)
        {
            var candidates = Methods(target.GetType(), name);
            if (candidates.Length == 0) return false;
            MethodInfo m = candidates.FirstOrDefault(c => c.GetParameters().Length == 1 && value != null && Accepts(c.GetParameters()[0].ParameterType, value))
                ?? candidates.FirstOrDefault(c => c.GetParameters().Length == 0)
                ?? candidates.FirstOrDefault(c => c.GetParameters().Length == 1);
            if (m == null) return false;
            object[] args = new object[0];
            if (m.GetParameters().Length == 1)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                args = new[] { value != null && Accepts(pt, value) ? Convert(pt, value) : (pt.IsValueType ? Activator.CreateInstance(pt) : null) };
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Exceptions.Add(e.InnerException);
                Debug.LogError(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
            }
            return true;
        }

        static bool Accepts(Type t, object value) => t.IsInstanceOfType(value) || (t.IsEnum && value is int) || (t == typeof(float) && value is int);

        static object Convert(Type t, object value) => t.IsEnum && value is int i ? Enum.ToObject(t, i) : t == typeof(float) && value is int n ? (float)n : value;

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethod));
            return methods[(type, name)] = list.ToArray();
        }
    }
}
