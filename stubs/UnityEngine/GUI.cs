// Stand-in for the Unity engine: the immediate-mode GUI, in screen coordinates from the top left.
// Each call records what it drew this frame; a button is pressed by a touch that ends inside it.
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public static class GUI {
		public delegate void WindowFunction(int id);

		public static List<(Rect rect, string text, GUIStyle style)> drawn = new List<(Rect, string, GUIStyle)>();
		static Vector2 origin;

		static Rect Draw(Rect position, string text, GUIStyle style) {
			Rect onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			drawn.Add((onScreen, text, style));
			return onScreen;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style = null) {
			Vector2 outside = origin;
			Rect onScreen = Draw(clientRect, text, style);
			origin = new Vector2(onScreen.x, onScreen.y);
			func(id);
			origin = outside;
			return clientRect;
		}

		static Stack<Vector2> scrolls = new Stack<Vector2>();

		// The scroll position is clamped to the content: 0 up to its size less the view's.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			scrollPosition.x = Mathf.Min(scrollPosition.x, viewRect.width - position.width);
			scrollPosition.y = Mathf.Min(scrollPosition.y, viewRect.height - position.height);
			scrollPosition = new Vector2(scrollPosition.x < 0 ? 0 : scrollPosition.x, scrollPosition.y < 0 ? 0 : scrollPosition.y);
			scrolls.Push(origin);
			origin = new Vector2(origin.x + position.x - scrollPosition.x, origin.y + position.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView() {
			origin = scrolls.Pop();
		}

		public static void Label(Rect position, string text) {
			Draw(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style = null) {
			Rect onScreen = Draw(position, text, style);
			foreach (Touch touch in Input.touches)
				if (touch.phase == TouchPhase.Ended && onScreen.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
					return true;
			return false;
		}
	}
}
