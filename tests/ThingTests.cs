/*
 * Places gems, blocks, walls and power-ups in stage 1 or 2, walks or jumps her into them, and
 * checks score, coins, scene and power-up state. PowerUp and Block build inactive triggers and set
 * their fields before activating them. Block also gives each piekloniebo 33 named sprites. The
 * static piekloniebo.obecny counts special blocks across blocks and is reset by Play.GetReady.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Gems, blocks, walls and power-ups, laid into a stage as its scene would lay them.</summary>
public class ThingTests {
	static Giana G => Game.giana;
	static int Coins => PlayerPrefs.GetInt("coins");

	/// <summary>
	/// Pass active false to keep a power-up inactive, as the prefab list below needs.
	/// </summary>
	internal static powerUpy PowerUp(int ktory, float x, bool active = true) {
		GameObject go = Play.Trigger("powerup", x, -3, typeof(SpriteRenderer), typeof(powerUpy));
		go.GetComponent<powerUpy>().ktory = ktory;
		go.SetActive(active);
		return go.GetComponent<powerUpy>();
	}

	static piekloniebo Block(float x, int toLvl = 0, int special = -1, GameObject[] prefabs = null) {
		piekloniebo block = Play.Block<piekloniebo>(x, -3);
		block.all = Play.Sprites(33);
		block.toLvl = toLvl;
		block.special = special;
		block.prefabs = prefabs;
		block.gameObject.SetActive(true);
		return block;
	}

	[Fact]
	public void GemsScoreAndTheTenthGivesACoin() {
		Play.Stage(1);
		// Ten gems lie 0.8 apart from x 2.5 to 9.7. Each scores 1, and the tenth also adds a coin.
		for (int i = 0; i < 10; i++) Play.Trigger("gem", 2.5f + i * 0.8f, -3, typeof(diament)).SetActive(true);
		Assert.Contains("GIANA 10 | BONUS 10", Game.Run("D 100"));
		Assert.Empty(Object.FindObjectsOfType<diament>());
		Assert.Equal(1, Coins);
	}

	[Fact]
	public void GemBlockGivesOneGemThenShowsItsEndSprite() {
		Play.Stage(1);
		piekloniebo block = Block(2.5f);
		Game.Run("D 40");
		Game.Run("A 60");
		Assert.Equal(1, (int)G.scores);
		// Touching the block on the way right and again on the way back still scores only 1, and
		// the block ends on all[0].
		Assert.Same(block.all[0], block.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void SpecialBlocksSpawnThePowerUpsInTurn() {
		Play.Stage(1);
		// Eight inactive power-ups, numbered 0 to 7, serve as prefabs. The two special blocks take
		// turns, so obecny reaches 2 and the second block hands out power-up 1.
		GameObject[] prefabs = Enumerable.Range(0, 8).Select(i => PowerUp(i, 0, false).gameObject).ToArray();
		Block(2.5f, special: 0, prefabs: prefabs);
		Block(5.5f, special: 0, prefabs: prefabs);
		Game.Run("D 60");
		Assert.Equal(2, piekloniebo.obecny);
		Assert.Equal(1, G.powerUp);
		Assert.Equal(100, (int)G.scores);
	}

	[Fact]
	public void WarpBlockTakesCoinsAndLoadsItsStageWithTheCheckpointScore() {
		Play.Stage(1);
		PlayerPrefs.SetInt("coins", 250);
		PlayerPrefs.SetInt("score5", 1234);
		Block(2.5f, toLvl: 5);
		Game.Run("D 30");
		Assert.Equal(5, Play.Scene);
		Assert.Equal(50, Coins);
		// 250 - 200 = 50 coins remain. The new stage starts from the stored checkpoint 1234, plus
		// 1 from the block.
		Assert.Equal(1234 + 1, (int)G.scores);
	}

	[Fact]
	public void DailyBlockGives300OnlyOnceADay() {
		Play.Stage(1);
		Block(2.5f, toLvl: -1);
		Block(5.5f, toLvl: -1);
		Game.Run("D 30");
		Assert.Equal(300, Coins);
		Game.Run("D 30");
		Assert.Equal(2, (int)G.scores);
		// Both blocks score a point, but only the first of the day grants 300 coins.
		Assert.Equal(300, Coins);
	}

	[Fact]
	public void MultiGemBlockGivesGemsOnSeveralTouchesThenItsEndSprite() {
		Play.Stage(1);
		piekloniebo gemBlock = Block(30);
		murek2 block = Play.Block<murek2>(1, -1.2f);
		block.ten = new Sprite();
		block.gameObject.SetActive(true);
		Game.Run("1");
		int hits = block.ile;
		// This enemy has no monster component, and a gravityScale of 0 keeps it inside the block.
		// Its touch leaves the hit count unchanged.
		GameObject enemy = Play.Put("monster", 1, -1.2f, typeof(Rigidbody2D), typeof(BoxCollider2D));
		enemy.GetComponent<Rigidbody2D>().gravityScale = 0;
		enemy.SetActive(true);
		Game.Run("1");
		Assert.Equal(hits, block.ile);
		Object.Destroy(enemy);
		Game.Run("J 10");
		Game.Run("100");
		Assert.Equal(2, (int)G.scores);
		for (int i = 0; i < 3; i++) {
			Game.Run("J 10");
			Game.Run("100");
		}
		Assert.InRange((int)G.scores, 3, 5);
		// After all hits, the murek2 shows the same sprite as the koniec of the untouched
		// piekloniebo at x 30.
		Assert.Same(gemBlock.koniec, block.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void WallBreaksOnlyAfterTheBallHasChangedHer() {
		Play.Stage(1);
		GameObject wall = Play.Trigger("wall", 2.5f, -3, typeof(SpriteRenderer), typeof(Animator), typeof(murek));
		wall.GetComponent<murek>().alls = Play.Sprites(33);
		wall.SetActive(true);
		powerUpy ball = PowerUp(0, 5.5f, false);
		ball.rotate = true;
		ball.gameObject.SetActive(true);
		Game.Run("D 50");
		// She walks past the wall, picks up the rotating power-up 0 and is changed. The wall
		// survives until she walks back into it, which gives 10 points.
		Assert.True(Giana.changed);
		Assert.Single(Object.FindObjectsOfType<murek>());
		Game.Run("A 80");
		Assert.Equal(10, (int)G.scores);
		Assert.Empty(Object.FindObjectsOfType<murek>());
	}

	[Fact]
	public void ClockAddsTimeWhenFiredAndTheExtraLifeALife() {
		Play.Stage(2);
		PowerUp(2, 1);
		Game.Run("5");
		Assert.Equal("zegar", G.cameraSR.sprite.name);
		float time = G.time;
		Game.Run("P 1");
		// Firing adds 50 seconds, and the one step run at 0.02 seconds comes off that.
		Assert.Equal(time + 50 - 0.02f, G.time, 2);
		Assert.Null(G.cameraSR.sprite);
		PowerUp(7, 1);
		Assert.Contains("LIVES 3", Game.Run("5"));
	}

	[Fact]
	public void FreezeStopsMonstersAndTheBombRemovesMovingOnesNearby() {
		Play.Stage(2);
		PowerUp(5, 1);
		// Freeze (5) stops the near monster. The bomb (6) then removes only the moving monster
		// within reach. The speed-0 one at x 4 and the one at x 14 stay, and the far one moves
		// again after 700 steps.
		monster still = EnemyTests.Monster(4, 0), near = EnemyTests.Monster(8, 1), far = EnemyTests.Monster(14, 1);
		Game.Run("5");
		Game.Run("P 1");
		float x = near.transform.position.x;
		Game.Run("100");
		Assert.Equal(x, near.transform.position.x);
		PowerUp(6, 1);
		Game.Run("5");
		Game.Run("P 1");
		Assert.Equal(new[] { still, far }, Object.FindObjectsOfType<monster>());
		x = far.transform.position.x;
		Game.Run("700");
		Assert.True(far.transform.position.x < x);
	}

	[Fact]
	public void DropMakesAFireMonsterHarmless() {
		Play.Stage(2);
		PowerUp(4, 1);
		monster fire = EnemyTests.Monster(4, 1, ogien: true);
		// With power-up 4 held, the fire monster walking into her costs no life and loses its
		// collider.
		Assert.Contains("LIVES 2", Game.Run("200"));
		Assert.False(fire.GetComponent<BoxCollider2D>().enabled);
	}
}
