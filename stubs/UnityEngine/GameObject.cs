// A stand-in for the Unity engine: objects, their components and the messages sent to scripts.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public Transform transform = new Transform();
        private List<Component> components = new List<Component>();

        /// <summary>
        /// Unlike in Unity, constructing one here puts it in no scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        // Calls the method of that name, private or not, on each script of the object, as the engine
        // calls Start, Update and the physics messages.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                // A name with no matching method passes silently here, whereas Unity's SendMessage
                // by default logs an error when nothing receives it.
                MethodInfo method = component is MonoBehaviour ? component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 localEulerAngles;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public bool enabled = true;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string name
        {
            get { return gameObject.name; }
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
