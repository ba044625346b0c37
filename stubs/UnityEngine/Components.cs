// Stand-in for the Unity engine: the components and assets that the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;

		/// <summary>
		/// Pivot and pixelsPerUnit are ignored here; Unity uses them to place and scale the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) {
			return new Sprite { texture = texture, rect = rect };
		}
	}

	// Real pixels, rows counted from the bottom. A block outside the texture is reported and skipped.
	public class Texture2D : Object {
		public int width, height;
		Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		bool Outside(int x, int y, int w, int h) {
			if (x >= 0 && y >= 0 && w >= 0 && h >= 0 && x + w <= width && y + h <= height)
				return false;
			Debug.Log("Texture rectangle is out of bounds");
			return true;
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight) {
			if (Outside(x, y, blockWidth, blockHeight))
				return new Color[0];
			Color[] block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) {
			SetPixels(0, 0, width, height, colors);
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) {
			if (Outside(x, y, blockWidth, blockHeight) || colors.Length < blockWidth * blockHeight)
				return;
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(colors, row * blockWidth, pixels, (y + row) * width + x, blockWidth);
		}

		/// <summary>
		/// Empty in this stub, since pixels are read back from the same array; Unity's Apply
		/// uploads the changes to the GPU.
		/// </summary>
		public void Apply() {
		}
	}

	// A box of the size the host gives, centred on its transform.
	public class Collider2D : Component {
		public Vector2 size = new Vector2(1, 1);

		public Bounds bounds {
			get {
				Vector3 p = transform.position;
				return new Bounds { min = new Vector3(p.x - size.x / 2, p.y - size.y / 2, p.z), max = new Vector3(p.x + size.x / 2, p.y + size.y / 2, p.z) };
			}
		}
	}

	public class Animator : Component {
		public List<string> triggers = new List<string>();

		public void SetTrigger(string name) {
			triggers.Add(name);
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop, isPlaying;
		public float volume = 1;

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	// Orthographic, looking at its own x and y.
	public class Camera : Component {
		public float orthographicSize = 5;
		public float aspect = (float)Screen.width / Screen.height;

		/// <summary>
		/// The first scene object with any Camera, unlike Unity, which takes the first enabled
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Engine.scene.Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 point) {
			Vector3 p = transform.position;
			return new Vector3(p.x + (point.x / Screen.width * 2 - 1) * orthographicSize * aspect, p.y + (point.y / Screen.height * 2 - 1) * orthographicSize, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 p = transform.position;
			return new Vector3(((point.x - p.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width, ((point.y - p.y) / orthographicSize + 1) / 2 * Screen.height, point.z);
		}
	}
}
