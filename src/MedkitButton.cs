using UnityEngine;

/// <summary>
/// Medkit button. Clicked1 heals the player when play is running, a medkit is owned, the button is
/// not locked and HP differs from HPMAX. HealMerc heals the hired mercenary. With no medkits,
/// outside the tutorial, both open the buy-item HUD and freeze time. The "xN" label follows each
/// use and every Unibiller purchase, and the icon pulses while none remain.
/// </summary>
public class MedkitButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public TextMesh Amount;
	public GameObject MedkitIco;
	public BuyItemHUDController buyItemHUDController;
	public AudioSource Auido;
	public AudioSource[] CharacterSounds;
	/// <summary>
	/// Static, so it is shared by all instances; Start sets it to whether the tutorial is running.
	/// </summary>
	public static bool locked = false;
	void Start(){
		Unibiller.onPurchaseComplete += UpdateMedkit;
		locked = MenuController.IsTutorial;
		Amount.text = "x" + Global.Medkit.ToString();
		PulseIn ();
	}
	void OnDestroy(){
		Unibiller.onPurchaseComplete -= UpdateMedkit;
	}
	public void UpdateMedkit(PurchasableItem item) {
		if(Amount != null){
			Amount.text =  "x" + Global.Medkit.ToString();
		}
	}
	public float Clicked(){
		return 0;
	}
	public float Clicked1(){
		if (gameController.wavemanager.gameObject.activeSelf && Time.timeScale>0) {
			if (Global.Medkit > 0 && !locked) {
				// At full HP the tap does nothing, and MedKit is not called.
				if(gameController.playercontroller.HP != gameController.playercontroller.HPMAX){
					gameController.playercontroller.MedKit ();
					Auido.Play();
					gameController.hintsController.MedkitHintHide ();
					PlayCharacterSound();
					Amount.text = "x" + Global.Medkit.ToString ();
					PulseIn ();
				}
			} else {
				if(!MenuController.IsTutorial){
					buyItemHUDController.gameObject.SetActive (true);
					buyItemHUDController.UpdateAmount ();
					Time.timeScale = 0;
				}
			}
		}
		return 0;
	}
	/// <summary>
	/// Unlike Clicked1, it does not check the wave manager, time scale or lock, and it hides the
	/// heal-mercenary button afterwards.
	/// </summary>
	public float HealMerc(){
		if (Global.Medkit > 0) {
			Auido.Play();
			gameController.MercenaryHired.Heal ();
			gameController.HealMercenaryButton.SetActive(false);
			Amount.text = "x" + Global.Medkit.ToString ();
			PulseIn ();
		} else {
			if(!MenuController.IsTutorial){
				buyItemHUDController.gameObject.SetActive (true);
				buyItemHUDController.UpdateAmount ();
				Time.timeScale = 0;
			}
		}
		return 0;
	}
	public void MedkitUpdateAmount() {
		
		Amount.text =  "x" + Global.Medkit.ToString();
	}
	
	public void PulseIn(){
		if(Global.Medkit == 0){
			iTween.ScaleTo(MedkitIco, iTween.Hash("scale", Vector3.one*1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
		}
		// Keeps the PulseIn/PulseOut cycle alternating every 0.5 s even when the icon is not
		// growing.
		Invoke ("PulseOut", 0.5f);
	}
	
	public void PulseOut(){
		iTween.ScaleTo(MedkitIco, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
		Invoke ("PulseIn", 0.5f);
	}
	public void PlayCharacterSound(){
		if (CharacterSounds != null && CharacterSounds.Length > 0) {
			int soundType = Random.Range (0, CharacterSounds.Length);
			CharacterSounds [soundType].Play ();
		}
	}
}
