// Stand-in for Unity 4's UnityEngine value types (Vector2, Vector3, Quaternion, Color, Mathf):
// only the members the game's scripts call. Not Unity.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float a_fX, float a_fY)
		{
			x = a_fX;
			y = a_fY;
		}

		public static Vector2 zero { get { return new Vector2(0.0f, 0.0f); } }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0.0f); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float a_fX, float a_fY, float a_fZ)
		{
			x = a_fX;
			y = a_fY;
			z = a_fZ;
		}

		public Vector3(float a_fX, float a_fY) : this(a_fX, a_fY, 0.0f)
		{
		}

		public static Vector3 zero { get { return new Vector3(0.0f, 0.0f, 0.0f); } }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		/// <summary>
		/// Prints only x and y with two decimals, unlike Unity's Vector3.ToString, which prints all
		/// three components with one decimal.
		/// </summary>
		public override string ToString() { return string.Format("({0:F2}, {1:F2})", x, y); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float a_fX, float a_fY, float a_fZ, float a_fW)
		{
			x = a_fX;
			y = a_fY;
			z = a_fZ;
			w = a_fW;
		}

		public static Quaternion identity { get { return new Quaternion(0.0f, 0.0f, 0.0f, 1.0f); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			                      a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float a_fR, float a_fG, float a_fB, float a_fA)
		{
			r = a_fR;
			g = a_fG;
			b = a_fB;
			a = a_fA;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)System.Math.PI;

		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Sign(float f) { return f >= 0.0f ? 1.0f : -1.0f; }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
	}
}
