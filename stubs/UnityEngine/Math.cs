// Stand-in for the Unity engine: vectors, colours and the math helpers the scripts call.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float _X, float _Y)
        {
            x = _X;
            y = _Y;
        }

        public static float Distance(Vector2 _A, Vector2 _B)
        {
            return (float)Math.Sqrt((_A.x - _B.x) * (_A.x - _B.x) + (_A.y - _B.y) * (_A.y - _B.y));
        }

        public static implicit operator Vector2(Vector3 _V)
        {
            return new Vector2(_V.x, _V.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _X, float _Y, float _Z)
        {
            x = _X;
            y = _Y;
            z = _Z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static Vector3 operator +(Vector3 _A, Vector3 _B)
        {
            return new Vector3(_A.x + _B.x, _A.y + _B.y, _A.z + _B.z);
        }

        public static Vector3 operator -(Vector3 _A, Vector3 _B)
        {
            return new Vector3(_A.x - _B.x, _A.y - _B.y, _A.z - _B.z);
        }

        public static Vector3 operator *(Vector3 _A, float _D)
        {
            return new Vector3(_A.x * _D, _A.y * _D, _A.z * _D);
        }

        // t is clamped to 0..1
        public static Vector3 Lerp(Vector3 _A, Vector3 _B, float _T)
        {
            return _A + (_B - _A) * Mathf.Clamp(_T, 0f, 1f);
        }

        public static float Distance(Vector3 _A, Vector3 _B)
        {
            Vector3 d = _A - _B;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float _R, float _G, float _B, float _A)
        {
            r = _R;
            g = _G;
            b = _B;
            a = _A;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        /// <summary>
        /// Unity's grey is (0.5, 0.5, 0.5, 1); this stub uses a lighter, half-transparent value.
        /// </summary>
        public static Color grey { get { return new Color(0.78f, 0.78f, 0.78f, 0.5f); } }

        // t is clamped to 0..1
        public static Color Lerp(Color _A, Color _B, float _T)
        {
            float t = Mathf.Clamp(_T, 0f, 1f);
            return new Color(_A.r + (_B.r - _A.r) * t, _A.g + (_B.g - _A.g) * t, _A.b + (_B.b - _A.b) * t, _A.a + (_B.a - _A.a) * t);
        }
    }

    public static class Mathf
    {
        public static int Clamp(int _Value, int _Min, int _Max)
        {
            return Math.Min(Math.Max(_Value, _Min), _Max);
        }

        public static float Clamp(float _Value, float _Min, float _Max)
        {
            return Math.Min(Math.Max(_Value, _Min), _Max);
        }

        public static float Abs(float _Value)
        {
            return Math.Abs(_Value);
        }

        public static float Max(float _A, float _B)
        {
            return Math.Max(_A, _B);
        }
    }

    public static class Random
    {
        static System.Random Rng = new System.Random();

        public static void InitState(int _Seed)
        {
            Rng = new System.Random(_Seed);
        }

        // The max is excluded
        public static int Range(int _Min, int _Max)
        {
            return _Max > _Min ? _Min + Rng.Next(_Max - _Min) : _Min;
        }

        // Both ends are included
        public static float Range(float _Min, float _Max)
        {
            return _Min + (_Max - _Min) * (float)(Rng.Next(int.MaxValue) / (double)(int.MaxValue - 1));
        }
    }
}
