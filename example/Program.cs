using System;
using UnityEngine;

/// <summary>
/// Starts the game as the engine would and plays the commands read from standard input.
/// Arguments: --parts for the parts scene, --seed N, --save FILE (default cricket.save.txt).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		bool parts = Array.IndexOf(args, "--parts") >= 0;
		int seed = Array.IndexOf(args, "--seed") >= 0 ? int.Parse(args[Array.IndexOf(args, "--seed") + 1]) : 1;
		PlayerPrefs.path = Array.IndexOf(args, "--save") >= 0 ? args[Array.IndexOf(args, "--save") + 1] : "cricket.save.txt";
		Commands commands = new Commands(parts, seed);
		Console.WriteLine(Commands.State());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!commands.Run(line))
			{
				Console.WriteLine("Commands: wait S | tap NAME | swipe X1 Y1 X2 Y2 | key back | ball DISTANCE");
			}
			Console.WriteLine(Commands.State());
		}
		// Leaving the game saves its data, as the engine does when an app closes.
		PlayerPrefs.Save();
		return 0;
	}
}
