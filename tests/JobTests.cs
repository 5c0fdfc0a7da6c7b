/*
 * Plays the game end to end through the Play base, one test per job. Each test seeds saved prefs
 * through Start or StartInnings, drives the scene with Run steps (tap, wait, ball, key, swipe) or
 * with Hit, Ball and Swing, then checks label texts, shown objects, saved prefs and the console
 * lines gathered by Said. Music, vibration, links and quitting are checked by the lines the stubs
 * print. Said is often called with its result dropped, so the next check sees only later lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job the game does, played as the example plays it.
/// </summary>
public class JobTests : Play
{
	[Fact]
	public void StartLoadsTheSavedDataAndShowsTheMainMenu()
	{
		// The pairs seed saved prefs; the second Start, with Music at 0, checks that no music
		// begins.
		Start(true, ("Best Score", 120), ("Player Level", 3), ("Coin amount", 700));
		Assert.Equal(GAMESTATE.NONE, State);
		Assert.Equal(new[] { "120", "3", "700" }, new[] { Text("BestScore"), Text("Level"), Text("Coins") });
		Assert.True(Shown("PlayNow"));
		Assert.Contains("AudioSource.Play: lobbyMusic", Said());
		Start(true, ("Music", 0));
		Assert.DoesNotContain("AudioSource.Play", Said());
	}

	[Fact]
	public void AnInningsCountsDownBowlsScoresAndEnds()
	{
		Start(true);
		// A lobby turned the other way, whose Euler angles wrap past 360.
		Game.MainMenuCamera.transform.rotation = Quaternion.Euler(0, -15, 0);
		Run("tap PlayNow");
		Assert.Equal(GAMESTATE.GAMECOUNTDOWN, State);
		Assert.Equal("3", Text("CountDown"));
		Move_Camera turn = Game.MainMenuCamera.GetComponent<Move_Camera>();
		Assert.True(turn.move);
		Run("wait 3");
		Assert.Equal(GAMESTATE.GAMEPLAY, State);
		// A six here also shows Wow!, puts 6 on the board and makes the bat mesh visible.
		Assert.Equal(6, Hit(40));
		Assert.Equal("Wow!", Text("FXText"));
		Assert.Equal("6", Text("Score"));
		Assert.True(Game.batController.bat.batMesh.enabled);
		Assert.Equal(0.75f, Game.scoreAnimation.renderer.material.mainTextureOffset.y);
		Ball(50);
		Assert.Equal(Game.batController.getCurrentBall().transform.position.z, GameObject.Find("Shadow").transform.position.z);
		Assert.Equal(((int)Game.Total_Time).ToString(), Text("TimeLeft"));
		// Once play starts, the lobby camera's turn script is off, the batsman is hidden and the
		// main camera looks within three degrees of where the lobby camera looks.
		Assert.True(!turn.enabled && !Shown("Batsman"));
		Assert.InRange(Turned(Camera.main.transform.rotation, turn.transform.rotation), 0, 3);
		Run("wait 6");
		// A destroyed Unity object tests false, so no ball gone after six seconds may still be
		// listed.
		Assert.DoesNotContain(Game.ballGenerator.currentballs, b => !b);
		Run("wait 60");
		Assert.Equal(GAMESTATE.GAMEEND, State);
		Assert.True(Shown("FinishMenu") && !Shown("InGameHUD"));
	}

	[Fact]
	public void AMissedBallShowsTheWordAndCostsFiveSecondsAfterTheTutorial()
	{
		Start(false);
		Run("tap PlayNow", "wait 2", "ball 0", "wait 0.5");
		Assert.Equal("Miss!", Text("FXText"));
		Assert.Equal(60, Game.Total_Time);
		StartInnings();
		float clock = Clock;
		Run("ball 0", "wait 0.5");
		Assert.Equal("Miss!", Text("FXText"));
		// The range allows a hundredth of a second either side of the five-second penalty, since
		// the clock is a float.
		Assert.InRange(Clock - clock, -5.01f, -4.99f);
		Assert.Equal(Color.red, GameObject.Find("TimeLeft").GetComponent<UILabel>().color);
	}

	[Fact]
	public void BombBallsComeAtAHundredAndCostFiveSecondsWhenHit()
	{
		StartInnings();
		Vector3 still = Camera.main.transform.position;
		// Setting the score to 100 brings in bomb balls; each ball that is not a bomb is swung at
		// and cleared away until a bomb comes.
		Game.UpdateScore(100);
		while (!Ball(40).isBombBall)
		{
			Swing();
		}
		float clock = Clock;
		Said();
		Assert.Equal(0, Swing());
		Assert.InRange(Clock - clock, -5.01f, -4.99f);
		Assert.Equal("-5s", Text("BombTime(Clone)"));
		Assert.True(Shown("Vignette") && Shown("BombBlast(Clone)"));
		Assert.True(Game.GetComponent<CameraShake>().shake > 0);
		Assert.Contains("Handheld.Vibrate", Said());
		while (!Ball(40).isBombBall)
		{
			Swing();
		}
		// The second bomb is not swung at; a second later, Clock matches its earlier reading when
		// both are rounded to two decimals, and the camera stands where it stood before the first
		// bomb.
		clock = Clock;
		Run("wait 1");
		Assert.Equal(clock, Clock, 2);
		Assert.Equal(still, Camera.main.transform.position);
	}

	[Fact]
	public void ASixBurstsTheBoardInItsColumnAndPenaltyBoardsGoAfterThreeBalls()
	{
		StartInnings();
		List<GameObject> boards = Game.targetSystem.generatedobjects;
		Assert.All(boards, b => Assert.Equal(b.GetComponent<TargetScript>().whichTarget.transform.position, b.transform.position));
		// Single fails unless exactly one board lies in column 0, the penalty column.
		GameObject board = boards.Last(b => Column(b.transform.position) == 1);
		TargetScript penalty = boards.Single(b => Column(b.transform.position) == 0).GetComponent<TargetScript>();
		Assert.True(penalty.negativetime && !board.GetComponent<TargetScript>().negativetime);
		Ball_Movement six = Ball(40);
		Assert.Equal(6, Swing(Aim(1)));
		Assert.True(Shown("HitSuccess(Clone)"));
		Run("wait 0.6");
		// Destroyed objects compare equal to null, so after 0.6 seconds the struck board and the
		// six ball are both gone, and three boards remain.
		Assert.True(board == null && six == null);
		Assert.Equal(3, boards.Count);
		Ball(40);
		float clock = Clock;
		Assert.Equal(6, Swing(Aim(0)));
		Run("wait 0.5");
		Assert.InRange(Clock - clock, -5.01f, -4.99f);
		Assert.Equal("-5s", Text("TimeBonus(Clone)"));
		Ball(99);
		// By the third ball the penalty board is gone, and another penalty board is among the
		// boards.
		Assert.True(penalty == null);
		Assert.Contains(boards, b => b.GetComponent<TargetScript>().negativetime);
	}

	[Fact]
	public void TheAirshipComesAfterSixesExplodesWhenHitAndSleepsAtTheEndOfItsRoute()
	{
		Start(false, 1, true);
		Run("tap PlayNow", "wait 3");
		Moving_Target_Script ship = Airship();
		Ball(20);
		while (ship.counter < 2)
		{
			Ball(20);
		}
		float clock = Clock;
		int score = Score;
		// A swing into the airship's column scores 0 at once and shows Bullseye!; the explosion,
		// tint, shake and +5s follow, and two runs arrive later.
		Assert.Equal(0, Swing(Aim(Column(ship.transform.position))));
		Assert.Equal("Bullseye!", Text("FXText"));
		Until(() => !ship.renderer.enabled);
		Assert.True(Shown("Explosion(Clone)") && Game.targetSystem.bgTint.renderer.enabled);
		Assert.True(Game.GetComponent<CameraShake>().shake > 0);
		Assert.Equal("+5s", Text("TimeBonus(Clone)"));
		Assert.InRange(Clock - clock, 4.99f, 5.01f);
		Until(() => Score > score);
		Assert.Equal(score + 2, Score);
		// The next flight: sixes swiped away from it pass it by, and it sleeps at the end of its route.
		ship = Airship();
		clock = Clock;
		while (ship.renderer.enabled)
		{
			// Each six is aimed at column 2 when the airship is in column 0 and at column 0
			// otherwise, so it never crosses the ship; while the ship flies, its nextPosition must
			// equal the position of movingtarget numbered counter − 1.
			Assert.Equal(6, Hit(40, Aim(Column(ship.transform.position) == 0 ? 2 : 0)));
			Assert.True(!ship.renderer.enabled || GameObject.Find("movingtarget" + (ship.counter - 1)).transform.position == ship.nextPosition);
		}
		Assert.Equal(new Vector3(2000, 2000, 2000), ship.transform.position);
		Assert.False(Shown("Explosion(Clone)"));
	}

	/// <summary>Hits sixes until the airship flies.</summary>
	Moving_Target_Script Airship()
	{
		Moving_Target_Script ship = Game.targetSystem.zepplinInstance.GetComponent<Moving_Target_Script>();
		while (!ship.renderer.enabled)
		{
			Hit(40);
		}
		return ship;
	}

	[Fact]
	public void PassingFortyRunsBowlsFasterAndSooner()
	{
		StartInnings();
		// With precision 1, both values are rounded to one decimal, so the first ball must move at
		// 61.0, and at 66.0 once the score passes 40.
		Assert.Equal(61, Ball(99).rigidbody.velocity.magnitude, 1);
		Assert.InRange(Gap(), 1.98f, 2.22f);
		while (Score < 40)
		{
			Hit(40);
		}
		Assert.Equal(66, Ball(99).rigidbody.velocity.magnitude, 1);
		Assert.InRange(Gap(), 1.88f, 2.12f);
		Run("tap PauseButton", "tap RestartGame", "wait 3");
		Assert.InRange(Gap(), 1.98f, 2.22f);
	}

	/// <summary>The angle between where two rotations look.</summary>
	static float Turned(Quaternion a, Quaternion b)
	{
		return Vector3.Angle(a * Vector3.forward, b * Vector3.forward);
	}

	/// <summary>The time from one ball's release to the next one's (struck for one run, so no
	/// airship hit delays it).</summary>
	float Gap()
	{
		// The first pass stores the first release time and the second turns it into the
		// difference: releases at 10.0 and 12.1 give 12.1 − 10.0 = 2.1.
		float bowled = 0;
		for (int release = 0; release < 2; release++)
		{
			// A snapshot copy, so the wait below sees only balls bowled after it.
			List<GameObject> seen = Game.ballGenerator.currentballs.ToList();
			Until(() => Game.ballGenerator.currentballs.Except(seen).Any());
			bowled = Time.time - bowled;
			Hit(95);
		}
		return bowled;
	}

	[Fact]
	public void PauseStopsTheGameResumeGoesOnRestartBeginsAgainAndExitGoesToTheMenu()
	{
		Start(true);
		Move_Camera turn = Game.MainMenuCamera.GetComponent<Move_Camera>();
		Quaternion lobby = turn.transform.rotation;
		Run("tap PlayNow", "wait 3", "tap PauseButton");
		Assert.Equal(GAMESTATE.GAMEPAUSED, State);
		Assert.True(Shown("PauseMenu") && !Shown("PauseButton"));
		float time = Game.Total_Time;
		Run("wait 1");
		// Total_Time holds still while paused and falls again once play resumes.
		Assert.Equal(time, Game.Total_Time);
		Run("tap ResumeGame", "wait 1");
		Assert.Equal(GAMESTATE.GAMEPLAY, State);
		Assert.True(Game.Total_Time < time && Shown("PauseButton") && !Shown("PauseMenu"));
		Assert.Equal(6, Hit(40));
		Run("tap PauseButton", "tap RestartGame");
		Assert.Equal(GAMESTATE.GAMECOUNTDOWN, State);
		Assert.True(Score == 0 && Game.Total_Time == 60 && !Shown("PauseMenu"));
		Run("wait 3");
		Assert.Equal(GAMESTATE.GAMEPLAY, State);
		Run("tap PauseButton", "tap ExitBg");
		Assert.Equal(GAMESTATE.NONE, State);
		Assert.True(Shown("MainMenu") && !Shown("InGameHUD") && !Shown("PauseMenu"));
		Run("wait 6");
		// Six seconds after exit, the lobby camera has turned back, the batsman is shown and the
		// view is within three degrees of where it started.
		Assert.True(!turn.unmove && Shown("Batsman"));
		Assert.InRange(Turned(lobby, turn.transform.rotation), 0, 3);
	}

	[Fact]
	public void AfterRestartOrExitFromThePauseMenuTheBatStillSwings()
	{
		StartInnings();
		Run("tap PauseButton", "tap RestartGame", "wait 3");
		Assert.Equal(6, Hit(40));
		Run("tap PauseButton", "tap ExitBg", "tap PlayNow", "wait 3");
		Assert.Equal(6, Hit(40));
	}

	[Fact]
	public void TheFinishMenuShowsTheNewBestTheExperienceAndTheLevelUp()
	{
		// Two sixes and eight singles make 6 + 6 + 8 × 1 = 20, which beats the saved best of 10;
		// from 19 experience, the gain of 2 brings the level-up to level 2.
		StartInnings(("Best Score", 10), ("Player Xp", 19));
		Hit(40);
		Hit(40);
		for (int i = 0; i < 8; i++)
		{
			Hit(95);
		}
		PlayToTheEnd();
		Run("wait 0.1");
		Assert.Equal(new[] { "New Best Score!", "20", "20", "2" }, new[] { Text("Congrats"), Text("FinishScore"), Text("FinishBest"), Text("XpGain") });
		Assert.True(Shown("ShareButton") && Shown("ExitBg") && !Shown("RestartGame"));
		Assert.Equal(20, Saved("Best Score"));
		Until(() => Shown("LevelUpScreen"));
		Assert.Equal("2", Text("NewLevel"));
		Run("tap LevelUpOk", "wait 1");
		Assert.Equal("2", Text("PlayerLevel"));
		Assert.InRange(GUIManager.Instance.finishMenu.xpBar.value, 0.025f, 0.04f);
	}

	[Fact]
	public void SettingsSwitchAreSavedAndObeyedAtOnce()
	{
		Start(true);
		Run("tap SettingsLobby");
		Assert.Equal(new[] { "ON", "ON", "ON" }, Switches());
		Said();
		Run("tap GameSoundBg");
		Assert.Contains("AudioSource.Stop: lobbyMusic", Said());
		Run("tap SoundEffectsBg");
		Said();
		Run("tap VibrationBg");
		// With every switch off, a short vibration neither plays a sound nor vibrates.
		SoundController.Instance.shortVibration();
		string said = Said();
		Assert.DoesNotContain("PlayOneShot", said);
		Assert.DoesNotContain("Handheld.Vibrate", said);
		Assert.Equal(new[] { "OFF", "OFF", "OFF" }, Switches());
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Saved("Music"), Saved("Sound"), Saved("Vibration") });
		Run("tap SettingsClose");
		Assert.False(Shown("SettingsMenu"));
		Run("tap SettingsLobby");
		Assert.True(Shown("SettingsMenu"));
		// Music is switched back on from the in-game settings, so game music starts rather than
		// lobby music.
		Run("tap SettingsClose", "tap PlayNow", "wait 3", "tap PauseButton", "tap SettingsGame", "tap GameSoundBg");
		Assert.Contains("AudioSource.Play: gameMusic", Said());
		Run("tap SettingsClose");
		Assert.True(!Shown("SettingsMenu") && Shown("PauseMenu"));
		Run("tap SettingsGame");
		Assert.True(Shown("SettingsMenu"));
	}

	/// <summary>
	/// Reads the Status label under each switch, in music, sound, vibration order.
	/// </summary>
	static string[] Switches()
	{
		return new[] { "GameSoundBg", "SoundEffectsBg", "VibrationBg" }.Select(s => GameObject.Find(s).transform.Find("Status").GetComponent<UILabel>().text).ToArray();
	}

	[Fact]
	public void ShareHandsTheScoreAndTheScreenshotToTheShareSheet()
	{
		StartInnings();
		Hit(40);
		PlayToTheEnd();
		Said();
		Run("tap ShareButton");
		Assert.Equal("6", GUIManager.Instance.shareLayer.currentScore.text);
		Assert.Contains("Share sheet: caption \"Cricket Fever\", message \"Beat this! www.game.example\", image", Said());
		Assert.True(!Shown("ShareLayer") && !Shown("ShareButton") && Shown("RestartGame"));
	}

	[Fact]
	public void SupportAndRateOpenTheirLinksAndTheBackKeyOffersToExit()
	{
		Start(true);
		Run("tap Support", "tap RateUs");
		string said = Said();
		Assert.Contains("Application.OpenURL: mailto:support@mail.example?subject=Contact Us", said);
		Assert.Contains("Application.OpenURL: market://details?id=", said);
		// Unity reports the Android back button as Escape, the one key code the stub defines.
		Run("key back");
		Assert.True(Shown("ExitPopup"));
		Run("tap ExitGame");
		Assert.Contains("Application.Quit", Said());
		// The stub's Quit saves prefs and raises this flag instead of ending the process.
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TheFirstRunLeadsThroughTheTutorialOnce()
	{
		Start(false, ("FirstTime", 1));
		Run("tap PlayNow");
		Assert.Equal(GAMESTATE.GAMETUTORIAL, State);
		Assert.True(Shown("SwipeHint"));
		Run("ball 0", "wait 0.5");
		Assert.Equal("Miss!", Text("FXText"));
		foreach (string point in new[] { "target1", "target2", "target3" })
		{
			Ball(50);
			// Each tutorial ball comes with a single board, at target1, target2 and target3 in
			// turn.
			Assert.Equal(point, Game.targetSystem.generatedobjects.Single().GetComponent<TargetScript>().whichTarget.name);
			Assert.Equal(6, Swing());
			Assert.False(Shown("SwipeHint"));
		}
		Until(() => Shown("TutorialFinishMenu"));
		Assert.True(Shown("TutorialFinishMenu"));
		Run("tap RestartGame");
		Assert.Equal(GAMESTATE.GAMECOUNTDOWN, State);
		// The second run starts from the saved data, so PlayNow goes straight to the countdown and
		// the tutorial is not shown again.
		Assert.Contains("state GAMECOUNTDOWN", RunAgain("tap PlayNow"));
	}

	[Fact]
	public void ASecondRunSeesWhatTheFirstLeft()
	{
		// Two sixes give a best of 12 and, from 19 experience, level 2; music switched off in the
		// lobby keeps the second run silent.
		StartInnings(("Player Xp", 19));
		Hit(40);
		Hit(40);
		PlayToTheEnd();
		Run("tap ExitBg", "tap SettingsLobby", "tap GameSoundBg");
		string second = RunAgain("");
		Assert.Contains("texts: BestScore \"12\" | Level \"2\"", second);
		Assert.DoesNotContain("AudioSource.Play", second);
	}

	[Fact]
	public void ItemsAreEquippedByIdAtRandomAndSwappedThroughTheSlots()
	{
		Start(true, 1, true);
		Assert.Contains("Warning: Can't resolve the item ID of 99", Said());
		InvEquipment batter = GameObject.Find("Batter").GetComponent<InvEquipment>();
		Assert.True(batter.GetComponent<EquipItems>() == null);
		Assert.Equal(new[] { "Bat", "Spikes" }, new[] { batter.GetItem(InvBaseItem.Slot.Weapon).baseItem.name, batter.GetItem(InvBaseItem.Slot.Boots).baseItem.name });
		Transform hand = GameObject.Find("Hand").transform;
		Assert.Equal(("BatModel(Clone)", hand.position), (hand.GetChild(0).name, hand.GetChild(0).position));
		Run("tap RandomItem");
		// The log names the item and its slot; the slot text is trimmed before it is parsed as a
		// Slot.
		Match equipped = Regex.Match(Said(), "Equipped (.+) in (.+)");
		InvGameItem item = batter.GetItem(Enum.Parse<InvBaseItem.Slot>(equipped.Groups[2].Value.Trim()));
		Assert.Equal(equipped.Groups[1].Value, item.name);
		Assert.Contains(batter.GetComponentsInChildren<InvAttachmentPoint>(), p => p.slot == item.baseItem.slot && p.transform.GetChild(0).name == item.baseItem.name + "Model(Clone)");
		// Tapping a bag slot picks up its item, tapping an equipment slot swaps it for what is
		// worn, and tapping another bag slot puts the held item down: Trainers end on the feet and
		// Spikes in Bag1.
		Run("tap Bag0");
		Assert.Equal("Trainers", UIItemSlot.draggedItem.baseItem.name);
		Run("tap BootsSlot");
		Assert.Equal("Spikes", UIItemSlot.draggedItem.baseItem.name);
		Assert.Equal("TrainersModel(Clone)", GameObject.Find("Feet").transform.GetChild(0).name);
		Assert.EndsWith("Trainers", Text("BootsSlot"));
		Run("tap Bag1");
		Assert.Null(UIItemSlot.draggedItem);
		Assert.EndsWith("Spikes", Text("Bag1"));
	}

	[Fact]
	public void TheScreenIsLaidOutByItsAnchorsWidthsViewportAndEdges()
	{
		Start(true, 1, true);
		// The nine positions run row by row from the top, left to right; on the 1080 × 1920 screen
		// the top row sits at y 1880, 40 pixels below the top edge.
		Assert.Equal(new[] { "40,1880", "580,1880", "1040,1880", "40,920", "580,920", "1040,920", "40,40", "580,40", "1040,40" }, Enumerable.Range(0, 9).Select(i => Pixel(((ScreenPosition)i).ToString())));
		Assert.Equal(0.5f, Width("Banner"), 2);
		Assert.InRange(Width("Badge"), 0.01f, 0.05f);
		Camera view = GameObject.Find("ViewportCamera").camera;
		// The viewport rect is compared as rounded screen fractions: 100 of 1080 pixels in, half
		// way up, 440 wide and 760 high.
		Assert.Equal(Numbers(new Rect(100 / 1080f, 0.5f, 440 / 1080f, 760 / 1920f)), Numbers(view.rect));
		Assert.Equal(view.rect.height, view.orthographicSize);
		// Each bar is put on its edge and keeps its place along it (the scene lays them at these
		// points).
		Func<float, float, Vector3> seen = (x, y) => Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		// Each expected point takes the bar's screen edge on one axis and the on-screen spot of
		// its scene point on the other: LeftBar at x 0 and the height of (-2, 4).
		string[] edges = { Pixel(new Vector3(0, seen(-2, 4).y)), Pixel(new Vector3(1080, seen(-1, 2).y)), Pixel(new Vector3(seen(0, 0).x, 1920)), Pixel(new Vector3(seen(1, -2).x, 0)) };
		Assert.Equal(edges, new[] { "LeftBar", "RightBar", "TopBar", "BottomBar" }.Select(Pixel));
		Run("tap Turn", "wait 0.1");
		// After Turn the screen is 1920 wide and 1080 high, so the upper-right point is 1920 − 40
		// = 1880 across and 1080 − 40 = 1040 up.
		Assert.Equal("1880,1040", Pixel("UpperRight"));
		Assert.Equal(0.5f, Width("Banner"), 2);
	}

	static string Pixel(string name)
	{
		return Pixel(Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position));
	}

	static string Pixel(Vector3 p)
	{
		// Rounds to whole pixels, so (579.6, 40.2) gives 580,40.
		return Mathf.RoundToInt(p.x) + "," + Mathf.RoundToInt(p.y);
	}

	static float[] Numbers(Rect r)
	{
		return new[] { r.x, r.y, r.width, r.height }.Select(n => (float)Math.Round(n, 4)).ToArray();
	}

	static float Width(string name)
	{
		// Width as a fraction of the screen width: 540 on a 1080 screen gives 0.5.
		return PreviewScreenUtil.getObjectBounds(GameObject.Find(name)).width / Screen.width;
	}

	[Fact]
	public void TheSmallPartsDoTheirWork()
	{
		Start(true, 1, true);
		Assert.Equal("320", Text("Dpi"));
		GUIText coins = GameObject.Find("CoinCounter").guiText;
		// 1080 / 13 is integer division and gives 83, while 1080 / 3.5 is about 308.57, so the
		// inset is expected at x 231.43 and y 864, 83 pixels square.
		Assert.Equal(Numbers(new Rect(540 - 1080 / 3.5f, 864, 1080 / 13, 1080 / 13)), Numbers(coins.guiTexture.pixelInset));
		Run("tap AddCoins");
		// AddCoins gives 17, and SpendCoins then takes 10 off.
		Assert.Equal("17", coins.text);
		Run("tap SpendCoins");
		Assert.Equal("7", coins.text);
		Run("tap Pause");
		Assert.Equal(0, Time.timeScale);
		Run("tap Pause");
		Assert.Equal(1, Time.timeScale);
		Run("swipe 540 300 700 1200");
		Assert.Equal("700,1200", Pixel("FingerTrail"));
		Run("tap Drive", "wait 1.2");
		Renderer zone = GameObject.Find("ScoreZone").renderer;
		// A drive lights the green zone and shows +4; the Meters label must match the ball's
		// distance from the camera to three decimals, with 15 to 20 trail dots out.
		Assert.Equal(("green", "+4"), (zone.sharedMaterial.name, Text("RunsLabel(Clone)")));
		GameObject ball = GameObject.Find("TestBall(Clone)");
		Assert.Equal(Vector3.Distance(ball.transform.position, Camera.main.transform.position), float.Parse(Text("Meters")), 3);
		Vector3[] dots = UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Cast<Transform>().Where(t => t.name == "Dot(Clone)").Select(t => t.position).ToArray();
		Assert.InRange(dots.Length, 15, 20);
		Run("wait 1.5");
		Assert.Equal(4, Score);
		Assert.NotEqual("green", zone.sharedMaterial.name);
		Run("tap Bowl", "wait 1");
		Assert.True(GameObject.Find("OutText").guiText.enabled);
		Assert.Equal(0, Time.timeScale);
	}
}
