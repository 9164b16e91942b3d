/*
 * Shows a pulsing buy-ammo button while the equipped gun's total ammo is below its CS value, and
 * sells ammo for that gun with normal coins. Update chooses the primary gun when weaponenum is 0
 * and the secondary gun otherwise. BuyAmmoAction compares the coin balance with the gun's CsCost.
 * If there is enough, it plays a sound, spawns a cost label and passes the purchase to
 * guiController.BuyAmmo; if not, it opens the buy-silver HUD and freezes time.
 */
using UnityEngine;

public class BuyAmmo : MonoBehaviour,IClickable {
	
	public GUIController guiController;
	public GameObject PrefabAmmoCost;
	public GameObject ButtonBuyAmmo;
	/// <summary>
	/// True while the button is shown and pulsing, so Update toggles the button and the pulse only
	/// when the state changes, not every frame.
	/// </summary>
	bool pulse = false;
	
	public AudioSource BuyAmmoAudio;
	
	/// <summary>
	/// Taps do nothing here; the purchase runs through BuyAmmoAction.
	/// </summary>
	public float Clicked(){
		return 0;
	}
	public void BuyAmmoAction(){
		// Ignored while paused, while time is frozen, or while the infinite-bullets boost is on.
		if(Time.timeScale > 0 && !GameController.isPause && !guiController.gamecontroller.playercontroller.INFINITE_BULLETS){
			if((int)guiController.gamecontroller.playercontroller.weaponenum == 0){
				if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >=  (decimal)(guiController.gamecontroller.playercontroller.PrimaryGun.CsCost)) 
				{
					BuyAmmoAudio.Play();
					((GameObject)Instantiate(PrefabAmmoCost)).GetComponent<TextMesh>().text = "-" + GunData.GetGunAmmmoCost (guiController.gamecontroller.playercontroller.PrimaryGun.ID).ToString();
					guiController.BuyAmmo();
				}else{
					guiController.gamecontroller.buySilverHUDcontroller.gameObject.SetActive(true);
					// With time scale 0 the check above blocks further buys while the buy-silver
					// HUD is open.
					Time.timeScale = 0;
				}
			}else{
				if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())>= (decimal)(guiController.gamecontroller.playercontroller.SecondaryGun.CsCost)) 
				{
					BuyAmmoAudio.Play();
					((GameObject)Instantiate(PrefabAmmoCost)).GetComponent<TextMesh>().text = "-" + GunData.GetGunAmmmoCost (guiController.gamecontroller.playercontroller.SecondaryGun.ID).ToString();
					guiController.BuyAmmo();
				}else{
					guiController.gamecontroller.buySilverHUDcontroller.gameObject.SetActive(true);
					Time.timeScale = 0;
				}
			}
		}
	}
	void Update(){
		if((int)guiController.gamecontroller.playercontroller.weaponenum == 0){
			if(guiController.gamecontroller.playercontroller.PrimaryGun.AmmoTotal < guiController.gamecontroller.playercontroller.PrimaryGun.CS){
				if(!pulse){
					pulse = true;
					ButtonBuyAmmo.SetActive(true);
					StartPulse();
				}
			}else{
				if(pulse){
					ButtonBuyAmmo.SetActive(false);
					pulse = false;
					StopPulse();
				}
			}
		}else{
			if(guiController.gamecontroller.playercontroller.SecondaryGun.AmmoTotal < guiController.gamecontroller.playercontroller.SecondaryGun.CS){
				if(!pulse){
					ButtonBuyAmmo.SetActive(true);
					pulse = true;
					StartPulse();
				}
			}else{
				if(pulse){
					ButtonBuyAmmo.SetActive(false);
					pulse = false;
					StopPulse();
				}
			}
		}
	}

	public void StartPulse(){
		pulse = true;
		PulseIn ();
	}
	void PulseIn(){
		if (pulse) {
			// Grows to 1.05 over 0.4 s, then PulseOut shrinks it back and calls PulseIn again;
			// clearing pulse ends the loop after the current cycle.
			iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one*1.05f, "time", 0.4f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
		}	
	}
	void PulseOut(){
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.4f, "easetype", iTween.EaseType.easeOutCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
	}
	public void StopPulse(){
		pulse = false;
	}
}
