using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is one for the process, as on a phone: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the start does, through play/'s Game.</summary>
static class Play {
	public static int Scene => SceneManager.GetActiveScene().buildIndex;
	public static Vector3 Hero => Game.hero.transform.position;
	public static Vector3 Camera => Game.giana.transform.position;

	/// <summary>From the title to the get-ready screen for stage 1.</summary>
	public static string GetReady() {
		Game.Build();
		Game.Run("60");
		Game.Run("tap 0.5 0.5");
		return Game.Run("1");
	}

	public static string Stage1() {
		GetReady();
		Game.Run("tap 0.5 0.5");
		return Game.Run("5");
	}

	/// <summary>Through stage 1's exit (the I key carries her there) to the start of stage 2.</summary>
	public static string Stage2() {
		Stage1();
		Game.Run("I 62");
		Game.Run("tap 0.5 0.5");
		return Game.Run("5");
	}
}
