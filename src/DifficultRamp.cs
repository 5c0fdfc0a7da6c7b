/*
 * Steps game difficulty through tiers: count picks one entry from each parallel settings array,
 * and UpdateValues pushes that tier into the ball generator and into the Target_System on the
 * object named BallDirection. Each frame the current score is checked against the next tier's run
 * target, and reaching it moves count up one tier; reset returns to tier 0. Ratio and range
 * settings are text of the form "a/b" and are parsed on every update, so every array needs an
 * entry for each tier reached.
 */
using UnityEngine;

public class DifficultRamp : MonoBehaviour {

    public float[] ballThrowTimes = new float[5];
    public string[] fakeBallRange = new string[5];
    public string[] negativeSignsFreq = new string[5];
    public string[] billboardRatio = new string[5];
    public string[] ZepplinFreq = new string[5];
    public int[] targetRuns = new int[5];
    public GameObject[] differentTypeOfTargets = new GameObject[4];
    public float[] ballSpeed = new float[5];

    public int count = 0;
    public int countlimit = 0;
    public int targettoget = 0;
    public bool updated = false;



	// Use this for initialization
	void Start () {
        UpdateValues();
	}

    public void reset()
    {
        count = 0;
        UpdateValues();
    }
	
	// Update is called once per frame
	void Update () {
        // The next threshold comes from the tier after the current one; the last tier has none,
        // so it is never left.
        if (targettoget <= GameController.Instance.getCurrentScore())
        {
            count++;
            UpdateValues();
        }
	}

    void UpdateValues()
    {
        // With targetRuns {0, 20, 50} and count 0 the threshold is 20; at count 2 there is no next
        // entry, so int.MaxValue keeps the last tier.
        targettoget = count + 1 < targetRuns.Length ? targetRuns[count + 1] : int.MaxValue;
        negativeSignProbablities();
        refreshSignBoards();
        updateBallThrowTime();
		updateBallSpeeds();
        generateFakeBall();
        ZepplinFrequency();
    }

	void updateBallSpeeds()
	{
		float tempBallSpeed;
		// The stored speed is offset by 70, e.g. a tier value of 150 sets the generator speed to
		// 80.
		tempBallSpeed = ballSpeed[count] - 70;
		GameController.Instance.ballGenerator.speed = tempBallSpeed;
	}

    void updateBallThrowTime()
    {
        GameController.Instance.ballGenerator.generateTimerOriginal = ballThrowTimes[count];
    }

    void generateFakeBall()
    {
        // Splits on the '/' character; "2/5" gives a lower bomb limit of 2 and an upper limit of
        // 5.
        string[] tempRange = fakeBallRange[count].Split("/"[0]);
        int higherlimit = int.Parse(tempRange[1]);
        int lowerlimit = int.Parse(tempRange[0]);  
        GameController.Instance.ballGenerator.lowerBombLimit = lowerlimit;
        GameController.Instance.ballGenerator.heigherBombLimit = higherlimit;
    }

    void negativeSignProbablities()
    {
        string[] tempPro = negativeSignsFreq[count].Split("/"[0]);
        int positives = int.Parse(tempPro[0]);
        int totalArrayCount = int.Parse(tempPro[1]);

        // Signs fill the front as 0, 1, 2 repeating and the last positives slots as 3, so "2/7"
        // gives [0,1,2,0,1,3,3].
        int[] signsArray = new int[totalArrayCount];
        int signIncrement = 0;
        for (int i = 0; i < totalArrayCount - positives; i++)
        {
            signsArray[i] = signIncrement;
            signIncrement += 1;
            if (signIncrement == 3)
            {
                signIncrement = 0;
            }
        }

        for (int i = totalArrayCount - positives; i < totalArrayCount; i++)
        {
            signsArray[i] = 3;
        }

        if (GameObject.Find("BallDirection"))
        {
            GameObject.Find("BallDirection").GetComponent<Target_System>().targetstogenerate = signsArray;
        }
        else
        {
            Debug.Log("Signs Array not assigned");
        }      
    }

    /// <summary>
    /// Swaps each slot with a random one at or after it (the integer upper bound is excluded),
    /// shuffling the array in place and returning it.
    /// </summary>
    int[] reshuffle(int[] signs)
    {
        for (int t = 0; t < signs.Length; t++)
        {
            int tmp = signs[t];
            int r = Random.Range(t, signs.Length);
            signs[t] = signs[r];
            signs[r] = tmp;
        }
        return signs;
    }
    void refreshSignBoards()
    {
        // This ratio is read as total/negatives, the reverse of the order used by the other
        // settings.
        string[] tempRatio = billboardRatio[count].Split("/"[0]);
        int Negatives = int.Parse(tempRatio[1]);
        int Total = int.Parse(tempRatio[0]);

        if (GameObject.Find("BallDirection"))
        {
            GameObject.Find("BallDirection").GetComponent<Target_System>().numberoftargets = Total + Negatives;
            GameObject.Find("BallDirection").GetComponent<Target_System>().negativeCounterLimit = Negatives;
            // Adds the shortfall between the new target count and the objects already generated,
            // e.g. 6 targets with 4 generated adds 2.
            GameObject.Find("BallDirection").GetComponent<Target_System>().numberToBeGenerated = GameObject.Find("BallDirection").GetComponent<Target_System>().numberToBeGenerated + (GameObject.Find("BallDirection").GetComponent<Target_System>().numberoftargets - GameObject.Find("BallDirection").GetComponent<Target_System>().generatedobjects.Count);
        }
    }

    void ZepplinFrequency()
    {
        string[] tempFreq = ZepplinFreq[count].Split("/"[0]);
        int lowLimit = int.Parse(tempFreq[0]);
        int highLimit = int.Parse(tempFreq[1]);

        if (GameObject.Find("BallDirection"))
        {
            GameObject.Find("BallDirection").GetComponent<Target_System>().lowZepplinLimit = lowLimit;
            GameObject.Find("BallDirection").GetComponent<Target_System>().hightZepplinLimit = highLimit;
        }
    }
}
