// Stand-in for the Unity engine, not the engine itself: the value types and static services that the
// scripts in src/ use, with only the members that they, the example and the tests call. GUI calls are
// recorded as lines of text instead of being drawn.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    // Nothing is rotated: identity is the only rotation there is.
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        internal bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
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

        public static Color white => new Color(1, 1, 1, 1);

        public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);

        public static Color green => new Color(0, 1, 0, 1);
    }

    public enum ScaleMode
    {
        ScaleToFit,
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Abs(float f) => Math.Abs(f);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // Set it for repeatable runs.
        public static int seed
        {
            set => generator = new System.Random(value);
        }

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float time => Engine.frame * Engine.FrameTime;
    }

    public static class Input
    {
        // The host sets these: the mouse in pixels with y from the bottom, and whether the left button is held.
        public static Vector3 mousePosition;
        public static bool leftButtonHeld;
        internal static bool wasHeld, down, up;

        // Down and up hold for the one frame after the button changed.
        internal static void Poll()
        {
            down = leftButtonHeld && !wasHeld;
            up = !leftButtonHeld && wasHeld;
            wasHeld = leftButtonHeld;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class Screen
    {
        public static int width = 1366, height = 768;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0;

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void SetInt(string key, int value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    // Each call of the frame is recorded as a line: its kind, its "text" or texture's name, its rect.
    // GUI rects count y from the top of the screen.
    public static class GUI
    {
        public static GUISkin skin;
        public static Color backgroundColor;
        public static readonly List<string> record = new List<string>();

        static Vector2 Mouse => new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);

        static void Record(string kind, string what, Rect position) => record.Add(kind + " " + what + " " + position);

        static string Name(Texture image) => image ? image.name : "none";

        // True in the frame in which the left button goes down with the mouse inside.
        public static bool Button(Rect position, Texture image)
        {
            Record("Button", Name(image), position);
            return Input.GetMouseButtonDown(0) && position.Contains(Mouse);
        }

        public static bool Button(Rect position, string text)
        {
            Record("Button", "\"" + text + "\"", position);
            return Input.GetMouseButtonDown(0) && position.Contains(Mouse);
        }

        public static void Label(Rect position, string text) => Record("Label", "\"" + text + "\"", position);

        public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);

        public static void DrawTexture(Rect position, Texture image) => Record("DrawTexture", Name(image), position);

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => DrawTexture(position, image);

        // While the left button is held with the mouse over it, the value under the mouse; else the value given.
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (Input.leftButtonHeld && position.Contains(Mouse))
                value = leftValue + (Mouse.x - position.x) / position.width * (rightValue - leftValue);
            Record("HorizontalSlider", value.ToString("0.00", CultureInfo.InvariantCulture), position);
            return value;
        }
    }

    public static class RenderSettings
    {
        public static Color ambientLight;
    }

    public static class Application
    {
        // Level name -> the builder that makes the level's objects.
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        public static string loadedLevelName { get; internal set; }

        // Takes effect at the next frame.
        public static void LoadLevel(string name) => Engine.pending = name;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
