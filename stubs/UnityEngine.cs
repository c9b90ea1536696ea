// Stand-in for the Unity engine (UnityEngine and its UI, EventSystems, U2D and SceneManagement parts).
// Unity is not here: this holds only the members that the game's code calls, plus Engine, the frame
// loop that the player stand-in drives. There is no renderer, no audio device and no art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            // Every object starts with a RectTransform, which transform reads as component 0; in
            // Unity a plain GameObject gets a Transform, and only UI objects get a RectTransform.
            components.Add(new RectTransform { gameObject = this });
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Fills each empty public GameObject or Component field with a new child named after the
        /// field, as a scene or prefab would hold it, then calls Awake.
        /// </summary>
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null) continue;
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(component, NewChild(field.Name));
                else if (typeof(Transform).IsAssignableFrom(field.FieldType))
                    field.SetValue(component, NewChild(field.Name).transform);
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    field.SetValue(component, NewChild(field.Name).AddComponent(field.FieldType));
            }
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                Engine.behaviours.Add(behaviour);
                // Awake runs at once even on an inactive object, and SetActive never sends
                // OnEnable or OnDisable; Unity defers Awake until the object is active and sends
                // both.
                Engine.Call(behaviour, "Awake");
            }
            return component;
        }

        GameObject NewChild(string childName)
        {
            var child = new GameObject(childName);
            child.transform.SetParent(transform);
            return child;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            // Inactive children are searched too, unlike Unity's default, which skips inactive
            // objects.
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).GetComponentInChildren<T>();
            return found;
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            // Parent scale and rotation are ignored, while Unity applies both.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            var worldPosition = position;
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
            position = worldPosition;
        }

        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// Only a direct child's exact name matches; Unity's Find also takes paths such as a/b.
        /// </summary>
        public Transform Find(string childName) { return children.FirstOrDefault(c => c.gameObject.name == childName); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(Tuple.Create(this, methodName, Engine.scaledTime + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.Item1 == this && i.Item2 == methodName);
        }
    }

    /// <summary>
    /// The stand-in's frame loop: Frame runs one frame of the given length on scaled time.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static double scaledTime;

        public static IEnumerable<MonoBehaviour> Behaviours { get { return behaviours; } }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            foreach (var behaviour in behaviours.ToArray().Where(b => b.isActiveAndEnabled))
            {
                if (started.Add(behaviour)) Call(behaviour, "Start");
                Call(behaviour, "Update");
            }
            foreach (var due in invokes.Where(i => i.Item3 <= scaledTime + 1e-6).ToArray())
            {
                invokes.Remove(due);
                Call(due.Item1, due.Item2);
            }
        }

        /// <summary>Sends a message such as OnApplicationPause to every behaviour that has it.</summary>
        public static void Send(string methodName, params object[] args)
        {
            foreach (var behaviour in behaviours.ToArray()) Call(behaviour, methodName, args);
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(behaviour, args);
        }

        /// <summary>Drops the whole scene and every stand-in's state, for a fresh start in one process.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            invokes.Clear();
            started.Clear();
            scaledTime = 0;
            Time.timeScale = 1;
            PlayerPrefs.prefs = null;
            DG.Tweening.DOTween.Clear();
            AdNetwork.videoReady = false;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class Shader
    {
        public static int globalMaximumLOD = int.MaxValue;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1;

        /// <summary>
        /// The trigger stays true until something sets it otherwise; Unity clears a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) { bools[name] = true; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public float GetFloat(string name) { float value; floats.TryGetValue(name, out value); return value; }
        public bool GetBool(string name) { bool value; bools.TryGetValue(name, out value); return value; }
    }

    public class ScriptableObject : Object
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; set; }
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// Text assets come from Resources/ beside the program, with any extension; anything else
        /// is art or sound, which is not here, so a blank placeholder named as asked.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Unity gives null when no asset is at the path; here any type but TextAsset gets a
            // new blank object.
            if (typeof(T) != typeof(TextAsset)) return new T { name = Path.GetFileName(path) };
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : (T)(Object)new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
        }
    }

    /// <summary>Keys in memory, loaded from and saved to a PlayerPrefs file in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs";
        internal static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, string>();
                return prefs;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Prefs.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) { Prefs[key] = value; }
        /// <summary>
        /// Only this call writes the file; Unity's PlayerPrefs also saves by itself when the
        /// application quits.
        /// </summary>
        public static void Save() { System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Prefs)); }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft writes public properties as well as public fields; Unity's JsonUtility writes
        /// serializable fields only and skips properties.
        /// </summary>
        public static string ToJson(object obj) { return JsonConvert.SerializeObject(obj); }
        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class ParticleSystem : Component
    {
        public void Play() { Debug.Log("particles: " + gameObject.name + " plays"); }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log("sound: " + clip.name); }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        /// <summary>
        /// Any name gives a sprite, whereas Unity's atlas gives null for a name it does not hold.
        /// </summary>
        public Sprite GetSprite(string name) { return new Sprite { name = name }; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only logs: no scene is loaded.
        /// </summary>
        public static void LoadScene(string sceneName) { Debug.Log("scene: " + sceneName + " loads"); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
        /// <summary>
        /// Empty, whereas Unity resizes the rect to the sprite's native pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content { get; set; }

        /// <summary>
        /// 0 shows the content's left edge and 1 its right edge in this rect's width; the value
        /// settles between the two, the rect standing at x 0.
        /// </summary>
        public float horizontalNormalizedPosition
        {
            get
            {
                float width = ((RectTransform)transform).sizeDelta.x, range = content.sizeDelta.x - width;
                return range <= 0 ? 0 : (-width / 2 - content.localPosition.x) / range;
            }
            set
            {
                float width = ((RectTransform)transform).sizeDelta.x, range = content.sizeDelta.x - width;
                content.localPosition = new Vector3(-width / 2 - Math.Max(0, Math.Min(1, value)) * range, content.localPosition.y, content.localPosition.z);
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text { get; set; } = "";
        public float fontSize { get; set; } = 36;
    }
}
