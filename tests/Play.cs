using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the host does: a fresh start from level 0, then the host's commands, with
/// what the game printed kept for the checks.
/// </summary>
public static class Play
{
	public static string Start(params string[] commands)
	{
		StaticVariables.soundOff = false;
		Player.Start();
		return Run(commands);
	}

	public static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			foreach (string command in commands)
				Player.Run(command);
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	public static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		return go == null ? null : go.GetComponent<T>();
	}
}
