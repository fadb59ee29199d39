// Stand-in for the Unity engine: the scene, the frame loop with its plain 2D physics, input, the
// immediate-mode GUI (it records what a frame draws) and the other statics the scripts read.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static IEnumerable<T> All<T>() where T : Component
        {
            return objects.ToArray().SelectMany(o => o.components.OfType<T>());
        }

        // One frame as the engine runs it: Start, a physics step, Update, OnGUI.
        public static void Frame()
        {
            foreach (var behaviour in All<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Physics();
            foreach (var behaviour in All<MonoBehaviour>())
                Call(behaviour, "Update");
            GUI.drawn.Clear();
            // Each behaviour's OnGUI runs once a frame here, while Unity calls it once per GUI
            // event, several times a frame.
            foreach (var behaviour in All<MonoBehaviour>())
                Call(behaviour, "OnGUI");
            GUI.click = null;
            Input.down.Clear();
        }

        public static void Clear()
        {
            objects.Clear();
            contacts.Clear();
        }

        static void Physics()
        {
            var dt = Time.deltaTime;
            var boxes = All<BoxCollider2D>().ToList();
            foreach (var body in All<Rigidbody2D>())
            {
                body.rotation += body.angularVelocity * dt;
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                var to = body.position + body.velocity * dt;
                var box = body.gameObject.GetComponent<BoxCollider2D>();
                // A move that would overlap a solid box zeroes the whole velocity and leaves the
                // body in place; Unity's 2D solver instead separates the bodies and lets them
                // slide or bounce.
                if (box != null && !box.isTrigger && boxes.Any(o => o != box && !o.isTrigger && Overlap(box, to, o)))
                    body.velocity = Vector2.zero;
                else
                    body.position = to;
            }
            foreach (var trigger in boxes.Where(c => c.isTrigger))
                foreach (var other in boxes.Where(c => c != trigger))
                {
                    var now = Overlap(other, other.transform.position, trigger);
                    if (now && contacts.Add((trigger, other)))
                        Send(trigger.gameObject, "OnTriggerEnter2D", other);
                    else if (!now && contacts.Remove((trigger, other)))
                        Send(trigger.gameObject, "OnTriggerExit2D", other);
                }
        }

        static bool Overlap(BoxCollider2D box, Vector2 at, BoxCollider2D other)
        {
            Vector2 there = other.transform.position;
            return System.Math.Abs(at.x - there.x) < (box.size.x + other.size.x) / 2
                && System.Math.Abs(at.y - there.y) < (box.size.y + other.size.y) / 2;
        }

        // Calls the named method on every MonoBehaviour of the GameObject; false when none has it.
        internal static bool Send(GameObject target, string methodName, params object[] args)
        {
            var any = false;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToArray())
                any |= Call(behaviour, methodName, args);
            return any;
        }

        static bool Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
            return method != null;
        }
    }

    public enum KeyCode { None, Space, Escape, H, I, M, R, LeftArrow, RightArrow }

    public struct Touch
    {
        public Vector2 position;
    }

    // Fed by the host for each frame: the keys held, those pressed this frame, the touches.
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static readonly List<Vector2> touches = new List<Vector2>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return new Touch { position = touches[index] }; }
    }

    public enum TextAnchor { UpperLeft, UpperCenter }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    // Records what each frame draws: labels as [text], buttons as (text).
    public static class GUI
    {
        public static GUISkin skin;
        public static Color contentColor;
        public static readonly List<string> drawn = new List<string>();
        public static Vector2? click; // this frame's click, in GUI points (origin top-left)

        public static void Label(Rect position, string text) { drawn.Add("[" + text + "]"); }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("(" + text + ")");
            if (click == null || !position.Contains(click.Value))
                return false;
            click = null;
            return true;
        }
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// Fixed at timeScale/60, so every frame is one sixtieth of a second; Unity measures the
        /// real frame time, and its physics steps on a separate fixed time step.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60; } }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { System.Console.WriteLine("open " + url); }
    }
}
