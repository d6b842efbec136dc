// Stand-in for UnityEngine.Object (Unity engine): names, identity, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
        }

        internal bool IsDead => destroyed || (this is Component c && c.gameObject != null && c.gameObject.destroyed);

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = ReferenceEquals(x, null) || x.IsDead;
            bool yNull = ReferenceEquals(y, null) || y.IsDead;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : ReferenceEquals(other, null) && IsDead;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Clone(original, position, rotation);

        public static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            Engine.QueueDestroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            Engine.DestroyNow(obj);
        }

        static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (ReferenceEquals(original, null)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Only GameObjects and components can be copied in this stub, while Unity can also
            // instantiate other objects such as materials.
            if (source == null) throw new ArgumentException("Only GameObjects and components can be instantiated here.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            foreach (var pair in map)
                if (pair.Value is Component comp && !(comp is Transform)) Remap(comp, map);
            Engine.Register(copy);
            copy.Activate(true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) copy.transform.AttachTo(parent);
            foreach (var comp in source.components)
            {
                if (comp is Transform) continue;
                // MemberwiseClone copies every field, private or not, and Remap then points
                // references into the copied tree; Unity instead copies serialized fields and
                // leaves the others at their initial values.
                var c = (Component)comp.ShallowCopy();
                c.ResetEngineState(copy);
                copy.components.Add(c);
                map[comp] = c;
            }
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal object ShallowCopy() => MemberwiseClone();

        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            for (var t = comp.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.DeclaringType.Assembly == typeof(Object).Assembly) continue;
                    object v = f.GetValue(comp);
                    if (v == null) continue;
                    if (v is Object o)
                    {
                        if (map.TryGetValue(o, out var m)) f.SetValue(comp, m);
                    }
                    else if (v is Array arr)
                    {
                        var a2 = (Array)arr.Clone();
                        for (int i = 0; i < a2.Length; i++)
                            if (a2.GetValue(i) is Object e && map.TryGetValue(e, out var m)) a2.SetValue(m, i);
                        f.SetValue(comp, a2);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        var l2 = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) l2.Add(e is Object eo && map.TryGetValue(eo, out var m) ? m : e);
                        f.SetValue(comp, l2);
                    }
                }
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
