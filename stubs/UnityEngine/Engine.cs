// Stand-in for Unity's engine services (Time, Input, Screen, Camera, PlayerPrefs, Debug, Application,
// SceneManager): values that Host's player loop and the host set, and output as lines on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        // Scaled: deltaTime is the frame's time times timeScale, and time adds them up.
        public static float deltaTime, time, timeScale = 1;
    }

    public enum KeyCode { None = 0, Space = 32 }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static int touchCount;
        internal static bool down, up;
        internal static KeyCode key;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static Touch GetTouch(int index) => new Touch { position = mousePosition };
        public static bool GetKeyDown(KeyCode key) => key == Input.key;
    }

    public static class Screen
    {
        public static int width = 720, height = 1280;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // Orthographic: pixel (0, 0) is the bottom left of a view 2 x orthographicSize high, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x - width / 2 + position.x / Screen.width * width, c.y - height / 2 + position.y / Screen.height * height, c.z + position.z);
        }
    }

    // Ints saved to a file (its path set by the host) as key=value lines.
    public static class PlayerPrefs
    {
        static string file;
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static string path
        {
            get => file;
            set
            {
                file = value;
                values = File.Exists(value) ? File.ReadAllLines(value).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are the host's builders, registered by name in build order; the load happens at the frame's end.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.nextScene = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Host.nextScene = Host.scenes[sceneBuildIndex].name;
    }
}
