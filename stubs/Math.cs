// Stand-in for the Unity engine's value types and globals (Vector2, Vector3, Quaternion, Color, Mathf,
// Random, Time, Input, Camera): only what the scripts call. Screen points are world points.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		// Unity's equality: closer than 1e-5.
		public static bool operator == (Vector2 a, Vector2 b) { return (a - b).x * (a - b).x + (a - b).y * (a - b).y < 1e-10f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override bool Equals (object other) { return other is Vector2 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode (); }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y); }

		/// <summary>Moves current toward target by at most maxDistanceDelta, landing on it exactly.</summary>
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta)
		{
			Vector2 to_target = target - current;
			float distance = (float)Math.Sqrt (to_target.x * to_target.x + to_target.y * to_target.y);
			if (distance <= maxDistanceDelta || distance == 0) return target;
			return current + to_target * (maxDistanceDelta / distance);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color (1, 1, 1); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			return new Color (Mathf.Lerp (a.r, b.r, t), Mathf.Lerp (a.g, b.g, t), Mathf.Lerp (a.b, b.b, t), Mathf.Lerp (a.a, b.a, t));
		}

		// Unity's equality: the four channels closer than 1e-5.
		public static bool operator == (Color x, Color y)
		{
			float dr = x.r - y.r, dg = x.g - y.g, db = x.b - y.b, da = x.a - y.a;
			return dr * dr + dg * dg + db * db + da * da < 1e-10f;
		}
		public static bool operator != (Color x, Color y) { return !(x == y); }

		public override bool Equals (object other) { return other is Color c && this == c; }
		public override int GetHashCode () { return r.GetHashCode () ^ g.GetHashCode () ^ b.GetHashCode () ^ a.GetHashCode (); }
		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }

		/// <summary>t is clamped to 0..1.</summary>
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Max (0f, Math.Min (1f, t)); }
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static void InitState (int seed) { generator = new System.Random (seed); }

		/// <summary>The upper bound is left out.</summary>
		public static int Range (int min, int max) { return max <= min ? min : generator.Next (min, max); }

		/// <summary>Both ends are in.</summary>
		public static float Range (float min, float max) { return min + (max - min) * (float)(generator.Next () / (double)(int.MaxValue - 1)); }
	}

	public static class Time
	{
		/// <summary>
		/// A constant 0.02 here; in Unity fixedDeltaTime is a property that can be set, with 0.02
		/// as its default.
		/// </summary>
		public const float fixedDeltaTime = 0.02f;
		/// <summary>The frame's length in Update, the fixed step inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static bool mouse_down;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Only button 0 can report a press in this stub, while Unity tracks the other mouse
		/// buttons too.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouse_down; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get; } = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}
}
