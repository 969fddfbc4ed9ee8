// Stand-in for Unity's player loop, plus the driver the host and the tests use to run it. One frame:
// time advances by FrameStep, Start for behaviours not yet started, Update, coroutines and Invokes
// that are due, then at the end of the frame pending Destroys and a pending scene load. Messages are
// found by name (private or public, through base classes); an exception in one is printed the way
// Debug.LogException prints it and the frame goes on. Also here: blank objects (GameObject fields a
// component would have serialized are filled with new blank children), cloning and destroying.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        public const float FrameStep = 0.05f;
        public static Dictionary<string, Action<GameObject>> Scenes = new Dictionary<string, Action<GameObject>>();
        // The host's table of the scripts a prefab carries where the code never asks the prefab for them.
        public static Dictionary<string, Action<GameObject>> Prefabs = new Dictionary<string, Action<GameObject>>();

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static string pendingScene;
        private static bool backPending;
        internal static bool backThisFrame;
        internal static int frameCount;
        internal static string activeScene = "";
        internal static int sceneHandle;

        internal static double Now => frameCount * (double)FrameStep;
        private const double Epsilon = 1e-4;

        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public int frame;
        }

        public static void Reset()
        {
            foreach (GameObject root in roots.ToArray()) MarkDestroyed(root);
            roots.Clear();
            pendingDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            backPending = backThisFrame = false;
            frameCount = 0;
            activeScene = "";
            sceneHandle++;
        }

        public static void Frame()
        {
            frameCount++;
            backThisFrame = backPending;
            backPending = false;

            List<MonoBehaviour> behaviours = LiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.started || !Runs(mb)) continue;
                mb.started = true;
                Send(mb, "Start");
            }
            // Only Start and Update are sent each frame here. LateUpdate, FixedUpdate and Unity's
            // other per-frame messages are never called.
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && Runs(mb)) Send(mb, "Update");

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.finished) continue;
                if (!Owns(co.owner)) co.finished = true;
                else if (Ready(co)) Step(co);
            }
            coroutines.RemoveAll(c => c.finished);

            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.target.isDestroyed) { invokes.Remove(inv); continue; }
                if (inv.frame >= frameCount || Now < inv.due - Epsilon) continue;
                invokes.Remove(inv);
                MethodInfo m = FindMethod(inv.target.GetType(), inv.method);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
                else Call(inv.target, m);
            }

            FlushDestroy();
            LoadPendingScene();
        }

        public static void RunFor(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / (double)FrameStep - 1e-6);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void PressBack() { backPending = true; }

        public static IEnumerable<GameObject> LiveObjects()
        {
            var list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
                if (!root.dontDestroy && !root.isDestroyed) AddTree(root, list);
            foreach (GameObject root in roots.ToArray())
                if (root.dontDestroy && !root.isDestroyed) AddTree(root, list);
            return list;
        }

        // A new blank GameObject (it answers GetComponent<T>() with a new T) under parent, or a scene root.
        public static GameObject NewBlank(string name, Transform parent)
        {
            return new GameObject(name, parent) { isBlank = true };
        }

        private static void AddTree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children) AddTree(child.m_GameObject, list);
        }

        private static bool Runs(MonoBehaviour mb) { return !mb.isDestroyed && mb.awoken && mb.enabled && mb.m_GameObject.LiveActive; }

        private static bool Owns(MonoBehaviour mb) { return !mb.isDestroyed && mb.m_GameObject.LiveActive; }

        // ---- messages ----

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        private static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type k = type; found == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                found = k.GetMethod(name, flags, null, Type.EmptyTypes, null);
            methods[(type, name)] = found;
            return found;
        }

        internal static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message);
            if (m == null) return;
            object result = Call(mb, m);
            if (message == "Start" && result is IEnumerator routine && Owns(mb)) StartCoroutine(mb, routine);
        }

        private static object Call(MonoBehaviour mb, MethodInfo m)
        {
            try { return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { Debug.LogException(e); return null; }
        }

        private static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && Owns(mb)) Send(mb, "OnEnable");
        }

        // Runs change (a SetActive or SetParent) and sends the messages for objects it activates or deactivates.
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var tree = new List<GameObject>();
            AddTree(go, tree);
            bool[] before = tree.Select(g => g.LiveActive).ToArray();
            change();
            for (int i = 0; i < tree.Count; i++)
            {
                GameObject g = tree[i];
                bool now = g.LiveActive;
                if (now && !before[i]) Activated(g);
                else if (!now && before[i]) Deactivated(g);
            }
        }

        private static void Activated(GameObject g)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                if (Owns(mb)) Wake(mb);
        }

        private static void Deactivated(GameObject g)
        {
            foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.isDestroyed && mb.awoken && mb.enabled) Send(mb, "OnDisable");
                StopCoroutines(mb, co => true);
            }
        }

        // ---- components and blanks ----

        internal static bool CanAdd(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour);
        }

        internal static Component AddComponent(GameObject go, Type type, HashSet<Type> chain)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            if (type == null || !CanAdd(type))
            {
                Debug.LogError("AddComponent asking for invalid type " + type);
                return null;
            }
            Component c;
            try { c = (Component)Activator.CreateInstance(type, true); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            c.m_GameObject = go;
            go.components.Add(c);
            Fill(c, chain);
            if (c is MonoBehaviour mb && go.LiveActive) Wake(mb);
            return c;
        }

        // Null serialized fields: strings become "", lists and arrays empty, and GameObject or
        // component fields get a new blank child named after the field (a type already being filled
        // further up the chain stays null).
        private static void Fill(Component c, HashSet<Type> chain)
        {
            chain = chain == null ? new HashSet<Type>() : new HashSet<Type>(chain);
            chain.Add(c.GetType());
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                object value = null;
                if (t == typeof(string)) value = "";
                else if (t.IsArray) value = Array.CreateInstance(t.GetElementType(), 0);
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(t);
                else if (t == typeof(GameObject)) value = NewBlank(f.Name, c.transform);
                else if (typeof(Transform).IsAssignableFrom(t)) value = NewBlank(f.Name, c.transform).transform;
                else if (CanAdd(t) && !chain.Contains(t)) value = AddComponent(NewBlank(f.Name, c.transform), t, chain);
                if (value != null) f.SetValue(c, value);
            }
        }

        private static readonly Dictionary<Type, List<FieldInfo>> serialized = new Dictionary<Type, List<FieldInfo>>();

        private static List<FieldInfo> SerializedFields(Type type)
        {
            if (serialized.TryGetValue(type, out List<FieldInfo> list)) return list;
            list = new List<FieldInfo>();
            for (Type k = type; k != null && k != typeof(Object); k = k.BaseType)
            {
                var level = k.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .Where(f => !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)));
                list.InsertRange(0, level);
            }
            serialized[type] = list;
            return list;
        }

        // ---- cloning and destroying ----

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clones = new List<Component>();
            GameObject root = CloneTree(original, null, map, clones);
            root.name = original.name + "(Clone)";
            // Every reference field of a copy that points into the copied tree is redirected to
            // its counterpart, non-serialized fields included. References held inside lists or
            // arrays still point at the original. Unity's Instantiate redirects only serialized
            // references, and it also redirects those inside serialized lists and arrays.
            foreach (Component clone in clones)
                for (Type t = clone.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (!f.FieldType.IsValueType && f.GetValue(clone) is Object o && map.TryGetValue(o, out Object mapped))
                            f.SetValue(clone, mapped);
            var tree = new List<GameObject>();
            AddTree(root, tree);
            foreach (GameObject g in tree) if (g.LiveActive) Activated(g);
            return root;
        }

        private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> clones)
        {
            var g = new GameObject(src.name, parent) { m_Active = src.m_Active, isBlank = src.isBlank };
            Transform st = src.transform, gt = g.transform;
            gt.m_LocalPosition = st.m_LocalPosition;
            gt.m_LocalScale = st.m_LocalScale;
            ((RectTransform)gt).sizeDelta = ((RectTransform)st).sizeDelta;
            map[src] = g;
            map[st] = gt;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var copy = (Component)c.ShallowCopy();
                copy.m_GameObject = g;
                copy.isDestroyed = false;
                if (copy is MonoBehaviour mb) mb.awoken = mb.started = false;
                g.components.Add(copy);
                map[c] = copy;
                clones.Add(copy);
            }
            foreach (Transform child in st.children.ToArray()) CloneTree(child.m_GameObject, gt, map, clones);
            return g;
        }

        private static void FlushDestroy()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] batch = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        private static void DestroyNow(Object o)
        {
            if (o.isDestroyed) return;
            if (o is GameObject go)
            {
                var tree = new List<GameObject>();
                AddTree(go, tree);
                foreach (GameObject g in tree)
                    foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray()) Farewell(mb);
                Transform parent = go.transform.m_Parent;
                if ((object)parent != null) parent.children.Remove(go.transform);
                else roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (o is Transform t)
            {
                Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
                return;
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) Farewell(mb);
                c.m_GameObject.components.Remove(c);
                c.isDestroyed = true;
            }
            else o.isDestroyed = true;
            foreach (Coroutine co in coroutines) if (co.owner.isDestroyed) co.finished = true;
            coroutines.RemoveAll(co => co.finished);
            invokes.RemoveAll(inv => inv.target.isDestroyed);
        }

        private static void Farewell(MonoBehaviour mb)
        {
            if (mb.isDestroyed || !mb.awoken) return;
            if (mb.enabled && mb.m_GameObject.LiveActive) Send(mb, "OnDisable");
            Send(mb, "OnDestroy");
        }

        private static void MarkDestroyed(GameObject go)
        {
            var tree = new List<GameObject>();
            AddTree(go, tree);
            foreach (GameObject g in tree)
            {
                g.isDestroyed = true;
                foreach (Component c in g.components) c.isDestroyed = true;
            }
        }

        // ---- scenes ----

        internal static void RequestScene(string name)
        {
            if (name == null || Scenes == null || !Scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
                return;
            }
            pendingScene = name;
        }

        private static void LoadPendingScene()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in roots.ToArray())
                if (!root.dontDestroy) pendingDestroy.Add(root);
            FlushDestroy();
            activeScene = name;
            sceneHandle++;
            var sceneRoot = new GameObject(name, null);
            try { Scenes[name](sceneRoot); }
            catch (Exception e) { Debug.LogException(e); }
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!Owns(owner))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        // Ends the owner's coroutines that match.
        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> match)
        {
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, owner) && match(co)) co.finished = true;
        }

        private static bool Ready(Coroutine co)
        {
            if (co.yieldFrame >= frameCount) return false;
            if (co.waitingOn != null) return co.waitingOn.finished;
            if (co.waitSeconds) return Now >= co.due - Epsilon;
            if (co.operation != null) return co.operation.isDone;
            return true;
        }

        // Runs the coroutine to its next yield and records what it waits on.
        private static void Step(Coroutine co)
        {
            co.waitingOn = null;
            co.operation = null;
            co.waitSeconds = false;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                EndWithWaiters(co);
                return;
            }
            if (!more)
            {
                co.finished = true;
                foreach (Coroutine waiter in co.waiters.ToArray())
                {
                    if (waiter.finished) continue;
                    if (Owns(waiter.owner)) Step(waiter);
                    else waiter.finished = true;
                }
                co.waiters.Clear();
                return;
            }
            co.yieldFrame = frameCount;
            object yielded = co.routine.Current;
            if (yielded is WaitForSeconds wait)
            {
                co.waitSeconds = true;
                co.due = Now + wait.seconds;
            }
            else if (yielded is AsyncOperation op) co.operation = op;
            else if (yielded is IEnumerator nested)
            {
                var child = new Coroutine(co.owner, nested);
                coroutines.Add(child);
                Step(child);
                yielded = child;
            }
            if (yielded is Coroutine awaited && !awaited.finished)
            {
                co.waitingOn = awaited;
                awaited.waiters.Add(co);
            }
        }

        private static void EndWithWaiters(Coroutine co)
        {
            co.finished = true;
            foreach (Coroutine waiter in co.waiters) EndWithWaiters(waiter);
            co.waiters.Clear();
        }

        // An animation event calls the method on the first script that has it, on the animator's object or above it.
        internal static void AddAnimationEvent(Animator animator, string method, float delay)
        {
            // Unity sends an animation event to every script on the animator's own object that has
            // the method. Here only the first matching script gets it, and parent objects are
            // searched as well.
            for (Transform t = animator.transform; (object)t != null; t = t.m_Parent)
                foreach (MonoBehaviour mb in t.m_GameObject.components.OfType<MonoBehaviour>())
                    if (FindMethod(mb.GetType(), method) != null) { AddInvoke(mb, method, delay); return; }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Now + delay, frame = frameCount });
        }
    }
}
