/*
 * Shows a coin count as an icon with the number beside it, both laid out from the screen size at
 * start, and changes the count on request.
 */
using UnityEngine;

public class Coins : MonoBehaviour {

	public int numberofcoins = 12;
	public GUIText numberofcoinsshown;
	// Use this for initialization
	void Start () {
	Rect inset = guiTexture.pixelInset;
        inset.x = Screen.width/2 - Screen.width/3.5f;
        inset.y = Screen.height/2 - Screen.height / 20;
        inset.width = Screen.width/13;
        inset.height = Screen.width / 13;
        guiTexture.pixelInset = inset;

        Vector2 temp = guiText.pixelOffset;
        // The number starts just right of the icon, 1.1 icon widths across, and one icon height
        // above its base.
        temp.x = Screen.width / 2 - Screen.width / 3.5f + (inset.width * 1.1f);
        temp.y = Screen.height / 2 - Screen.height / 20 + inset.height;

        guiText.pixelOffset = temp;
        guiText.fontSize = Screen.height / 22;
        guiText.text = numberofcoins.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// add chooses between adding and subtracting coins; the shown text is refreshed either way.
    /// </summary>
    public void PleaseUpdate(int coins, bool add)
    {
        if (add)
        {
            numberofcoins += coins;
            guiText.text = numberofcoins.ToString();
        }
        else
        {
            numberofcoins -= coins;
            guiText.text = numberofcoins.ToString();
        }
    }
}
