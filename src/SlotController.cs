using UnityEngine;

/// <summary>
/// Slot pane: three drums, each spun once a day for a random silver prize. PlayerPrefs Drum1..Drum3
/// hold the day of the last spin as the date string MenuController compares for the slot badge.
/// </summary>
public class SlotController : MonoBehaviour, IPane
{
	public MenuController menuController;
	public GameObject Book;
	public GameObject Fade;
	// What each drum shows: "SPIN" while it can be spun, then its prize, or "DONE" on a later visit.
	public TextMesh[] Drums;
	public int[] Prizes = { 100, 250, 500, 1000 };
	public AudioSource ShowHideSound;

	// Called by the drums' Buttons.
	public void SpinDrum1() { Spin(1); }
	public void SpinDrum2() { Spin(2); }
	public void SpinDrum3() { Spin(3); }

	public static bool CanSpin(int drum)
	{
		return PlayerPrefs.GetString("Drum" + drum, string.Empty) != System.DateTime.Now.Date.ToString();
	}

	private void Spin(int drum)
	{
		if(!CanSpin(drum))
			return;
		int prize = Prizes[Random.Range(0, Prizes.Length)];
		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), prize);
		PlayerPrefs.SetString("Drum" + drum, System.DateTime.Now.Date.ToString());
		PlayerPrefs.Save();
		Drums[drum - 1].text = "+" + prize;
		menuController.upperBarcontroller.UpdateStats();
		SlotButton.ShowNewIco = CanSpin(1) || CanSpin(2) || CanSpin(3);
	}

	public float Show()
	{
		for(int i = 0; i < Drums.Length; i++)
			Drums[i].text = CanSpin(i + 1) ? "SPIN" : "DONE";
		Fade.SetActive(true);
		iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,0,0),"time",1.0f));
		ShowHideSound.Play();
		return 1;
	}

	public float Hide()
	{
		Fade.SetActive(false);
		iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,-845,0),"time",1.0f));
		ShowHideSound.Play();
		return 1;
	}
}
