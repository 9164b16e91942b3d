/*
 * Sets the sibling AudioSource volume from the global music or sound switch and follows later
 * changes through the matching Global event. Music plays at maxVolume and sound effects at half of
 * it, so a maxVolume of 0.8 gives effects 0.4.
 */
using UnityEngine;

public class SoundAudioSource : MonoBehaviour
{
	private AudioSource audio;

	public bool Music;

	public bool playOnAwake;

	public float maxVolume = 1f;

	private void Start()
	{
		audio = base.gameObject.GetComponent<AudioSource>();
		UpdateAudio();
		if (Music)
		{
			Global.ChangeMusicVolume += UpdateMusic;
		}
		else
		{
			Global.ChangeSoundVolume += UpdateSound;
		}
		if (Music)
		{
			audio.Play();
		}
		if (playOnAwake)
		{
			audio.Play();
		}
	}

	private void OnDestroy()
	{
		// Removing a handler that was never added does nothing, so both events can be unsubscribed
		// whichever kind this source is.
		Global.ChangeMusicVolume -= UpdateMusic;
		Global.ChangeSoundVolume -= UpdateSound;
	}

	private void UpdateAudio()
	{
		if (Music)
		{
			if (Global.MusicVolume)
			{
				audio.volume = maxVolume;
			}
			else
			{
				audio.volume = 0f;
			}
		}
		else if (Global.SoundVolume)
		{
			audio.volume = maxVolume * 0.5f;
		}
		else
		{
			audio.volume = 0f;
		}
	}

	private void UpdateMusic()
	{
		if (audio != null)
		{
			if (Global.MusicVolume)
			{
				audio.volume = maxVolume;
			}
			else
			{
				audio.volume = 0f;
			}
		}
	}

	private void UpdateSound()
	{
		if (audio != null)
		{
			if (Global.SoundVolume)
			{
				audio.volume = maxVolume * 0.5f;
			}
			else
			{
				audio.volume = 0f;
			}
		}
	}
}
