/*
 * Builds a stage with Play.Stage, places monsters, bees, balls, a bridge, a destoyer and a bonus
 * room with Play.Put or Play.Trigger, and runs frames or held keys through Game.Run. Each check
 * reads the status text that Game.Run returns, or the score, time, transforms and surviving
 * components. Fields are set while an object is still inactive, so its component starts with them
 * once SetActive(true) runs.
 */
using UnityEngine;
using Xunit;

/// <summary>Enemies, the bonus room and the exit, laid into a stage as its scene would lay them.</summary>
public class EnemyTests {
	static Giana G => Game.giana;

	/// <summary>A monster 1.4 high standing on the floor, walking left at the speed.</summary>
	internal static monster Monster(float x, float speed, bool ogien = false) {
		// A y of -2.8 with a collider 1.4 high sets the monster on the floor. ThingTests also
		// calls this helper.
		GameObject go = Play.Put("monster", x, -2.8f, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(monster));
		go.GetComponent<BoxCollider2D>().size = new Vector2(1, 1.4f);
		monster m = go.GetComponent<monster>();
		m.speed = speed;
		m.ogien = ogien;
		go.SetActive(true);
		return m;
	}

	[Fact]
	public void MonsterKillsFromTheSideAndIsSquashedFromAbove() {
		Play.Stage(2);
		Monster(4, 1);
		// With no input for 150 steps, the monster starting at x 4 walks into her side and takes
		// one of her two lives.
		Assert.Contains("LIVES 1", Game.Run("150"));
		Game.Run("J 10");
		Game.Run("20");
		// A speed-0 monster is placed at her x while she is airborne, so she lands on it: 100
		// points, no life lost, and its y scale drops to 0.3.
		monster below = Monster(Play.Hero.x, 0);
		Assert.Contains("GIANA 100 | BONUS 0 | LIVES 1", Game.Run("100"));
		Assert.Equal(0.3f, below.transform.localScale.y, 3);
	}

	[Fact]
	public void MonsterTurnsAtAWall() {
		Play.Stage(1);
		// The monster starts at x 8 and walks left into this wall at x 6. Turning shows as a
		// positive dir.x and a negative x scale.
		GameObject wall = Play.Put("wall", 6, -2.5f, typeof(BoxCollider2D));
		wall.tag = "wall";
		wall.SetActive(true);
		monster m = Monster(8, 1);
		Game.Run("150");
		Assert.True(m.dir.x > 0);
		Assert.True(m.transform.localScale.x < 0);
	}

	[Fact]
	public void BeeDiesFromAboveAndKillsFromBelow() {
		Play.Stage(2);
		pszczola low = Bee(2.5f, -3);
		Bee(7.5f, -2.2f);
		// Walking right for 25 steps reaches the bee at (2.5, -3), which gives 100 and loses its
		// collider. Sixty more steps reach the bee at y -2.2, which costs a life.
		Game.Run("D 25");
		Assert.Equal(100, (int)G.scores);
		Assert.False(low.GetComponent<BoxCollider2D>().enabled);
		Assert.Contains("LIVES 1", Game.Run("D 60"));
	}

	static pszczola Bee(float x, float y) {
		GameObject go = Play.Trigger("bee", x, y, typeof(SpriteRenderer), typeof(pszczola));
		go.SetActive(true);
		return go.GetComponent<pszczola>();
	}

	[Fact]
	public void BallBouncesOffTheFloorAndKillsHer() {
		Play.Stage(2);
		GameObject ball = Play.Put("ball", 8, -1, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(pilka));
		ball.SetActive(true);
		Game.Run("50");
		// Upward velocity after a drop from y -1 shows the ball bounced. A second ball dropped at
		// her x costs a life.
		Assert.True(ball.GetComponent<Rigidbody2D>().velocity.y > 0);
		Play.Put("ball", Play.Hero.x, 0, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(pilka)).SetActive(true);
		Assert.Contains("LIVES 1", Game.Run("50"));
	}

	[Fact]
	public void BridgeCrumblesUnderHer() {
		Play.Stage(1);
		Play.Put("bridge", 1, -4, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(most)).SetActive(true);
		// The bridge sits under her start. It is still there after 2 steps and gone 10 steps
		// later.
		Game.Run("2");
		Assert.Single(Object.FindObjectsOfType<most>());
		Game.Run("10");
		Assert.Empty(Object.FindObjectsOfType<most>());
	}

	[Fact]
	public void DestoyerRemovesWhatFallsOnIt() {
		Play.Stage(1);
		Play.Put("destoyer", 10, -3, typeof(BoxCollider2D), typeof(destoyer)).SetActive(true);
		GameObject rock = Play.Put("rock", 10, 0, typeof(Rigidbody2D), typeof(BoxCollider2D));
		rock.SetActive(true);
		Game.Run("50");
		// The rock falls from y 0 onto the destoyer at y -3, and its Rigidbody2D is no longer
		// among the live ones.
		Assert.DoesNotContain(rock.GetComponent<Rigidbody2D>(), Object.FindObjectsOfType<Rigidbody2D>());
	}

	[Fact]
	public void BonusRoomTakesTheCameraDownAndExitBringsHerBack() {
		Play.Stage(1);
		GameObject mask = Play.Put("maska", 20, 4);
		GameObject lift = Play.Put("winda", 3, -3);
		GameObject entry = Play.Trigger("bonus", 2.5f, -3, typeof(bonus));
		// The bonus trigger is wired to the mask and the lift before it is activated. Walking into
		// it moves the camera to y -12, turns the lift on and shifts the mask from x 20 to 22.27.
		entry.GetComponent<bonus>().maska = mask.transform;
		entry.GetComponent<bonus>().winda = lift;
		mask.SetActive(true);
		entry.SetActive(true);
		Game.Run("D 15");
		Assert.Equal(-12, Play.Camera.y);
		Assert.True(lift.activeInHierarchy);
		Assert.Equal(22.27f, mask.transform.position.x, 2);

		Game.Run("D 50");
		// The exit is called directly. It puts her back near x 1.5 to 2, sets the camera 3.5 above
		// her and returns the mask to x 20. One step later the bonus object is gone.
		G.exitFromBonus();
		entry.GetComponent<bonus>().setMask();
		Assert.InRange(Play.Hero.x, 1.5f, 2);
		Assert.Equal(Play.Hero.y + 3.5f, Play.Camera.y, 3);
		Assert.Equal(20, mask.transform.position.x);
		Game.Run("1");
		Assert.Empty(Object.FindObjectsOfType<bonus>());
	}

	[Fact]
	public void ExitOfStage4OpensStage5AndCountsTheLeftoverTimeAt3Points() {
		Play.Stage(4);
		Play.Exit();
		float score = G.scores, time = G.time;
		// Leaving stage 4 already stores the score as the stage 5 checkpoint.
		Assert.Equal((int)score, PlayerPrefs.GetInt("score5"));
		Game.Run("50");
		// Over 50 steps the time drops by 10, counting down the leftover time.
		Assert.InRange(G.time, time - 10.1f, time - 9.9f);
		Assert.Contains("GET READY  STAGE 05", Game.Run("600"));
		// Each leftover second adds 3 points, so 40 seconds left would add 120.
		Assert.InRange(G.scores, score + 3 * time - 1, score + 3 * time + 1);
	}
}
