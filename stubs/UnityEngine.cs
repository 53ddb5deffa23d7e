// Stand-in for the Unity engine: the members the ad module calls, and UnityHost, which does the engine's part for the example and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return UnityHost.Components().OfType<T>().FirstOrDefault();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>
        /// Destruction takes effect at once here, while Unity destroys the object only after the
        /// current frame's update loop.
        /// </summary>
        public static void Destroy(Object target)
        {
            if (target is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
                UnityHost.gameObjects.Remove(gameObject);
            }
            target.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        /// <summary>
        /// The name is dropped here, while Unity keeps it as the object's name.
        /// </summary>
        public GameObject(string name)
        {
            UnityHost.gameObjects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            Screen.constructing = true;
            UnityHost.Send(component, typeof(T).GetConstructor(Type.EmptyTypes));
            Screen.constructing = false;
            component.gameObject = this;
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (field.FieldType == typeof(string) && field.IsDefined(typeof(SerializeField)) && field.GetValue(component) == null)
                {
                    field.SetValue(component, "");
                }
            }
            components.Add(component);
            UnityHost.Send(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            UnityHost.invokes.Add(Tuple.Create(UnityHost.now + time, this, methodName));
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    public static class Screen
    {
        internal static bool constructing;

        /// <summary>
        /// The size is fixed at 1280x720 here, while Unity reports the current screen or window
        /// size.
        /// </summary>
        public static int width
        {
            get { return Allowed("get_width", 1280); }
        }

        public static int height
        {
            get { return Allowed("get_height", 720); }
        }

        private static int Allowed(string name, int value)
        {
            if (constructing)
            {
                throw new UnityException(name + " is not allowed to be called from a MonoBehaviour constructor (or instance field initializer), call it in Awake or Start instead.");
            }
            return value;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static string pressed;

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Console.WriteLine("GUI window: " + text + " at (" + clientRect.x + ", " + clientRect.y + ") " + clientRect.width + "x" + clientRect.height);
            func(id);
            return clientRect;
        }

        public static void Label(Rect position, string text)
        {
            Console.WriteLine("GUI label: " + text);
        }

        public static bool Button(Rect position, string text)
        {
            buttons.Add(text);
            var clicked = pressed == text;
            pressed = clicked ? null : pressed;
            Console.WriteLine("GUI button: [" + text + "]" + (clicked ? " pressed" : ""));
            return clicked;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public static class UnityHost
    {
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
        internal static float now;
        internal static int scene;

        internal static IEnumerable<Component> Components()
        {
            return gameObjects.SelectMany(gameObject => gameObject.components).Where(component => !component.destroyed);
        }

        public static void Advance(float seconds)
        {
            foreach (var behaviour in Components().OfType<MonoBehaviour>().Where(behaviour => !behaviour.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            var end = now + seconds;
            while (true)
            {
                invokes.RemoveAll(invoke => invoke.Item2.destroyed);
                var due = invokes.Where(invoke => invoke.Item1 <= end).OrderBy(invoke => invoke.Item1).FirstOrDefault();
                if (due == null)
                {
                    break;
                }
                invokes.Remove(due);
                now = due.Item1;
                Send(due.Item2, due.Item3);
            }
            now = end;
            GUI.buttons.Clear();
            foreach (var component in Components().ToList())
            {
                Send(component, "OnGUI");
            }
        }

        public static bool Press(string label)
        {
            if (GUI.buttons.Contains(label))
            {
                GUI.pressed = label;
            }
            return GUI.pressed == label;
        }

        public static void Send(object target, string methodName)
        {
            Send(target, target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic));
        }

        internal static void Send(object target, MethodBase method)
        {
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException exception)
            {
                Console.WriteLine(exception.InnerException.GetType().Name + ": " + exception.InnerException.Message);
            }
        }

        public static void Reset()
        {
            gameObjects.ToList().ForEach(Object.Destroy);
            invokes.Clear();
            now = 0;
            scene = 0;
            PlayerPrefs.values.Clear();
            GUI.pressed = null;
            Vungle.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = UnityHost.scene };
        }

        /// <summary>
        /// The scene changes within this call here, while Unity completes a LoadScene in the next
        /// frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            UnityHost.scene = sceneBuildIndex;
            UnityHost.gameObjects.Where(gameObject => !gameObject.kept).ToList().ForEach(Object.Destroy);
            Console.WriteLine("Scene " + sceneBuildIndex + " loaded at " + UnityHost.now + "s");
        }
    }
}

namespace UnityEngine.UI
{
}
