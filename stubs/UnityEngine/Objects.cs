// Stand-in for the Unity engine: its objects and components, with only the members that the
// game's scripts and the start (example/) use. Nothing is drawn and nothing moves by itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// The new object belongs to the loaded level.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(o => o.name == name);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component) Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// Calls the method on each script of the object, with the value when it takes one parameter.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                var method = Engine.Method(script, methodName);
                if (method != null)
                    Engine.Call(script, methodName, method.GetParameters().Length == 1 ? new[] { value } : new object[0]);
            }
        }
    }

    public enum SendMessageOptions
    {
        DontRequireReceiver
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Rigidbody2D rigidbody2D
        {
            get { return (Rigidbody2D) GetComponent(typeof(Rigidbody2D)); }
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public Component GetComponent(string type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(routine);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        /// <summary>
        /// A mass of 1 over one 0.02 s step; nothing moves the body afterwards.
        /// </summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * 0.02f;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out var value) && value;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Engine.scene.Select(o => (Camera) o.GetComponent(typeof(Camera))).FirstOrDefault(c => c); }
        }

        /// <summary>
        /// Orthographic: the screen's centre is the camera's position, its height 2 * orthographicSize.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * unit,
                transform.position.y + (p.y - Screen.height / 2f) * unit, p.z);
        }
    }

    /// <summary>
    /// The renderer is text: setting the text prints it after the object's name.
    /// </summary>
    public class TextMesh : Component
    {
        string shown;

        public string text
        {
            get { return shown; }
            set
            {
                shown = value;
                Console.WriteLine(gameObject.name + ": " + value);
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Blank placeholder art: only a name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
    }
}
