// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, transforms and
// coroutines, with only the members the game's scripts call. Not the engine: nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Objects, game objects, components and transforms hold plain state and pass to Engine the
    /// changes Unity would react to. Construction, AddComponent, SetActive and Instantiate wake
    /// behaviours, while Destroy only schedules. A destroyed object equals null and tests false.
    /// </summary>
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
                return Alive(a) == Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        public override bool Equals(object other) { return (other == null || other is Object) && this == other as Object; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (obj)
                Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }

        /// <summary>Copies the object's tree with copies of its components, at the root.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Each component is copied field by field as it stands, so a field pointing at an
            // object inside the copied tree still points at the original; Unity redirects such
            // references to their copies.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Clone();
            copy.name = source.name + "(Clone)";
            if (copy.activeInHierarchy)
                Engine.Activated(copy);
            if (original is GameObject)
                return copy as T;
            return copy.components[source.components.IndexOf((Component)(Object)original)] as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is GameObject ? ((GameObject)(Object)copy).transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool keep;

        public string tag = "Untagged";
        public Transform transform { get; private set; }

        /// <summary>A root object; a Transform subclass among the types replaces the plain transform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            Type transformType = Array.Find(types, t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(Transform);
            transform = (Transform)Activator.CreateInstance(transformType);
            Attach(transform);
            foreach (Type t in types)
                if (!typeof(Transform).IsAssignableFrom(t))
                    Attach((Component)Activator.CreateInstance(t));
            Engine.roots.Add(this);
            Engine.Activated(this);
        }

        GameObject() { }

        void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            if (c is Behaviour)
                Engine.Wake((Behaviour)(Component)c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    return (T)(object)c;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    found.Add((T)(object)c);
            return found.ToArray();
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (!(transform.parent is object) || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            // Deactivation sends no OnDisable, as Unity does; Engine only stops the coroutines.
            if (!was && activeInHierarchy)
                Engine.Activated(this);
            else if (was && !activeInHierarchy)
                Engine.Deactivated(this);
        }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>The first active object with the tag, parents before their children.</summary>
        public static GameObject FindGameObjectWithTag(string t)
        {
            // A tag that no object carries, defined or not, gives null here; Unity throws when the
            // tag is not defined in its tag list.
            foreach (GameObject go in Engine.All())
                if (go.CompareTag(t) && go.activeInHierarchy)
                    return go;
            return null;
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject { active = active, tag = tag };
            copy.name = name;
            foreach (Component c in components)
                if (!c.destroyed)
                    copy.Attach(c.Copy());
            copy.transform = (Transform)copy.components[0];
            Engine.roots.Add(copy);
            foreach (Transform child in transform)
                child.gameObject.Clone().transform.SetParent(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                // Changing enabled sends neither OnEnable nor OnDisable, unlike Unity; it only
                // queues Start for an awoken behaviour that has not started.
                isEnabled = value;
                if (value && !started && awoken)
                    Engine.pendingStart.Add(this);
            }
        }

        internal override Component Copy()
        {
            Behaviour b = (Behaviour)base.Copy();
            b.awoken = b.started = false;
            b.routines = new List<Coroutine>();
            return b;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield at once; the engine resumes it later.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            routines.Add(c);
            Engine.Resume(c);
            return c;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null)
                routine.Stop();
        }
    }

    public sealed class Coroutine
    {
        internal readonly Behaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        internal int resumeFrame;
        internal double resumeTime;

        internal Coroutine(Behaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
        }
    }

    public class YieldInstruction { }

    /// <summary>Waits scaled time from the moment it is yielded, so one instance can be reused.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        Vector3 euler;

        /// <summary>
        /// Stored with no link to the parent, so moving a parent leaves its children in place; in
        /// Unity they follow it.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 eulerAngles
        {
            get { return euler; }
            set { euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
        }
        public Quaternion rotation
        {
            get { return Quaternion.Euler(euler.x, euler.y, euler.z); }
            set { eulerAngles = value.eulerAngles; }
        }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }

        public void SetParent(Transform p)
        {
            if (parentTransform is object)
                parentTransform.children.Remove(this);
            else
                Engine.roots.Remove(gameObject);
            parentTransform = p;
            if (p is object)
                p.children.Add(this);
            else
                Engine.roots.Add(gameObject);
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Matches a direct child's name only; Unity's Find also follows a path through the
        /// hierarchy.
        /// </summary>
        public Transform Find(string n) { return children.Find(c => c.name == n); }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(Vector3 translation) { position += rotation * translation; }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.magnitude == 0f)
                return;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-(float)(Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0f);
        }

        internal override Component Copy()
        {
            Transform t = (Transform)base.Copy();
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public struct Rect
    {
        public float width, height;
        public Rect(float width, float height) { this.width = width; this.height = height; }
    }

    /// <summary>A flat rectangle centred on its position.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Rect rect { get { return new Rect(sizeDelta.x, sizeDelta.y); } }

        /// <summary>Bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            // The corners assume the pivot at the centre and ignore rotation and scale, which
            // Unity's GetWorldCorners takes into account.
            float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
            corners[0] = position + new Vector3(-w, -h, 0);
            corners[1] = position + new Vector3(-w, h, 0);
            corners[2] = position + new Vector3(w, h, 0);
            corners[3] = position + new Vector3(w, -h, 0);
        }
    }
}
