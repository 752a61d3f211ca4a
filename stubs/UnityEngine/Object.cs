// Stand-in for the Unity engine, not Unity's code: objects, components and behaviours,
// just as far as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: game objects hold their components in order, every component
    /// is also listed in the engine loop, copies remap references to their own parts, and a
    /// destroyed object compares equal to null. Unlike Unity, Destroy takes effect at once, within
    /// the same frame, and no OnDestroy is sent.
    /// </summary>
    public class Object
    {
        static int lastId;
        int instanceId = ++lastId;
        internal bool destroyed;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return instanceId;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        protected Object CloneObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = ++lastId;
            copy.destroyed = false;
            return copy;
        }

        /// <summary>
        /// Copies the object with its children and components. References that pointed inside the
        /// original now point at the copy's parts. The copy's Start runs on the next frame.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = original.CloneTree(null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Object made in map.Values)
            {
                if (!(made is Component))
                    continue;
                for (Type type = made.GetType(); type != null; type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(made) is Object target && map.TryGetValue(target, out Object replaced))
                            field.SetValue(made, replaced);
                    }
                }
            }
            EngineLoop.AwakeAll();
            return copy;
        }

        /// <summary>
        /// Removes a game object, with its children and components, or a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if ((object)obj == null)
                return;
            if (obj is GameObject go)
            {
                foreach (Component c in go.components)
                    c.destroyed = true;
                foreach (Transform child in go.transform.children)
                    Destroy(child.gameObject);
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
            }
            obj.destroyed = true;
            EngineLoop.sweep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            EngineLoop.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool inScene
        {
            get { return !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.inScene); }
        }

        /// <summary>
        /// As in Unity, switching an object off stops its scripts' coroutines, and switching it on
        /// again calls their OnEnable.
        /// </summary>
        public void SetActive(bool value)
        {
            // Unlike Unity, switching an object off sends no OnDisable to its scripts.
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && inScene)
                EngineLoop.Switched(this);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
            {
                if (c is T found && !c.destroyed)
                    return found;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            return c;
        }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            EngineLoop.components.Add(c);
        }

        /// <summary>
        /// Unity also accepts a path with slashes here; this stub only compares the whole name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return EngineLoop.objects.Find(go => go.name == name && go.inScene && go.activeInHierarchy);
        }

        /// <summary>
        /// A tag that is not defined simply finds nothing and gives null here, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return EngineLoop.objects.Find(go => go.tag == tag && go.inScene && go.activeInHierarchy);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.active = active;
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.SetParent(parent);
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component c in components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component made = c.CopyFor(copy);
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.CloneTree(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyFor(GameObject owner)
        {
            return (Component)CloneObject();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Each transform keeps its own position, so moving a parent leaves its children where they
        /// are, unlike Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Transform parent { get; private set; }

        public new Transform transform
        {
            get { return this; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal double resumeAt;
        internal long lastFrame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A script. The engine loop calls its Awake, OnEnable, Start and Update by name, and steps its
    /// coroutines, only while its game object is active.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Unity refuses to start a coroutine on an inactive game object; this stub runs it to
            // its first yield regardless.
            Coroutine c = new Coroutine { routine = routine };
            if (EngineLoop.Advance(this, c))
                routines.Add(c);
            return c;
        }

        internal override Component CopyFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
            copy.awoken = false;
            copy.started = false;
            copy.routines = new List<Coroutine>();
            return copy;
        }
    }
}
