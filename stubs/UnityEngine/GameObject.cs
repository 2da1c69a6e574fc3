// Stand-in for Unity's UnityEngine: scene objects, their components and SendMessage.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        /// <summary>
        /// Every object of the loaded scene; the host clears it before it builds a new one.
        /// </summary>
        public static readonly List<GameObject> Scene = new List<GameObject>();

        private readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.Add(this);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not called here, unlike Unity, which calls it as the component is added to
            // an active object; the host sends Awake to the scene itself.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        /// <summary>
        /// Only this object's flag changes in this stub, unlike Unity, which also sets every child.
        /// </summary>
        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on each MonoBehaviour of the object.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component is MonoBehaviour
                    ? component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                    : null;
                if (method == null) continue;
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return gameObject.animation; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
