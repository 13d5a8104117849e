// Stand-in for the Unity engine (Unity 4 API), which cannot be had here: objects, components and
// the scene. It is not the engine; it holds only what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, which can also clone from a component and returns the clone's matching
    /// component, this stub casts the original to GameObject, so passing a component throws
    /// InvalidCastException.
    /// </summary>
    public class Object
    {
        private string objectName;

        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// False for null and for destroyed objects, as in the engine.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return (object)o != null && !o.destroyed;
        }

        /// <summary>
        /// Clones a GameObject with its children and components, names it "NAME(Clone)" and places
        /// it in the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = ((GameObject)original).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Wake();
            return clone;
        }

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                go.DestroyTree();
            }
            else if (component != null)
            {
                component.gameObject.components.Remove(component);
                EngineHost.StopCoroutines(component);
            }
            // Unity defers Destroy until the end of the current frame; here the object is marked
            // destroyed, taken from the scene and its coroutines stopped at once, so it tests
            // false on the very next line.
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal bool inScene;

        private bool active = true;

        private readonly Transform ownTransform;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            inScene = true;
            EngineHost.scene.Add(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return active && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
            {
                Wake();
            }
            else
            {
                foreach (GameObject go in Tree())
                {
                    foreach (Component component in go.components)
                    {
                        EngineHost.StopCoroutines(component);
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Wake();
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public static GameObject Find(string name)
        {
            return EngineHost.scene.Find(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return EngineHost.scene.Find(go => go.tag == tag && go.activeInHierarchy);
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>();
            go.AddComponent<Renderer>();
            // Unity gives each primitive a MeshRenderer and a collider fitting its shape, such as
            // a SphereCollider for a sphere; this stub gives every type a plain Renderer and a
            // BoxCollider.
            go.AddComponent<BoxCollider>();
            return go;
        }

        internal void Attach(Component component)
        {
            component.owner = this;
            components.Add(component);
        }

        /// <summary>
        /// This object and all its children, depth first.
        /// </summary>
        internal List<GameObject> Tree()
        {
            List<GameObject> tree = new List<GameObject> { this };
            foreach (Transform child in ownTransform.children)
            {
                tree.AddRange(child.gameObject.Tree());
            }
            return tree;
        }

        /// <summary>
        /// Sends Awake once to each behaviour that now sits on an active object in the scene.
        /// </summary>
        internal void Wake()
        {
            foreach (GameObject go in Tree())
            {
                if (!go.inScene || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in go.components.ToArray())
                {
                    MonoBehaviour behaviour = component as MonoBehaviour;
                    if (behaviour != null && !behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        EngineHost.Send(behaviour, "Awake");
                    }
                }
            }
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name);
            clone.active = active;
            clone.tag = tag;
            clone.ownTransform.CopyFrom(ownTransform);
            clone.ownTransform.parent = parent;
            foreach (Component component in components)
            {
                if (component != ownTransform)
                {
                    clone.Attach(component.Copy());
                }
            }
            foreach (Transform child in ownTransform.children.ToArray())
            {
                child.gameObject.Clone(clone.ownTransform);
            }
            return clone;
        }

        internal void DestroyTree()
        {
            foreach (GameObject go in Tree())
            {
                go.destroyed = true;
                go.inScene = false;
                EngineHost.scene.Remove(go);
                foreach (Component component in go.components)
                {
                    component.destroyed = true;
                    EngineHost.StopCoroutines(component);
                }
            }
            ownTransform.parent = null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public Renderer renderer
        {
            get { return owner.renderer; }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T GetComponent<T>() where T : Component
        {
            return owner.GetComponent<T>();
        }

        /// <summary>
        /// A copy with the same field values, for Instantiate; it is not yet awake or started.
        /// </summary>
        internal Component Copy()
        {
            // Unity's Instantiate remaps references that point inside the cloned hierarchy to the
            // new copies; this shallow copy leaves every reference field pointing at the
            // originals.
            Component copy = (Component)MemberwiseClone();
            MonoBehaviour behaviour = copy as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.awoken = false;
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;

        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = EngineHost.FindMethod(GetType(), methodName);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StartCoroutine_Auto(IEnumerator routine)
        {
            StartCoroutine(routine);
        }
    }

    public class Transform : Component
    {
        private Vector3 euler;

        private Quaternion rot = Quaternion.identity;

        private Transform parentTransform;

        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// In Unity, position is in world space and follows the parent; here it is a plain field,
        /// so moving a parent never moves its children.
        /// </summary>
        public Vector3 position;

        public Vector3 localScale = Vector3.one;

        public Quaternion rotation
        {
            get { return rot; }
            set
            {
                rot = value;
                euler = value.ToEuler();
            }
        }

        public Vector3 localEulerAngles
        {
            get { return euler; }
            set
            {
                euler = value;
                rot = Quaternion.FromEuler(value);
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        /// <summary>
        /// Adds the degrees to localEulerAngles, each kept within 0 to 360.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            localEulerAngles = Quaternion.Wrap(euler + new Vector3(x, y, z));
        }

        /// <summary>
        /// Moves the object along its own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position = position + rot.Apply(new Vector3(x, y, z));
        }

        internal void CopyFrom(Transform other)
        {
            position = other.position;
            localScale = other.localScale;
            euler = other.euler;
            rot = other.rot;
        }
    }
}
