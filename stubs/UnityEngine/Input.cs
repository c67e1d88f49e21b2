// Stand-in for the Unity engine's input, screen and time (UnityEngine), written for this game:
// touches, axes and keys as the start sets them, a 1280 x 800 screen, game time in frames of
// 0.02 s. Only the members the game calls, plus the setters the start uses.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None,
        Space,
        Escape
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        private static readonly HashSet<string> keys = new HashSet<string>();
        private static List<Touch> touches = new List<Touch>();
        private static Vector2[] fingers;
        private static bool lifted;

        internal static void Reset()
        {
            axes.Clear();
            keys.Clear();
            touches = new List<Touch>();
            fingers = null;
            lifted = false;
        }

        public static void SetAxis(string name, float value)
        {
            axes[name] = value;
        }

        // The key is down for the next frame only.
        public static void PressKey(string name)
        {
            keys.Add(name.ToLowerInvariant());
        }

        // Fingers held at these points from the next frame on, bottom-left origin.
        public static void SetTouches(params Vector2[] points)
        {
            fingers = points;
        }

        // Every finger ends on the next frame, then none is left.
        public static void Lift()
        {
            lifted = true;
        }

        // A new finger begins, a changed one moves, an unchanged one is stationary.
        internal static void BeginFrame()
        {
            List<Touch> next = new List<Touch>();
            if (lifted)
            {
                foreach (Touch t in touches)
                {
                    Touch ended = t;
                    ended.phase = TouchPhase.Ended;
                    ended.deltaPosition = Vector2.zero;
                    next.Add(ended);
                }
                lifted = false;
                fingers = null;
            }
            else if (fingers != null)
            {
                for (int i = 0; i < fingers.Length; i++)
                {
                    Touch t = new Touch { fingerId = i, position = fingers[i], phase = TouchPhase.Began };
                    if (i < touches.Count && touches[i].phase != TouchPhase.Ended)
                    {
                        t.deltaPosition = fingers[i] - touches[i].position;
                        t.phase = t.deltaPosition.magnitude > 0f ? TouchPhase.Moved : TouchPhase.Stationary;
                    }
                    next.Add(t);
                }
            }
            touches = next;
        }

        internal static void EndFrame()
        {
            keys.Clear();
        }

        public static int touchCount
        {
            get { return touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key.ToString().ToLowerInvariant());
        }

        public static bool GetKeyDown(string name)
        {
            return keys.Contains(name.ToLowerInvariant());
        }
    }
}
