// Stand-in for the game engine (UnityEngine): the immediate-mode GUI. Labels, buttons and text fields put their text on
// Engine.screen for the frame; nothing is drawn.
namespace UnityEngine {
	public enum TextAnchor { MiddleCenter, MiddleLeft, LowerCenter }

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

		public static void Label(Rect position, string text) => Engine.screen.Add(text);

		/// <summary>True when this frame's click lies in the rect (GUI rects from the top-left, the mouse from the bottom-left).</summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			Engine.screen.Add(text);
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		/// <summary>Appends the characters typed this frame.</summary>
		public static string TextField(Rect position, string text, GUIStyle style) {
			text += Input.inputString;
			Engine.screen.Add(text);
			return text;
		}

		public static void DrawTexture(Rect position, Texture2D image) { }
	}
}
