using UnityEngine;

/// <summary>
/// The mission HUD: the texts and bars PlayerController fills, the mode icons, bonus banner and
/// panels GameController switches, and the actions of the HUD buttons.
/// </summary>
public class GUIController : MonoBehaviour
{
	public GameController gamecontroller;
	public TextMesh HP;
	public GameObject HPBar;
	public TextMesh Armor;
	public GameObject ArmorBar;
	public TextMesh Ammo;
	public TextMesh AmmoInfi;
	public GameObject InfiniAmmo;
	public GameObject skull;
	public GameObject time;
	public GameObject Bonus;
	public TextMesh BonusText;
	public GameObject InGameShop;
	public GameObject PauseButton;
	public GameObject GameInterface;
	public ViewFinder viewFinder;
	/// <summary>
	/// The skip-overheat button (SkipOverheat), shown by GunController while the gun in hand is full.
	/// </summary>
	public GameObject OverHeat;
	/// <summary>
	/// Blood overlays on the left and right of the screen, each shown for BloodTime after a hit.
	/// </summary>
	public GameObject BloodL;
	public GameObject BloodR;
	public float BloodTime = 0.5f;

	public void BuyAmmo()
	{
		gamecontroller.BuyAmmo();
	}

	public void Reload()
	{
		gamecontroller.Reload();
	}

	public void ChangeGun()
	{
		gamecontroller.playercontroller.GunSwipe();
	}

	public void BloodEffectL()
	{
		BloodL.SetActive(true);
		CancelInvoke("BloodOffL");
		Invoke("BloodOffL", BloodTime);
	}

	public void BloodEffectR()
	{
		BloodR.SetActive(true);
		CancelInvoke("BloodOffR");
		Invoke("BloodOffR", BloodTime);
	}

	void BloodOffL()
	{
		BloodL.SetActive(false);
	}

	void BloodOffR()
	{
		BloodR.SetActive(false);
	}
}
