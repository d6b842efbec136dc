// Stand-in for UnityEngine.GameObject (Unity engine): components, activity, tags, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        public bool activeSelf { get; internal set; } = true;
        /// <summary>
        /// Any string is accepted as a tag in this stub, while Unity throws when the tag is not
        /// defined in its tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = new Transform();
            transform.ResetEngineState(this);
            components.Add(transform);
            if (register) Engine.Register(this);
        }

        /// <summary>Active in the scene: itself and every parent active, and not a prefab.</summary>
        public bool activeInHierarchy
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelf || t.gameObject.destroyed) return false;
                    if (t.parent == null) return !t.gameObject.isPrefab && Engine.IsRegistered(t.gameObject);
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != was) Activate(value);
        }

        internal void Activate(bool value)
        {
            foreach (var go in Engine.Subtree(this).ToList())
            {
                if (!go.activeSelf && go != this) continue;
                if (value && !go.activeInHierarchy) continue;
                foreach (var c in go.components.ToList())
                {
                    if (!(c is MonoBehaviour mb)) continue;
                    if (value) mb.Wake(); else if (mb.awoken && mb.enabled) Engine.Invoke(mb, "OnDisable", null, false);
                }
            }
        }

        public T GetComponent<T>() => (T)(object)components.FirstOrDefault(c => c is T && !c.IsDead);
        public Component GetComponent(Type type) => components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.IsDead);
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.IsDead).Cast<T>().ToArray();

        public T GetComponentInChildren<T>()
        {
            foreach (var go in Engine.Subtree(this, true))
            {
                var c = go.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>() => Engine.Subtree(this, true).SelectMany(go => go.GetComponents<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.ResetEngineState(this);
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !Engine.Loading) mb.Wake();
            return c;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var c in components.ToList())
                    if (c is MonoBehaviour mb && !c.IsDead) received |= Engine.Invoke(mb, methodName, value, true);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split('/');
            foreach (var go in Engine.AllSceneObjects())
            {
                if (!go.activeInHierarchy || go.name != path[path.Length - 1]) continue;
                var t = go.transform;
                bool ok = true;
                for (int i = path.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.parent;
                    ok = t != null && t.gameObject.name == path[i];
                }
                if (ok && (!name.StartsWith("/") || t.parent == null)) return go;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that nothing carries gives an empty array here, and null from
        /// FindGameObjectWithTag, while Unity throws a UnityException for a tag that is not
        /// defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.AllSceneObjects().Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
    }
}
