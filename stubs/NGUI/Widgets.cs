// Stand-in for the NGUI library: the widgets the menus touch (rect anchors, label, sprite, progress bar). Written from the game's calls; not NGUI's code.
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public float relative;
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint();
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally }

	public Flip flip = Flip.Nothing;
}

public class UISprite : UIBasicSprite { }

public class UIProgressBar : MonoBehaviour
{
	float mValue;

	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
