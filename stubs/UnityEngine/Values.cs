// Stand-in for the game engine (Unity): its value types, enums and attributes.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public override string ToString () { return "(" + Vector2.F (x) + ", " + Vector2.F (y) + ", " + Vector2.F (z) + ")"; }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }

		/// <summary>The unsigned angle in degrees, 0 to 180.</summary>
		public static float Angle (Vector2 from, Vector2 to)
		{
			double d = Math.Sqrt ((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			return d == 0 ? 0 : (float)(Math.Acos (Math.Clamp ((from.x * to.x + from.y * to.y) / d, -1, 1)) * 180 / Math.PI);
		}

		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public override string ToString () { return "(" + F (x) + ", " + F (y) + ")"; }
		/// <summary>
		/// Rounds to two places and drops trailing zeros, so 0.5 prints as 0.5 and -0.001 as 0
		/// (adding 0.0 turns -0 into 0), unlike Unity's fixed-place formats.
		/// </summary>
		internal static string F (float f) { return (Math.Round (f, 2) + 0.0).ToString ("0.##", CultureInfo.InvariantCulture); }
	}

	/// <summary>Holds Euler angles only.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity { get { return default (Quaternion); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2 (x + width / 2, y + height / 2); } }
		public bool Contains (Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString () { return "(" + Vector2.F (x) + ", " + Vector2.F (y) + ", " + Vector2.F (width) + ", " + Vector2.F (height) + ")"; }
	}

	/// <summary>Carries only a rotation in degrees about a pivot, as the GUI uses it.</summary>
	public struct Matrix4x4
	{
		public float angle;
		public Vector2 pivot;
		public static Matrix4x4 identity { get { return default (Matrix4x4); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32 (byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color (Color32 c) { return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	/// <summary>
	/// Holds only these keys, numbered from zero rather than with Unity's values, where A is 97.
	/// </summary>
	public enum KeyCode { A, D, S, W, Escape, F1, Mouse0, Mouse2 }
	public enum CursorLockMode { None, Locked, Confined }

	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	/// <summary>
	/// The type is dropped here, unlike Unity, where adding a component that carries this attribute
	/// also adds the named one.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }
}
