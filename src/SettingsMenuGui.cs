/*
 * Shows the sound, music and vibration switches. Start draws each one from the flags stored in
 * SaveManager, and a tap saves the flipped value and redraws its switch. Enabling the object plays
 * the tween forward, so animateIn only needs to activate it. animateOut plays the tween backward,
 * and hideSelf deactivates the object. Each switch object must have children named Thumb and
 * Status.
 */
using UnityEngine;
using System.Collections;

public class SettingsMenuGUI : MonoBehaviour {
	public GameObject soundSetting;		
	public GameObject musicSetting;		
	public GameObject vibrationSetting;	
	public UILabel playerID; 	
	public UIPlayTween playAnimation; 
	public bool opened;
	public void swallowTouch()
	{

	}
	void OnEnable()
	{
		playAnimation.resetOnPlay = true;
		playAnimation.Play( true );
	}
	public void animateIn(){
		SoundController.Instance.showMenuSound();
		gameObject.SetActive(true);
		opened = true;
	}
	public bool isOpened()
	{
		return opened;
	}
	/// <summary>
	/// This plays the tween back from its end. Deactivating the panel is left to hideSelf.
	/// </summary>
	public void animateOut(){
		playAnimation.resetOnPlay = true;
		playAnimation.Play( false );
		SoundController.Instance.showMenuSound();
		opened = false;
	}

	void Start () {
		initializeUI();
	}
 
	public IEnumerator hideSelf()
	{ 
		gameObject.SetActive(false);
		yield return new WaitForSeconds(0.3f);
	}
	public void initializeUI(){
		bool state = SaveManager.musicSetting();
		toggleSetting(musicSetting, state);
		state = SaveManager.soundSetting();
		toggleSetting(soundSetting, state);
		state = SaveManager.vibrationSetting(); 
		toggleSetting(vibrationSetting, state);
	}
	void Update () {
		
	}
	/// <summary>
	/// Sets how one switch looks. ON flips the thumb horizontally and shows a green label with
	/// relative anchors 0.3 and 0.5. OFF unflips the thumb and shows a red label with both anchors
	/// at 0.6.
	/// </summary>
	public void toggleSetting(GameObject setting, bool state)
	{
		if(state == true)
		{
			//this sketchy code is used to flip join images
			setting.transform.Find("Thumb").GetComponent<UISprite>().flip=UIBasicSprite.Flip.Horizontally;	
			setting.transform.Find("Status").GetComponent<UILabel>().text = "ON";
			setting.transform.Find("Status").GetComponent<UILabel>().leftAnchor.relative=0.3f;
			setting.transform.Find("Status").GetComponent<UILabel>().rightAnchor.relative=0.5f;

			setting.transform.Find("Status").GetComponent<UILabel>().color=new Color(0, 255, 0);
		}
		else{
			//this sketchy code is used to flip join images
			setting.transform.Find("Thumb").GetComponent<UISprite>().flip=UIBasicSprite.Flip.Nothing;	
			setting.transform.Find("Status").GetComponent<UILabel>().text = "OFF";
			setting.transform.Find("Status").GetComponent<UILabel>().leftAnchor.relative=0.6f;
			setting.transform.Find("Status").GetComponent<UILabel>().rightAnchor.relative=0.6f;
			setting.transform.Find("Status").GetComponent<UILabel>().color=new Color(255, 0, 0);
		}
	}
	public void toggleMusic()
	{
		// The stored value is read before anything changes, so the saved flag and the drawn switch
		// both become its inverse. updateState is called after saving, so it runs once the new
		// value is stored.
		bool state = SaveManager.musicSetting();
		SaveManager.setMusicSetting(!state);
		toggleSetting(musicSetting, !state);
		SoundController.Instance.updateState();
	}

	public void toggleSound()
	{
		bool state = SaveManager.soundSetting();
		SaveManager.setSoundSetting(!state);
		toggleSetting(soundSetting, !state);
		SoundController.Instance.updateState();
	}

	public void toggleVibration()
	{
		bool state = SaveManager.vibrationSetting();
		SaveManager.setVibrationSetting(!state);
		toggleSetting(vibrationSetting, !state);
		SoundController.Instance.updateState();
	}
}
