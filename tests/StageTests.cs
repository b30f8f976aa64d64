/*
 * Plays the start of stages 1 and 2 with held keys and checks her sprite, speed, the camera's
 * offset from her, the start height and the clock.
 */
using UnityEngine;
using Xunit;

public class StageTests {
	static string Sprite() => Game.hero.GetComponent<SpriteRenderer>().sprite.name;

	[Fact]
	public void KeysWalkTurnAndJumpOnlyFromTheFloor() {
		Play.Stage(1);
		Assert.Equal("stoj", Sprite());
		Game.Run("D 50");
		Assert.True(Play.Hero.x > 5);
		// Fifty steps of D carry her past x 5 at a horizontal speed of 5.3.
		Assert.Equal(5.3f, Game.giana.gr.velocity.x, 3);
		Game.Run("A 5");
		Assert.Equal("zawroc", Sprite());
		Game.Run("A 100");
		Assert.True(Game.hero.transform.localScale.x < 0);
		Assert.InRange(Play.Hero.x, 0.39f, 0.5f);

		Game.Run("J 10");
		Assert.True(Play.Hero.y > -2);
		Assert.Equal("jump", Sprite());
		Game.Run("40");
		float y = Play.Hero.y;
		Game.Run("J 5");
		// Holding J while falling does not lift her again.
		Assert.True(Play.Hero.y < y);
	}

	[Fact]
	public void CameraFollowsHerUntilTheEndMarkerIsInView() {
		Play.Stage(1);
		Game.Run("D 50");
		Assert.InRange(Play.Camera.x - Play.Hero.x, 1.09f, 1.2f);
		Game.Run("I 53");
		Assert.True(Play.Camera.x < Play.Hero.x);
	}

	[Fact]
	public void ViewStands3Point5AboveALowStartMarker() {
		Play.Stage(1);
		Play.Exit();
		// The hook lays stage 2 with its start marker at y -6, so the camera stands at -6 + 3.5 =
		// -2.5.
		Engine.sceneHook = scene => Game.Lay(-6);
		Game.Run("tap 0.5 0.5");
		Game.Run("1");
		Assert.Equal(-2.5f, Play.Camera.y, 3);
		Assert.Contains("LIVES 2 | STAGE 2 | TIME 79", Game.Run("50"));
		Assert.Equal(-6f, Play.Hero.y, 1);
	}

	[Fact]
	public void ClockRunsDownAndATimeOutCostsALife() {
		Assert.Contains("LIVES 2 | STAGE 2 | TIME 80", Play.Stage(2));
		// A hundred steps take 2 seconds off the clock. After 3580 more steps (4080 in all, past
		// 4000) the time runs out, a life is lost and the clock resets to 80.
		Assert.Contains("LIVES 2 | STAGE 2 | TIME 78", Game.Run("100"));
		Assert.Equal(Color.green, GUI.color);
		Game.Run("3500");
		Assert.Equal(Color.red, GUI.color);
		Assert.Contains("LIVES 1 | STAGE 2 | TIME 80", Game.Run("480"));
	}
}
