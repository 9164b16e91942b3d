/*
 * Grenade button whose Clicked1 throws a grenade when play is running, the grenade hint flag is
 * set and the one-second cooldown has passed. With no grenades left, outside the tutorial, it
 * opens the buy-item HUD and freezes time. The "xN" label is refreshed on throws and on every
 * Unibiller purchase, and the icon pulses while the count is zero.
 */
using UnityEngine;

public class GrenadeButton : MonoBehaviour,IClickable {
	public GameController gameController;
	public TextMesh Amount;
	public GameObject GranadeIco;
	public BuyItemHUDController buyItemHUDController;
	public GameObject GrenadePlaceHolder;
	public GameObject GrenadeFXPrefab;
	public AudioSource Audio;
	public AudioSource[] CharacterSounds;
	/// <summary>
	/// Cooldown in seconds; Update counts it down and each throw sets it to 1.
	/// </summary>
	float time;
	void Start(){
		Unibiller.onPurchaseComplete += UpdateGrenade;
		PulseIn ();
		Amount.text = "x" + Global.Grenade;
	}
	void Update(){
		time -= Time.deltaTime;
	}
	void OnDestroy(){
		// Unsubscribes so the purchase event stops calling into a destroyed button.
		Unibiller.onPurchaseComplete -= UpdateGrenade;
	}
	/// <summary>
	/// Ensures NextTutorialPage is scheduled only once.
	/// </summary>
	bool sensitivetut; 
	void NextTutorialPage(){
		// Freezes play and moves the tutorial to page 19, 1.5 s after the first tutorial tap.
		Time.timeScale = 0;
		MenuController.TutorialPage = 19;
	}
	public float Clicked1(){
		if (time < 0 && gameController.wavemanager.gameObject.activeSelf) {
			if(MenuController.IsTutorial && PlayerPrefs.GetInt("GrenadeHint", 0) == 1){
				// Unfreezes time in the tutorial so the throw check below, which needs timeScale
				// above 0, can pass.
				Time.timeScale = 1;
				if(!sensitivetut){
					sensitivetut = true;
					this.Invoke("NextTutorialPage",1.5f);
				}
			}
			// While GrenadeHint is 0, no grenade is thrown and the shop does not open.
			if (PlayerPrefs.GetInt ("GrenadeHint", 0) != 0 && Time.timeScale > 0) {
				if (Global.Grenade > 0) {
					time = 1;
					gameController.hintsController.GrenadeHintHide ();
					gameController.playercontroller.Grenade ();
					Audio.Play();
					PlayCharacterSound();
					Instantiate (GrenadeFXPrefab, GrenadePlaceHolder.transform.position, GrenadePlaceHolder.transform.rotation);
					Amount.text = "x" + Global.Grenade;
					PulseIn ();
				} else {
					if(!MenuController.IsTutorial){
						buyItemHUDController.gameObject.SetActive (true);
						buyItemHUDController.UpdateAmount ();
						Time.timeScale = 0;
					}
				}
			}
		}
		return 0;
	}
	/// <summary>
	/// Does nothing; the throw logic is in Clicked1.
	/// </summary>
	public float Clicked(){
		return 0;
	}
	public void UpdateGrenade(PurchasableItem item) {
		// Skips the update when the label reference is missing.
		if(Amount != null){
			Amount.text =  "x" + Global.Grenade;
		}
	}
	public void UpdateGrenadeAmount() {
		
		Amount.text =  "x" + Global.Grenade;
	}

	public void PulseIn(){
		if(Global.Grenade == 0){
			iTween.ScaleTo(GranadeIco, iTween.Hash("scale", Vector3.one*1.3f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));
		}
		// The icon grows only while the count is zero, but this Invoke keeps the PulseIn/PulseOut
		// cycle alternating every 0.5 s either way.
		Invoke ("PulseOut", 0.5f);
		
	}
	public void PulseOut(){
		iTween.ScaleTo(GranadeIco, iTween.Hash("scale", Vector3.one, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));
		Invoke ("PulseIn", 0.5f);
	}
	public void PlayCharacterSound(){
		if (CharacterSounds != null && CharacterSounds.Length > 0) {
			int soundType = Random.Range (0, CharacterSounds.Length);
			CharacterSounds [soundType].Play ();
		}
	}
}
