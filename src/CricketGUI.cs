/*
 * Holds match state for a cricket mode (overs, wickets, target, pause) and at start derives GUI
 * font styles and screen rectangles from the screen size. CalculateOvers moves the over count
 * toward OverLimit and raises MatchOver there, and doPause toggles the game clock.
 */
using UnityEngine;
public class CricketGUI : MonoBehaviour
{

    public float dpi = 118;
    public int Target = 250;
    public int ballsleft = 30;
    public int time1 = 6, time2 = 12;
    private float Overs = 0;
    public float OverLimit = 5;
    public GameObject outgo;

    public int balls = 10;
    public bool bowled;
    public bool outoff;
    public bool MatchOver = false;

    public bool wicketfall;
    public float wicketfalltimer = 0f; //Timer for every wicket fall

    public int outcount = 0;
    public int wickets = 0;
    public int wicketlimit = 10;
    public int wickettimercount = 0;

    private GUIStyle style = new GUIStyle();
    private GUIStyle style3 = new GUIStyle(), style4 = new GUIStyle(), style2 = new GUIStyle();

    public Font number;
    public FontStyle fontstyle;

    public GameObject runsshow;
    public GameObject Ball_Generator;
    public GameObject Coins;

    private Rect inset, split_ball, area_bomb;

    private bool pause = false;
    private bool score = false;
    public Texture text;
    public Texture split_ball_text;
    public Texture area_bomb_text;
    public GameObject game;


    private bool power_up = false;

    public Texture Power_Bolt;
    private Rect Powerrect = new Rect();

    private Rect Box_Rect = new Rect();
    public bool beat;

    public Font timerfont;

    public Material red;

    private bool win = false, lose = false;

    public Texture Number_Of_Runs;
    public Texture Timer_UI;
    public Texture Restart,Time_Up_Window;
    public GameObject Runs_Sample_T;
    public GameObject Time_Sample_T;
    public GameObject fadeOutBackground;


    // Use this for initialization
    void Start()
    {
        // Screen.dpi can report 0 when unknown; any reading outside 1 to 1000 leaves the default
        // of 118.
        if (Screen.dpi > 1 && Screen.dpi < 1000)
        {
            dpi = Screen.dpi;
        }

        game = (GameObject)Instantiate(runsshow, runsshow.transform.position, Quaternion.identity);
        game = GameObject.Find("ShowRuns");

        style.font = number;
        // Font sizes scale with screen height; at 720 px high this is 55, the timer styles 42 and
        // the small style 24.
        style.fontSize = Screen.height / 13;

        style2.font = timerfont;
        style2.fontSize = Screen.height / 17;
        style2.alignment = TextAnchor.MiddleCenter;
        style2.normal.textColor = Color.white;

        style3.font = timerfont;
        style3.fontSize = Screen.height / 17;
        style3.alignment = TextAnchor.MiddleLeft;
        style3.normal.textColor = Color.white;

        style4.font = timerfont;
        style4.fontSize = Screen.height / 30;
        style4.alignment = TextAnchor.UpperCenter;

        // Integer Random.Range excludes its upper bound, so Target is always 4.
        Target = Random.Range(4, 5);


        // A square of width/13 in the top-right corner, e.g. at 1280 wide x = 1189 with a side of
        // 98.
        inset.x = Screen.width - Screen.width / 14;
        inset.y = Screen.height / 100;
        inset.width = (Screen.width / 13);
        inset.height = (Screen.width / 13);


        split_ball.x = Screen.width / 40;
        // Both power-up squares are width/6 and sit width/5.5 up from the bottom, leaving a small
        // margin under them.
        split_ball.y = Screen.height - (Screen.width / 5.5f);

        split_ball.width = Screen.width / 6;
        split_ball.height = Screen.width / 6;



        // Integer division happens first: at 1280 wide, 1280/40 = 32, times 10 gives 320.
        area_bomb.x = Screen.width / 40 * 10;
        area_bomb.y = Screen.height - (Screen.width / 5.5f);

        area_bomb.width = Screen.width / 6;
        area_bomb.height = Screen.width / 6;


        Powerrect.width = Screen.width/5;
        Powerrect.height = Screen.width/5;
        // Centres the width/5 square horizontally, e.g. 640 - 128 = 512 at 1280 wide, resting on
        // the bottom edge.
        Powerrect.x = Screen.width/2 - Screen.width/5/2;
        Powerrect.y = Screen.height - Powerrect.height;

        // A full-width strip across the bottom, width/5 tall.
        Box_Rect.width = Screen.width;
        Box_Rect.height = Screen.width / 5;
        Box_Rect.x = 0;
        Box_Rect.y = Screen.height - Box_Rect.height;

    }

    // Update is called once per frame
    void Update()
    {


    }

    void OnGUI()
    {



    }

    /// <summary>
    /// Counts overs as cricket notation: each ball adds 0.1 and after six balls the fraction passes
    /// 0.55 (float sums may put the fifth ball just over 0.5) and rolls to the next whole over,
    /// e.g. 0.6 becomes 1.
    /// </summary>
    void CalculateOvers()
    {
        Overs += 0.1f;
        int wholeOvers = (int)Overs;

        if (Overs - wholeOvers > 0.55f)
        {
            Overs = wholeOvers + 1;
        }

        // Overs holds an exact whole number only right after a rollover, so this equality can
        // match OverLimit only at the end of an over.
        if (Overs == OverLimit)
        {
            MatchOver = true;
        }
    }

    void CalculateWickets()
    {
        wickets++;
    }


    public void doPause()
    {
        // Sets timeScale to 0 and puts it back to 1 on the next call; the flag decides the
        // direction, so changes to timeScale elsewhere do not affect the toggle.
        if (!pause)
        {
            Time.timeScale = 0f;
            pause = true;
        }
        else
        {
            Time.timeScale = 1f;
            pause = false;
        }

    }
}
