/*
 * Plays the menu music or the buy sound unless Account mutes it; Init sets the shared instance
 * other code calls.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public static SoundManager instance;

	public AudioSource MenuMusic;
	public AudioSource BuySound;

	public void Init()
	{
		instance = this;
	}

	public void PlayMenu()
	{
		if (!Account.instance.MuteMusic)
		{
			MenuMusic.Play();
		}
	}

	public void PlayBuySound()
	{
		if (!Account.instance.MuteSound)
		{
			BuySound.Play();
		}
	}
}
