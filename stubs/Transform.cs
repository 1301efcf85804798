// Stands in for the Unity engine: transforms hold the hierarchy and a plain position, scale and rotation (no world-space maths).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space
    {
        Self
    }

    public class Transform : Component
    {
        internal List<Transform> _children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetParent(Transform newParent)
        {
            parent?._children.Remove(this);
            parent = newParent;
            parent?._children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            parent._children.Remove(this);
            parent._children.Insert(Math.Min(index, parent._children.Count), this);
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }

        public Rect rect
        {
            get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
        }
    }
}
