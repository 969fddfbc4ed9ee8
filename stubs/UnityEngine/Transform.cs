// Stand-in for Unity's Transform and RectTransform: parent, ordered children and a plain
// position/scale (no rotation). A RectTransform's anchored position is its local x and y.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Vector3 m_LocalScale = new Vector3(1, 1, 1);

        public Transform parent => m_Parent;
        public int childCount => children.Count;

        public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
        public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 p = (object)m_Parent == null ? new Vector3(1, 1, 1) : m_Parent.lossyScale;
                return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            }
        }

        public Vector3 position
        {
            get
            {
                if ((object)m_Parent == null) return m_LocalPosition;
                Vector3 p = m_Parent.position, s = m_Parent.lossyScale;
                return new Vector3(p.x + s.x * m_LocalPosition.x, p.y + s.y * m_LocalPosition.y, p.z + s.z * m_LocalPosition.z);
            }
            set
            {
                if ((object)m_Parent == null) { m_LocalPosition = value; return; }
                Vector3 p = m_Parent.position, s = m_Parent.lossyScale;
                m_LocalPosition = new Vector3(Div(value.x - p.x, s.x), Div(value.y - p.y, s.y), Div(value.z - p.z, s.z));
            }
        }

        private static float Div(float a, float b) { return b == 0 ? a : a / b; }

        public void SetParent(Transform parent) { SetParent(parent, true); }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if ((object)parent == (object)m_Parent) return;
            for (Transform t = parent; (object)t != null; t = t.m_Parent)
                if ((object)t == this) return;
            EngineLoop.ChangeHierarchy(m_GameObject, () => {
                Vector3 world = position, scale = lossyScale;
                GameObject oldRoot = m_GameObject.RootObject;
                if ((object)m_Parent != null) m_Parent.children.Remove(this);
                else EngineLoop.roots.Remove(m_GameObject);
                m_Parent = parent;
                if ((object)parent != null) parent.children.Add(this);
                else
                {
                    m_GameObject.isAsset = oldRoot.isAsset;
                    m_GameObject.dontDestroy = oldRoot.dontDestroy;
                    if (!m_GameObject.isAsset) EngineLoop.roots.Add(m_GameObject);
                }
                if (worldPositionStays)
                {
                    position = world;
                    Vector3 s = (object)parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                    m_LocalScale = new Vector3(Div(scale.x, s.x), Div(scale.y, s.y), Div(scale.z, s.z));
                }
            });
        }

        private List<Transform> Siblings()
        {
            if ((object)m_Parent != null) return m_Parent.children;
            var list = new List<Transform>();
            foreach (GameObject go in EngineLoop.roots) list.Add(go.transform);
            return list;
        }

        public int GetSiblingIndex() { return Math.Max(0, Siblings().IndexOf(this)); }

        public void SetSiblingIndex(int index)
        {
            if ((object)m_Parent != null)
            {
                Move(m_Parent.children, this, index);
            }
            else if (EngineLoop.roots.Contains(m_GameObject))
            {
                Move(EngineLoop.roots, m_GameObject, index);
            }
        }

        private static void Move<T>(List<T> list, T item, int index)
        {
            list.Remove(item);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), item);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray()) child.SetParent(null, true);
        }

        public IEnumerator GetEnumerator() { return new ChildEnumerator(this); }

        // Walks the children by index, as Unity's does, so a loop tolerates changes to the list.
        private class ChildEnumerator : IEnumerator
        {
            private readonly Transform outer;
            private int index = -1;
            public ChildEnumerator(Transform outer) { this.outer = outer; }
            public object Current => outer.GetChild(index);
            public bool MoveNext() { return ++index < outer.childCount; }
            public void Reset() { index = -1; }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
            set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
        }

        /// <summary>
        /// The rect is always centred on zero and sized by sizeDelta alone; in Unity the anchors
        /// and pivot also shape it, so stretched or off-centre elements differ.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }
}
