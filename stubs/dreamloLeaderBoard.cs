// Stand-in for the online leaderboard: one board in memory that keeps each score added and lists them best first.
using System.Collections.Generic;
using System.Linq;

public class dreamloLeaderBoard {
	public struct Score {
		public string playerName;
		public int score;
		public int seconds;
		public string shortText;
	}

	static readonly dreamloLeaderBoard board = new dreamloLeaderBoard();
	readonly List<Score> scores = new List<Score>();

	public static dreamloLeaderBoard GetSceneDreamloLeaderboard() => board;

	public void AddScore(string playerName, int totalScore, int totalSeconds, string shortText) =>
		scores.Add(new Score { playerName = playerName, score = totalScore, seconds = totalSeconds, shortText = shortText });

	public List<Score> ToListHighToLow() => scores.OrderByDescending(s => s.score).ToList();
}
