/*
 * Drives the game's menu layer: it shows and hides the main, pause, settings, finish, level-up,
 * tutorial-finish and exit panels and the in-game HUD, and sends each button press on to the
 * player, level, sound and main controllers. Button objects call ButtonDown and ButtonUp, and
 * ButtonUp picks an action by the button's name. The Android back key is handled in Update, which
 * acts on the open settings panel first and otherwise on the current game state. The showPause and
 * starting flags are shared across calls. Restart and QuitToMain use showPause to choose whether
 * to close the pause menu or the finish menu, and starting blocks a second StartToPlay until a
 * game ends or is left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    public TextMesh[] shopTexts;
    public int[] shopPrices;
    public GameObject[] shopElements;
    public GameObject[] startPowerUps;
    public GameObject[] ftueObjects;

    public MainMenuGUI mainMenu;
    public PauseMenuGUI pauseMenu;
    public GameObject storeMenu;
    public FinishMenuGUI finishMenu;
    public GameObject leaderBoardMenu;
    public GameObject inGameHUD;
    public SettingsMenuGUI settingsMenu;
    public LevelUpGUI levelUpScreen;
    public InGameHUDGui ingameGUI;
    public ShareLayerGui shareLayer;
    public GameObject exitPopup;
    public GameObject tutorialFinishMenu;
    public GameObject pauseButton;
    public GameObject BackgroundPatch;
    public GameObject[] missionNotification;

    /// <summary>
    /// Cached singleton. It is filled lazily by the Instance getter or set in Start by the first
    /// GUIManager to start.
    /// </summary>
    private static GUIManager myInstance;
    /// <summary>
    /// Counts every GUIManager whose Start has run. Only the first one to start assigns itself to
    /// myInstance.
    /// </summary>
    private static int instances = 0;

    /// <summary>
    /// Running game counter shared by all instances. prepareGameStart and Restart log it and then
    /// increment it (post-increment), so the first start logs 0. prepareGameEnd logs it without
    /// changing it.
    /// </summary>
    public static int gamesPlayed = 0;


    /// <summary>
    /// Returns the cached manager, or searches the scene when nothing is cached yet. It can
    /// therefore return null before any GUIManager exists, and callers elsewhere in this class
    /// dereference the result without checking.
    /// </summary>
    public static GUIManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GUIManager)) as GUIManager;
            }

            return myInstance;
        }
    }

    bool showMainGUI = false;
    /// <summary>
    /// Set by Pause and cleared by Resume, Restart and QuitToMain. It records whether the pause
    /// menu or the finish menu is the one to close.
    /// </summary>
    bool showPause = false;
    bool audioEnabled = true;
    bool shopHidden = true;
    /// <summary>
    /// Gates ButtonDown and ButtonUp. While it is false, presses neither rescale the button nor
    /// trigger any action.
    /// </summary>
    bool canClick = true;
    /// <summary>
    /// Blocks repeated StartToPlay calls. ExitGame, QuitToMain and ShowEnd reset it.
    /// </summary>
    bool starting = false;

    private static Dictionary<string, int> js;

    /// <summary>
    /// Hides every panel before any Start runs. Every panel field must be assigned in the
    /// inspector, because EnableDisable dereferences each one.
    /// </summary>
    void Awake()
    {
        disableAllGUIElements();
    }

    void Start()
    {
        // If Instance was read before this runs, myInstance may already point to an object found
        // by the scene search.
        instances++;
        if (instances > 1)
        {
            Debug.Log("Warning: There are more than one GUIManager at the level");
        }
        else
        {
            myInstance = this;
        }
    }

    void Update()
    {
        GUI.enabled = true;
        
        // Only the Android back key is handled here. The settings panel is checked before the game
        // state, so one back press closes settings instead of also pausing or quitting.
        if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))
        {
            SoundController.Instance.buttonClickHit();
            if (settingsMenu.isOpened())
            {
                settingsCloseClicked();
            }
            else if (GameController.Instance)
            {
                switch (GameController.Instance.GetCurrentState())
                {
                    case GAMESTATE.GAMECOUNTDOWN:
                        break;
                    case GAMESTATE.GAMEPAUSED:
                        // Ignoring the key while the pause menu animates keeps a fast double press
                        // from starting a pause and a resume on top of each other.
                        if (pauseMenu.isAnimating()) return;
                        Resume();
                        break;
                    case GAMESTATE.GAMEPLAY:
                        if (pauseMenu.isAnimating()) return;
                        Pause();
                        break;
                    // With no game running the key opens the exit dialog. The end, start, tutorial
                    // and any other states return to the lobby. The countdown state ignores the
                    // key.
                    case GAMESTATE.NONE:
                        MainController.Instance.showExitDialogPopUp();
                        break;
                    case GAMESTATE.GAMEEND:
                        Instance.QuitToMain();
                        break;
                    case GAMESTATE.GAMESTART:
                        Instance.QuitToMain();
                        break;
                    case GAMESTATE.GAMETUTORIAL:
                        Instance.QuitToMain();
                        break;
                    default:
                        Instance.QuitToMain();
                        break;
                }
            }
            else
            {
                MainController.Instance.showExitDialogPopUp();
            }
        }
    }

    public void disableAllGUIElements()
    {
        EnableDisable(mainMenu.gameObject, false);
        EnableDisable(finishMenu.gameObject, false);
        EnableDisable(storeMenu, false);
        EnableDisable(leaderBoardMenu, false);
        EnableDisable(pauseMenu.gameObject, false);
        EnableDisable(settingsMenu.gameObject, false);
        EnableDisable(levelUpScreen.gameObject, false);
        EnableDisable(BackgroundPatch, false);
        EnableDisable(tutorialFinishMenu, false);
    }

    /// <summary>
    /// Toggles the HUD root object only. The score and time inside it are updated through
    /// updateinGameHUD.
    /// </summary>
    public void showInGameHUD(bool show)
    {
        EnableDisable(inGameHUD, show);
    }

    public void showTutorialFinishMenu(bool show)
    {
        MainController.Instance.LogEvent("cricket", 1, "tutorialFinish", "show", string.Empty, string.Empty, string.Empty);
        EnableDisable(tutorialFinishMenu, show);
    }

    /// <summary>
    /// Shows the main menu over a clean background and logs a game start. The firstTime argument is
    /// not read here.
    /// </summary>
    public void prepareGameStart(bool firstTime)
    {
        BackgroundPatch.SetActive(false);
        showInGameHUD(false);
        EnableDisable(mainMenu.gameObject, true);
        mainMenu.initializeUI();
        MainController.Instance.LogEvent("cricket", gamesPlayed++, "game", "start", string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Deactivating and then reactivating the panel triggers Unity's OnDisable/OnEnable again, so
    /// the screen restarts even if it is already visible.
    /// </summary>
    public void showLevelUpScreen()
    {
        levelUpScreen.gameObject.SetActive(false);
        levelUpScreen.gameObject.SetActive(true);
        levelUpScreen.initializeUI();
    }

    /// <summary>
    /// Closing the level-up screen hands control back to the finish menu, whose progress animation
    /// continues from here.
    /// </summary>
    public void hideLevelUpScreen()
    {
        levelUpScreen.gameObject.SetActive(false);
        finishMenu.startProgressAnimation();
    }

    /// <summary>
    /// BackgroundPatch follows show in both directions. On hide the menu only animates out and
    /// stays active here, and the pause button is not restored in this method.
    /// </summary>
    public void showPauseMenu(bool show)
    {
        SoundController.Instance.buttonClickHit();
        BackgroundPatch.SetActive(show);
        if (show)
        {
            MainController.Instance.LogEvent("cricket", 1, "pausemenu", "show", string.Empty, string.Empty, string.Empty);
            pauseMenu.animateIn();
            ingameGUI.hideCurrentScore();
            pauseMenu.initializeUI();
            pauseButton.SetActive(false);
            EnableDisable(pauseMenu.gameObject, true);
        }
        else
        {
            MainController.Instance.LogEvent("cricket", 1, "pausemenu", "hide", string.Empty, string.Empty, string.Empty);
            pauseMenu.animateOut();
            ingameGUI.showCurrentScore();
        }
    }

    public void settingsClickedInGame()
    {
        MainController.Instance.LogEvent("cricket", 1, "game", "settingsopen", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        if (settingsMenu.gameObject.activeSelf)
        {
            settingsCloseClicked();
        }
        else
        {
            BackgroundPatch.SetActive(true);
            settingsMenu.initializeUI();
            EnableDisable(settingsMenu.gameObject, true);
            settingsMenu.animateIn();
        }
    }

    public void settingsClickedLobby()
    {
        MainController.Instance.LogEvent("cricket", 1, "lobby", "settingsopen", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        if (settingsMenu.gameObject.activeSelf)
        {
            settingsCloseClicked();
        }
        else
        {
            BackgroundPatch.SetActive(true);
            settingsMenu.initializeUI();
            EnableDisable(settingsMenu.gameObject, true);
            settingsMenu.animateIn();
        }
    }

    /// <summary>
    /// BackgroundPatch stays up when the pause menu is active, because that menu still needs it
    /// behind it. The panel is deactivated by its own hideSelf coroutine after the out animation,
    /// and the coroutine runs on the settings component.
    /// </summary>
    public void settingsCloseClicked()
    {
        MainController.Instance.LogEvent("cricket", 1, "game", "settingsclosed", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        if (!pauseMenu.gameObject.activeSelf)
        {
            BackgroundPatch.SetActive(false);
        }
        settingsMenu.animateOut();
        settingsMenu.StartCoroutine(settingsMenu.hideSelf());
    }

    /// <summary>
    /// Clears every panel before the HUD is shown, and keeps the pause button hidden at this point.
    /// </summary>
    public void prepareInGame(bool showInGame)
    {
        disableAllGUIElements();
        showInGameHUD(showInGame);
        ingameGUI.hidePauseButton();
    }

    public void toggleExitPopup()
    {
        showExitPopup(!exitPopup.activeSelf);
    } 

    public void showExitPopup(bool show)
    {
        EnableDisable(exitPopup, show);
    } 

    /// <summary>
    /// Hides all panels and then shows the finish menu on the background patch. Its log uses
    /// gamesPlayed as it currently stands.
    /// </summary>
    public void prepareGameEnd()
    {
        disableAllGUIElements();
        BackgroundPatch.SetActive(true);
        finishMenu.animateIn();
        finishMenu.initializeUI();
        MainController.Instance.LogEvent("cricket", gamesPlayed, "game", "finishmenu", string.Empty, string.Empty, string.Empty);
    }
    
    public void closeFinishMenu()
    {
        finishMenu.animateOut();
    }

    /// <summary>
    /// Adds the main camera's pitch to the object's Euler x and subtracts the camera's yaw and roll
    /// from its y and z, then writes the result back as the object's rotation.
    /// </summary>
    private void makeButtonsLookAtCamera(GameObject objToLookAtCamera)
    {
        Vector3 camRotation = Camera.main.transform.eulerAngles;

        Quaternion objRotation = objToLookAtCamera.transform.rotation;

        objRotation.eulerAngles = new Vector3(objRotation.eulerAngles.x + camRotation.x, objRotation.eulerAngles.y - camRotation.y, objRotation.eulerAngles.z - camRotation.z);

        objToLookAtCamera.transform.rotation = objRotation;
    }

    /// <summary>
    /// Left-pads the number with zeros to digitNumbers characters. For example, data 42 with
    /// digitNumbers 5 gives "00042". When the number already has that many characters or more, no
    /// zeros are added, so 123456 with 5 stays "123456".
    /// </summary>
    private void DisplayStat(TextMesh target, int data, int digitNumbers)
    {
        string targetData = string.Empty;

        for (int zeros = digitNumbers - data.ToString().Length;
             zeros > 0;
             zeros--)
        {
            targetData = targetData + "0";
        }
        targetData = targetData + data;

        target.text = targetData;
    }

    /// <summary>
    /// Freezes the player and the level and sets showPause. The pause menu itself is opened through
    /// showPauseMenu.
    /// </summary>
    public void Pause()
    {
        SoundController.Instance.buttonClickHit();

        PlayerManager.Instance.Pause();
        LevelManager.Instance.PauseGame();
        showPause = true;
        StartCoroutine(FadeScreen(0.4f, 0.7f));
    }

    void AudioTriggerer(Material audioButton)
    {
        if (!shopHidden) return;
        if (audioEnabled)
        {
            audioEnabled = false;
            audioButton.mainTexture = null;

        }
        else
        {
            audioButton.mainTexture = null;
            audioEnabled = true;
        }
    }

    /// <summary>
    /// Sets starting before calling into MainController, so a second press during the start does
    /// nothing.
    /// </summary>
    public void StartToPlay()
    {
        if (!shopHidden || starting)
            return;
        starting = true;

        SoundController.Instance.buttonClickHit();
        MainController.Instance.StartGame();
    }

    private void EnableDisable(GameObject what, bool activate)
    {
        what.SetActive(activate);     
    }

    public void Resume()
    {
        SoundController.Instance.buttonClickHit();

        showPause = false;
        PlayerManager.Instance.Resume();
        LevelManager.Instance.ResumeGame();
    }

    /// <summary>
    /// Both sides of the branch close the menu that is currently visible. When paused, the current
    /// ball is moved to a far-off position so it is out of play while the level restarts. The
    /// tutorial is turned off before the level and the ball generator reset.
    /// </summary>
    public void Restart()
    {
        SoundController.Instance.buttonClickHit();

        MainController.Instance.LogEvent("cricket", gamesPlayed++, "game", "restart", string.Empty, string.Empty, string.Empty);
        if (showPause)
        {
            showPause = false;
            showPauseMenu(false);
            if (GameController.Instance.batController.getCurrentBall())
                GameController.Instance.batController.getCurrentBall().transform.position = new Vector3(10000, 10000, 10000);
        }
        else
        {

            closeFinishMenu();
            showTutorialFinishMenu(false);
        }
        TutorialManager.Instance.gameObject.SetActive(false);
        LevelManager.Instance.Restart();
        GameController.Instance.ballGenerator.reset();
    }

    public void ExitGame()
    {
        starting = false;
        MainController.Instance.ExitGame();
    }

    /// <summary>
    /// Resets music and flags, ends the session, stops new balls and turns the menu camera back on.
    /// Only then are the panels cleared. The pause menu's animation-done handler runs and the menu
    /// is reactivated, and disableAllGUIElements then deactivates it together with the other panels
    /// before the level and the game controller are shut down.
    /// </summary>
    public void QuitToMain()
    {
        MainController.Instance.LogEvent("cricket", gamesPlayed, "game", "quittolobby", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.stopBackgroundMusic();
        SoundController.Instance.playBackgroundMusic(true);

        starting = false;

        GameController.Instance.EndSession = true;

        GameController.Instance.ballGenerator.TurnOffGenerator();
        GameController.Instance.MainMenuCamera.GetComponent<Move_Camera>().enabled = true;
        GameController.Instance.MainMenuCamera.GetComponent<Move_Camera>().StartUnMoving();
        if (showPause)
        {
            showPause = false;
            showPauseMenu(false);
        }
        else
        {
            closeFinishMenu();
        }
        pauseMenu.onAnimationDone();
        pauseMenu.gameObject.SetActive(true);
        if (GameController.Instance)
        {
            GameController.Instance.GetCurrentState();
            GameController.Instance.countDownTimer.SetActive(false);
        }
        disableAllGUIElements();
        LevelManager.Instance.QuitToMain();
        MainController.Instance.disableGameController();
    }

    /// <summary>
    /// Passes the four edge groups straight to ResolutionManager, which places them for the current
    /// screen.
    /// </summary>
    public void SetLayerAlignment(GameObject[] left, GameObject[] right, GameObject[] top, GameObject[] bottom)
    {
        ResolutionManager.Instance.SetResolutionSetting(left, right, top, bottom);
    }

    /// <summary>
    /// Presses shrink the button to 90% and release grows it back to its former scale.
    /// </summary>
    public void ButtonDown(Transform button)
    {
        if (!canClick) return;
        Vector3 originalSize = button.transform.localScale;
        button.transform.localScale = originalSize * 0.9f;
    }

    /// <summary>
    /// Dividing by 0.9 undoes the shrink from ButtonDown, for example 1.0 to 0.9 and back to 1.0.
    /// This only holds when each release follows a press. The action is chosen by the exact
    /// GameObject name. A name with no case here only rescales the button and logs the press.
    /// </summary>
    public void ButtonUp(Transform button)
    {
        if (!canClick) return;
        Vector3 originalSize = button.transform.localScale;
        button.transform.localScale = originalSize / 0.9f;

        MainController.Instance.LogEvent("Button", 1, "GUI Button", button.name, string.Empty, string.Empty, string.Empty);
        switch (button.name)
        {
            case "PauseButton":
                Pause();
                break;
            case "ResumeGame":
                Resume();
                break;
            case "RestartGame":
                Restart();
                break;
            case "BestScore":
                break;
            case "PlayNow":
                StartToPlay();
                break;
            case "ExitBg":
                QuitToMain();
                break;
            case "ExitPopupClose":
                showExitPopup(false);
                break;
            case "ExitGame":
                ExitGame();
                break;
            case "Support":
                onSupportClicked();
                break;
            case "GameSoundBg":
                toggleMusic();
                break;
            case "SoundEffectsBg":
                toggleSound();
                break;
            case "VibrationBg":
                toggleVibration();
                break;
        }
    }

    public void toggleMusic()
    {
        MainController.Instance.LogEvent("cricket", 1, "settings", "musictoggle", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        settingsMenu.toggleMusic();
    }

    public void toggleSound()
    {
        MainController.Instance.LogEvent("cricket", 1, "settings", "soundtoggle", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        settingsMenu.toggleSound();
    }

    public void toggleVibration()
    {
        MainController.Instance.LogEvent("cricket", 1, "settings", "vibrationtoggle", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        settingsMenu.toggleVibration();
    }

    public void onSupportClicked()
    {
        MainController.Instance.LogEvent("cricket", 1, "settings", "support", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        Application.OpenURL("mailto:support@mail.example?subject=Contact Us");
    }

    public void onRateUsClicked()
    {
        MainController.Instance.LogEvent("cricket", 1, "settings", "rate", string.Empty, string.Empty, string.Empty);
        SoundController.Instance.buttonClickHit();
        Application.OpenURL("market://details?id=YOUR_PACKAGE_ID");
    }

    /// <summary>
    /// Shows the share overlay and initializes it before the screenshot coroutine starts, so the
    /// captured frame includes the overlay.
    /// </summary>
    public void onShareButtonClicked()
    {
        MainController.Instance.LogEvent("cricket", 1, "game", "sharefb", string.Empty, string.Empty, string.Empty);
        shareLayer.gameObject.SetActive(true);
        shareLayer.initializeUI();
        StartCoroutine(PostScreenshot());
    }

    /// <summary>
    /// Waiting for the end of the frame lets ReadPixels copy the fully rendered screen into an
    /// RGB24 texture without mipmaps. Apply uploads the pixels before the texture goes to the share
    /// intent, and the texture is destroyed right after the call. Hiding the overlay and notifying
    /// the finish menu come last.
    /// </summary>
    private IEnumerator PostScreenshot()
    {
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        AndroidSocialGate.StartShareIntent("Cricket Fever", "Beat this! www.game.example", tex, "facebook.katana");
        Destroy(tex);

        shareLayer.gameObject.SetActive(false);
        finishMenu.shareClicked();
    }

    /// <summary>
    /// Mission progress is saved before the finish menu appears, and starting is cleared so a new
    /// game can begin.
    /// </summary>
    public void ShowEnd()
    {
        MissionManager.Instance.Save();
        showInGameHUD(false);
        starting = false;
        prepareGameEnd();
    }

    /// <summary>
    /// Only the values 0 and 1 hide the main menu. Any other value leaves it as it is.
    /// </summary>
    public void DisableReviveGUI(int num)
    {
        if (num == 0 || num == 1)
        {
            EnableDisable(mainMenu.gameObject, false);
        }
    }

    public void updateinGameHUD(string timeLeft, string runsScored)
    {
        ingameGUI.updateCurrentTime(timeLeft);
        ingameGUI.updateCurrentScore(runsScored);
    }

    public void UpdateBestScore()
    {
        
    }

    /// <summary>
    /// Deactivates every object listed in ftueObjects. resetFTUEObjects turns them all back on.
    /// </summary>
    public void hideFTUEObjects()
    {
        int length = ftueObjects.Length;
        for (int i = 0; i < length; i++)
        {
            ftueObjects[i].SetActive(false);
        } 
    }

    public void resetFTUEObjects()
    {
        int length = ftueObjects.Length;
        for (int i = 0; i < length; i++)
        {
            ftueObjects[i].SetActive(true);
        }
    }

    public IEnumerator FadeScreen(float time, float to)
    {
        yield return 0;
    }

}
