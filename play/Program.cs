using System;

/// <summary>The start: builds scene 0, then runs the commands read from standard input, one a line, printing the screen after each.</summary>
public static class Program {
	public static void Main() {
		Game.Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Console.WriteLine(Game.Run(line));
			} catch (FormatException) {
				Console.WriteLine("unknown command: " + line);
			}
		}
	}
}
