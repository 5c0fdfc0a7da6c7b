using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, each with the cases that could go wrong.
/// </summary>
public class RuleTests : Play
{
	/// <summary>README's table: where the ball was when the finger went down, from its pitch.</summary>
	static int Band(float down, float pitch)
	{
		float gap = down - pitch;
		return down > 80 ? 1 : gap >= 71.5f ? 0 : gap >= 60 ? 3 : gap >= 55 ? 4 : 6;
	}

	[Fact]
	public void TheSwipeScoresTheBandOfWhereTheBallWasWhenTheFingerWentDown()
	{
		StartInnings();
		Dictionary<int, string> words = new Dictionary<int, string> { { 1, "Bad!" }, { 3, "Good!" }, { 4, "Perfect!" }, { 6, "Wow!" } };
		// Each band: where to swipe, from the bat or (for 3 and 4) beyond where the ball is aimed
		// to pitch, and the farthest aim that leaves the finger in the band. It pitches about a
		// unit beyond its aim. Other balls are swiped early, with the clock held.
		foreach ((int want, float distance, bool fromPitch, float farthest) in new[] { (1, 95f, false, 30f), (3, 66f, true, 14f), (4, 61f, true, 19f), (6, 40f, false, 30f), (0, 81.5f, false, 6f) })
		{
			float aim;
			while ((aim = Ball(99) ? GameObject.Find("CurrentPos").transform.position.z : 0) > farthest)
			{
				Game.Total_Time = 60;
				Swing();
			}
			string word = Text("FXText");
			int runs = Hit(distance + (fromPitch ? aim : 0));
			int band = Band(Game.batController.firstballpos.z, GameObject.Find("CurrentPos").transform.position.z);
			Assert.Equal((want, band), (band, runs));
			Assert.Equal(band == 0 ? word : words[band], Text("FXText"));
		}
	}

	[Fact]
	public void EachTierHandsItsValuesToTheBowlerAndTheBoards()
	{
		StartInnings();
		Ball_Generator bowler = Game.ballGenerator;
		Target_System boards = Game.targetSystem;
		// Score, ball speed, throw time, bomb ball range, board signs, boards, penalty boards,
		// airship range.
		var tiers = new[]
		{
			(0, 60f, 2f, 3, 6, new[] { 0, 1, 2, 3 }, 3, 1, 2, 4),
			(40, 65f, 1.9f, 3, 5, new[] { 0, 1, 2, 3 }, 3, 1, 2, 4),
			(80, 70f, 1.8f, 2, 5, new[] { 0, 1, 2, 3, 3 }, 4, 1, 2, 3),
			(120, 75f, 1.7f, 2, 4, new[] { 0, 1, 3, 3 }, 5, 2, 1, 3),
			(100000, 80f, 1.6f, 1, 3, new[] { 0, 1, 3, 3 }, 5, 2, 1, 3),
		};
		foreach ((int score, float speed, float throwTime, int fewest, int most, int[] signs, int count, int penalties, int low, int high) in tiers)
		{
			Game.UpdateScore(score - Score);
			Commands.Step(1);
			Assert.Equal((speed, throwTime, fewest, most), (bowler.speed, bowler.generateTimerOriginal, bowler.lowerBombLimit, bowler.heigherBombLimit));
			Assert.Equal(signs, boards.targetstogenerate);
			Assert.Equal((count, penalties, low, high), (boards.numberoftargets, boards.negativeCounterLimit, boards.lowZepplinLimit, boards.hightZepplinLimit));
		}
		// A restart goes back to the first tier, and the airship's count is drawn from it.
		for (int innings = 0; innings < 4; innings++)
		{
			Game.UpdateScore(120);
			Run("wait 0.1", "tap PauseButton", "tap RestartGame");
			Assert.Equal((60f, 2f, 3, 1), (bowler.speed, bowler.generateTimerOriginal, boards.numberoftargets, boards.negativeCounterLimit));
			Assert.InRange(boards.zepplinCounter, 2, 3);
			Run("wait 3");
		}
	}

