/*
 * Lays out the innings scene in code, in a fixed order. Begin resets the engine, the screen, the
 * random seed and the shared button list, opens a load and makes an inactive "Prefabs" holder and
 * the main camera. Lay then builds the ball templates, the field, the bat, the ball generator, the
 * target system, the controller objects and the sound, and BuildMenus hangs the GUIManager menus
 * under a UI root. Build closes the load with Engine.EndLoad. The helpers share two static values:
 * the prefabs holder, which Prefab and GuiText parent to, and the Buttons list, which
 * Commands.State filters by what GameObject.Find still returns.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene, laid out in code as the engine's scene file would hold it: the objects,
/// names, tags, prefabs and field values that src/ looks up. Art is a blank placeholder.
/// Distances are world units; the ball comes from the bowler at z 100 toward the batsman at z 0.
/// </summary>
public static class Scene
{
	/// <summary>Names of the buttons a player can tap, in the order they were made.</summary>
	public static readonly List<string> Buttons = new List<string>();
	/// <summary>
	/// The inactive holder that Begin makes; objects under it are templates that Instantiate
	/// copies, as GameController.MakeLabel does with RunsLabel and TimeBonus. It is replaced on
	/// each Begin, so Prefab must not run before Begin.
	/// </summary>
	static Transform prefabs;

	public static GameObject Obj(string name, Vector3 position, Transform parent = null, string tag = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent;
		}
		// The position is set after the parent, so it is the world position whatever the parent's
		// own place is; for example, Trail lands at the origin even though it sits under Ball.
		g.transform.position = position;
		if (tag != null)
		{
			g.tag = tag;
		}
		return g;
	}

	/// <summary>A blank box with a renderer and, when solid, a collider.</summary>
	public static GameObject Box(string name, Vector3 position, Vector3 scale, Transform parent = null, string tag = null, bool solid = true)
	{
		GameObject g = Obj(name, position, parent, tag);
		// Scale is local, and the BoxCollider added after it takes the same scale, which is why
		// the airship's collider size is divided by its scale further on.
		g.transform.localScale = scale;
		// Each box gets its own new Material, so setting a colour on one box's material, as with
		// BgTint's alpha, leaves the other boxes as they are.
		g.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		// Boxes built with solid false, such as Batsman, Bowler and CurrentPos, get no collider at
		// all.
		if (solid)
		{
			g.AddComponent<BoxCollider>();
		}
		return g;
	}

	public static GameObject Prefab(string name)
	{
		return Obj(name, Vector3.zero, prefabs);
	}

	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Obj(name, Vector3.zero, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The name is recorded before the object exists, so Buttons keeps creation order and repeats a
	/// name each time a menu reuses it, as ExitBg and RestartGame do; Commands.State removes the
	/// repeats with Distinct.
	/// </summary>
	public static GameObject Button(string name, Transform parent)
	{
		Buttons.Add(name);
		return Obj(name, Vector3.zero, parent);
	}

	/// <summary>
	/// Each button becomes a child named after its string, which is what the later
	/// menu.transform.Find calls depend on.
	/// </summary>
	static GameObject Menu(string name, Transform parent, params string[] buttons)
	{
		GameObject menu = Obj(name, Vector3.zero, parent);
		foreach (string b in buttons)
		{
			Button(b, menu.transform);
		}
		return menu;
	}

	/// <summary>
	/// A template for the flying labels; GameController.MakeLabel copies it and then sets the text,
	/// the colour and the pixel offset on the copy.
	/// </summary>
	static GameObject GuiText(string name, Color color)
	{
		GameObject g = Prefab(name);
		g.AddComponent<GUIText>().color = color;
		return g;
	}

	/// <summary>Starts a scene: a fresh engine, the screen of a phone held upright, the seed.</summary>
	public static void Begin(int seed)
	{
		Engine.Reset();
		// Cleared because the list is static; without this, a second build would keep the first
		// scene's names alongside its own.
		Buttons.Clear();
		// A portrait phone screen at 1080 by 1920 pixels; GameController.MakeLabel measures its
		// label offsets from half of these values.
		Screen.width = 1080;
		Screen.height = 1920;
		Screen.dpi = 320;
		// Seeding here, before any object is made, means the same --seed gives the same sequence
		// of Random values for that run.
		Random.InitState(seed);
		// Opens the load that Build closes with Engine.EndLoad once Lay has finished.
		Engine.BeginLoad();
		GameObject holder = new GameObject("Prefabs");
		holder.SetActive(false);
		prefabs = holder.transform;
		// The game camera behind the bat, looking down at the pitch.
		GameObject cam = Obj("Main Camera", new Vector3(0, 3, -15), null, "MainCamera");
		// Pitched down 5 degrees from a point 15 units behind the batsman and 3 units up.
		cam.transform.rotation = Quaternion.Euler(5, 0, 0);
		cam.AddComponent<Camera>();
	}

	/// <summary>The innings scene.</summary>
	public static void Build(int seed)
	{
		Lay(seed);
		Engine.EndLoad();
	}

	/// <summary>Lays out the innings scene; the load ends with Engine.EndLoad.</summary>
	public static void Lay(int seed)
	{
		// Begin must come first, because Camera.main on the next line needs the MainCamera-tagged
		// camera that Begin creates.
		Begin(seed);
		Transform cam = Camera.main.transform;

		// The ball and the bomb ball: moved by their rigidbodies, hit by the bat.
		GameObject ball = Prefab("Ball");
		ball.tag = "ball";
		ball.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		ball.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		ball.AddComponent<BoxCollider>();
		Rigidbody body = ball.AddComponent<Rigidbody>();
		// With gravity off, the ball's path comes only from what the code sets on its rigidbody.
		body.mass = 2;
		body.useGravity = false;
		Ball_Movement movement = ball.AddComponent<Ball_Movement>();
		movement.Trail = Obj("Trail", Vector3.zero, ball.transform);
		movement.Trail.SetActive(false);
		ball.AddComponent<Normal_Particle>();
		// The copy is made before Bomb_Ball is added, so only the bomb carries Bomb_Ball, while
		// both keep Ball_Movement, Normal_Particle and a Trail child.
		GameObject bomb = (GameObject)Object.Instantiate(ball);
		bomb.name = "BombBall";
		// Moved under the inactive holder so that the copy stays a template like Ball.
		bomb.transform.parent = prefabs;
		bomb.GetComponent<Ball_Movement>().isBombBall = true;
		Bomb_Ball bombBall = bomb.AddComponent<Bomb_Ball>();
		bombBall.particleeffect = Prefab("BombBlast");
		bombBall.particleeffect.AddComponent<BombDestroy>();
		bombBall.Sample_Time = GuiText("BombTime", Color.red);
		bombBall.Sample_Time.AddComponent<Time_Translate>();

		// Boards: three kinds that score and a penalty board, each with its "point"; wide enough that
		// a six swiped at a penalty board (aimed at its column's edge) reaches it.
		GameObject[] boards = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The loop makes Board0, Board1, Board2, then PenaltyBoard at i 3; that last one is
			// the only board whose TargetScript has negativetime set.
			boards[i] = Box(i == 3 ? "PenaltyBoard" : "Board" + i, Vector3.zero, new Vector3(36, 20, 1), prefabs);
			boards[i].AddComponent<TargetScript>().negativetime = i == 3;
			Obj("point", Vector3.zero, boards[i].transform);
		}
		// At scale 90, as Moving_Target_Script sets it after an explosion; its box is 24 x 10 x 10.
		GameObject airship = Box("Airship", Vector3.zero, new Vector3(90, 90, 90), prefabs);
		// The collider size is given in local units: (24, 10, 10) divided by 90 is about (0.267,
		// 0.111, 0.111), and at a scale of 90 that gives a box 24 by 10 by 10 world units.
		airship.GetComponent<BoxCollider>().size = new Vector3(24, 10, 10) / 90;
		Obj("point", Vector3.zero, airship.transform);
		Moving_Target_Script flight = airship.AddComponent<Moving_Target_Script>();
		// The airship starts hidden; Commands.State reports it as on its route only while this
		// renderer is enabled.
		airship.renderer.enabled = false;
		flight.timeobj = true;
		flight.scoreobj = true;
		flight.Explosion = Prefab("Explosion");
		flight.Explosion.AddComponent<DestroySpark>();
		GameObject hitSuccess = Prefab("HitSuccess");
		hitSuccess.AddComponent<HitSuccessLookAt>();
		hitSuccess.AddComponent<DestroySpark>().limitTimer = 1;

		// The field: the pitch the ball bounces on, the outfield, the stands that catch the aim.
		Box("Pitch", new Vector3(0, -4.4f, 40), new Vector3(30, 1, 200), null, "ground");
		Box("OtherGround", new Vector3(0, -4, 300), new Vector3(1000, 1, 320));
		Box("Stadium", new Vector3(0, 100, 600), new Vector3(2000, 400, 10));
		// Two rows of target points on the screen row that the aim takes (TestDirection): each board
		// stands in one of the three screen columns.
		Vector3[] points = { new Vector3(-50, 10.5f, 150), new Vector3(0, 10.5f, 150), new Vector3(50, 10.5f, 150), new Vector3(-64, 11.6f, 175), new Vector3(0, 11.6f, 175), new Vector3(64, 11.6f, 175) };
		for (int i = 0; i < points.Length; i++)
		{
			// Each point is tagged target_points, and its targetnumber matches its index in the
			// points array, 0 to 5.
			Obj("target" + i, points[i], null, "target_points").AddComponent<Target_Identity>().targetnumber = i;
		}
		for (int i = 0; i < 8; i++)
		{
			// Eight moving-target points along x at 180 units out: x = -70 + 20 * i, so they run
			// from -70 at i 0 to 70 at i 7.
			Obj("movingtarget" + i, new Vector3(-70 + 20 * i, 50, 180), null);
		}

		// Commands.Distance measures a ball's distance as its z minus this object's z, so hitstart
		// must stay at z 0 for the distances given to the ball command to be measured from the
		// batsman.
		GameObject hitstart = Obj("hitstart", Vector3.zero);
		GameObject hitend = Obj("hitend", new Vector3(0, 0, 80));
		GameObject direction = Obj("BallDirection", Vector3.zero);
		GameObject tint = Box("BgTint", new Vector3(0, 3, -14), Vector3.one, null, null, false);
		tint.AddComponent<Tint_Alpha>();
		// A zero alpha leaves the tint invisible at the start.
		tint.renderer.sharedMaterial.SetColor("_Color", new Color(1, 1, 1, 0));
		GameObject vignette = Obj("Vignette", Vector3.zero);
		vignette.AddComponent<Vignette_UI>();
		vignette.SetActive(false);

		// The batsman seen from the menu camera, the bat and its swing.
		GameObject batsman = Box("Batsman", new Vector3(0, 0, -2), new Vector3(1, 2, 1), null, null, false);
		Animation batsmanAnimation = batsman.AddComponent<Animation>();
		GameObject menuCamera = Obj("MenuCamera", cam.position);
		// Turned aside from the game camera; Move_Camera's turns end within 3 degrees of either.
		menuCamera.transform.rotation = Quaternion.Euler(0, 15, 0);
		Move_Camera move = menuCamera.AddComponent<Move_Camera>();
		move.Batsman = batsmanAnimation;
		move.BatsMat = batsman.renderer.sharedMaterial;
		move.CurrentBatsMan = batsman;
		// The swing pivot and the bat are both at y -1, and the bat is a child of the swing, so it
		// turns with it.
		GameObject swing = Obj("BatSwing", new Vector3(0, -1, 0));
		GameObject actualBat = Box("ActualBat", new Vector3(0, -1, 0), new Vector3(0.2f, 1.5f, 0.1f), swing.transform, null, false);
		actualBat.AddComponent<Animation>();
		Bat_Movement batMovement = swing.AddComponent<Bat_Movement>();
		batMovement.batMesh = actualBat.GetComponent<MeshRenderer>();

		// The innings: clock, score, difficulty and shake.
		GameObject controllerObject = Obj("GameController", Vector3.zero);
		GameController controller = controllerObject.AddComponent<GameController>();
		controllerObject.AddComponent<CameraShake>().camTransform = cam;
		DifficultRamp ramp = controllerObject.AddComponent<DifficultRamp>();
		// Every ramp array holds five entries, matching the five targetRuns values; the last,
		// 100000, sets the top tier far above the others.
		ramp.targetRuns = new int[] { 0, 40, 80, 120, 100000 };
		ramp.ballThrowTimes = new float[] { 2, 1.9f, 1.8f, 1.7f, 1.6f };
		ramp.ballSpeed = new float[] { 130, 135, 140, 145, 150 };
		ramp.fakeBallRange = new string[] { "3/6", "3/5", "2/5", "2/4", "1/3" };
		ramp.negativeSignsFreq = new string[] { "1/4", "1/4", "2/5", "2/4", "2/4" };
		ramp.billboardRatio = new string[] { "2/1", "2/1", "3/1", "3/2", "3/2" };
		ramp.ZepplinFreq = new string[] { "2/4", "2/4", "2/3", "1/3", "1/3" };

		GameObject batObject = Obj("Bat", Vector3.zero);
		BatControl bat = batObject.AddComponent<BatControl>();
		bat.hitstartgo = hitstart;
		bat.hitendgo = hitend;
		bat.Aim = direction;
		bat.bat = batMovement;

		GameObject generatorObject = Obj("Ball Generator", new Vector3(0, 0, 100));
		Ball_Generator generator = generatorObject.AddComponent<Ball_Generator>();
		// The loop runs over the generator's own pitchpoints array: index 3 goes to (4, 1, -30),
		// behind the batsman, and every other index goes to (4, -1, 10).
		for (int i = 0; i < generator.pitchpoints.Length; i++)
		{
			generator.pitchpoints[i] = Obj("pitchpoint" + i, new Vector3(4, i == 3 ? 1 : -1, i == 3 ? -30 : 10));
		}
		// Index 0 is the plain ball template and index 1 is the bomb.
		generator.typesofballs = new GameObject[] { ball, bomb };
		generator.probablityofballs = new int[] { 0, 0, 1 };
		generator.Vignette = vignette;
		generator.Bowler = Box("Bowler", new Vector3(0, 0, 102), new Vector3(1, 2, 1), null, null, false).AddComponent<Animation>();
		// The ball in hand stands at the same point as ballThrowPosition, (0, 8, 100).
		generator.Ball = Box("BallInHand", new Vector3(0, 8, 100), new Vector3(0.5f, 0.5f, 0.5f), null, null, false);
		generator.ballThrowPosition = Obj("ballThrowPosition", new Vector3(0, 8, 100)).transform;
		// The same point as the CurrentPos marker made below, (0, -3, 12).
		generator.ballOnPitchPosition = Obj("ballOnPitchPosition", new Vector3(0, -3, 12)).transform;
		generator.hitstart = hitstart;
		generator.hitend = hitend;

		Target_System targets = direction.AddComponent<Target_System>();
		targets.typeOfTargets = boards;
		targets.movingTargets = new GameObject[] { airship };
		targets.bgTint = tint;
		targets.HitSuccess = hitSuccess;
		// Six entries, as many as the target points laid out above.
		targets.angles = new Vector3[6];
		direction.AddComponent<TestDirection>();

		GameObject currentPos = Box("CurrentPos", new Vector3(0, -3, 12), new Vector3(1, 0.1f, 1), null, null, false);
		currentPos.AddComponent<CurrentPos>();
		TransparentLookAt look = currentPos.AddComponent<TransparentLookAt>();
		look.greenColor = Color.green;
		look.redColor = Color.red;
		GameObject shadow = Box("Shadow", new Vector3(0, -3.4f, 0), Vector3.one, null, null, false);
		shadow.AddComponent<Shadow>();
		GameObject trail = Obj("FingerTrail", Vector3.zero);
		trail.AddComponent<FingerTrail>().TrailHead = Obj("TrailHead", Vector3.zero, trail.transform);
		trail.GetComponent<FingerTrail>().TrailHead.SetActive(false);

		// What the innings shows: the word for a hit, the 4/6 animation, the flying labels.
		GameObject fx = Obj("FXText", new Vector3(0, 5, 10));
		fx.AddComponent<TextMesh>();
		Ball_FX_Text words = fx.AddComponent<Ball_FX_Text>();
		words.wow = Color.yellow;
		words.perfect = Color.green;
		words.good = Color.white;
		words.bad = new Color(0.5f, 0.5f, 0.5f);
		words.miss = Color.red;
		GameObject scoreAnimation = Box("ScoreAnimation", new Vector3(0, 8, 10), Vector3.one, null, null, false);
		controller.batController = bat;
		controller.ballGenerator = generator;
		controller.targetSystem = targets;
		controller.BatHitFX = Prefab("BatHitFX");
		controller.BatHitFX.AddComponent<DestroySpark>().limitTimer = 0.5f;
		controller.MainMenuCamera = menuCamera;
		controller.fxText = words;
		controller.scoreAnimation = scoreAnimation.AddComponent<PlayScoreAnimations>();
		controller.runsLabel = GuiText("RunsLabel", Color.white);
		controller.runsLabel.AddComponent<Runs_Translate>();
		controller.timeLabel = GuiText("TimeBonus", Color.green);
		controller.timeLabel.AddComponent<Time_Translate>();

		GameObject main = Obj("MainController", Vector3.zero);
		main.AddComponent<MainController>();
		main.AddComponent<LevelManager>();
		main.AddComponent<PlayerManager>();
		main.AddComponent<MissionManager>();
		main.AddComponent<ResolutionManager>();
		SoundController sound = Obj("SoundController", Vector3.zero).AddComponent<SoundController>();
		sound.music = sound.gameObject.AddComponent<AudioSource>();
		sound.effects = sound.gameObject.AddComponent<AudioSource>();
		// GetFields returns the public fields, and each one of type AudioClip gets a clip named
		// after that field, so none of them is left null.
		foreach (System.Reflection.FieldInfo field in typeof(SoundController).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
			{
				field.SetValue(sound, new AudioClip { name = field.Name });
			}
		}
		controller.tutorialManager = Obj("TutorialManager", Vector3.zero).AddComponent<TutorialManager>();

		// BuildMenus takes the controller because it assigns the controller's countDownTimer
		// label.
		BuildMenus(controller);
	}

	/// <summary>The NGUI menus that GUIManager names, with the buttons each one holds.</summary>
	static void BuildMenus(GameController controller)
	{
		Transform root = Obj("UI Root", Vector3.zero).transform;
		// The GUIManager sits under the UI root, next to the menus that it points at.
		GUIManager gui = Obj("GUIManager", Vector3.zero, root).AddComponent<GUIManager>();
		// These are set to empty arrays rather than left unset, so that the scene has no shop
		// items, power-ups or mission notifications.
		gui.shopTexts = new TextMesh[0];
		gui.shopPrices = new int[0];
		gui.shopElements = new GameObject[0];
		gui.startPowerUps = new GameObject[0];
		gui.missionNotification = new GameObject[0];
		gui.storeMenu = Obj("StoreMenu", Vector3.zero, root);
		gui.leaderBoardMenu = Obj("LeaderBoardMenu", Vector3.zero, root);
		gui.BackgroundPatch = Obj("BackgroundPatch", Vector3.zero, root);

		GameObject menu = Menu("MainMenu", root, "PlayNow", "SettingsLobby", "Support", "RateUs");
		gui.mainMenu = menu.AddComponent<MainMenuGUI>();
		gui.mainMenu.bestScore = Label("BestScore", menu.transform);
		gui.mainMenu.level = Label("Level", menu.transform);
		gui.mainMenu.coins = Label("Coins", menu.transform);

		GameObject hud = Obj("InGameHUD", Vector3.zero, root);
		gui.inGameHUD = hud;
		gui.ingameGUI = hud.AddComponent<InGameHUDGui>();
		gui.ingameGUI.currentTime = Label("TimeLeft", hud.transform);
		gui.ingameGUI.currentScore = Label("Score", hud.transform);
		// One object serves as both GUIManager's and the HUD's pause button; GameController
		// activates it through GUIManager when play or the tutorial starts.
		gui.pauseButton = gui.ingameGUI.pauseButton = Button("PauseButton", hud.transform);
		// Hidden until GameController's countdown activates it and writes 3, 2, 1 into it.
		controller.countDownTimer = Label("CountDown", hud.transform).gameObject;
		controller.countDownTimer.SetActive(false);
		gui.ftueObjects = new GameObject[] { Label("SwipeHint", hud.transform, "Swipe up as the ball reaches the bat").gameObject };
		gui.ftueObjects[0].SetActive(false);
		// The whole HUD starts inactive, with its labels and its pause button under it.
		hud.SetActive(false);

		menu = Menu("PauseMenu", root, "ResumeGame", "RestartGame", "ExitBg", "SettingsGame");
		gui.pauseMenu = menu.AddComponent<PauseMenuGUI>();
		gui.pauseMenu.currentScore = Label("PauseScore", menu.transform);
		gui.pauseMenu.bestScore = Label("PauseBest", menu.transform);
		// This finds the child that Menu made under this name; if the name in the Menu call
		// changes, Find returns null and .gameObject fails.
		gui.pauseMenu.settingsButton = menu.transform.Find("SettingsGame").gameObject;
		gui.pauseMenu.topBarTween = Tween<TweenPosition>(menu);
		gui.pauseMenu.playAnimation = PlayTween(menu);

		menu = Menu("FinishMenu", root, "ExitBg", "ShareButton", "RestartGame");
		FinishMenuGUI finish = gui.finishMenu = menu.AddComponent<FinishMenuGUI>();
		finish.closePlayButton = menu.transform.Find("ExitBg").gameObject;
		finish.shareButton = menu.transform.Find("ShareButton").gameObject;
		finish.playNowButton = menu.transform.Find("RestartGame").gameObject;
		finish.congratsText = Label("Congrats", menu.transform);
		finish.currentScore = Label("FinishScore", menu.transform);
		finish.bestScore = Label("FinishBest", menu.transform);
		finish.coins = Label("FinishCoins", menu.transform);
		finish.xpValue = Label("PlayerLevel", menu.transform);
		finish.xpIncrease = Obj("XpIncrease", Vector3.zero, menu.transform);
		finish.currentXpIncrease = Label("XpGain", finish.xpIncrease.transform);
		finish.currentXPTween = Tween<TweenPosition>(finish.xpIncrease);
		finish.currentXPScale = Tween<TweenScale>(finish.xpIncrease);
		// The experience label takes one second to move, and when it finishes the tween calls
		// updateAfterAnimation on the finish menu.
		finish.currentXPTween.duration = 1f;
		EventDelegate.Add(finish.currentXPTween.onFinished, finish.updateAfterAnimation);
		finish.xpBar = Obj("XpBar", Vector3.zero, menu.transform).AddComponent<UIProgressBar>();
		finish.xpPosition = Obj("XpPosition", new Vector3(0, 1, 0), menu.transform);
		finish.topBarTween = Tween<TweenPosition>(menu);
		finish.playAnimation = PlayTween(menu);

		menu = Menu("SettingsMenu", root, "GameSoundBg", "SoundEffectsBg", "VibrationBg", "SettingsClose");
		SettingsMenuGUI settings = gui.settingsMenu = menu.AddComponent<SettingsMenuGUI>();
		settings.musicSetting = menu.transform.Find("GameSoundBg").gameObject;
		settings.soundSetting = menu.transform.Find("SoundEffectsBg").gameObject;
		settings.vibrationSetting = menu.transform.Find("VibrationBg").gameObject;
		// Each of the three settings rows gets a Thumb sprite and a Status label as children.
		foreach (GameObject row in new GameObject[] { settings.musicSetting, settings.soundSetting, settings.vibrationSetting })
		{
			Obj("Thumb", Vector3.zero, row.transform).AddComponent<UISprite>();
			Label("Status", row.transform);
		}
		settings.playerID = Label("PlayerID", menu.transform);
		settings.playAnimation = PlayTween(menu);

		menu = Menu("LevelUpScreen", root, "LevelUpOk");
		gui.levelUpScreen = menu.AddComponent<LevelUpGUI>();
		gui.levelUpScreen.level = Label("NewLevel", menu.transform);
		menu = Obj("ShareLayer", Vector3.zero, root);
		gui.shareLayer = menu.AddComponent<ShareLayerGui>();
		gui.shareLayer.currentScore = Label("ShareScore", menu.transform);
		// The share layer, and the exit popup below it, start inactive.
		menu.SetActive(false);
		gui.exitPopup = Menu("ExitPopup", root, "ExitGame", "ExitPopupClose");
		Label("ExitQuestion", gui.exitPopup.transform, "Exit the game?");
		gui.exitPopup.SetActive(false);
		gui.tutorialFinishMenu = Menu("TutorialFinishMenu", root, "RestartGame");
		Label("TutorialDone", gui.tutorialFinishMenu.transform, "Well done! Now play an innings.");
	}

	/// <summary>
	/// The tween is added disabled, so it does not run until it is enabled again.
	/// </summary>
	static T Tween<T>(GameObject target) where T : UITweener
	{
		T tween = target.AddComponent<T>();
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Every menu that has a play animation gets a duration of a quarter of a second.
	/// </summary>
	static UIPlayTween PlayTween(GameObject menu)
	{
		UIPlayTween play = menu.AddComponent<UIPlayTween>();
		play.duration = 0.25f;
		return play;
	}
}
