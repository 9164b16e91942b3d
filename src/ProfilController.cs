/*
 * Profile pane that slides two book halves in or out and shows either the stats page or the
 * achievements page. Show plays a sound, moves the books and fills the text fields and level bar
 * from Global. It then applies the current profilEnum, and SwitchEnum changes the page while the
 * pane is open. The New icon follows ProfilButton.ShowNewIco on Show and whenever ShowNewIcoAction
 * fires.
 */
using UnityEngine;

public class ProfilController : MonoBehaviour, IPane
{
	public MenuController menuController;

	public GameObject LeftBook,RightBook;
	public GameObject Profil,Achievements;

	public GameObject ProfilIco,AchievementsIco;
	public GameObject LvlBar;

	public TextMesh Lv,Exp,Missions,MissionsS,MissionsA,MissionsB,MissionsC,MissionsD,Kills,Headshots,CriticalHits;

	public GameObject Fade;
	public GameObject NewIco;
		
	public ProfilEnum profilEnum;
	
	public AudioSource ShowHideAudio;

	// Use this for initialization
	void Start () {		
		// Keeps the New icon in step with ProfilButton even while the pane is open.
		ProfilButton.ShowNewIcoAction+=delegate {
			NewIco.SetActive(ProfilButton.ShowNewIco);
		};
	}
	
	public void SwitchEnum(ProfilEnum profilenum){
		profilEnum = profilenum;
		EnumUpdate();
	}
	
	private void EnumUpdate(){
		
		// Resets ProfilIco to normal size and full alpha first. The chosen page's icon then grows
		// to 1.25 and the other fades to 0.5.
		iTween.ScaleTo(ProfilIco,iTween.Hash(
			"scale",Vector3.one,
			"time",1f
			));
		iTween.FadeTo(ProfilIco,iTween.Hash(
			"alpha",1f,
			"time",0.5f
			));
		
		// Both pages are hidden first, so exactly one stays active, or none for any other enum
		// value.
		Profil.SetActive(false);
		Achievements.SetActive(false);
		
		switch (profilEnum){
			case ProfilEnum.PROFIL:
				Profil.SetActive(true);
				
				iTween.ScaleTo(ProfilIco,iTween.Hash(
					"scale",Vector3.one*1.25f,
					"time",1f
					));
				iTween.FadeTo(ProfilIco,iTween.Hash(
					"alpha",1f,
					"time",0.5f
					));
				
				iTween.ScaleTo(AchievementsIco,iTween.Hash(
					"scale",Vector3.one,
					"time",1f
					));
				iTween.FadeTo(AchievementsIco,iTween.Hash(
					"alpha",0.5f,
					"time",0.5f
					));
				break;
			case ProfilEnum.ACHIEVEMENTS:
				Achievements.SetActive(true);
				
				iTween.ScaleTo(ProfilIco,iTween.Hash(
					"scale",Vector3.one,
					"time",1f
					));
				iTween.FadeTo(ProfilIco,iTween.Hash(
					"alpha",0.5f,
					"time",0.5f
					));
				
				iTween.ScaleTo(AchievementsIco,iTween.Hash(
					"scale",Vector3.one*1.25f,
					"time",1f
					));
				iTween.FadeTo(AchievementsIco,iTween.Hash(
					"alpha",1f,
					"time",0.5f
					));
				break;
		}
	}
	
	void UpdateStats(){
		Lv.text = "Lv. "+Global.Lvl;
		// Shows the experience gained in the current level out of that level's total: ExpForNextLv
		// minus what is still left (ExpToLvlUp - Exp).
		Exp.text = (Global.ExpForNextLv()-(Global.ExpToLvlUp-Global.Exp))+"/"+Global.ExpForNextLv();
		// Level 1 uses Exp directly as progress. The bar's x scale is the fill fraction, and its x
		// moves from -63 by 134 times that fraction; at half progress x is 4 and the scale is 0.5.
		if (Global.Lvl==1){
			LvlBar.transform.localPosition = new Vector3(-63+(Global.Exp*1f/Global.ExpForNextLv())*134f,6,-1);
			LvlBar.transform.localScale = new Vector3((Global.Exp*1f/Global.ExpForNextLv()),1,1);
		}
		else {
			LvlBar.transform.localPosition = new Vector3(-63+((Global.ExpForNextLv()-(Global.ExpToLvlUp-Global.Exp))*1f/Global.ExpForNextLv())*134f,6,-1);
			LvlBar.transform.localScale = new Vector3(((Global.ExpForNextLv()-(Global.ExpToLvlUp-Global.Exp))*1f/Global.ExpForNextLv()),1,1);
		}
		Missions.text = Global.MissionDone.ToString();
		MissionsS.text = Global.MissionSDone.ToString();
		MissionsA.text = Global.MissionADone.ToString();
		MissionsB.text = Global.MissionBDone.ToString();
		MissionsC.text = Global.MissionCDone.ToString();
		MissionsD.text = Global.MissionDDone.ToString();
		Kills.text = Global.ZombieKilledTotal.ToString();
		Headshots.text = Global.Headshots.ToString();
		CriticalHits.text = Global.CriticalHits.ToString();
	}
	
	#region IPane implementation
	public float Show (){
		ShowHideAudio.Play();
		iTween.MoveTo(LeftBook,iTween.Hash(
			"position",UIFloatingElement.AdjustPosition(new Vector3(-280,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),
			"time",1f
			));
		
		iTween.MoveTo(RightBook,iTween.Hash(
			"position",UIFloatingElement.AdjustPosition(new Vector3(0,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),
			"time",1f
			));
		
		Fade.SetActive(true);
		
		UpdateStats();
		EnumUpdate();
		
		NewIco.SetActive(ProfilButton.ShowNewIco);
		
		// Returns 0 even though the books take 1 s to slide.
		return 0f;
	}
	
	public float Hide (){
		ShowHideAudio.Play();
		// Moves the halves outward to -550 and 800, and the fade is then hidden.
		iTween.MoveTo(LeftBook,iTween.Hash(
			"position",UIFloatingElement.AdjustPosition(new Vector3(-550,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),
			"time",1f
			));
		iTween.MoveTo(RightBook,iTween.Hash(
			"position",UIFloatingElement.AdjustPosition(new Vector3(800,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),
			"time",1f
			));
		
		Fade.SetActive(false);
		
		return 0f;
	}
	#endregion
}
