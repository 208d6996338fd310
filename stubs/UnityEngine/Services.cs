// Stand-in for the engine's static services: Time, PlayerPrefs (kept in memory; the host keeps
// them in a file through Engine), Application, SceneManager, Input, Debug and Resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Static services backed by Engine's fields, such as scenes, keys and the single optional
    /// touch, or by in-memory state and the console.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static string identifier = "com.Company.ProductName";
        public static int loadedLevel { get { return Engine.sceneIndex; } }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }
        /// <summary>
        /// The URL is only logged here, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public enum KeyCode { A, N }
    public enum TouchPhase { Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        public static int touchCount { get { return Engine.touch.HasValue ? 1 : 0; } }
        public static Touch GetTouch(int index) { return Engine.touch.Value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        /// <summary>
        /// This does nothing here, whereas Unity unloads unreferenced assets and returns an
        /// AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName }; }
    }
}
