using UnityEngine;
using System;


public class SharePopup : MonoBehaviour {

	public TextMesh GoldAmount,SilverAmount;
	
	public static int Gold;
	public static int Normal;
	public static bool canShare;
	public static Action OnShareComplete=null;
	/// <summary>
	/// Reads the reward amounts for the current mission each time the popup opens; boss missions use
	/// a separate table. Both amounts are shown, but only Normal is credited.
	/// </summary>
	void OnEnable () {
		
		FacebookUnity.Mission = MissionData.MissionToRun;
		
		if(MissionData.GameModeToRun == GameModeEnum.KillBoss)
		{
			Gold = BossMissionsData.GetMissionShareGold(MissionData.MissionToRun);
			Normal = BossMissionsData.GetMissionShareNormal(MissionData.MissionToRun);
		}
		else
		{
			Gold =MissionData.GetMissionShareGold(MissionData.MissionToRun);			
			Normal =MissionData.GetMissionShareNormal(MissionData.MissionToRun);
		}

		
		GoldAmount.text = Gold.ToString();
		SilverAmount.text = Normal.ToString();
		
			
		
		// Installs the handler the posts complete into, again on each opening, since Close drops it.
		// It credits Normal coins, blocks further shares, and removes itself, so a reward is paid
		// only once.
		OnShareComplete = delegate {
						
			Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),Normal);	
			canShare = false;
			// The popup may have been destroyed before the post finished, so the check avoids
			// touching it.
			if(this!=null) gameObject.SetActive(false);
			OnShareComplete=null;
			
		};
		
	}
	
	/// <summary>
	/// Dropping the handler means a post that finishes after closing pays no reward.
	/// </summary>
	public void Close()
	{
		OnShareComplete = null;
		Global.BackAction = null;
		gameObject.SetActive(false);
	}
	
}
