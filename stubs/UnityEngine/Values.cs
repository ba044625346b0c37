// Stand-in for the Unity engine: the value types and enums that the scripts use.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float xMin { get { return x; } }
		public float xMax { get { return x + width; } }

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString() {
			return "(x:" + x + ", y:" + y + ", width:" + width + ", height:" + height + ")";
		}
	}

	// A flat box: a Collider2D's bounds, compared in x and y.
	public struct Bounds {
		/// <summary>
		/// Stored fields in this stub; Unity's Bounds stores centre and extents and derives min and
		/// max from them.
		/// </summary>
		public Vector3 min, max;

		public bool Intersects(Bounds other) {
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y;
		}

		public bool Contains(Vector3 point) {
			return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
		}
	}

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public float deltaTime;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape = 27 }

	public enum TextureFormat { ARGB32 = 5 }

	public class SleepTimeout {
		public const int NeverSleep = -1;
	}
}
