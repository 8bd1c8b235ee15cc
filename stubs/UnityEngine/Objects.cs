// A plain stand-in for the Unity engine: objects, components and the one scene that the example walks.
// No physics, rendering, hierarchy or persistence.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Removes the object from the scene list at once, and does nothing for a component, since
        /// the cast gives null. Unity delays destruction to the end of the frame and can destroy a
        /// single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject.sceneObjects.Remove(obj as GameObject);
        }
        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        public static List<GameObject> sceneObjects = new List<GameObject>();
        public List<Component> components = new List<Component>();
        public string tag;
        public Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            sceneObjects.Add(this);
        }
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        /// <summary>
        /// Calls no Awake or OnEnable on the new component, whereas Unity runs Awake at once when
        /// the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }
        public static GameObject Find(string name)
        {
            return sceneObjects.Find(g => g.activeSelf && g.name == name);
        }
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                if (method != null)
                {
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }
    public class Camera : Behaviour { }
    public class Collider : Component { }
    public class Sprite : Object { }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }
        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = System.Math.Clamp(value, 0, 1); } }
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
