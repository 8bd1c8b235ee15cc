// A plain stand-in for the Unity engine: vectors, colours, random numbers, time, input and PlayerPrefs
// (kept in memory). Input holds the state that the example sets for each frame.
using System.Collections.Generic;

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
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y); } }

        public static Vector2 operator -(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x - b.x, a.y - b.y);
        }
        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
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
        public static Color yellow { get { return new Color(1, 1, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A settable field that the example fixes at 0.1. Unity's deltaTime is a read-only
        /// property that changes every frame.
        /// </summary>
        public static float deltaTime;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        // Mouse button 0 and the touches of this frame, set by the example.
        public static bool mouseDown, mouseHeld, mouseUp;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        /// <summary>
        /// All three ignore the button number; Unity reports the button asked for.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return mouseDown;
        }
        public static bool GetMouseButtonUp(int button)
        {
            return mouseUp;
        }
        public static bool GetMouseButton(int button)
        {
            return mouseHeld;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.GetValueOrDefault(key) is int value ? value : 0;
        }
        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }
        public static void DeleteAll()
        {
            values.Clear();
        }
    }
}
