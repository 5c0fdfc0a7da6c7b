/*
 * Drives a pause panel: animateIn activates it and plays the tween forward, and animateOut plays
 * it backward. Each of these sets animating until the tween's onFinished calls onAnimationDone.
 * The panel is deactivated only when a caller runs hideSelf as a coroutine, which waits 0.3
 * seconds first.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuGUI : MonoBehaviour {
	public UILabel currentScore, bestScore;
	public GameObject settingsButton; 
	public TweenPosition topBarTween;
 	public UIPlayTween playAnimation; 
 	bool opened;  
 	public bool animating = false;  
 	
	void Start () {
	}
	public void swallowTouch()
	{

	}
	public bool isAnimating()
	{
		return animating;
	}
	void OnEnable()
	{
	}
	public void animateIn(){ 
		gameObject.SetActive(true);
		opened = true;
		// Makes the tween restart from its beginning, so reopening during an animation still plays
		// the full slide-in.
		playAnimation.resetOnPlay = true;
		animating = true; 
 		EventDelegate.Add(playAnimation.onFinished, onAnimationDone);
		playAnimation.Play(true);

	}

	public void onAnimationDone()
	{
		animating = false; 
	}
	public void animateOut(){ 
		EventDelegate.Add(playAnimation.onFinished, onAnimationDone);
 		animating = true;
		playAnimation.Play(false);  
		opened = false;
	}

	public bool isOpenedInGame()
	{
		return opened;
	}
	public IEnumerator hideSelf()
	{
		yield return new WaitForSeconds(0.3f);
		gameObject.SetActive(false);
	}
	public void showSettingsButton(){
		settingsButton.SetActive(true);
	}
	public void hideSettingsButton(){
		settingsButton.SetActive(false);
	}
	public void initializeUI()
	{
		// bestScore is the cached value in SaveManager, which stays 0 until
		// SaveManager.CreateAndLoadData has loaded the stored data.
		bestScore.text=SaveManager.GetBestScore().ToString();
		currentScore.text=GameController.Instance.getCurrentScore().ToString();
		opened = false;  
	}
	void Update () {
		
	}
}
