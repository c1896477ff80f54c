// Stand-in for the Unity 4 engine's math types, not the engine itself: only the members that the
// game's scripts, MouseLook and the stand-in call, with the engine's left-handed conventions
// (x right, y up, z forward).
using System;

namespace UnityEngine {

	public struct Vector2 {

		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get {
				return new Vector3(0, 1, 0);
			}
		}

		public static Vector3 right {
			get {
				return new Vector3(1, 0, 0);
			}
		}

		public static Vector3 forward {
			get {
				return new Vector3(0, 0, 1);
			}
		}

		public float magnitude {
			get {
				return (float)Math.Sqrt(x * x + y * y + z * z);
			}
		}

		public Vector3 normalized {
			get {
				// A zero vector gives NaN here; Unity gives a zero vector when the magnitude is
				// near zero.
				return this / magnitude;
			}
		}

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a) {
			return a * d;
		}

		public static Vector3 operator /(Vector3 a, float d) {
			return new Vector3(a.x / d, a.y / d, a.z / d);
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {

		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get {
				return new Quaternion(0, 0, 0, 1);
			}
		}

		// A positive angle turns clockwise when looking along the axis: up turns forward to right.
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			double half = angle * Math.PI / 360.0;
			Vector3 v = axis.normalized * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		// Turns forward onto the given direction with no roll: a turn around up, then a tilt around
		// right.
		public static Quaternion LookRotation(Vector3 forward) {
			double yaw = Math.Atan2(forward.x, forward.z);
			double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
			return AngleAxis((float)(yaw * 180.0 / Math.PI), Vector3.up) * AngleAxis((float)(pitch * 180.0 / Math.PI), Vector3.right);
		}

		public static Quaternion Inverse(Quaternion rotation) {
			return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z);
			Vector3 twice = Vector3.Cross(axis, point) * 2;
			return point + twice * rotation.w + Vector3.Cross(axis, twice);
		}
	}

	public struct Rect {

		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {

		public static float Min(float a, float b) {
			return Math.Min(a, b);
		}

		public static float Max(float a, float b) {
			return Math.Max(a, b);
		}

		public static int CeilToInt(float f) {
			return (int)Math.Ceiling(f);
		}
	}

	public static class Random {

		private static System.Random s_random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max) {
			return s_random.Next(min, max);
		}
	}
}
