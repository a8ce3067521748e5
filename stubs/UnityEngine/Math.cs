// Stand-in for Unity's value types and maths (Vector2/3/4, Quaternion, Color, Color32, Rect,
// Mathf, Random): the members the game's scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y)
		{
			x = _x;
			y = _y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z)
		{
			x = _x;
			y = _y;
			z = _z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator *(float _d, Vector3 _a) { return _a * _d; }

		public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t)
		{
			_t = Mathf.Clamp01(_t);
			return _a + (_b - _a) * _t;
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4(float _x, float _y, float _z, float _w)
		{
			x = _x;
			y = _y;
			z = _z;
			w = _w;
		}

		public static Vector4 zero { get { return new Vector4(0, 0, 0, 0); } }
	}

	/// <summary>
	/// Holds Euler angles normalised to [0, 360).
	/// </summary>
	public struct Quaternion
	{
		Vector3 m_euler;

		public Vector3 eulerAngles { get { return m_euler; } }

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 _euler)
		{
			// In this stub eulerAngles returns the input angles, only wrapped into [0, 360). Unity
			// stores a real quaternion and reads back an equivalent set, so Euler(100, 0, 0) reads
			// back as (80, 180, 180) there but as (100, 0, 0) here.
			return new Quaternion { m_euler = new Vector3(Normalise(_euler.x), Normalise(_euler.y), Normalise(_euler.z)) };
		}

		static float Normalise(float _angle)
		{
			_angle %= 360f;
			return _angle < 0 ? _angle + 360f : _angle;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static Color clear { get { return new Color(0, 0, 0, 0); } }
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte _r, byte _g, byte _b, byte _a)
		{
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float _x, float _y, float _width, float _height)
		{
			x = _x;
			y = _y;
			width = _width;
			height = _height;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;
		public const float Infinity = float.PositiveInfinity;

		public static float Sin(float _f) { return (float)System.Math.Sin(_f); }
		public static float Clamp01(float _value) { return _value < 0 ? 0 : _value > 1 ? 1 : _value; }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		/// <summary>
		/// From _min included to _max excluded.
		/// </summary>
		public static int Range(int _min, int _max)
		{
			return s_random.Next(_min, _max);
		}
	}
}
