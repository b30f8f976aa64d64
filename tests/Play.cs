using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is one for the process, as on a phone: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the start does, through play/'s Game, and lays a stage's things as a scene would.</summary>
static class Play {
	public static int Scene => SceneManager.GetActiveScene().buildIndex;
	public static Vector3 Hero => Game.hero.transform.position;
	public static Vector3 Camera => Game.giana.transform.position;

	/// <summary>From the title to the get-ready screen for stage 1, with the game's statics as a launch has them.</summary>
	public static string GetReady() {
		Giana.changed = false;
		piekloniebo.obecny = 0;
		Game.Build();
		Game.Run("60");
		Game.Run("tap 0.5 0.5");
		return Game.Run("1");
	}

	/// <summary>The start of stage n, reached through the exits of the stages before it (the I key carries her there).</summary>
	public static string Stage(int n) {
		GetReady();
		for (int stage = 1; ; stage++) {
			Game.Run("tap 0.5 0.5");
			string screen = Game.Run("5");
			if (stage == n) return screen;
			Exit();
		}
	}

	public static void Exit() {
		for (int i = 0; i < 100 && Scene != 34; i++) Game.Run("I 1");
	}

	/// <summary>A thing of the stage, inactive until its fields are set and SetActive(true) is called.</summary>
	public static GameObject Put(string name, float x, float y, params Type[] components) => Game.Make(name, x, y, components);

	/// <summary>A thing with a trigger box, inactive until its fields are set.</summary>
	public static GameObject Trigger(string name, float x, float y, params Type[] components) {
		GameObject go = Put(name, x, y, components.Prepend(typeof(BoxCollider2D)).ToArray());
		go.GetComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	/// <summary>A trigger block with a SpriteRenderer, an Animator and a child "kid" (the gem that jumps out).</summary>
	public static T Block<T>(float x, float y) where T : Component {
		GameObject go = Trigger("block", x, y, typeof(SpriteRenderer), typeof(Animator), typeof(T));
		T block = go.GetComponent<T>();
		Transform kid = Put("kid", x, y).transform;
		kid.SetParent(go.transform);
		typeof(T).GetField("kid").SetValue(block, kid);
		return block;
	}

	public static Sprite[] Sprites(int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = "sprite" + i }).ToArray();
}
