// Stand-in for the game engine (UnityEngine): renderers, animator, camera, sound and the blank assets. Nothing is drawn
// or played; a renderer only knows whether the camera sees it.
using System;

namespace UnityEngine {
	public class Renderer : Behaviour {
		/// <summary>Inside the camera's view: |x - camera x| &lt;= orthographicSize x width / height.</summary>
		public bool isVisible {
			get {
				Camera cam = Object.FindObjectOfType<Camera>();
				return Math.Abs(transform.position.x - cam.transform.position.x) <= cam.orthographicSize * Screen.width / Screen.height;
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Animator : Behaviour {
		public void SetBool(string name, bool value) { }
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Sprite : Object { }

	public class Texture2D : Object { }

	public class Font : Object { }

	public static class Resources {
		/// <summary>Every resource is a blank placeholder texture.</summary>
		public static Object Load(string path) => new Texture2D { name = path };
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}
}