	[Fact]
	public void ABallLetPassLeavesTheNextBallToTheBatAtEveryTier()
	{
		StartInnings();
		List<GameObject> balls = Game.ballGenerator.currentballs;
		Func<GameObject, bool> coming = b => b && !b.GetComponent<Ball_Movement>().oncehit;
		foreach (int score in new[] { 0, 40, 80, 120 })
		{
			Game.UpdateScore(score - Score);
			Hit(40);
			GameObject passed = Ball(40).gameObject;
			Until(() => !balls.Contains(passed));
			Until(() => balls.Any(coming));
			Ball_Movement next = balls.Last(coming).GetComponent<Ball_Movement>();
			Until(() => next.transform.position.z < Game.batController.hitstart + 40);
			Run("swipe 540 300 540 700");
			Until(() => next.oncehit);
			Assert.True(next.oncehit, "at " + score);
		}
	}

	[Fact]
	public void AStruckBallThatBeginsAStepInsideAPenaltyBoardMeetsIt()
	{
		// With this seed the six grows into the board's face between two physics steps.
		Start(false, 9, false);
		Run("tap PlayNow");
		for (int ball = 0; ball < 3; ball++)
		{
			Run("ball 50", "swipe 540 300 540 700");
		}
		Run("wait 2", "tap RestartGame", "ball 95", "ball 40");
		float clock = Clock;
		Run("swipe 540 300 540 700", "wait 1.8");
		Assert.Equal(6, Score);
		Assert.InRange(Clock - clock, -5.01f, -4.99f);
	}

	[Fact]
	public void BoardsNeverShareAPointKeepTheirPenaltyQuotaAndFreeTheirPointWhenTheyGo()
	{
		StartInnings();
		Target_System system = Game.targetSystem;
		for (int ball = 0; ball < 12; ball++)
		{
			if (ball == 6)
			{
				Game.UpdateScore(200);
			}
			Hit(40, Aim(ball % 3));
			for (int frame = 0; frame < 40; frame++)
			{
				Commands.Step(1);
				List<GameObject> taken = system.generatedobjects.Select(b => b.GetComponent<TargetScript>().whichTarget).ToList();
				Assert.Equal(taken.Count, taken.Distinct().Count());
				Assert.Equal(6, taken.Concat(system.placesleft).Distinct().Count());
				Assert.Equal(6, taken.Count + system.placesleft.Count);
				if (taken.Count == system.numberoftargets)
				{
					Assert.True(system.generatedobjects.Count(b => b.GetComponent<TargetScript>().negativetime) >= system.negativeCounterLimit);
				}
			}
		}
		Until(() => system.generatedobjects.Count == 5);
		Assert.Equal(5, system.generatedobjects.Count);
		// One more board wanted: it takes the only free point, though the last board went from there.
		Assert.Equal(system.LastPlace, system.placesleft.Single().transform.position);
		system.numberoftargets = 6;
		system.numberToBeGenerated = 1;
		Commands.Step(1);
		Assert.Equal(6, system.generatedobjects.Count);
	}

