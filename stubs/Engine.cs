// Stand-in for the game engine (UnityEngine): the loop that the engine runs for the scripts (frames, messages,
// coroutines, 2D physics, scene loads), with the few calls that the start and the tests use to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float step = 0.02f;
		/// <summary>Lays the objects of a scene that has just been loaded (scenes are not written: the start builds them).</summary>
		public static Action<int> sceneHook;
		/// <summary>The texts that OnGUI put on the screen in the last frame.</summary>
		public static readonly List<string> screen = new List<string>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject go, float at)> destroys = new List<(GameObject, float)>();
		internal static int scene, sceneToLoad = -1;
		static int frame;
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		/// <summary>Clears everything between runs: objects, time, scene, input, PlayerPrefs.</summary>
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) Remove(go);
			destroys.Clear();
			routines.Clear();
			contacts.Clear();
			screen.Clear();
			scene = frame = 0;
			sceneToLoad = -1;
			sceneHook = null;
			Time.time = 0;
			PlayerPrefs.prefs.Clear();
			Input.Clear();
			Random.source = new System.Random(1);
		}

		/// <summary>One frame: Start, time, FixedUpdate, physics, Update, coroutines, OnGUI, destroys, then a scene load.</summary>
		public static void Step() {
			frame++;
			Input.Frame();
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (!b.started && b.enabled) {
					b.started = true;
					Call(b, "Start");
				}
			}
			Time.time += step;
			Broadcast("FixedUpdate");
			Physics();
			Broadcast("Update");
			foreach (Routine r in routines.ToArray()) {
				if (r.frame < frame && Time.time + 1e-4f >= r.until) Resume(r);
			}
			screen.Clear();
			foreach (EventType type in new[] { EventType.Layout, EventType.MouseDown, EventType.KeyDown, EventType.Repaint }) {
				Event.current.type = type;
				if (type == EventType.MouseDown && !Input.GetMouseButtonDown(0) || type == EventType.KeyDown && Input.inputString == string.Empty) continue;
				Broadcast("OnGUI");
			}
			foreach (var d in destroys.ToArray()) {
				if (d.at <= Time.time + 1e-4f) {
					destroys.Remove(d);
					Remove(d.go);
				}
			}
			if (sceneToLoad >= 0) Load();
		}

		static void Broadcast(string message) {
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
			}
		}

		/// <summary>Calls a message by name, public or private; an exception is logged, as the engine does, and the game goes on.</summary>
		internal static void Call(Component c, string message, params object[] args) {
			Type type = c.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m)) {
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try {
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void Wake(GameObject go) {
			foreach (Component c in go.components.ToArray()) {
				if (!c.awoken && go.activeInHierarchy) {
					c.awoken = true;
					Call(c, "Awake");
					if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray()) {
				if (child.gameObject.activeInHierarchy) Wake(child.gameObject);
			}
		}

		static void Remove(GameObject go) {
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			if (go.activeInHierarchy) {
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>()) {
					if (b.awoken && b.enabled) Call(b, "OnDisable");
				}
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void Resume(Routine r) {
			routines.Remove(r);
			if (r.owner.gameObject.destroyed) return;
			try {
				if (!r.body.MoveNext()) return;
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				return;
			}
			r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			routines.Add(r);
		}

		static void Load() {
			scene = sceneToLoad;
			sceneToLoad = -1;
			foreach (GameObject go in objects.ToArray()) {
				if (!Kept(go)) Remove(go);
			}
			sceneHook?.Invoke(scene);
			foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>()) Call(b, "OnLevelWasLoaded", scene);
		}

		static bool Kept(GameObject go) => go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject));

		/// <summary>
		/// Gravity and velocity move the bodies; then each pair of enabled boxes, one of them with a body, that overlap
		/// (or touch within 0.01) gets OnTriggerEnter2D once, or OnCollisionEnter2D, Stay2D and Exit2D with the contact
		/// normal along the axis of least overlap, and the body is pushed out and loses its speed into the other.
		/// </summary>
		static void Physics() {
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) {
				body.velocity += Vector2.up * (-9.81f * body.gravityScale * step);
				body.transform.position += (Vector3)(body.velocity * step);
			}
			BoxCollider2D[] boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(c => c.enabled).ToArray();
			var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Length; i++) {
				for (int j = i + 1; j < boxes.Length; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Rigidbody2D ra = a.GetComponent<Rigidbody2D>(), rb = b.GetComponent<Rigidbody2D>();
					if (ra == null && rb == null) continue;
					Vector2 d = a.transform.position - b.transform.position;
					float ox = a.half.x + b.half.x - Math.Abs(d.x), oy = a.half.y + b.half.y - Math.Abs(d.y);
					if (ox < -0.01f || oy < -0.01f) continue;
					touching.Add((a, b));
					bool fresh = !contacts.Contains((a, b));
					if (a.isTrigger || b.isTrigger) {
						if (fresh) {
							Send(a, "OnTriggerEnter2D", b);
							Send(b, "OnTriggerEnter2D", a);
						}
						continue;
					}
					Vector2 n = ox < oy ? new Vector2(d.x >= 0 ? 1 : -1, 0) : new Vector2(0, d.y >= 0 ? 1 : -1);
					float depth = Math.Max(0, Math.Min(ox, oy)) / (ra != null && rb != null ? 2 : 1);
					Push(ra, n, depth);
					Push(rb, -n, depth);
					string message = fresh ? "OnCollisionEnter2D" : "OnCollisionStay2D";
					Send(a, message, new Collision2D(b, n));
					Send(b, message, new Collision2D(a, -n));
				}
			}
			foreach (var (a, b) in contacts) {
				if (!touching.Contains((a, b)) && !a.isTrigger && !b.isTrigger && boxes.Contains(a) && boxes.Contains(b)) {
					Send(a, "OnCollisionExit2D", new Collision2D(b, Vector2.zero));
					Send(b, "OnCollisionExit2D", new Collision2D(a, Vector2.zero));
				}
			}
			contacts = touching;
		}

		static void Push(Rigidbody2D body, Vector2 n, float depth) {
			if (body == null) return;
			body.transform.position += (Vector3)(n * depth);
			if (body.velocity.x * n.x < 0) body.velocity.x = 0;
			if (body.velocity.y * n.y < 0) body.velocity.y = 0;
		}

		static void Send(Collider2D to, string message, object arg) {
			foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) Call(b, message, arg);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };

		/// <summary>Takes effect at the end of the frame, as in the engine.</summary>
		public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
	}
}
