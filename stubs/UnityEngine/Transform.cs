// Stand-in for UnityEngine.Transform (Unity engine): the hierarchy; position is the parent's position plus localPosition.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            for (var t = p; t != null; t = t.parentTransform) if (t == this) return; // as Unity, no parent under itself
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Engine.Unroot(gameObject);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            else Engine.Register(gameObject);
            if (worldPositionStays) position = world;
        }

        internal void AttachTo(Transform p)
        {
            parentTransform = p;
            p.children.Add(this);
        }

        internal void Detach()
        {
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = null;
        }

        public Vector3 position
        {
            // Unlike Unity, position here is only the parent's position plus localPosition: the
            // parent's rotation and scale are never applied, so turning or scaling a parent
            // neither moves nor turns its children, and each object's rotation is kept on its own
            // instead of following the parent.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();

        // Space.Self (the default) moves along the object's own axes; Space.World and a null relativeTo along the world's.
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(float x, float y, float z, Space relativeTo) => position += relativeTo == Space.World ? new Vector3(x, y, z) : rotation * new Vector3(x, y, z);
        public void Translate(float x, float y, float z, Transform relativeTo) => position += relativeTo == null ? new Vector3(x, y, z) : relativeTo.rotation * new Vector3(x, y, z);

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }
}
