// Stand-in for Unity's value types and math helpers: Vector2, Vector3, Rect, Color, ColorUtility,
// Mathf and Random (Range(int, int) with the maximum exclusive).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);

        public static float Distance(Vector2 a, Vector2 b)
        {
            float dx = a.x - b.x, dy = a.y - b.y;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public struct Rect
    {
        /// <summary>
        /// The x and y arguments are dropped, so this Rect keeps only width and height. Unity's
        /// Rect also stores its position.
        /// </summary>
        public Rect(float x, float y, float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        public float width { get; set; }
        public float height { get; set; }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Max(0f, Math.Min(1f, t));
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public static Color operator *(Color c, float f) { return new Color(c.r * f, c.g * f, c.b * f, c.a * f); }

        public override bool Equals(object other)
        {
            return other is Color c && r.Equals(c.r) && g.Equals(c.g) && b.Equals(c.b) && a.Equals(c.a);
        }

        public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
    }

    public static class ColorUtility
    {
        private static readonly Dictionary<string, Color> names = new Dictionary<string, Color>
        {
            { "black", new Color(0, 0, 0, 1) }, { "white", new Color(1, 1, 1, 1) },
            { "red", new Color(1, 0, 0, 1) }, { "green", new Color(0, 0.5f, 0, 1) },
            { "lime", new Color(0, 1, 0, 1) }, { "blue", new Color(0, 0, 1, 1) },
            { "yellow", new Color(1, 1, 0, 1) }, { "cyan", new Color(0, 1, 1, 1) },
            { "magenta", new Color(1, 0, 1, 1) }, { "grey", new Color(0.5f, 0.5f, 0.5f, 1) },
            { "orange", new Color(1, 0.647f, 0, 1) },
        };

        // #RGB, #RGBA, #RRGGBB, #RRGGBBAA, or one of a few color names.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default(Color);
            if (string.IsNullOrEmpty(htmlString)) return false;
            // Only the names in the table above are recognized. Unity also accepts others, such as
            // purple, navy or teal.
            if (htmlString[0] != '#') return names.TryGetValue(htmlString.ToLowerInvariant(), out color);
            string hex = htmlString.Substring(1);
            if (hex.Length == 3 || hex.Length == 4)
            {
                var doubled = new System.Text.StringBuilder();
                foreach (char ch in hex) doubled.Append(ch).Append(ch);
                hex = doubled.ToString();
            }
            if (hex.Length == 6) hex += "FF";
            if (hex.Length != 8 || !uint.TryParse(hex, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out uint v))
                return false;
            color = new Color((v >> 24 & 0xFF) / 255f, (v >> 16 & 0xFF) / 255f, (v >> 8 & 0xFF) / 255f, (v & 0xFF) / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public static float Exp(float power) { return (float)Math.Exp(power); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static int Abs(int value) { return Math.Abs(value); }
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // A whole number from min up to but not including max (min itself when max <= min).
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }
}
