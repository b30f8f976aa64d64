// Stand-in for the game engine (UnityEngine): the immediate-mode GUI. OnGUI runs once for each event of a frame; in the
// Repaint event, labels, buttons and text fields that lie on the screen put their text on Engine.screen; nothing is drawn.
namespace UnityEngine {
	public enum TextAnchor { MiddleCenter, MiddleLeft, LowerCenter }

	public enum EventType { Layout, MouseDown, KeyDown, Repaint }

	public class Event {
		public static Event current = new Event();
		public EventType type;
	}

	public class GUIStyle {
		public Font font;
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text) {
			bool onScreen = position.x < Screen.width && position.x + position.width > 0 && position.y < Screen.height && position.y + position.height > 0;
			if (Event.current.type == EventType.Repaint && onScreen) Engine.screen.Add(text);
		}

		/// <summary>True in the MouseDown event when the click lies in the rect (GUI rects from the top-left, the mouse from the bottom-left).</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Label(position, text);
			return Event.current.type == EventType.MouseDown && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		/// <summary>Appends the characters typed this frame, in the KeyDown event.</summary>
		public static string TextField(Rect position, string text, GUIStyle style) {
			if (Event.current.type == EventType.KeyDown) text += Input.inputString;
			Label(position, text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture2D image) { }
	}
}
