// Stand-in for the Unity engine, not the engine: the object model that the game's scripts call
// (objects, components, behaviours, game objects, transforms), doing the plain work that the
// scripts read back. The frame loop that drives it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// False for null and for an object that has been destroyed, as in Unity.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        /// <summary>
        /// A new object named after the original, at the given place. The scenes' prefabs are
        /// plain objects, so no components are copied.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Log("instantiated " + copy.name + " at " + position);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>
        /// Takes effect at the end of the frame in which t seconds of game time have passed.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Engine.time + t));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// The object itself first, then its children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
                found = transform.children[i].GetComponentInChildren<T>();
            return found;
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public GUIText guiText
        {
            get { return GetComponent<GUIText>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// Lifecycle methods (Awake, Start, Update, OnGUI and the physics messages) are found by name,
    /// private or not, and called by Engine.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.time + time });
        }

        /// <summary>
        /// Runs the routine to its first yield now; Engine steps it on from there.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Pending { owner = this, routine = routine });
        }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Active only while the object and all its parents are.
        /// </summary>
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Animation animation
        {
            get { return GetComponent<Animation>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public Component[] GetComponents(Type type)
        {
            return components.FindAll(type.IsInstanceOfType).ToArray();
        }

        /// <summary>
        /// Outside a scene build, a new behaviour on an active object is woken at once.
        /// </summary>
        public Component AddComponent(Type componentType)
        {
            Component added = (Component)Activator.CreateInstance(componentType);
            added.gameObject = this;
            components.Add(added);
            if (!Engine.building)
                Engine.Wake(this);
            return added;
        }

        internal void Remove(Component component)
        {
            components.Remove(component);
        }

        /// <summary>
        /// The first active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Calls the method on each component that has it, enabled or not, as Unity does for
        /// physics messages.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                Engine.Call(c, methodName, value);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform = value;
                value.children.Add(this);
            }
        }

        /// <summary>
        /// Moves along the object's own axes, as Unity's default Space.Self does.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            Vector3 step = rotation.Rotate(new Vector3(x, y, z));
            position = new Vector3(position.x + step.x, position.y + step.y, position.z + step.z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = Quaternion.Times(rotation, Quaternion.Euler(xAngle, yAngle, zAngle));
        }

        /// <summary>
        /// Turns the object so that its forward axis points at the target.
        /// </summary>
        public void LookAt(Transform target)
        {
            float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
            double yaw = Math.Atan2(dx, dz), pitch = -Math.Atan2(dy, Math.Sqrt(dx * dx + dz * dz));
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }

        public Transform FindChild(string name)
        {
            return children.Find(c => c.name == name);
        }
    }
}
