using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The base of every test: a game started in the example's scene from the saved data a test
/// gives, its output captured. A test fails when the output holds an "Error:" (the engine prints
/// what a script throws).
/// </summary>
public class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string save = Path.Combine(Path.GetTempPath(), "cricket-tests", Guid.NewGuid() + ".save.txt");
	int taken;
	Commands commands;

	public Play()
	{
		Directory.CreateDirectory(Path.GetDirectoryName(save));
		Console.SetOut(output);
		PlayerPrefs.path = save;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(save);
		Assert.DoesNotContain("Error:", output.ToString());
	}

	public static GameController Game => GameController.Instance;

	public static int Score => Game.getCurrentScore();

	public static GAMESTATE State => Game.GetCurrentState();

	/// <summary>The time left plus the time played: only penalties and bonuses change it.</summary>
	public static float Clock => Game.Total_Time + Time.time;

	static readonly (string, int)[] defaults = { ("Player Level", 1), ("Player Xp", 0), ("Best Score", 0), ("Coin amount", 1500), ("Sound", 1), ("Music", 1), ("Vibration", 1), ("FirstTime", 0) };

	/// <summary>
	/// Saves the data an earlier run would have left (the defaults, then the given keys; the
	/// tutorial complete or not) and starts the innings scene.
	/// </summary>
	public void Start(bool tutorial, params (string, int)[] saved)
	{
		Start(false, 1, tutorial, saved);
	}

	/// <summary>Starts the innings scene or the parts scene with the given seed.</summary>
	public void Start(bool parts, int seed, bool tutorial, params (string, int)[] saved)
	{
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in defaults.Concat(saved))
		{
			PlayerPrefs.SetInt(key, value);
		}
		if (tutorial)
		{
			PlayerPrefs.SetInt("Tutorial Complete", 1);
		}
		PlayerPrefs.Save();
		// Unity's scene unload disables the old scene; the stand-in's reset does not, so the
		// inventory's database of an earlier parts scene is switched off here.
		foreach (InvDatabase old in UnityEngine.Object.FindObjectsOfType(typeof(InvDatabase)))
		{
			old.enabled = false;
		}
		commands = new Commands(parts, seed);
	}

	/// <summary>Starts the scene with the tutorial done and plays through the countdown.</summary>
	public void StartInnings(params (string, int)[] saved)
	{
		Start(true, saved);
		Run("tap PlayNow", "wait 3");
	}

	/// <summary>
	/// Leaves the game, as the example does at its end, and runs the example again as a new
	/// program on the same save file with the given commands; returns what it printed.
	/// </summary>
	public string RunAgain(string commands)
	{
		PlayerPrefs.Save();
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Commands).Assembly.Location + "\" --save \"" + save + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
		using (Process example = Process.Start(start))
		{
			example.StandardInput.Write(commands);
			example.StandardInput.Close();
			string printed = example.StandardOutput.ReadToEnd();
			example.WaitForExit();
			return printed;
		}
	}

	/// <summary>A value as the save file holds it.</summary>
	public static int Saved(string key)
	{
		PlayerPrefs.path = PlayerPrefs.path;
		return PlayerPrefs.GetInt(key, -1);
	}

	public void Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			Assert.True(commands.Run(line), line);
		}
	}

	/// <summary>What the game printed since the last call.</summary>
	public string Said()
	{
		string all = output.ToString();
		string said = all.Substring(taken);
		taken = all.Length;
		return said;
	}

	/// <summary>The text of a label, text mesh or GUIText on screen; null when it is not shown.</summary>
	public static string Text(string name)
	{
		GameObject shown = GameObject.Find(name);
		if (shown == null)
		{
			return null;
		}
		return shown.GetComponent<UILabel>()?.text ?? shown.GetComponent<TextMesh>()?.text ?? shown.GetComponent<GUIText>().text;
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>Waits until the coming ball is within the distance of the bat.</summary>
	public Ball_Movement Ball(float distance)
	{
		Run("ball " + distance);
		return Game.batController.getCurrentBall().GetComponent<Ball_Movement>();
	}

	/// <summary>
	/// Swipes up toward x (140, 540 and 940 aim at the three columns) and plays on until the ball
	/// is struck or gone by; returns the runs it gave.
	/// </summary>
	public int Swing(float x = 540)
	{
		int before = Score;
		Ball_Movement ball = Game.batController.getCurrentBall().GetComponent<Ball_Movement>();
		Run("swipe 540 300 " + x + " 700");
		Until(() => !ball || ball.oncehit || ball.oncechange);
		return Score - before;
	}

	/// <summary>Plays on until the time runs out and the finish menu shows.</summary>
	public static void PlayToTheEnd()
	{
		Until(() => State == GAMESTATE.GAMEEND, 60);
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	public static void Until(Func<bool> done, float seconds = 3)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
		{
			Commands.Step(1);
		}
	}

	/// <summary>The screen column (of three) that an object stands in, as the aim counts them.</summary>
	public static int Column(Vector3 position)
	{
		return (int)(Camera.main.WorldToScreenPoint(position).x / (Screen.height / 5f));
	}

	/// <summary>Where a swipe up from the middle of the bottom ends to aim at a column.</summary>
	public static float Aim(int column)
	{
		return new float[] { 140, 540, 940 }[column];
	}

	/// <summary>Swings at the coming ball when it is within the distance.</summary>
	public int Hit(float distance, float x = 540)
	{
		Ball(distance);
		return Swing(x);
	}
}