	[Fact]
	public void TheFinishMenuNamesTheScoreAndHailsOnlyAStrictlyHigherBest()
	{
		Start(true, ("Best Score", 100000));
		FinishMenuGUI menu = GUIManager.Instance.finishMenu;
		string[] words = { "Duck!", "Nice Try!", "Fantastic Game!", "Centurion!", "Well Played!", "Good Innings!", "Super Innings!", "Jhakhass!", "Stunning Shots!", "Marvellous Innings!", "On Fire!", "Master Blaster!" };
		int[] firsts = { 0, 1, 50, 100, 200, 300, 400, 500, 600, 700, 800, 900 };
		for (int i = 0; i < words.Length; i++)
		{
			foreach (int score in new[] { firsts[i], i + 1 < words.Length ? firsts[i + 1] - 1 : 5000 })
			{
				Game.UpdateScore(score - Score);
				menu.initializeUI();
				Assert.Equal(words[i], menu.congratsText.text);
			}
		}
		Start(true, ("Best Score", 50));
		menu = GUIManager.Instance.finishMenu;
		Game.UpdateScore(50);
		menu.initializeUI();
		Assert.Equal(("Fantastic Game!", "50", false), (menu.congratsText.text, menu.bestScore.text, menu.shareButton.activeSelf));
		Game.UpdateScore(1);
		menu.initializeUI();
		Assert.Equal(("New Best Score!", "51", true), (menu.congratsText.text, menu.bestScore.text, menu.shareButton.activeSelf));
		Start(true, ("Best Score", 50), ("FirstTime", 1));
		menu = GUIManager.Instance.finishMenu;
		Game.UpdateScore(51);
		menu.initializeUI();
		Assert.Equal(("New Best Score!", false, true), (menu.congratsText.text, menu.shareButton.activeSelf, menu.playNowButton.activeSelf));
	}

	[Fact]
	public void TheSaveKeepsTheFirstTimeTheTutorialAndOnlyAHigherBest()
	{
		Start(true);
		PlayerPrefs.DeleteAll();
		Assert.False(SaveManager.isFirstTime());
		SaveManager.CreateAndLoadData();
		Assert.True(SaveManager.isFirstTime());
		Assert.Equal(1, Saved("FirstTime"));
		Assert.False(SaveManager.isTutorialComplete());
		PlayerPrefs.SetInt("Tutorial Complete", 0);
		Assert.True(SaveManager.isTutorialComplete());
		Assert.Equal(new[] { true, false, false, true }, new[] { 10, 10, 9, 11 }.Select(SaveManager.SetBestScore));
		Assert.Equal((11, 11), (SaveManager.GetBestScore(), Saved("Best Score")));
		SaveManager.setBestScoreXpGranted();
		Assert.Equal(DateTimeOffset.UtcNow.ToUnixTimeSeconds(), SaveManager.lastBestScoreXpGrantTime(), 2f);
		StartInnings(("FirstTime", 1));
		PlayToTheEnd();
		Assert.False(SaveManager.isFirstTime());
		Assert.Equal(0, Saved("FirstTime"));
	}

	[Fact]
	public void ATenthOfTheScoreFillsLevelsOfTwentyTimesTheLevel()
	{
		Start(true, ("Player Xp", 15));
		XpGrant xp = MainController.Instance.xpGrant;
		Assert.Equal(0.75f, xp.getPlayerXpPercent());
		xp.grantXp(49);
		Assert.Equal((1, 19, false), (xp.getPlayerLevel(), SaveManager.GetPlayerXp(), xp.isLevelUp()));
		xp.grantXp(10);
		Assert.Equal((2, 0, true), (xp.getPlayerLevel(), SaveManager.GetPlayerXp(), xp.isLevelUp()));
		xp.resetLevelUp();
		xp.grantXp(1200);
		Assert.Equal((4, 20, true), (xp.getPlayerLevel(), SaveManager.GetPlayerXp(), xp.isLevelUp()));
		Assert.Equal(0.25f, xp.getPlayerXpPercent());
		Assert.Equal((4, 20), (Saved("Player Level"), Saved("Player Xp")));
	}

	[Fact]
	public void ALevelUpLeftBeforeItsScreenShowsIsNotShownLater()
	{
		StartInnings(("Player Xp", 19));
		Hit(40);
		Hit(40);
		PlayToTheEnd();
		Said();
		Run("tap ExitBg", "wait 2");
		Assert.DoesNotContain("grantXp", Said());
		Run("tap PlayNow", "wait 3");
		PlayToTheEnd();
		Run("wait 3");
		Assert.Contains("grantXp", Said());
		Assert.False(Shown("LevelUpScreen"));
	}

