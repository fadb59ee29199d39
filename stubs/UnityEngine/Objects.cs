// Stand-in for the Unity engine: its object model, written from what the game's scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        // Clones a GameObject with copies of its components, named NAME(Clone), at that position.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)");
            // Only this GameObject's own components are copied, shallowly by MemberwiseClone, and
            // no child objects are made; Unity's Instantiate clones the whole hierarchy and also
            // takes a Component.
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                var copy = component.Copy();
                if (copy is MonoBehaviour behaviour)
                    behaviour.started = false;
                clone.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.angle = 2 * System.MathF.Atan2(rotation.z, rotation.w) / Mathf.Deg2Rad;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Removal is immediate here and a Component argument does nothing; Unity destroys at
            // the end of the current frame and removes only that component when given one.
            Engine.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Calls the method of that name on every MonoBehaviour of this GameObject.
        public void SendMessage(string methodName)
        {
            if (!Engine.Send(gameObject, methodName))
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        internal float angle; // degrees round z, turned by the Rigidbody2D

        public Quaternion rotation
        {
            get { return new Quaternion(0, 0, Mathf.Sin(angle * Mathf.Deg2Rad / 2), Mathf.Cos(angle * Mathf.Deg2Rad / 2)); }
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float gravityScale = 1;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public float rotation { get { return transform.angle; } set { transform.angle = value; } }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // Screen pixels (origin bottom-left) to the world, through the camera's orthographic view.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            var half = new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);
            var at = transform.position;
            return new Vector3(at.x + (2 * point.x / Screen.width - 1) * half.x,
                at.y + (2 * point.y / Screen.height - 1) * half.y, at.z + point.z);
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class TrailRenderer : Renderer { }
    public class Texture2D : Object { }
    public class Sprite : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { }
    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }
}
