// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Color, Rect, Mathf, Random):
// only the members the game's scripts use.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }

		// Unsigned angle between two vectors, in degrees (0 to 180).
		public static float Angle(Vector2 from, Vector2 to) {
			double len = System.Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
			if (len < 1e-15) return 0;
			double c = System.Math.Clamp((from.x * to.x + from.y * to.y) / len, -1, 1);
			return (float)(System.Math.Acos(c) * 180 / System.Math.PI);
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		/// <summary>
		/// Unity's magnitude is public; here only the stub's own code can read it.
		/// </summary>
		internal float magnitude { get { return (float)System.Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		internal Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion axis(float ax, float ay, float az, float deg) {
			double h = deg * System.Math.PI / 360;
			float s = (float)System.Math.Sin(h);
			return new Quaternion(ax * s, ay * s, az * s, (float)System.Math.Cos(h));
		}

		// Turns about z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) { return axis(0, 1, 0, y) * axis(1, 0, 0, x) * axis(0, 0, 1, z); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }

		internal Quaternion inverse { get { return new Quaternion(-x, -y, -z, w); } }

		// The Euler angles, each 0 to 360, that give this rotation.
		public Vector3 eulerAngles {
			get {
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				double ex = System.Math.Asin(System.Math.Clamp(-m12, -1, 1));
				return new Vector3(deg(ex), deg(System.Math.Atan2(m02, m22)), deg(System.Math.Atan2(m10, m11)));
			}
		}

		static float deg(double rad) {
			double d = rad * 180 / System.Math.PI % 360;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black { get { return new Color(0, 0, 0, 1); } }

		// Blends from a to b; t is held between 0 and 1.
		public static Color Lerp(Color a, Color b, float t) {
			t = System.Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	/// <summary>
	/// Unity's Rect holds a position and a size; this one has no members.
	/// </summary>
	public struct Rect { }

	public static class Mathf {
		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Abs(float f) { return System.Math.Abs(f); }

		// Turns current toward target by at most maxDelta degrees, the shorter way round.
		public static float MoveTowardsAngle(float current, float target, float maxDelta) {
			float delta = ((target - current) % 360 + 540) % 360 - 180;
			if (System.Math.Abs(delta) <= maxDelta) return target;
			return current + System.Math.Sign(delta) * maxDelta;
		}
	}

	public static class Random {
		static System.Random rng = new System.Random();

		// Setting a seed makes the draws that follow repeatable.
		public static int seed { set { rng = new System.Random(value); } }

		/// <summary>
		/// Unity's float Range can return max itself; NextDouble stays below 1, so here the result
		/// stays below max whenever max is greater than min.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
		// The int form leaves max out.
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
	}
}
