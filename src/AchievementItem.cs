/*
 * One row of an achievement list. AchievementsSwipe.Init creates it, sets ID and the references,
 * then calls Init. Init fills the texts from AchievementData, and AchievementItemUpdate shows
 * exactly one of the progress percent, the claim button or the check mark. RewardAction claims the
 * reward, credits the balance, and refreshes the tab and profile markers. Mouse events are
 * forwarded to the owning list so that drags on a row scroll it.
 */
using UnityEngine;

public class AchievementItem : MonoBehaviour {
	public AchievementsController achievementsController;
	public AchievementsSwipe achievementsSwipe;
    public UpperBarcontroller upperBarcontroller;

	public int ID;
	public int RewardAmount;
	public CurrencyEnum currencyEnum;

	public TextMesh AchievementName, AchievementDesc, Reward;
	public GameObject NormalCoinsIco, GoldCoinIco, RewardButton,RewardCheck;
	public TextMesh RewardProgress;
	public SpriteRenderer PlaceHolder;

	float time;

	public void Init()
	{
		AchievementName.text = AchievementData.GetAchievementName(ID);
		// The count appears in the description only above 1. A quantity of 50 gives require, 50,
		// aim, while a quantity of 1 leaves the number out.
		if (int.Parse(AchievementData.GetAchievementQUANTITY(ID)) > 1)
		{
			AchievementDesc.text = AchievementData.GetAchievementRequire(ID) + " " + AchievementData.GetAchievementQUANTITY(ID) + " " + AchievementData.GetAchievementAIM(ID); 
		}
		else
		{
			AchievementDesc.text = AchievementData.GetAchievementRequire(ID) + " " + AchievementData.GetAchievementAIM(ID); 
		}

		
		Reward.text = AchievementData.GetAchievementREWARD(ID).ToString(); RewardAmount = AchievementData.GetAchievementREWARD(ID);
		currencyEnum = AchievementData.GetAchievementCurrencyEnum(ID);

		// Only the other currency's icon is switched off; this currency's icon keeps its prefab
		// state.
		switch (currencyEnum)
		{
				case CurrencyEnum.NormalCoins:
					GoldCoinIco.SetActive(false);
					break;
			case CurrencyEnum.GoldCoins:
				NormalCoinsIco.SetActive(false);
					break;
		}

		AchievementItemUpdate();
	}

	void AchievementItemUpdate()
	{
		// All three elements are hidden first, so only the branch below turns one of them back on.
		RewardButton.SetActive(false);
		RewardCheck.SetActive(false);
		RewardProgress.gameObject.SetActive(false);

		if (AchievementData.GetAchievementCompleteProgress(ID) == 100)
		{
			if (AchievementData.AchievementRewardTaken(ID) == true)
			{
				RewardCheck.SetActive(true);
				
			}			
			else
			{
				RewardButton.SetActive(true);
			}

		}
		else
		{
			RewardProgress.gameObject.SetActive(true);
			RewardProgress.text = AchievementData.GetAchievementCompleteProgress(ID).ToString() + "%";
		}

	}


	public void RewardAction()
	{
		// The taken flag is saved before the balance is credited. The refresh below then shows the
		// check instead of the button.
		AchievementData.AchievementTakeReward(ID);
		// The currency is passed by its enum name, which is the same key UpperBarcontroller reads
		// back.
		Unibiller.CreditBalance(currencyEnum.ToString(), RewardAmount);
		upperBarcontroller.UpdateStats();
		AchievementItemUpdate();
		// Refreshes the new-marker flag for this list's category and scrolls to the next claimable
		// row, if one is left.
		switch (achievementsSwipe.achievementsEnum)
		{
			case AchievementsEnum.BOOSTS:
				BoostNewIco.NewIcoBool = AchievementData.AnyAchievementToTake(AchievementsEnum.BOOSTS);

                if (AchievementData.AnyAchievementToTake(AchievementsEnum.BOOSTS) == true)
                {
					achievementsSwipe.GoToFocus(AchievementData.GetAchievementORDER(AchievementData.AnyAchievementToTakeNum(AchievementsEnum.BOOSTS)));
                }

				break;
			case AchievementsEnum.KILLS:
				KillsNewIco.NewIcoBool = AchievementData.AnyAchievementToTake(AchievementsEnum.KILLS);

                if (AchievementData.AnyAchievementToTake(AchievementsEnum.KILLS) == true)
                {
					achievementsSwipe.GoToFocus(AchievementData.GetAchievementORDER(AchievementData.AnyAchievementToTakeNum(AchievementsEnum.KILLS)));
                }

				break;
			case AchievementsEnum.WEAPONS:
				WeaponsNewIco.NewIcoBool = AchievementData.AnyAchievementToTake(AchievementsEnum.WEAPONS);

                if (AchievementData.AnyAchievementToTake(AchievementsEnum.WEAPONS) == true)
                {
					achievementsSwipe.GoToFocus(AchievementData.GetAchievementORDER(AchievementData.AnyAchievementToTakeNum(AchievementsEnum.WEAPONS)));
                }

				break;	
		}


		// The profile marker stays on while any category still has a claimable reward.
		ProfilButton.ShowNewIco = AchievementData.AnyAchievementToTake();

	}

	void OnMouseDown()
	{
		achievementsSwipe.OnTouchDown1();
	}
	
	void OnMouseDrag()
	{
		achievementsSwipe.OnTouchDrag1();
	}
	
	void OnMouseUp()
	{
		achievementsSwipe.OnTouchUp1();
	}
}
