// Stand-in for the engine's object model (not the engine itself): objects, game objects, components,
// transforms and scripts, with the members the scripts in src/ call and the few the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal void Check()
        {
            if (destroyed)
                throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Casts to GameObject, so a component given as the original throws InvalidCastException
        /// here, while Unity clones that component's game object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone((GameObject)original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            if (!(obj is null)) Engine.destroyQueue.Add(obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are gathered, so FindObjectsOfType<GameObject>() gives an empty
            // array here, while Unity returns the active game objects.
            return Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal readonly Transform ownTransform;
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get { return active; } }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.go = this;
            components.Add(ownTransform);
            Engine.scene.Add(this);
        }

        public Transform transform { get { Check(); return ownTransform; } }
        public bool activeInHierarchy
        {
            get { return activeSelf && (ownTransform.parent is null || ownTransform.parent.go.activeInHierarchy); }
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            active = value;
            if (value && activeInHierarchy) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour script) Engine.Added(script);
            return c;
        }

        public T GetComponent<T>()
        {
            Check();
            return components.OfType<T>().FirstOrDefault();
        }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>()
        {
            Check();
            if (!active) return new T[0];
            return components.OfType<T>().Concat(ownTransform.children.SelectMany(c => c.go.GetComponentsInChildren<T>())).ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, while Unity's GameObject.Find also takes a path with
            // '/' through the hierarchy.
            return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { Check(); return go; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        // A copy for Instantiate; scripts copy their fields later, once every copy exists.
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (Engine.Resume(c)) Engine.coroutines.Add(c);
            return c;
        }

        public static void print(object message) { Debug.Log(message); }

        // Private fields start fresh; Engine.Clone then copies the public ones, as the engine serializes them.
        internal override Component Copy() { return (Component)Activator.CreateInstance(GetType()); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Vector3 position
        {
            // Adds the parent's position alone and ignores the parent's rotation and scale, which
            // Unity applies when turning a local position into a world position.
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
        public void Rotate(Vector3 euler) { Rotate(euler.x, euler.y, euler.z); }
        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.go.name == part);
                if (t is null) return null;
            }
            return t;
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetAsFirstSibling() { Move(0); }
        /// <summary>
        /// Does nothing for an object with no parent here, while Unity reorders root objects among
        /// the scene's roots.
        /// </summary>
        public void SetAsLastSibling() { Move(parentTransform is null ? 0 : parentTransform.children.Count - 1); }
        void Move(int index)
        {
            if (parentTransform is null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(index, this);
        }
    }
}
