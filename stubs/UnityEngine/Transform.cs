// Stand-in for the Unity engine (not the engine): Transform and RectTransform as src/ calls them.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        Vector3 position0, scale0 = Vector3.one;
        Quaternion rotation0 = Quaternion.identity;

        public Transform parent { get { return parentTransform; } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 localPosition { get { return position0; } set { position0 = value; } }
        public Quaternion localRotation { get { return rotation0; } set { rotation0 = value; } }
        public Vector3 localScale { get { return scale0; } set { scale0 = value; } }

        public Vector3 position
        {
            get { return parentTransform == null ? position0 : parentTransform.TransformPoint(position0); }
            set { position0 = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? rotation0 : parentTransform.rotation * rotation0; }
            set { rotation0 = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return rotation0.eulerAngles; } set { rotation0 = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentTransform == null ? scale0 : Vector3.Scale(parentTransform.lossyScale, scale0); } }

        public Vector3 TransformPoint(Vector3 point)
        {
            var p = position0 + rotation0 * Vector3.Scale(scale0, point);
            return parentTransform == null ? p : parentTransform.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            var p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            return Divide(Quaternion.Inverse(rotation0) * (p - position0), scale0);
        }

        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        /// <summary>With worldPositionStays the world pose is kept, as Unity's SetParent does.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var pos = position; var rot = rotation; var scale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                scale0 = newParent == null ? scale : Divide(scale, newParent.lossyScale);
            }
            EngineHost.ActiveChanged(gameObject, was);
        }

        public void LookAt(Transform target)
        {
            var direction = target.position - position;
            if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.Self) rotation0 = rotation0 * Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        /// <summary>Adding a RectTransform replaces the Transform, keeping its place and pose.</summary>
        internal void ReplaceWith(Transform other)
        {
            other.parentTransform = parentTransform;
            other.children = children;
            other.position0 = position0; other.rotation0 = rotation0; other.scale0 = scale0;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            foreach (var child in children) child.parentTransform = other;
            gameObject.components[0] = other;
            gameObject.transform = other;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            // The size goes straight into sizeDelta in this stub; Unity sets the rect to that size
            // along the axis, which equals sizeDelta only when both anchors on that axis coincide.
            if (axis == Axis.Horizontal) sizeDelta.x = size;
            else sizeDelta.y = size;
        }
    }
}
