// A plain stand-in for the Unity engine, not the engine itself: the vector, rectangle, random and
// math members that src/ calls.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b){
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// t is clamped to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion();
	}

	/// <summary>
	/// A rectangle with its origin top-left, as GUI rects have it.
	/// </summary>
	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point){
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2},{3})", x, y, width, height);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		public static float Range(float min, float max){
			return min + (float)generator.NextDouble() * (max - min);
		}

		/// <summary>
		/// max is excluded; Range(n, n) gives n.
		/// </summary>
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}
	}

	public static class Mathf {
		public static int Min(int a, int b){
			return Math.Min(a, b);
		}

		public static float Max(float a, float b){
			return Math.Max(a, b);
		}
	}
}
