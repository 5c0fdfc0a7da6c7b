using UnityEngine;

public class Bomb_Ball : MonoBehaviour {
    public float minimumdistance;
    public GameObject particleeffect,Sample_Time;
	// Use this for initialization
	void Start () {
        // Flags this ball as one the player should let pass; a bat hit is handled as a penalty in
        // Update.
        GetComponent<Ball_Movement>().havetomiss = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (GetComponent<Ball_Movement>().hitbybat)
        {
            StartCoroutine(SoundController.Instance.bombExplosion());
            GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().Vignette.SetActive(true);
            GameObject.Find("Ball Generator").GetComponent<Ball_Generator>().Vignette.GetComponent<Vignette_UI>().start = true;
            // Cleared before the object is destroyed so the penalty runs once for this hit.
            GetComponent<Ball_Movement>().hitbybat = false;
            Instantiate(particleeffect, transform.position, Quaternion.identity);
            GUIManager.Instance.ingameGUI.makeTextRed();
            // Five seconds are taken off the time here, and the floating label below also carries
            // -5 through TimeToBeAdded.
            GameController.Instance.Total_Time -= 5;
            GameController.Instance.GetComponent<CameraShake>().shake = 0.6f;
            GameObject label = (GameObject)Instantiate(Sample_Time, new Vector3(.5f, .5f, 0), Quaternion.identity);
            label.guiText.text = "-5s";
            Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
            // Screen points count y from the bottom; with y flipped, subtracting half the width and
            // taking y from half the height turns the ball position into an offset from the label
            // placed at viewport (0.5, 0.5).
            screenPos.y = Screen.height - screenPos.y;
            label.guiText.pixelOffset = new Vector2(screenPos.x - Screen.width / 2, Screen.height / 2 - screenPos.y);
            label.GetComponent<Time_Translate>().TimeToBeAdded = -5;
            label.guiText.color = Color.red;
            SoundController.Instance.shortVibration();
            Destroy(gameObject);
        }
	}

    void OnCollisionEnter(Collision collide)
    {
    }
}
