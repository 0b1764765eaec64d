// Stand-in for the Unity engine: scene objects, their hierarchy and components, as far as the game's scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool gone;

        // True while the object exists, as the engine's objects test
        public static implicit operator bool(Object o)
        {
            // Only this conversion knows an object is gone: == is not overloaded here, so a
            // destroyed object still compares unequal to null, unlike Unity.
            return o != null && !o.gone;
        }

        // Takes effect at the end of the frame
        public static void Destroy(Object o)
        {
            Engine.doomed.Add(o);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.name == name && g.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was == activeInHierarchy)
                return;
            foreach (var b in new List<MonoBehaviour>(Behaviours()))
            {
                // Deactivating stops coroutines as Unity does, but sends no OnDisable, which Unity
                // would.
                if (!value)
                    Engine.Stop(b);
                else if (b.gameObject.activeInHierarchy)
                    b.Send("OnEnable");
            }
        }

        // The behaviours on this object and below it
        IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var c in components)
                if (c is MonoBehaviour b)
                    yield return b;
            foreach (var child in transform.children)
                foreach (var b in child.gameObject.Behaviours())
                    yield return b;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t)
                    return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                b.Send("OnEnable");
            return c;
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        // Calls the method of that name on each behaviour of this object that has one
        public void SendMessage(string methodName, object value)
        {
            // A message that no behaviour receives passes silently here, whereas Unity's default
            // requires a receiver and logs an error.
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour b)
                    b.Send(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string t)
        {
            return gameObject.CompareTag(t);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Vector3 forward = new Vector3(0, 0, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;

        public Transform FindChild(string name)
        {
            return children.Find(c => c.gameObject.name == name);
        }

        public void LookAt(Vector3 point)
        {
            forward = (point - position).normalized;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y + z * z);
                return length > 0 ? new Vector3(x / length, y / length, z / length) : this;
            }
        }

        /// <summary>
        /// Trailing zeros are dropped, giving "(0, 0, 10)", unlike Unity's fixed-decimal format.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }
}
