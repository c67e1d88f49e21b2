// Stand-in for the rest of the Unity engine that the game calls (UnityEngine), plain: Application,
// Resources, Debug, Gizmos (a renderer: draws nothing), WaitForSeconds, the script attributes, and
// Light, Renderer, AudioSource, AudioListener and QualitySettings, which keep their values.
using System;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// A fixed current directory, where Unity gives a writable folder that depends on the
        /// platform.
        /// </summary>
        public static string persistentDataPath = ".";

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.RequestLoad(name);
        }

        /// <summary>
        /// Only writes the address out, where Unity opens it in the default browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.Write("Open URL: " + url);
        }

        public static void Quit()
        {
            Engine.Write("Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            Object resource;
            return Engine.resources.TryGetValue(path, out resource) ? resource : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object resource = Load(path);
            return systemTypeInstance.IsInstanceOfType(resource) ? resource : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Write(message == null ? "Null" : message.ToString());
        }

        public static void LogError(object message)
        {
            Engine.Write("Error: " + message);
        }

        public static void Break()
        {
            // Writes a note and goes on, where Unity pauses the editor.
            Engine.Write("Debug.Break");
        }

        /// <summary>
        /// Draws nothing, where Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public float pitch = 1f;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum QualityLevel
    {
        Fastest,
        Fast,
        Simple,
        Good,
        Beautiful,
        Fantastic
    }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel = QualityLevel.Good;
    }
}
