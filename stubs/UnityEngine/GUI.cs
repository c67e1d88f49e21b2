// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine), written for this game: each
// GUI and GUILayout call draws one line on a screen record, and a click, choice or slide queued by
// the start is answered by the next matching control. Layout positions don't matter. Only the
// members the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public string name = "";
        public int fontSize;
        public RectOffset padding = new RectOffset();
        public RectOffset margin = new RectOffset();
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        private readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);

        // The skin's style of that name, made on first use.
        public GUIStyle GetStyle(string styleName)
        {
            GUIStyle style;
            if (!styles.TryGetValue(styleName, out style))
            {
                style = new GUIStyle { name = styleName };
                styles[styleName] = style;
            }
            return style;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }

    public class GUI
    {
        private static List<string> record = new List<string>();
        private static string click;
        private static string choice;
        private static float? slide;

        public static GUISkin skin = new GUISkin();

        internal static void Reset()
        {
            record = new List<string>();
            click = null;
            choice = null;
            slide = null;
            skin = new GUISkin();
        }

        public static void QueueClick(string text)
        {
            click = text;
        }

        public static void QueueChoice(string text)
        {
            choice = text;
        }

        public static void QueueSlide(float value)
        {
            slide = value;
        }

        // Drops what no control took in the last GUI pass; returns what was dropped, if any.
        public static string DropPending()
        {
            string dropped = click ?? choice ?? (slide.HasValue ? slide.Value.ToString(CultureInfo.InvariantCulture) : null);
            click = null;
            choice = null;
            slide = null;
            return dropped;
        }

        internal static void BeginPass()
        {
            record = new List<string>();
        }

        internal static List<string> EndPass()
        {
            return record;
        }

        internal static void Draw(string line)
        {
            record.Add(line);
        }

        internal static bool Button(string text, GUIStyle style)
        {
            string shown = string.IsNullOrEmpty(text) && style != null ? "[" + style.name + "]" : text;
            Draw("Button: " + shown);
            if (click == null || (click != text && "[" + click + "]" != shown)) return false;
            click = null;
            return true;
        }

        internal static int SelectionGrid(int selected, string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                if (choice != null && texts[i] == choice)
                {
                    choice = null;
                    selected = i;
                }
            }
            string line = "Grid:";
            for (int i = 0; i < texts.Length; i++) line += i == selected ? " [" + texts[i] + "]" : " " + texts[i];
            Draw(line);
            return selected;
        }

        internal static float Slider(float value, float min, float max)
        {
            if (slide.HasValue)
            {
                value = Mathf.Clamp(slide.Value, min, max);
                slide = null;
            }
            Draw("Slider: " + value.ToString("0.##", CultureInfo.InvariantCulture) + " (" + min.ToString(CultureInfo.InvariantCulture) + " to " + max.ToString(CultureInfo.InvariantCulture) + ")");
            return value;
        }

        public static bool Button(Rect position, string text)
        {
            return Button(text, null);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Button(text, style);
        }

        public static void Label(Rect position, string text)
        {
            Draw("Label: " + text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label: " + text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw("Texture: " + (image == null ? "(none)" : image.name));
        }

        public static bool Toggle(Rect position, bool value, string text)
        {
            if (choice == text)
            {
                choice = null;
                value = !value;
            }
            Draw("Toggle: " + (value ? "[x] " : "[ ] ") + text);
            return value;
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            return Slider(value, leftValue, rightValue);
        }
    }

    public class GUILayout
    {
        public static void BeginArea(Rect screenRect, GUIStyle style)
        {
        }

        public static void EndArea()
        {
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void Label(string text)
        {
            GUI.Draw("Label: " + text);
        }

        public static void Label(string text, GUIStyle style)
        {
            GUI.Draw("Label: " + text);
        }

        public static void Box(string text, GUIStyle style)
        {
            GUI.Draw("Box: " + (style.normal.background != null ? style.normal.background.name : style.name));
        }

        public static bool Button(string text)
        {
            return GUI.Button(text, null);
        }

        public static bool Button(string text, GUIStyle style)
        {
            return GUI.Button(text, style);
        }

        public static int SelectionGrid(int selected, string[] texts, int xCount)
        {
            return GUI.SelectionGrid(selected, texts);
        }

        public static float HorizontalSlider(float value, float leftValue, float rightValue)
        {
            return GUI.Slider(value, leftValue, rightValue);
        }
    }
}
