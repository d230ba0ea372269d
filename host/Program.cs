using System;
using System.IO;

/// <summary>
/// The start: plays the game's levels from level 0 and reads one command a line (wait, tap, swipe, key, show, prefs) until its input ends,
/// with the PlayerPrefs kept in PlayerPrefs.txt beside the built host from one run to the next.
/// </summary>
public static class Program
{
	public static void Main()
	{
		string savedPrefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		Player.Start(savedPrefs);
		string line;
		while ((line = Console.ReadLine()) != null)
			Player.Run(line);
		Player.SavePrefs(savedPrefs);
	}
}
