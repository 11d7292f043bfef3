// Stand-in for the Unity engine (UnityEngine.Transform, RectTransform): the hierarchy, positions (world = parent world
// position + local position; rotation and scale don't affect positions), rotation, scale and UI rectangles; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Vector3 scale = Vector3.one;
        internal Quaternion localRot = Quaternion.identity;

        public Transform parent { get => parentT; set => SetParent(value, true); }

        // Re-parenting changes activeInHierarchy of the subtree when needed (with the lifecycle messages).
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            if (ReferenceEquals(p, parentT) || destroyed) return;
            for (var t = p; !(t is null); t = t.parentT)
                if (ReferenceEquals(t, this)) { Debug.LogError("Can't make '" + name + "' a child of itself."); return; }
            var world = position;
            var worldRot = rotation;
            var oldRoot = go.Root;
            parentT?.children.Remove(this);
            parentT = p;
            if (p is null) { go.scene = oldRoot.scene; go.isAsset = oldRoot.isAsset; }
            else p.children.Add(this);
            if (worldPositionStays) { position = world; rotation = worldRot; }
            Engine.Refresh(go);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void SetSiblingIndex(int index)
        {
            if (parentT is null) return;
            var list = parentT.children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        // Direct child by name, or a path "a/b"; inactive children too.
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                Transform next = null;
                foreach (var c in t.children) if (c.go._name == part) { next = c; break; }
                if (next is null) return null;
                t = next;
            }
            return t;
        }

        public Transform FindChild(string n) => Find(n);

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => scale; set => scale = value; }

        public Vector3 position
        {
            get => parentT is null ? localPos : parentT.position + localPos;
            set => localPos = parentT is null ? value : value - parentT.position;
        }

        public Quaternion rotation
        {
            get => parentT is null ? localRot : parentT.rotation * localRot;
            set => localRot = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public void Rotate(Vector3 eulers) => localRot = localRot * Quaternion.Euler(eulers);
        /// <summary>
        /// Adds the offset in world space, unlike Unity's Translate(Vector3), which moves along the
        /// object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) => position = position + translation;
        /// <summary>
        /// Returns the vector unchanged, while Unity applies the transform's rotation and scale to
        /// it.
        /// </summary>
        public Vector3 TransformVector(Vector3 vector) => vector;
    }

    // Anchors and pivot are taken at the centre, so anchoredPosition is the local x/y and rect size is sizeDelta.
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        internal Vector2 size;

        public Vector2 sizeDelta { get => size; set => size = value; }
        public Rect rect => new Rect(-size.x / 2, -size.y / 2, size.x, size.y);

        internal Vector2 anchoredPosition
        {
            get => new Vector2(localPos.x, localPos.y);
            set => localPos = new Vector3(value.x, value.y, localPos.z);
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - size * 0.5f;
            set { var d = value - offsetMin; size -= d; anchoredPosition += d * 0.5f; }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + size * 0.5f;
            set { var d = value - offsetMax; size += d; anchoredPosition += d * 0.5f; }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal) this.size.x = size; else this.size.y = size;
        }
    }
}
