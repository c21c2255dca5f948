// Stand-in for the Unity engine: Transform (hierarchy, positions, scale; no rotation) and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable<Transform>
    {
        [NonSerialized] Transform parentField;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent { get { return parentField; } }
        public int childCount { get { return children.Count; } }
        /// <summary>
        /// An index out of range throws the list's ArgumentOutOfRangeException here, whereas Unity
        /// throws its own exception for a child out of bounds.
        /// </summary>
        public Transform GetChild(int index) { return children[index]; }

        internal Vector3 lossyScale
        {
            get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
        }

        /// <summary>World position: the parent's position plus the local position scaled by the parent's scale.</summary>
        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition); }
            set { localPosition = parentField == null ? value : Vector3.Divide(value - parentField.position, parentField.lossyScale); }
        }

        /// <summary>Re-parents keeping the world position and scale; the child goes last.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position, scale = lossyScale;
            Detach();
            if (newParent != null) Attach(newParent);
            position = world;
            localScale = newParent == null ? scale : Vector3.Divide(scale, newParent.lossyScale);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.SetParent(null);
        }

        public void Translate(Vector3 translation) { position = position + translation; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        internal void Attach(Transform newParent)
        {
            parentField = newParent;
            newParent.children.Add(this);
        }
        internal void Detach()
        {
            if (parentField != null) parentField.children.Remove(this);
            parentField = null;
        }
        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition;
            localScale = old.localScale;
            parentField = old.parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(old)] = this;
            children = old.children;
            foreach (Transform child in children) child.parentField = this;
        }

        public IEnumerator<Transform> GetEnumerator()
        {
            for (int i = 0; i < children.Count; i++) yield return children[i];
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }
}
