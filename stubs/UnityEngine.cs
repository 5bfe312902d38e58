// Stand-in for the Unity engine (not rebuilt): the members the scripts call, and the frame loop (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only a GameObject works here, since the cast throws for a component, whereas Unity also
        /// accepts a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
        public static T FindObjectOfType<T>() => Engine.live.OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal bool kept;
        public readonly Transform transform = new();
        public GameObject(string name) => this.name = name;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            Engine.live.Add(component);
            component.Call("Awake");
            return component;
        }

        public T GetComponent<T>() => Engine.live.Where(behaviour => behaviour.gameObject == this).OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>(); // no hierarchy here
    }

    public class Transform
    {
        public Vector3 eulerAngles;
        /// <summary>
        /// Adds the angles straight onto eulerAngles, so they grow past 360 without wrapping,
        /// unlike Unity, whose eulerAngles stay within 0 to 360.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<IEnumerator> coroutines = new();

        public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) coroutines.Add(routine); }

        internal object Call(string message) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class QualitySettings
    {
        private static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public class AsyncOperation
    {
        internal Scene scene;
        public bool isDone;
        public float progress;

        // Progress holds at 0.9 until a later frame activates the scene.
        internal void Advance()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
                return;
            }
            Engine.loads.Remove(this);
            foreach (MonoBehaviour behaviour in Engine.live.FindAll(b => !b.gameObject.kept)) behaviour.Call("OnDestroy");
            Engine.live.RemoveAll(behaviour => !behaviour.gameObject.kept);
            SceneManager.active = scene;
            progress = 1;
            isDone = true;
            SceneManager.sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }
    }

    public static class Engine
    {
        internal static readonly List<MonoBehaviour> live = new();
        internal static readonly List<AsyncOperation> loads = new();

        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            foreach (AsyncOperation load in loads.ToList()) load.Advance();
            foreach (MonoBehaviour behaviour in live.FindAll(b => !b.started))
            {
                behaviour.started = true;
                if (behaviour.Call("Start") is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
            foreach (MonoBehaviour behaviour in live.FindAll(b => b.enabled)) behaviour.Call("Update");
            // Every coroutine resumes one step per frame whatever it yielded, so a WaitForSeconds
            // lasts a single frame here, unlike in Unity.
            foreach (MonoBehaviour behaviour in live.ToList()) behaviour.coroutines.RemoveAll(routine => !routine.MoveNext());
        }

        public static void Reset()
        {
            foreach (MonoBehaviour behaviour in live) behaviour.Call("OnDestroy");
            live.Clear();
            loads.Clear();
            PlayerPrefs.ints.Clear();
            SceneManager.active = default;
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] scenesInBuild = { }; // the build settings
        public static Action<Scene, LoadSceneMode> sceneLoaded;
        internal static Scene active;

        public static Scene GetActiveScene() => active;
        /// <summary>
        /// An unknown name gives index -1, which is still queued, whereas Unity logs an error and
        /// returns null.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(Array.IndexOf(scenesInBuild, sceneName));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            AsyncOperation load = new AsyncOperation { scene = new Scene { buildIndex = sceneBuildIndex } };
            Engine.loads.Add(load);
            return load;
        }
    }
}
