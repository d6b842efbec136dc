// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour (Unity engine).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        GameObject owner;
        /// <summary>
        /// After Destroy this still returns the old owner and its transform; Unity throws
        /// MissingReferenceException for a destroyed component.
        /// </summary>
        public GameObject gameObject => owner;
        public Transform transform => owner?.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }

        internal virtual void ResetEngineState(GameObject go)
        {
            owner = go;
            destroyed = false;
        }

        public T GetComponent<T>() => owner.GetComponent<T>();
        public Component GetComponent(Type type) => owner.GetComponent(type);
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T GetComponentInChildren<T>() => owner.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => owner.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
        public void SendMessage(string methodName) => owner.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => owner.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => owner.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject != null && gameObject.activeInHierarchy)
                    Engine.Invoke(mb, value ? "OnEnable" : "OnDisable", null, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override void ResetEngineState(GameObject go)
        {
            base.ResetEngineState(go);
            awoken = started = false;
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Invoke(this, "Awake", null, false);
                Engine.PendingStart(this);
            }
            if (enabled && !IsDead) Engine.Invoke(this, "OnEnable", null, false);
        }

        public static void print(object message) => Debug.Log(message);
    }
}
