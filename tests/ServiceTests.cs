/*
 * Drives the store, video, analytics and game-over flows, reading coins from PlayerPrefs.
 * GooglePlayStore.pays and Advertisement.result are static switches that decide the outcome, so
 * finally blocks reset them for later tests in the same process.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

public class ServiceTests {
	static int Coins => PlayerPrefs.GetInt("coins");

	[Fact]
	public void NoAdsButtonBuysThroughTheStoreOnlyWhenPaid() {
		Play.GetReady();
		Game.Run("tap 0.8 0.1");
		Assert.Equal(0, Coins);
		// An unpaid tap adds nothing and the button keeps its first offer.
		Assert.Contains("NO ADS +10000", Game.Run("1"));

		GooglePlayStore.pays = true;
		try {
			Game.Run("tap 0.8 0.1");
			Assert.Equal(10000, Coins);
			Assert.Contains("BUY 50000", Game.Run("1"));
			Game.Run("tap 0.8 0.1");
			// After the first purchase the button offers 50000, and 10000 + 50000 = 60000.
			Assert.Equal(60000, Coins);
		} finally {
			GooglePlayStore.pays = false;
		}
	}

	[Fact]
	public void VideoButtonGives100CoinsOnlyForAWatchedVideo() {
		Play.GetReady();
		// A skipped video grants nothing. After the result goes back to Finished, the same tap
		// grants 100.
		Advertisement.result = ShowResult.Skipped;
		try {
			Game.Run("tap 0.5 0.1");
			Game.Run("1");
			Assert.Equal(0, Coins);
		} finally {
			Advertisement.result = ShowResult.Finished;
		}
		Game.Run("tap 0.5 0.1");
		Assert.Equal(100, Coins);
	}

	[Fact]
	public void AnalyticsRecordsTheLoadedLevelsAndCoinGrants() {
		// The event list is static, so it is cleared first, and only this run's events are
		// compared in order.
		UnityEngine.Analytics.Analytics.events.Clear();
		Play.GetReady();
		Game.Run("tap 0.5 0.1");
		Assert.Equal(new[] { "onLevelWasLoaded", "addCoins" }, UnityEngine.Analytics.Analytics.events);
	}

	[Fact]
	public void GameOverTakesANameIntoBothLeaderboards() {
		Play.Stage(2);
		// At 0.02 seconds a step, the 80-second clock lasts 4000 steps, so each 4100-step idle run
		// ends in a time-out. Three runs use up all lives and open name entry.
		Game.Run("4100");
		Game.Run("4100");
		Assert.Contains("LIVES 0 | STAGE 2", Game.Run("1"));
		Game.Run("4100");
		Assert.Equal(34, Play.Scene);
		Assert.Contains("ENTER YOUR NAME:", Game.Run("1"));

		Game.Run("type ANNA");
		Game.Run("tap 0.9 0.06");
		// The expected row is rank 1, the score padded to six digits, the name and stage 02. It
		// appears once on each board, so twice in all.
		string line = string.Format(" 1 .  {0:000000} ANNA         02", (int)Game.giana.scores);
		string[] shown = Game.Run("1").Split(" | ");
		Assert.Contains(shown, text => text.StartsWith("WORLD GREATEST"));
		Assert.Contains("ANNA SCORE: " + (int)Game.giana.scores, shown);
		Assert.Equal(2, shown.Count(text => text.StartsWith(line)));
	}

	[Fact]
	public void LocalTopFiveKeepsTheBestInOrder() {
		Game.Build();
		// AddScore is private and is called by reflection. Of the six entries the top five are
		// kept high to low. C (300) follows B (300) because it came later, and E (100) drops off.
		MethodInfo addScore = typeof(Giana).GetMethod("AddScore", BindingFlags.Instance | BindingFlags.NonPublic);
		foreach (var (name, score) in new[] { ("A", 500), ("B", 300), ("D", 900), ("C", 300), ("E", 100), ("F", 200) }) {
			addScore.Invoke(Game.giana, new object[] { name, score, 1 });
		}
		string[] names = Enumerable.Range(1, 5).Select(i => PlayerPrefs.GetString(i + "HScoreName")).ToArray();
		Assert.Equal(new[] { "D", "A", "B", "C", "F" }, names);
		Assert.Equal(900, PlayerPrefs.GetInt("1HScore"));
	}
}
