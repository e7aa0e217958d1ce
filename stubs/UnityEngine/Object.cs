// Stand-in for the Unity engine: Object, GameObject, Component and Transform (the scene hierarchy,
// Destroy, Instantiate and the placeholder objects that take the place of the missing prefabs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Base of everything the engine keeps; a destroyed object compares equal to null.</summary>
    public class Object
    {
        string m_Name;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : m_Name; }
            set { if (this is Component c && (object)c.gameObject != null) c.gameObject.name = value; else m_Name = value; }
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            if (xNull || yNull) return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object)) return false;
            return this == (Object)other;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        /// <summary>Destroys the object after t seconds of game time (at the end of that frame).</summary>
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null) EngineHost.ScheduleDestroy(obj, t);
        }

        /// <summary>There is one scene that is never unloaded: nothing to do.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, true); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false); }

        static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (original is GameObject || original is Component)
            {
                GameObject src = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
                GameObject copy = CopyHierarchy(src, map);
                foreach (var pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                copy.name = src.name + "(Clone)";
                if (parent == null)
                {
                    if (worldStays) copy.transform.localPosition = src.transform.position;
                    EngineHost.roots.Add(copy);
                }
                else copy.transform.SetParent(parent, false);
                if (copy.activeInHierarchy) GameObject.Propagate(copy, true);
                return map[original];
            }
            Object clone = (Object)original.MemberwiseClone();
            clone.m_Name = original.m_Name + "(Clone)";
            return clone;
        }

        static GameObject CopyHierarchy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            go.m_ActiveSelf = src.activeSelf;
            go.placeholder = src.placeholder;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                map[c] = go.AttachComponent(c.GetType());
            }
            foreach (var child in src.transform.children)
            {
                GameObject childCopy = CopyHierarchy(child.gameObject, map);
                childCopy.transform.parentTf = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        /// <summary>Copies what Unity serializes: public and [SerializeField] instance fields of value types,
        /// strings, engine objects and arrays/lists of those; references into the copied hierarchy are remapped.</summary>
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
                    if (!IsSerialized(f.FieldType)) continue;
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
        }

        static bool IsSerialized(Type t)
        {
            if (t.IsArray) return IsPlain(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsPlain(t.GetGenericArguments()[0]);
            return IsPlain(t);
        }

        static bool IsPlain(Type t) { return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t); }

        static object MapValue(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
            if (v is Array a)
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(MapValue(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var item in list) copy.Add(MapValue(item, map));
                return copy;
            }
            return v;
        }
    }

    /// <summary>An object in the scene: a name, an active flag, a Transform and components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_ActiveSelf = true;
        /// <summary>Stand-in for a prefab the project does not have (see EngineHost.CreatePlaceholder).</summary>
        internal bool placeholder;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool asRoot)
        {
            this.name = name;
            transform = new Transform();
            transform.go = this;
            components.Add(transform);
            if (asRoot) EngineHost.roots.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentTf)
                    if (!t.go.m_ActiveSelf) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            if (was != activeInHierarchy) Propagate(this, !was);
        }

        /// <summary>Awake/OnEnable (or OnDisable) down the part of the hierarchy whose state changed.</summary>
        internal static void Propagate(GameObject go, bool active)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed)
                {
                    if (active && !mb.awoken && go.activeInHierarchy)
                    {
                        mb.awoken = true;
                        EngineHost.Send(mb, "Awake");
                    }
                    if (!active) mb.StopAllCoroutines();
                    mb.RefreshEnabled();
                }
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.go.m_ActiveSelf) Propagate(child.go, active);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            Component c = AttachComponent(componentType);
            if (placeholder) FillFields(c);
            if (c is MonoBehaviour mb && activeInHierarchy)
            {
                mb.awoken = true;
                EngineHost.Send(mb, "Awake");
                mb.RefreshEnabled();
            }
            return c;
        }

        internal Component AttachComponent(Type componentType)
        {
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.go = this;
            components.Add(c);
            return c;
        }

        [ThreadStatic] static List<Type> filling;

        /// <summary>As a prefab would have wired them: null public GameObject/Component fields of a component
        /// added to a placeholder get a placeholder child named after the field (not for a type already being filled).</summary>
        void FillFields(Component c)
        {
            if (filling == null) filling = new List<Type>();
            filling.Add(c.GetType());
            try
            {
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    Type ft = f.FieldType;
                    if (f.IsInitOnly || f.GetValue(c) != null) continue;
                    if (ft != typeof(GameObject) && !(typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract)) continue;
                    if (filling.Contains(ft)) continue;
                    Transform child = transform.Find(f.Name);
                    if (ft == typeof(GameObject)) f.SetValue(c, child.gameObject);
                    else if (ft.IsAssignableFrom(typeof(Transform))) f.SetValue(c, child);
                    else f.SetValue(c, child.GetComponent(ft));
                }
            }
            finally { filling.RemoveAt(filling.Count - 1); }
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // When nothing matches on a placeholder, a component of the requested type is added
            // and returned (Transform and abstract types excepted); Unity's GetComponent returns
            // null here.
            return AddIfPlaceholder(type);
        }

        Component AddIfPlaceholder(Type type)
        {
            if (placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(Transform))
                return AddComponent(type);
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found, true);
            // Unity returns null when nothing matches. Here a placeholder retries with inactive
            // children included, and then adds the component to itself.
            if (found.Count == 0 && placeholder)
            {
                Collect(this, true, found, true);
                if (found.Count == 0) return (T)(object)AddIfPlaceholder(typeof(T));
            }
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found, false);
            return found.ToArray();
        }

        static bool Collect<T>(GameObject go, bool includeInactive, List<T> found, bool first)
        {
            if (!includeInactive && !go.activeInHierarchy) return false;
            foreach (var c in go.components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                    if (first) return true;
                }
            }
            foreach (var child in go.transform.children)
                if (Collect(child.go, includeInactive, found, first) && first) return true;
            return false;
        }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        /// <summary>Calls the method (no parameter or one) on every component of this object that has it.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (var c in components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && EngineHost.Send(mb, methodName, value, true)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>The first active object whose name (or path ending, "/" at the start = from a root) matches.</summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string n = name.TrimStart('/');
            foreach (var go in EngineHost.AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                string p = EngineHost.PathOf(go);
                if (p == n || (!rooted && p.EndsWith("/" + n))) return go;
            }
            return null;
        }
    }

    /// <summary>Base of everything attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }

        public Transform transform { get { return go.transform; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }

        public Component GetComponent(Type type) { return go.GetComponent(type); }

        public T[] GetComponents<T>() { return go.GetComponents<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    /// <summary>Position, scale and place in the hierarchy (no rotation: nothing reads it).</summary>
    public class Transform : Component
    {
        internal Transform parentTf;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get; set; }

        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 lossyScale
        {
            get { return parentTf == null ? localScale : Vector3.Scale(parentTf.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentTf == null ? localPosition : parentTf.position + Vector3.Scale(parentTf.lossyScale, localPosition); }
            set { localPosition = parentTf == null ? value : Divide(value - parentTf.position, parentTf.lossyScale); }
        }

        static Vector3 Divide(Vector3 v, Vector3 s)
        {
            return new Vector3(s.x != 0 ? v.x / s.x : v.x, s.y != 0 ? v.y / s.y : v.y, s.z != 0 ? v.z / s.z : v.z);
        }

        public Transform parent { get { return parentTf; } }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parentTf) return;
            Vector3 pos = position, scale = lossyScale;
            bool was = go.activeInHierarchy;
            if (parentTf != null) parentTf.children.Remove(this);
            else EngineHost.roots.Remove(go);
            parentTf = p;
            if (p != null) p.children.Add(this);
            else EngineHost.roots.Add(go);
            if (worldPositionStays)
            {
                position = pos;
                localScale = p == null ? scale : Divide(scale, p.lossyScale);
            }
            if (was != go.activeInHierarchy) GameObject.Propagate(go, !was);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>The child at a path ("a/b"), inactive ones included; inside a placeholder a missing child is created.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = t.children.Find(c => c.go.name == part && !c.destroyed);
                if (next == null)
                {
                    if (!go.placeholder) return null;
                    var child = new GameObject(part, false);
                    child.placeholder = true;
                    next = child.transform;
                    next.parentTf = t;
                    t.children.Add(next);
                }
                t = next;
            }
            return t;
        }

        /// <summary>Would turn the object to face the point; rotation is not kept (nothing reads it).</summary>
        public void LookAt(Vector3 worldPosition) { }
    }
}
