// Stand-in for the Unity engine (not Unity): objects, components and behaviours, only the members
// that src/ and the host example call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        // Unity's null: a destroyed object is false and equal to null.
        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = a, aliveB = b;
            return aliveA && aliveB ? ReferenceEquals(a, b) : aliveA == aliveB;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public static T Instantiate<T>(T original) where T : Object { return (T)(Object)Engine.Clone(original as GameObject, null); }
        /// <summary>
        /// rotation is ignored in this stub; Unity gives the copy that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)(Object)Engine.Clone(original as GameObject, position); }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.objects) if (g.inPlay && g.GetComponent<T>() is T found) return found;
            return null;
        }
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.ScheduleDestroy(obj, t); }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is a valid tag in this stub; Unity throws when a tag the project does not
        /// define is assigned or searched for.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        internal List<Component> components = new List<Component>();
        internal bool inScene = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy { get { return activeSelf && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy); } }

        // In a scene (not a prefab) and active: it runs, touches and is found.
        internal bool inPlay { get { return inScene && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            activeSelf = value;
            if (!Engine.building) Console.WriteLine(name + (value ? " shown" : " hidden"));
        }

        internal void Attach(Component c) { c.gameObject = this; components.Add(c); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found && !c.destroyed) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (c is MonoBehaviour m) Engine.pendingAwake.Add(m);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(g => g.inPlay && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        // Runs to the first yield at once; Engine resumes it after WaitForSeconds or next frame.
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, steps = routine }); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Only the parent's position is added in this stub; Unity also applies the parent's
        /// rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentT is null ? localPosition : parentT.position + localPosition; }
            set { localPosition = parentT is null ? value : value - parentT.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentT; }
            set
            {
                Vector3 world = position;
                if (!(parentT is null)) parentT.children.Remove(this);
                parentT = value;
                if (!(value is null)) value.children.Add(this);
                position = world;
            }
        }

        /// <summary>
        /// The angles are just summed in this stub; Unity composes the turn in local space, which
        /// differs once more than one axis turns.
        /// </summary>
        public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }
    }
}
