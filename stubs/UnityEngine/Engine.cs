// Stand-in for the Unity engine (not Unity): the frame loop that calls the scripts, with time, input,
// application, scenes and the event system. Engine is the stand-in's own surface for the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; public long frame; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<Object, double> dueDestroys = new Dictionary<Object, double>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static string sceneToLoad, clicked;
        internal static double time;
        internal static bool building;
        static long frame;

        /// <summary>Set by Application.Quit: the host loop ends.</summary>
        public static bool quit;

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (held.Add(key)) pressed.Add(key);
        }

        /// <summary>Takes the object and its children out of every scene, to be cloned by Instantiate.</summary>
        public static GameObject MakePrefab(GameObject prefab)
        {
            prefab.inScene = false;
            foreach (Transform child in prefab.transform.children) MakePrefab(child.gameObject);
            return prefab;
        }

        /// <summary>Clicks the Button on the scene object of that name in the next frame, after its Start
        /// calls, as Unity's event system does; false when there is none.</summary>
        public static bool Click(string name)
        {
            clicked = name;
            return objects.Exists(g => g.inScene && g.name == name && !(g.GetComponent<Button>() is null));
        }

        static void ClickNow(string name)
        {
            GameObject target = objects.Find(g => g.inPlay && g.name == name && g.GetComponent<Button>() is Button b && b.enabled);
            if (!(target is null))
            {
                EventSystem.current.currentSelectedGameObject = target;
                target.GetComponent<Button>().onClick.Invoke();
            }
        }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parentT is null) DestroyNow(g);
            objects.Clear(); pendingAwake.Clear(); routines.Clear(); dueDestroys.Clear(); contacts.Clear();
            held.Clear(); pressed.Clear();
            sceneToLoad = clicked = null; quit = false; time = 0; frame = 0;
            Time.timeScale = 1; Time.deltaTime = 0;
            EventSystem.current.currentSelectedGameObject = null;
        }

        public static void RunFrame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;

            List<MonoBehaviour> awake = new List<MonoBehaviour>(pendingAwake);
            pendingAwake.Clear();
            foreach (MonoBehaviour b in awake) if (b && b.gameObject.inScene) Awake(b);

            List<MonoBehaviour> live = Behaviours();
            foreach (MonoBehaviour b in live) if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            if (clicked != null) { ClickNow(clicked); clicked = null; }
            foreach (MonoBehaviour b in live) if (Runs(b) && b.started) Call(b, "Update");

            foreach (Routine r in routines.ToArray())
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (r.frame < frame && time >= r.due) { routines.Remove(r); Resume(r); }

            foreach (GameObject g in objects.ToArray())
            {
                Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                // Moves each body by velocity times the frame's time and nothing else; unlike
                // Unity there is no gravity, drag or solid collision, so a body keeps any vertical
                // speed until a script changes it.
                if (g.inPlay && !(body is null)) g.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            Contacts();

            foreach (KeyValuePair<Object, double> due in new List<KeyValuePair<Object, double>>(dueDestroys))
                if (due.Value <= time) { dueDestroys.Remove(due.Key); DestroyNow(due.Key); }

            if (sceneToLoad != null) LoadNow();
            pressed.Clear();
        }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.inPlay; }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray()) if (g.inScene) foreach (Component c in g.components) if (c is MonoBehaviour m) list.Add(m);
            return list;
        }

        static void Awake(MonoBehaviour b) { if (!b.awoken) { b.awoken = true; Call(b, "Awake"); } }

        // Calls a message on a script, private methods included; an exception is logged, as Unity does.
        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try { method.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException); }
        }

        internal static void Resume(Routine r)
        {
            if (!r.steps.MoveNext()) return;
            // Only WaitForSeconds delays; any other yielded value, a nested IEnumerator included,
            // resumes on the next frame, where Unity would first run a nested routine to its end.
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.due = time + (wait == null ? 0 : wait.seconds);
            r.frame = frame;
            routines.Add(r);
        }

        // The enabled colliders on objects in play, for contacts and ray casts.
        internal static List<Collider2D> Colliders()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject g in objects.ToArray())
                if (g.inPlay) foreach (Component c in g.components) if (c is Collider2D col && col.enabled && !c.destroyed) colliders.Add(col);
            return colliders;
        }

        static void Contacts()
        {
            List<Collider2D> colliders = Colliders();

            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Only pairs with a trigger on one side count, so no OnCollision messages are
                    // ever sent, unlike Unity, which sends them for two touching solid colliders.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.GetComponent<Rigidbody2D>() is null && b.GetComponent<Rigidbody2D>() is null) continue;
                    Bounds x = a.bounds, y = b.bounds;
                    if (x.min.x < y.max.x && y.min.x < x.max.x && x.min.y < y.max.y && y.min.y < x.max.y) now.Add((a, b));
                }

            foreach ((Collider2D, Collider2D) pair in now) Send(pair, contacts.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach ((Collider2D, Collider2D) pair in contacts) if (!now.Contains(pair)) Send(pair, "OnTriggerExit2D");
            contacts = now;
        }

        static void Send((Collider2D, Collider2D) pair, string message)
        {
            foreach (Component c in pair.Item1.gameObject.components.ToArray()) if (c is MonoBehaviour m && m) Call(m, message, pair.Item2);
            foreach (Component c in pair.Item2.gameObject.components.ToArray()) if (c is MonoBehaviour m && m) Call(m, message, pair.Item1);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!obj) return;
            double due = time + delay;
            if (!dueDestroys.TryGetValue(obj, out double earlier) || due < earlier) dueDestroys[obj] = due;
        }

        /// <summary>
        /// Calls no OnDisable or OnDestroy, unlike Unity, which calls them on the scripts of a
        /// destroyed object.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in g.components) c.destroyed = true;
                if (!(g.transform.parentT is null)) g.transform.parentT.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            obj.destroyed = true;
        }

        static void LoadNow()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject g in objects.ToArray()) if (g.inScene && g.transform.parentT is null) DestroyNow(g);
            dueDestroys.Clear(); contacts.Clear();
            Console.WriteLine("Scene " + name);
            building = true;
            if (builders.TryGetValue(name, out Action build)) build();
            else Console.WriteLine("No scene named " + name);
            building = false;
        }

        internal static GameObject Clone(GameObject original, Vector3? position)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, null, map);
            foreach (KeyValuePair<Object, Object> pair in map) if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            clone.name = original.name + "(Clone)";
            if (position.HasValue) clone.transform.localPosition = position.Value;
            Console.WriteLine(clone.name + " instantiated at " + clone.transform.position);
            // Awake runs on every cloned script even under an inactive clone, where Unity waits
            // until the object becomes active.
            foreach (Object o in map.Values) if (o is MonoBehaviour m) Awake(m);
            return clone;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
            map[original] = clone;
            map[original.transform] = clone.transform;
            if (!(parent is null)) { clone.transform.parentT = parent; parent.children.Add(clone.transform); }
            foreach (Component c in original.components)
                if (!(c is Transform))
                {
                    Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                    clone.Attach(copy);
                    map[c] = copy;
                }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }

        // Copies the fields of a component; references into the cloned tree point at the clones.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Copies every instance field not marked NonSerialized, private and readonly ones
            // included; Unity's Instantiate copies only serialized fields, so private unserialized
            // ones there keep their initial values.
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false)) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object clone) ? clone : o;
            if (!(value is Array array)) return value;
            Array copy = (Array)array.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.time; } }
        public static float timeScale = 1f;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.pressed.Contains(key); }
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
    }

    public static class Application
    {
        // The folder comes from PERSISTENT_DATA_PATH, else persistentData under the current directory.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "persistentData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Prints the address instead of opening it, as Unity would.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        /// <summary>
        /// Unity shuts the player down here; this only prints and sets quit, which ends the host
        /// loop.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); Engine.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// Always present here, while Unity's EventSystem.current stays null until a scene holds an
        /// EventSystem.
        /// </summary>
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; internal set; }
    }
}
