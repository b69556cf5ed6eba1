// Stand-in for Unity, the host, with its UI, scene and TextMeshPro modules, and for its renderer: only
// the members the game calls, plus what the example needs to play Unity's part. Each change a player
// would see prints one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal static object Call(object target, string methodName) =>
            target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class GameObject : Object
    {
        bool active = true;
        readonly List<Component> components = new();

        public GameObject(string name) { this.name = name; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active;

        public void SetActive(bool value)
        {
            if (value != active) Debug.Log(name + (value ? ": shown" : ": hidden"));
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            // Sends to every component whether or not the object is active, and stays silent when
            // none has the method. Unity skips inactive objects and by default reports a missing
            // receiver.
            foreach (var component in components) Call(component, methodName);
        }
    }

    public class Component : Object { public GameObject gameObject; }

    public class MonoBehaviour : Component
    {
        // Runs up to the first wait at once, the rest on its own thread as each WaitForSeconds passes.
        public void StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Call(this, methodName);
            if (!routine.MoveNext()) return;
            // The rest of the routine runs on a background thread, whereas Unity resumes
            // coroutines on the main thread between frames.
            new Thread(() =>
            {
                do Thread.Sleep(routine.Current is WaitForSeconds wait ? (int)(wait.seconds * 1000) : 0);
                while (routine.MoveNext());
            }) { IsBackground = true }.Start();
        }
    }

    public class WaitForSeconds(float seconds)
    {
        public readonly float seconds = seconds;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Debug.Log(name + ": " + clip.name); }
    }

    public static class Input
    {
        // Keys the host sets down for this frame.
        public static readonly HashSet<string> keysDown = new();
        public static bool GetKeyDown(string key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// A settable field here, while Unity's is read-only.
        /// </summary>
        public static string persistentDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
    }

    public static class Screen
    {
        static bool full = true;
        public static bool fullScreen
        {
            get => full;
            set { full = value; Debug.Log("Screen.fullScreen: " + value); }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick = new();
        public Image image;

        public class ButtonClickedEvent
        {
            event Action listeners;
            public void AddListener(Action call) { listeners += call; }
            public void Invoke() { listeners?.Invoke(); }
        }
    }

    public class Image : Component
    {
        Sprite current;
        public Sprite sprite
        {
            get => current;
            set { current = value; Debug.Log(name + ": " + value?.name); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string active;
        // Set by the host: builds the named scene afresh.
        public static Action<string> build;

        public static Object GetActiveScene() => new Object { name = active };

        public static void LoadScene(string sceneName)
        {
            Debug.Log("Scene: " + sceneName);
            active = sceneName;
            // Builds at once inside this call, whereas Unity completes a LoadScene on the next
            // frame.
            build(sceneName);
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        string current;
        public string text
        {
            get => current;
            set { current = value; Debug.Log(name + ": " + value); }
        }
    }
}
