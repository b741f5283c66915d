// Stand-in for the Unity engine: objects, components and behaviours, written from how the game's scripts use them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies a GameObject, or the object of a Transform, with its children and components into the scene.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = Copy(original as GameObject ?? (original as Component).gameObject, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)(original is Transform ? copy.transform : (Object)copy);
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copy.Add(component.CopyTo(copy));
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// The object leaves the scene at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject passes this cast: a component or a transform throws
            // InvalidCastException here, while Unity's Destroy removes just that component.
            Engine.destroyed.Add((GameObject)obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return this.gameObject.transform; } }

        public string tag { get { return this.gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return this.gameObject.GetComponent<T>();
        }

        // As the engine serializes a component: values, strings and references to objects are copied,
        // other fields keep what a new component holds.
        internal Component CopyTo(GameObject owner)
        {
            // Unity leaves private fields without SerializeField at their defaults and points
            // references inside the copied hierarchy at the copies. Here, unlike Unity, every
            // private field of these kinds is copied too, and references keep pointing at the
            // originals.
            Component copy = (Component)System.Activator.CreateInstance(this.GetType());
            for (System.Type type = this.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.FieldType.IsValueType || field.FieldType == typeof(string) || typeof(Object).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(copy, field.GetValue(this));
                    }
                }
            }
            copy.gameObject = owner;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// A new object stands in the loaded scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            this.Add(component);
            return component;
        }

        internal void Add(Component component)
        {
            this.components.Add(component);
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in this.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public static GameObject Find(string name)
        {
            // Only exact names match here; Unity also reads a name containing "/" as a path
            // through parents.
            return Engine.objects.Find(o => o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null here and an empty array below, whereas Unity
            // throws a UnityException when the tag isn't defined in the project.
            return Engine.objects.Find(o => o.tag == tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag).ToArray();
        }
    }

    /// <summary>
    /// A child keeps its offset to its parent; the parent's rotation and scale don't carry over.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.localPosition; }
            set { this.localPosition = this.parentTransform == null ? value : value - this.parentTransform.position; }
        }

        public Vector3 up { get { return this.rotation * Vector3.up; } }

        public Transform parent
        {
            get { return this.parentTransform; }
            set
            {
                Vector3 world = this.position;
                this.parentTransform?.children.Remove(this);
                this.parentTransform = value;
                value?.children.Add(this);
                this.position = world;
            }
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(Vector3 translation)
        {
            this.localPosition = this.localPosition + this.rotation * translation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Resume(this, (IEnumerator)this.Call(methodName));
        }

        // The engine finds its messages by name, private methods too.
        internal object Call(string methodName, params object[] args)
        {
            MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, args);
        }
    }
}
