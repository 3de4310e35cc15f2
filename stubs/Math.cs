// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Matrix4x4, Mathf, Rect,
// Color), written from how the scripts call them; not the engine itself.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b){
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector3(Vector2 v){
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		/// <summary>
		/// In this stub only an exact zero length gives zero, unlike Unity, which also returns zero
		/// for lengths at or below 1e-5.
		/// </summary>
		public Vector3 normalized {
			get {
				float m = magnitude;
				return m > 0 ? this * (1 / m) : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f){ return new Vector3(a.x * f, a.y * f, a.z * f); }

		internal static Vector3 Cross(Vector3 a, Vector3 b){
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		/// <summary>
		/// Prints up to two decimals with trailing zeros dropped and no spaces, unlike Unity, which
		/// prints fixed decimals separated by comma and space.
		/// </summary>
		public override string ToString(){
			return "(" + Mathf.Text(x) + "," + Mathf.Text(y) + "," + Mathf.Text(z) + ")";
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion(0, 0, 0, 1);

		internal Quaternion(float x, float y, float z, float w){
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z){
			return Turn(new Vector3(0, 1, 0), y) * Turn(new Vector3(1, 0, 0), x) * Turn(new Vector3(0, 0, 1), z);
		}

		static Quaternion Turn(Vector3 axis, float degrees){
			double half = degrees * Math.PI / 360;
			Vector3 v = axis * (float)Math.Sin(half);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
		}

		internal Quaternion inverse { get { return new Quaternion(-x, -y, -z, w); } }

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Matrix4x4 {
		internal Vector3 right, up, forward, position;

		internal static Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s){
			Matrix4x4 m;
			m.right = q * new Vector3(s.x, 0, 0);
			m.up = q * new Vector3(0, s.y, 0);
			m.forward = q * new Vector3(0, 0, s.z);
			m.position = pos;
			return m;
		}

		internal Vector3 MultiplyPoint(Vector3 p){
			return right * p.x + up * p.y + forward * p.z + position;
		}
	}

	public static class Mathf {
		public static float Round(float f){ return (float)Math.Round(f); }
		public static float Floor(float f){ return (float)Math.Floor(f); }

		public static float Lerp(float a, float b, float t){
			t = Math.Clamp(t, 0, 1);
			return a + (b - a) * t;
		}

		internal static string Text(float f){
			return f.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height){
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Points on the right and bottom edges count as inside here, unlike Unity, whose
		/// Rect.Contains excludes the maximum edges.
		/// </summary>
		internal bool Contains(Vector2 p){
			return p.x >= x && p.x <= x + width && p.y >= y && p.y <= y + height;
		}

		public override string ToString(){
			return "[" + Mathf.Text(x) + "," + Mathf.Text(y) + " " + Mathf.Text(width) + "x" + Mathf.Text(height) + "]";
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color black = new Color { a = 1 };
	}
}
