// Stand-in for the Otter engine's colours, vectors and maths helpers: not Otter itself, written from
// the games' calls. Angles are in degrees.
using System;
using System.Globalization;

namespace Otter
{
    public class Color
    {
        public float R;
        public float G;
        public float B;
        public float A;

        public Color(float r, float g, float b, float a = 1)
        {
            this.R = r;
            this.G = g;
            this.B = b;
            this.A = a;
        }

        // "rrggbb" or "rrggbbaa".
        public Color(string hex) : this(Part(hex, 0), Part(hex, 1), Part(hex, 2), hex.Length == 8 ? Part(hex, 3) : 1)
        {
        }

        public Color(Color copy) : this(copy.R, copy.G, copy.B, copy.A)
        {
        }

        public static Color White => new Color("ffffff");
        public static Color Black => new Color("000000");
        public static Color Red => new Color("ff0000");
        public static Color Green => new Color("00ff00");
        public static Color Blue => new Color("0000ff");
        public static Color Cyan => new Color("00ffff");
        public static Color Magenta => new Color("ff00ff");
        public static Color Yellow => new Color("ffff00");
        public static Color Orange => new Color("ffa500");
        public static Color Gold => new Color("ffd700");
        public static Color Gray => new Color("808080");
        public static Color Grey => Gray;

        internal string Hex => $"{Byte(this.R):x2}{Byte(this.G):x2}{Byte(this.B):x2}{Byte(this.A):x2}";

        private static float Part(string hex, int i) => int.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber) / 255f;
        private static int Byte(float part) => (int)Math.Round(Math.Clamp(part, 0, 1) * 255);
    }

    public record struct Vector2(float X, float Y)
    {
        public static Vector2 UnitX => new Vector2(1, 0);
        public static Vector2 UnitY => new Vector2(0, 1);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.X, -a.Y);
        public static Vector2 operator *(Vector2 a, float f) => new Vector2(a.X * f, a.Y * f);
        public static Vector2 operator /(Vector2 a, float f) => new Vector2(a.X / f, a.Y / f);
    }

    public static class Rand
    {
        private static readonly Random random = new Random();

        // max is left out.
        public static int Int(int min, int max) => random.Next(min, max);
        public static float Float(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static float Angle => Float(0, 360);
    }

    public static class Util
    {
        public static float Sin(float degrees) => (float)Math.Sin(degrees * Math.PI / 180);
        public static float Cos(float degrees) => (float)Math.Cos(degrees * Math.PI / 180);

        public static Color LerpColor(Color from, Color to, float amount) => new Color(MathHelper.Lerp(from.R, to.R, amount),
            MathHelper.Lerp(from.G, to.G, amount), MathHelper.Lerp(from.B, to.B, amount), MathHelper.Lerp(from.A, to.A, amount));
    }

    public static class MathHelper
    {
        public static float Lerp(float from, float to, float amount) => from + (to - from) * amount;
    }
}
