// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// is not on these machines: the members that the game calls, on simulated time that the host moves
// on frame by frame. No hierarchy (a world position is the local one), drawing or audio output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        private List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        // null for a component the object does not hold, as in Unity
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // A RectTransform takes the place of the plain Transform. Awake runs as the component is added.
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            if (component is Transform)
            {
                components.RemoveAll(c => c is Transform);
            }
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour)
            {
                Engine.add((MonoBehaviour)component);
            }
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invoke(this, methodName, time);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Vector3 angles;

        // Read back in 0-360, as Unity does.
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3(wrap(value.x), wrap(value.y), wrap(value.z)); }
        }

        private static float wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        // What it played, oldest first, for the host to show; nothing is heard.
        public List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            isPlaying = true;
            played.Add(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public enum RuntimePlatform
    {
        Android,
        IPhonePlayer,
    }

    // The game runs as a player on a phone, never in the editor; the host may set the platform and screen.
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static bool isEditor { get { return false; } }
    }

    public static class Screen
    {
        public static int width = 640;
        public static int height = 1136;
    }

    public static class QualitySettings
    {
        public static int vSyncCount = 1;
    }

    public static class Resources
    {
        // Nothing is loaded here, so there is nothing to unload.
        public static void UnloadUnusedAssets()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    // Kept in a file of "key<TAB>value" lines, read on first use and written by Save.
    public static class PlayerPrefs
    {
        // The file's place: a setting of the host.
        public static string path = "PlayerPrefs.txt";
        private static Dictionary<string, string> prefs;

        private static Dictionary<string, string> load()
        {
            if (prefs == null)
            {
                prefs = new Dictionary<string, string>();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] pair = line.Split('\t');
                        prefs[pair[0]] = pair[1];
                    }
                }
            }
            return prefs;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return load().TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            load()[key] = value.ToString();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return load().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            load()[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, load().Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    // The player loop: the host calls step once a frame.
    public static class Engine
    {
        public static float time;
        private static List<MonoBehaviour> starting = new List<MonoBehaviour>();
        private static List<(float due, MonoBehaviour target, string name)> invokes =
            new List<(float due, MonoBehaviour target, string name)>();

        internal static void add(MonoBehaviour behaviour)
        {
            call(behaviour, "Awake");
            starting.Add(behaviour);
        }

        internal static void invoke(MonoBehaviour target, string name, float delay)
        {
            invokes.Add((time + delay, target, name));
        }

        // Finds the method by its name, private ones too; a name that none has calls nothing.
        private static void call(MonoBehaviour target, string name)
        {
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public |
                BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);
        }

        // One frame: time moves on, new behaviours Start, due Invokes run, then the tweens move.
        public static void step()
        {
            float deltaTime = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            time += deltaTime;
            foreach (MonoBehaviour behaviour in starting.ToList())
            {
                starting.Remove(behaviour);
                call(behaviour, "Start");
            }
            foreach (var due in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(due);
                call(due.target, due.name);
            }
            // DOTween's own component does this in Unity.
            DG.Tweening.DOTween.update(deltaTime);
        }

        // Something is still under way: a Start, an Invoke or a tween that ends.
        public static bool busy
        {
            get { return starting.Count > 0 || invokes.Count > 0 || DG.Tweening.DOTween.busy; }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        // Sizes the rectangle to the sprite; blank sprites have no size, so nothing changes.
        public void SetNativeSize()
        {
        }
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // No scene is built here: the one loaded becomes the active scene.
    public static class SceneManager
    {
        private static Scene active;

        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