	[Fact]
	public void TheBackKeyActsByTheGameState()
	{
		// In the lobby it closes the exit popup it opened; an open settings panel is closed first.
		Start(true);
		Run("key back", "key back", "tap SettingsLobby", "key back");
		Assert.False(Shown("ExitPopup") || Shown("SettingsMenu"));
		// Ignored in the countdown; in play it pauses and resumes; at the end and in the tutorial it
		// goes back to the main menu.
		Run("tap PlayNow", "key back");
		Assert.Equal(GAMESTATE.GAMECOUNTDOWN, State);
		Run("wait 3", "key back");
		Assert.Equal((GAMESTATE.GAMEPAUSED, 0f), (State, Time.timeScale));
		Run("wait 0.5", "key back");
		Assert.Equal((GAMESTATE.GAMEPLAY, 1f), (State, Time.timeScale));
		PlayToTheEnd();
		Run("key back");
		Assert.Equal(GAMESTATE.NONE, State);
		Assert.True(Shown("MainMenu") && !Shown("FinishMenu"));
		Start(false);
		Run("tap PlayNow", "key back");
		Assert.Equal(GAMESTATE.NONE, State);
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void SegmentsMeetOnlyWhereBothCross()
	{
		Start(true);
		TestDirection aim = GameObject.Find("BallDirection").GetComponent<TestDirection>();
		Vector2 at = Vector2.zero;
		Assert.True(aim.LineIntersection(new Vector2(0, 0), new Vector2(8, 4), new Vector2(2, 4), new Vector2(6, 0), ref at));
		Assert.Equal(new Vector2(4, 2), at);
		Assert.True(aim.LineIntersection(new Vector2(540, 300), new Vector2(540, 2300), new Vector2(0, 1181), new Vector2(972, 1181), ref at));
		Assert.Equal(new Vector2(540, 1181), at);
		Assert.False(aim.LineIntersection(new Vector2(0, 0), new Vector2(1, 1), new Vector2(0, 4), new Vector2(4, 0), ref at));
		Assert.False(aim.LineIntersection(new Vector2(0, 0), new Vector2(4, 0), new Vector2(0, 1), new Vector2(4, 1), ref at));
		Assert.False(aim.LineIntersection(new Vector2(0, 0), new Vector2(4, 0), new Vector2(5, -1), new Vector2(5, 1), ref at));
	}

	[Fact]
	public void AFlickAimsAtTheLastBoardInItsColumn()
	{
		StartInnings();
		BatControl bat = Game.batController;
		// Ball by ball: the column aimed at and the board hit there (none in a column without one,
		// and none for a penalty board).
		foreach ((int column, string point) in new[] { (1, "target4"), (0, null), (2, null) })
		{
			Ball(99);
			Run("swipe 540 300 " + Aim(column) + " 700");
			Assert.Equal(point ?? "hitstart", bat.targettobehit.GetComponent<TargetScript>()?.whichTarget.name ?? bat.targettobehit.name);
		}
		// A swipe that begins above the top line crosses no side and aims along itself.
		Ball(99);
		Run("swipe 540 1300 540 1700");
		Assert.Equal("target4", bat.targettobehit.GetComponent<TargetScript>().whichTarget.name);
		// With no board standing, the airship is aimed at only over the field (waypoints 2 to 5) and
		// in the swipe's column (it ends at x 400, column 1; the airship at x 300 is in column 0).
		Target_System system = Game.targetSystem;
		Moving_Target_Script ship = system.zepplinInstance.GetComponent<Moving_Target_Script>();
		system.Clear();
		system.zepplin = true;
		foreach ((int counter, float x, bool aimed) in new[] { (1, 400f, false), (3, 400f, true), (3, 300f, false) })
		{
			Ball(99);
			ship.counter = counter;
			Ray sight = Camera.main.ScreenPointToRay(new Vector3(x, 1181));
			ship.transform.position = sight.origin + sight.direction * 200;
			Run("swipe 540 300 476 700");
			Assert.Equal(aimed, system.doHitZepplin);
		}
	}
}
