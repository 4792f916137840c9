//Stand-in for the Unity engine: vectors, rotations, Mathf, Random and Time.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}
	
	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(); } }
		public static implicit operator Vector4 (Vector3 v) { return new Vector4(v.x, v.y, v.z, 0); }
		public static implicit operator Vector3 (Vector4 v) { return new Vector3(v.x, v.y, v.z); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return (Vector4)a + (Vector4)b; }
		public static float Distance (Vector3 a, Vector3 b) { return Vector4.Distance(a, b); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return Vector4.Lerp(a, b, t); }
		public static Vector3 MoveTowards (Vector3 a, Vector3 b, float step) {
			float d = Distance(a, b);
			return d <= step ? b : Lerp(a, b, step / d);
		}
		public override string ToString () { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}
	
	//a colour is a Vector4 here (r, g, b, a), as the scripts assign it
	public struct Vector4 {
		public float x, y, z, w;
		public Vector4 (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Vector4 zero { get { return new Vector4(); } }
		public static Vector4 operator + (Vector4 a, Vector4 b) { return new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
		public static Vector4 operator - (Vector4 a, Vector4 b) { return a + b * -1; }
		public static Vector4 operator * (Vector4 a, float k) { return new Vector4(a.x * k, a.y * k, a.z * k, a.w * k); }
		public static float Distance (Vector4 a, Vector4 b) {
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z + d.w * d.w);
		}
		public static Vector4 Lerp (Vector4 a, Vector4 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
		public override string ToString () { return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, z, w); }
	}
	
	//a rotation, held as the euler angles it was set from
	public struct Quaternion {
		public Vector3 eulerAngles;
	}
	
	public static class Mathf {
		public static float Clamp01 (float t) { return Math.Clamp(t, 0f, 1f); }
	}
	
	public static class Random {
		static System.Random random = new System.Random();
		//both ends can come out
		public static float Range (float min, float max) { return min + (max - min) * random.Next(16777217) / 16777216f; }
		//the top end never comes out
		public static int Range (int min, int max) { return max > min ? random.Next(min, max) : min; }
	}
	
	public static class Time {
		/// <summary>
		/// Fixed at 0.02 seconds in this stub, so every frame is a fiftieth of a second and
		/// Time.time is the frame count times that; Unity measures each frame's real length
		/// instead.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time { get { return Engine.frames * deltaTime; } }
	}
}
