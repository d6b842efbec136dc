// Stand-in for Unity's runtime statics (Time, Debug, Gizmos, Application, Screen, Input, Camera, renderers, colliders, WWW).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static bool quiet = Environment.GetEnvironmentVariable("UNITY_QUIET") == "1";
        /// <summary>
        /// Messages go to standard error, and UNITY_QUIET=1 silences all three levels; Unity sends
        /// them to its console and log.
        /// </summary>
        public static void Log(object message) { if (!quiet) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (!quiet) Console.Error.WriteLine("warning: " + message); }
        public static void LogError(object message) { if (!quiet) Console.Error.WriteLine("error: " + message); }
        /// <summary>
        /// This does nothing here, while Unity pauses the editor.
        /// </summary>
        public static void Break() { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public enum SystemLanguage { Afrikaans, Arabic, English, French, German, Russian, Spanish, Unknown }

    public static class Application
    {
        public static SystemLanguage systemLanguage { get; private set; } = DetectLanguage();
        public static void LoadLevel(int index) => Engine.RequestLoad(index);
        public static void SetSystemLanguage(SystemLanguage language) => systemLanguage = language;

        static SystemLanguage DetectLanguage() =>
            System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 960 by 640 here, while Unity reports the real display.
        /// </summary>
        public static int width => 960;
        public static int height => 640;
    }

    public enum KeyCode { None, Space, Return, End, W, E, Mouse0 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    /// <summary>Fed by the host: what is pressed in the current frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        internal static bool mouseDown, mouseHeld;
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 ? mouseDown : keysDown.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
        /// <summary>
        /// This is true only in the frame the key went down, while Unity's GetKey stays true while
        /// the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => GetKeyDown(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }

    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (var go in Engine.AllSceneObjects())
                {
                    var c = go.GetComponent<Camera>();
                    if (c == null || !go.activeInHierarchy) continue;
                    if (go.tag == "MainCamera") return c;
                    // If no camera is tagged MainCamera, the first active camera found is
                    // returned, while Unity gives null.
                    first ??= c;
                }
                return first;
            }
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Texture : Object { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; } = new Material();
        /// <summary>
        /// Bounds always have size 1 by 1 by 0 at the object's position here.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, new Vector3(1, 1, 0));
    }

    public class MeshRenderer : Renderer { }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    /// <summary>Moves its object by its velocity each frame, which drag slows by drag × velocity a second (no gravity, no collisions).</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float drag { get; set; }
        public void AddForce(Vector3 force) => velocity += force * Engine.FixedStep;
    }

    /// <summary>Only reached by a method that nothing calls; there is no network here.</summary>
    public class WWW
    {
        public WWW(string url) { this.url = url; }
        public readonly string url;
        public string text => "";
    }
}
