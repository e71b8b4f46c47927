// Stand-in for the Unity engine's player loop: scenes by build index, messages found by name (private
// ones too), coroutines, delayed destruction and trigger contacts. The start (example/) drives it
// as the engine's player would; the game's scripts never call it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Unscaled seconds a frame.</summary>
        public const float Step = 0.02f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> pendingStart = new List<Behaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly List<GameObject[]> contacts = new List<GameObject[]>();
        static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static int pendingLoad = -1;
        static bool building;
        internal static double time;

        public static int frameCount { get; private set; }
        public static int loads { get; private set; }
        public static int sceneIndex { get; private set; }
        public static string sceneName { get; private set; }

        /// <summary>What the editor's build settings hold: a scene's index, name and contents.</summary>
        public static void Register(int index, string name, Action build)
        {
            sceneNames[index] = name;
            builders[index] = build;
        }

        /// <summary>A fresh engine: no objects, scenes, saved values, time or pending work.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
                DestroyNow(go);
            roots.Clear();
            pendingStart.Clear();
            routines.Clear();
            doomed.Clear();
            contacts.Clear();
            sceneNames.Clear();
            builders.Clear();
            pendingLoad = -1;
            time = 0;
            frameCount = 0;
            Time.timeScale = 1f;
            Input.down.Clear();
            PlayerPrefs.values.Clear();
            QualitySettings.SetQualityLevel(0, false);
            RenderSettings.skybox = null;
        }

        public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        /// <summary>Every object, parents before their children.</summary>
        public static List<GameObject> All()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
                Walk(root, list);
            return list;
        }

        static void Walk(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform)
                Walk(child.gameObject, list);
        }

        internal static void RequestLoad(int index) { pendingLoad = index; }

        internal static void RequestLoad(string name)
        {
            // A name with no registered scene leaves the request as it was and reports nothing,
            // where Unity logs an error that the scene is not in the build settings.
            foreach (KeyValuePair<int, string> scene in sceneNames)
                if (scene.Value == name)
                    pendingLoad = scene.Key;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then wakes it.</summary>
        public static void Load(int index)
        {
            pendingLoad = -1;
            loads++;
            foreach (GameObject go in roots.ToArray())
                if (!go.keep)
                    DestroyNow(go);
            List<GameObject> kept = new List<GameObject>(roots);
            sceneIndex = index;
            sceneName = sceneNames[index];
            building = true;
            try { builders[index](); }
            finally { building = false; }
            foreach (GameObject go in roots.ToArray())
                if (!kept.Contains(go) && go.activeInHierarchy)
                    Activated(go);
        }

        public static void KeyDown(KeyCode key) { Input.down.Add(key); }

        /// <summary>One frame: Start where due, trigger stays, Update, coroutines, then destruction and scene loads.</summary>
        public static void Frame()
        {
            frameCount++;
            time += Time.deltaTime;
            RunStarts();
            // Stays are sent once per Frame, before Update; Unity sends them from its physics
            // step, which can run zero or several times a frame.
            foreach (GameObject[] pair in contacts.ToArray())
                if (!Touch(pair[0], pair[1], "OnTriggerStay"))
                    contacts.Remove(pair);
            foreach (GameObject go in All())
                foreach (Component c in go.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy)
                        Send(b, "Update");
                }
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && frameCount >= c.resumeFrame && time >= c.resumeTime - 1e-6)
                    Resume(c);
            routines.RemoveAll(c => c.done);
            Input.down.Clear();
            DestroyDue();
            if (pendingLoad >= 0)
            {
                Load(pendingLoad);
                DestroyDue();
            }
        }

        static void RunStarts()
        {
            while (pendingStart.Count > 0)
            {
                Behaviour[] due = pendingStart.ToArray();
                pendingStart.Clear();
                foreach (Behaviour b in due)
                    if (!b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        Send(b, "Start");
                    }
            }
        }

        /// <summary>The behaviours of an object and of its children that are active themselves.</summary>
        static void Behaviours(GameObject go, List<Behaviour> list)
        {
            foreach (Component c in go.components)
                if (c is Behaviour)
                    list.Add((Behaviour)c);
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf)
                    Behaviours(child.gameObject, list);
        }

        /// <summary>Awake on first activation, OnEnable, and Start before the next Update.</summary>
        internal static void Activated(GameObject go)
        {
            if (building)
                return;
            List<Behaviour> list = new List<Behaviour>();
            Behaviours(go, list);
            foreach (Behaviour b in list)
                Wake(b);
        }

        internal static void Wake(Behaviour b)
        {
            if (building || b.destroyed || !b.gameObject.activeInHierarchy)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
                Send(b, "OnEnable");
            if (!b.started)
                pendingStart.Add(b);
        }

        /// <summary>A deactivated object's coroutines stop.</summary>
        internal static void Deactivated(GameObject go)
        {
            // Unlike Unity, deactivation sends no OnDisable; only the coroutines stop.
            List<Behaviour> list = new List<Behaviour>();
            Behaviours(go, list);
            foreach (Behaviour b in list)
                foreach (Coroutine c in b.routines.ToArray())
                    c.Stop();
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            doomed.Add(new KeyValuePair<Object, double>(obj, time + t));
        }

        static void DestroyDue()
        {
            foreach (KeyValuePair<Object, double> d in doomed.ToArray())
                if (d.Value <= time + 1e-6)
                {
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (component is Transform)
                go = component.gameObject;
            if (go is object)
            {
                go.transform.SetParent(null);
                roots.Remove(go);
                MarkDestroyed(go);
                return;
            }
            component.gameObject.components.Remove(component);
            Forget(component);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                Forget(c);
            foreach (Transform child in go.transform)
                MarkDestroyed(child.gameObject);
        }

        static void Forget(Component c)
        {
            // No OnDisable or OnDestroy is sent to a destroyed behaviour, as Unity would send.
            c.destroyed = true;
            // A destroyed object equals null, so the stand-in's own checks use 'is'.
            if (c is Behaviour)
                foreach (Coroutine routine in ((Behaviour)c).routines.ToArray())
                    routine.Stop();
        }

        /// <summary>Runs a coroutine to its next yield and notes when it is due again.</summary>
        internal static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (c.done)
                return;
            if (!more)
            {
                c.Stop();
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeFrame = frameCount + 1;
            c.resumeTime = wait != null ? time + wait.seconds : 0;
            if (!routines.Contains(c))
                routines.Add(c);
        }

        /// <summary>OBJECT enters ZONE's trigger: both get OnTriggerEnter, then OnTriggerStay each frame.</summary>
        public static bool Enter(GameObject zone, GameObject other)
        {
            if (!Touch(zone, other, "OnTriggerEnter"))
                return false;
            contacts.RemoveAll(p => p[0] == zone && p[1] == other);
            contacts.Add(new[] { zone, other });
            return true;
        }

        public static bool Exit(GameObject zone, GameObject other)
        {
            contacts.RemoveAll(p => p[0] == zone && p[1] == other);
            return Touch(zone, other, "OnTriggerExit");
        }

        static bool Touch(GameObject a, GameObject b, string message)
        {
            // A collider on each side is enough here; Unity also needs a Rigidbody on at least one
            // of the two for trigger messages.
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (!a.activeInHierarchy || !b.activeInHierarchy || !ca || !cb || !ca.enabled || !cb.enabled)
                return false;
            SendAll(a, message, cb);
            SendAll(b, message, ca);
            return true;
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour && !c.destroyed)
                    Send((Behaviour)c, message, arg);
        }

        static void Send(Behaviour b, string message, params object[] args)
        {
            string key = b.GetType().FullName + "." + message;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
            {
                for (Type t = b.GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                messages[key] = method;
            }
            if (method == null)
                return;
            try { method.Invoke(b, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        /// <summary>As in the engine, an exception is printed and the frame goes on.</summary>
        static void Report(Exception e)
        {
            // Writes one line, with the type, message and first stack frame, to standard output,
            // where Unity logs the exception with its full stack to the console.
            string[] where = (e.StackTrace ?? "").Split('\n');
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + where[0].Trim());
        }
    }
}
