/*
 * Plays the title, get-ready and stage 1 screens by tapping the middle of the screen, and checks
 * the scene index and status text. Screen size is shared engine state, so the portrait check
 * restores 800x480 in finally.
 */
using UnityEngine;
using Xunit;

public class ScreenTests {
	[Fact]
	public void TitleOpensGetReadyAndGetReadyStartsStageOne() {
		Game.Build();
		float introX = Object.FindObjectOfType<intro>().transform.position.x;
		Game.Run("tap 0.5 0.5");
		Game.Run("10");
		Assert.Equal(0, Play.Scene);
		// The intro moving left after 10 steps shows the tap started it while the title scene
		// stays active.
		Assert.True(Object.FindObjectOfType<intro>().transform.position.x < introX);

		Game.Run("50");
		Game.Run("tap 0.5 0.5");
		Assert.Contains("GIANA  GET READY  STAGE 01 | COINS: 0", Game.Run("1"));
		Assert.Equal(34, Play.Scene);

		Game.Run("tap 0.5 0.5");
		Assert.Contains("GIANA 0 | BONUS 0 | LIVES 2 | STAGE 1 | TIME 80 | COINS: 0", Game.Run("1"));
		Assert.Equal(1, Play.Scene);
		// Just after the start the clock is still between 80.9 and 81.2, although the display
		// shows TIME 80.
		Assert.InRange(Game.giana.time, 80.9f, 81.2f);
	}

	[Fact]
	public void PortraitTitleUsesSize18() {
		Screen.width = 480;
		Screen.height = 800;
		try {
			Game.Build();
			Game.Run("1");
			Assert.Equal(18, Game.giana.GetComponent<Camera>().orthographicSize);
		} finally {
			Screen.width = 800;
			Screen.height = 480;
		}
	}
}
