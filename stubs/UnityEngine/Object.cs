// Stand-in for Unity's UnityEngine.Object: the base of everything the engine owns. A destroyed
// Object compares equal to null; Instantiate clones, Destroy takes effect at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = "";
        internal bool isDestroyed;

        public string name
        {
            get { return this is Component c && (object)c.m_GameObject != null ? c.m_GameObject.name : m_Name; }
            set
            {
                if (this is Component c && (object)c.m_GameObject != null) c.m_GameObject.name = value;
                else m_Name = value;
            }
        }

        internal static bool Alive(Object o) { return (object)o != null && !o.isDestroyed; }

        public static bool operator ==(Object x, Object y)
        {
            bool ax = Alive(x), ay = Alive(y);
            if (!ax || !ay) return ax == ay;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object o) { return Alive(o); }

        public override bool Equals(object other)
        {
            if (other is Object o) return this == o;
            return other == null && !Alive(this);
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return EngineLoop.Clone(go);
            if (original is Component c)
            {
                GameObject clone = EngineLoop.Clone(c.gameObject);
                return clone.components[c.gameObject.components.IndexOf(c)];
            }
            // The copy shares every reference field with the original, as MemberwiseClone copies
            // only the top level; Unity's Instantiate of such an object copies its serialized data
            // in depth.
            Object copy = original.ShallowCopy();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return LiveActive().OfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return LiveActive().OfType<T>().ToArray();
        }

        private static IEnumerable<Object> LiveActive()
        {
            foreach (GameObject go in EngineLoop.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                yield return go;
                foreach (Component c in go.components.ToArray()) yield return c;
            }
        }

        public static void Destroy(Object obj)
        {
            if (Alive(obj)) EngineLoop.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.m_GameObject;
            if ((object)go != null) go.RootObject.dontDestroy = true;
        }
    }
}
