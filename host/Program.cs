using System;

/// <summary>
/// The start: plays the game's levels from level 0 and reads one command a line (wait, tap, swipe, key, show, prefs) until its input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Player.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Player.Run(line);
	}
}
