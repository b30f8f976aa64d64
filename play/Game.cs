using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine host's part for the scripts: builds scene 0 as the scripts expect it, lays a start marker and a floor
/// in every loaded scene, and turns commands into input and frames.
/// </summary>
public static class Game {
	public static Giana giana;
	public static GameObject hero;

	/// <summary>An inactive object with the components, for its fields to be set before SetActive(true) wakes it.</summary>
	public static GameObject Make(string name, float x, float y, params Type[] components) {
		var go = new GameObject(name);
		go.SetActive(false);
		go.transform.position = new Vector3(x, y);
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	static Sprite Blank(string name) => new Sprite { name = name };

	/// <summary>Scene 0: the camera with Giana, the player and the objects that Giana keeps across scenes.</summary>
	public static void Build() {
		Engine.Reset();
		GameObject cam = Make("Main Camera", 0, 0, typeof(Camera), typeof(AudioSource), typeof(Giana));
		GameObject icon = Make("icon", 0, 0, typeof(SpriteRenderer));
		icon.transform.SetParent(cam.transform);
		icon.SetActive(true);
		hero = Make("hero", 1, -2, typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(isOn));
		GameObject exitGo = Make("exit", 124.7f, -3, typeof(exit), typeof(BoxCollider2D));
		exitGo.GetComponent<BoxCollider2D>().isTrigger = true;
		exitGo.GetComponent<exit>().most = Enumerable.Range(0, 5).Select(i => Blank("most" + i)).ToArray();
		giana = cam.GetComponent<Giana>();
		giana.giana = hero;
		giana.koniec = Make("koniec", 126.5f, 0, typeof(SpriteRenderer));
		giana.chmury = Make("chmury", 33.4f, 4.87f, typeof(SpriteRenderer));
		giana.lewa = Make("lewa", 0, 0);
		giana.exit = exitGo;
		giana.iapp = Make("iapp", 0, 0, typeof(Purchaser));
		giana.wyb = Make("wyb", 0, 0);
		giana.cameraSR = icon.GetComponent<SpriteRenderer>();
		giana.traki = new float[] { 30, 4, 81, 100, 95, 6, 20 }.Select(length => new AudioClip { length = length }).ToArray();
		giana.mur = giana.diam = giana.ubij = giana.jumpA = giana.kolo = giana.strzala = giana.gin = giana.zycie = new AudioClip();
		giana.jump = Blank("jump"); giana.zawroc = Blank("zawroc"); giana.stoj = Blank("stoj");
		giana.jump2 = Blank("jump2"); giana.zawroc2 = Blank("zawroc2"); giana.stoj2 = Blank("stoj2");
		giana.zegarS = Blank("zegar"); giana.bombaS = Blank("bomba"); giana.kroplaS = Blank("kropla");
		giana.f = new Font();
		foreach (GameObject go in new[] { hero, giana.koniec, giana.chmury, giana.lewa, exitGo, giana.iapp, cam }) go.SetActive(true);
		Make("intro", 0, 0, typeof(SpriteRenderer), typeof(intro)).SetActive(true);
		// Every loaded scene holds them at the height of the stage's exit, which restart places before the load.
		Engine.sceneHook = scene => Lay(giana.exit.transform.position.y);
	}

	/// <summary>The start marker and a floor under it, at height y.</summary>
	public static void Lay(float y) {
		Make("pocz", 1, y, typeof(pocz)).SetActive(true);
		GameObject floor = Make("floor", 95, y - 1, typeof(BoxCollider2D));
		floor.GetComponent<BoxCollider2D>().size = new Vector2(230, 1);
		floor.SetActive(true);
	}

	/// <summary>
	/// Runs one command and returns what the screen shows: "KEYS N" holds the letters among A D J P I for N frames,
	/// "N" waits N frames, "tap X Y [N]" touches at X, Y (fractions from the bottom-left) for N frames, "type TEXT" types.
	/// </summary>
	public static string Run(string command) {
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		if (words.Length == 0) {
			frames = 0;
		} else if (words[0] == "tap") {
			Input.mouse = true;
			Input.mousePosition = new Vector3(Number(words[1]) * Screen.width, Number(words[2]) * Screen.height);
			if (words.Length > 3) frames = (int)Number(words[3]);
		} else if (words[0] == "type") {
			Input.inputString = command.Trim().Substring(4).Trim();
		} else if (words.Length == 1) {
			frames = (int)Number(words[0]);
		} else {
			foreach (char c in words[0].ToUpperInvariant()) {
				if (Enum.TryParse(c.ToString(), out KeyCode key)) Input.keys.Add(key);
			}
			frames = (int)Number(words[1]);
		}
		for (int i = 0; i < frames; i++) Engine.Step();
		Input.keys.Clear();
		Input.mouse = false;
		Input.inputString = string.Empty;
		return Show();
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	public static string Show() {
		Vector3 p = hero.transform.position;
		string texts = string.Join(" | ", Engine.screen).Replace('\n', ' ').Trim();
		return string.Format(CultureInfo.InvariantCulture, "hero at {0:0.00}, {1:0.00} | {2}", p.x, p.y, texts);
	}
}
