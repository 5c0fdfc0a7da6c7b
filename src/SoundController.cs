using UnityEngine;
using System.Collections;

/// <summary>
/// Sounds play only while the sound setting is on, music only while the music setting is on and
/// vibration only while that setting is on.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioSource music;
	public AudioSource effects;
	public AudioClip lobbyMusic, gameMusic;
	public AudioClip bounce, miss, good, great, click, menu, finish, grantXp, explosion, swing, bomb, zepplin;

	private static SoundController myInstance;

	public static SoundController Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = FindObjectOfType(typeof(SoundController)) as SoundController;
			}
			return myInstance;
		}
	}

	void Play(AudioClip clip)
	{
		if (SaveManager.soundSetting())
		{
			effects.PlayOneShot(clip);
		}
	}

	public void ballBounce() { Play(bounce); }
	public void ballMiss() { Play(miss); }
	public void goodHit() { Play(good); }
	public void greatHit() { Play(great); }
	public void buttonClickHit() { Play(click); }
	public void showMenuSound() { Play(menu); }
	public void playGameFinish() { Play(finish); }
	public void playGameGrantXp() { Play(grantXp); }
	public void zepplinExplosion() { Play(explosion); }

	public IEnumerator batSwing()
	{
		Play(swing);
		yield return 0;
	}

	public IEnumerator bombExplosion()
	{
		Play(bomb);
		yield return 0;
	}

	public IEnumerator zepplinHit()
	{
		Play(zepplin);
		yield return 0;
	}

	public void shortVibration()
	{
		if (SaveManager.vibrationSetting())
		{
			Handheld.Vibrate();
		}
	}

	/// <summary>
	/// Applies a changed music setting at once; the other settings are read at each sound.
	/// </summary>
	public void updateState()
	{
		if (!SaveManager.musicSetting())
		{
			music.Stop();
		}
		else if (!music.isPlaying)
		{
			music.Play();
		}
	}

	public void stopBackgroundMusic()
	{
		music.Stop();
	}

	public void playBackgroundMusic(bool lobby)
	{
		music.clip = lobby ? lobbyMusic : gameMusic;
		music.loop = true;
		if (SaveManager.musicSetting())
		{
			music.Play();
		}
	}
}
