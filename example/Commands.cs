using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part while the game runs: the frames at 60 a second, the player's touches and
/// keys, and after each command the game's state and the texts on screen.
/// </summary>
public class Commands
{
	/// <summary>The buttons that call GUIManager.ButtonDown and ButtonUp.</summary>
	static readonly string[] guiButtons = { "PauseButton", "ResumeGame", "RestartGame", "BestScore", "PlayNow", "ExitBg", "ExitPopupClose", "ExitGame", "Support", "GameSoundBg", "SoundEffectsBg", "VibrationBg" };
	/// <summary>More lines for State, set by a scene that has more to show.</summary>
	public static Func<string> Extra;

	public Commands(bool parts, int seed)
	{
		if (parts)
		{
			PartsScene.Build(seed);
		}
		else
		{
			Scene.Build(seed);
		}
		Step(1);
	}

	public static void Step(int frames)
	{
		for (int i = 0; i < frames && !Application.quitRequested; i++)
		{
			Engine.Step();
		}
	}

	/// <summary>Runs one command line; false when it is not understood.</summary>
	public bool Run(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
		{
			return true;
		}
		switch (w[0])
		{
			case "wait":
				Step((int)Math.Round(float.Parse(w[1]) * 60));
				break;
			case "tap":
				Tap(w[1]);
				break;
			case "swipe":
				Swipe(new Vector3(float.Parse(w[1]), float.Parse(w[2])), new Vector3(float.Parse(w[3]), float.Parse(w[4])));
				break;
			case "key":
				Input.TapKey(KeyCode.Escape);
				Step(2);
				break;
			case "ball":
				WaitForBall(float.Parse(w[1]));
				break;
			default:
				return false;
		}
		return true;
	}

	/// <summary>Presses and releases a button on screen, as the UI would.</summary>
	public static void Tap(string name)
	{
		GameObject button = GameObject.Find(name);
		if (button == null)
		{
			Console.WriteLine("No " + name + " on screen.");
			return;
		}
		GUIManager gui = GUIManager.Instance;
		if (guiButtons.Contains(name))
		{
			gui.ButtonDown(button.transform);
			gui.ButtonUp(button.transform);
		}
		else
		{
			switch (name)
			{
				case "SettingsLobby":
					gui.settingsClickedLobby();
					break;
				case "SettingsGame":
					gui.settingsClickedInGame();
					break;
				case "SettingsClose":
					gui.settingsCloseClicked();
					break;
				case "ShareButton":
					gui.onShareButtonClicked();
					break;
				case "RateUs":
					gui.onRateUsClicked();
					break;
				case "LevelUpOk":
					gui.hideLevelUpScreen();
					break;
				default:
					foreach (MonoBehaviour b in button.GetComponents<MonoBehaviour>())
					{
						System.Reflection.MethodInfo click = b.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
						if (click != null)
						{
							click.Invoke(b, null);
						}
					}
					break;
			}
		}
		Step(1);
	}

	/// <summary>Finger down, moved over five frames, up.</summary>
	public static void Swipe(Vector3 from, Vector3 to)
	{
		for (int i = 0; i <= 5; i++)
		{
			Input.SetPointer(Vector3.Lerp(from, to, i / 5f), true);
			Step(1);
		}
		Input.SetPointer(to, false);
		Step(1);
	}

	/// <summary>
	/// Waits, at most ten seconds, until a ball not yet hit is at most the given distance from
	/// the bat (along the pitch); a ball already nearer than that is let go for the next one.
	/// </summary>
	public static void WaitForBall(float distance)
	{
		GameObject passed = CurrentBall(float.MaxValue);
		passed = passed != null && Distance(passed) <= distance ? passed : null;
		for (int i = 0; i < 600 && !Application.quitRequested; i++)
		{
			GameObject ball = CurrentBall(distance);
			if (ball != null && ball != passed)
			{
				return;
			}
			Engine.Step();
		}
		Console.WriteLine("No ball came.");
	}

	static float Distance(GameObject ball)
	{
		return ball.transform.position.z - GameObject.Find("hitstart").transform.position.z;
	}

	static GameObject CurrentBall(float distance)
	{
		if (GameController.Instance == null)
		{
			return null;
		}
		GameObject ball = GameController.Instance.batController.getCurrentBall();
		return ball != null && !ball.GetComponent<Ball_Movement>().oncehit && Distance(ball) <= distance ? ball : null;
	}

	/// <summary>The game's state and what is on screen.</summary>
	public static string State()
	{
		List<string> lines = new List<string>();
		if (GameController.Instance != null)
		{
			GameController g = GameController.Instance;
			lines.Add(string.Format("state {0}, time {1}, score {2}{3}", g.GetCurrentState(), (int)g.Total_Time, g.getCurrentScore(), Time.timeScale == 0 ? ", paused" : ""));
		}
		List<string> texts = new List<string>();
		foreach (Component c in Object.FindObjectsOfType(typeof(Component)))
		{
			string text = null;
			if (c is UILabel label)
			{
				text = label.text + (label.color == Color.red ? " (red)" : "");
			}
			else if (c is GUIText guiText && guiText.enabled)
			{
				text = guiText.text + (guiText.color == Color.red ? " (red)" : "");
			}
			else if (c is TextMesh mesh && mesh.color.a > 0.05f)
			{
				text = mesh.text;
			}
			else if (c is UIProgressBar bar)
			{
				text = bar.value.ToString("0.00");
			}
			if (!string.IsNullOrEmpty(text))
			{
				texts.Add(c.name + " \"" + text + "\"");
			}
		}
		lines.Add("texts: " + string.Join(" | ", texts));
		lines.Add("buttons: " + string.Join(" ", Scene.Buttons.Where(b => GameObject.Find(b) != null).Distinct()));
		List<string> things = new List<string>();
		foreach (Ball_Movement b in Object.FindObjectsOfType(typeof(Ball_Movement)))
		{
			things.Add(string.Format("{0} at {1:0}{2}", b.name, Distance(b.gameObject), b.oncehit ? " (hit)" : ""));
		}
		foreach (TargetScript t in Object.FindObjectsOfType(typeof(TargetScript)))
		{
			things.Add(t.name + " at " + t.whichTarget.name);
		}
		foreach (Moving_Target_Script m in Object.FindObjectsOfType(typeof(Moving_Target_Script)))
		{
			if (m.renderer.enabled)
			{
				things.Add("airship on its route, waypoint " + m.counter);
			}
		}
		foreach (Move_Camera m in Object.FindObjectsOfType(typeof(Move_Camera)))
		{
			things.Add(string.Format("menu camera turned {0:0} degrees{1}, batsman {2}", m.transform.rotation.eulerAngles.y, m.move || m.unmove ? " (turning)" : "", GameObject.Find("Batsman") != null ? "in" : "off"));
		}
		if (things.Count > 0)
		{
			lines.Add("field: " + string.Join(", ", things));
		}
		if (Extra != null)
		{
			lines.Add(Extra());
		}
		return string.Join(Environment.NewLine, lines);
	}
}
