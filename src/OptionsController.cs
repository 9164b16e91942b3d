/*
 * Options pane that starts hidden and slides between two left-anchored positions. Show and Hide
 * each play a sound, tween over 0.5 seconds with cubic ease-out, and return that duration. The
 * switches just invert the Global flags.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour, IPane
{
	public AudioSource ShowHideSound;

	void Start()
	{
		Hide ();
	}

	public float Show()
	{
		ShowHideSound.Play ();
		// UIFloatingElement adjusts the x offset relative to the left side. Show moves to -330 and
		// Hide to -550.
		iTween.MoveTo(this.gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-330, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		return 0.5f;
	}
	public float Hide()
	{
		ShowHideSound.Play ();
		iTween.MoveTo(this.gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-550, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
		return 0.5f;
	}

	/// <summary>
	/// The music and sound switches of the pane (Button methodToCall); Global tells every
	/// SoundAudioSource.
	/// </summary>
	public void SwitchMusic()
	{
		Global.MusicVolume = !Global.MusicVolume;
	}
	public void SwitchSound()
	{
		Global.SoundVolume = !Global.SoundVolume;
	}
}
