// Stand-in for the game engine (UnityEngine): the keyboard, mouse and touch screen, held as the start or a test sets them.
// A held mouse button is also a touch, as phones report a tap.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { A, D, I, J, P }

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		/// <summary>The keys held in this frame.</summary>
		public static List<KeyCode> keys = new List<KeyCode>();
		/// <summary>Whether the mouse button (and so a touch) is held in this frame.</summary>
		public static bool mouse;
		/// <summary>From the screen's bottom-left, in pixels.</summary>
		public static Vector3 mousePosition;
		/// <summary>The characters typed in this frame.</summary>
		public static string inputString = string.Empty;
		static KeyCode[] keysBefore = new KeyCode[0];
		static bool mouseBefore, keyDown, mouseDown;

		internal static void Frame() {
			keyDown = keys.Except(keysBefore).Any();
			mouseDown = mouse && !mouseBefore;
			keysBefore = keys.ToArray();
			mouseBefore = mouse;
		}

		internal static void Clear() {
			keys.Clear();
			mouse = mouseBefore = keyDown = mouseDown = false;
			keysBefore = new KeyCode[0];
			inputString = string.Empty;
		}

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool anyKeyDown => keyDown || mouseDown;
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static Touch[] touches => mouse ? new[] { new Touch { position = mousePosition } } : new Touch[0];
	}
}
