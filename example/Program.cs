using System;

/// <summary>
/// Starts the game at build index 0 and reads the player's commands from standard input until
/// Application.Quit or the end of input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Game.Start();
		string line;
		while (!Game.Quit && (line = Console.ReadLine()) != null)
			Game.Run(line);
	}
}
