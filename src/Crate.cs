/*
 * Shootable supply crate that opens on a hit. It spawns a "+Reward" label with its sprite, grants
 * the reward, refreshes the buy-item HUD counts, plays an optional explosion and destroys itself.
 */
using UnityEngine;

public class Crate : MonoBehaviour,IShootingDown {
	public GameController gameController;

	public ItemEnum itemEnum;
	public int Reward;

	public Sprite sprite;

	public GameObject ExplodeFXPrefab;
	public GameObject RewardTextPrefab;

	/// <summary>
	/// dmg is ignored, so any single hit opens the crate.
	/// </summary>
	public void Shot(float dmg){
		GameObject rewardText = (GameObject)Instantiate (RewardTextPrefab);
		RewardText rt = rewardText.GetComponent<RewardText> ();
		rt.textMesh.text = "+" + Reward.ToString();
		rt.spriteRenderer.sprite = sprite;

		AddReward ();
		// Runs after AddReward so the HUD shows the new totals.
		gameController.buyItemHUDController.UpdateAmount ();

		// A null explosion prefab only skips the effect.
		if (ExplodeFXPrefab != null) {
			Instantiate (ExplodeFXPrefab, gameObject.transform.position, gameObject.transform.rotation);
		}
		DestroyObject (gameObject);
	}
	void AddReward(){
		// Cash and gold are credited to the Unibiller currency balances, grenades and medkits are
		// added to the Global counters, and the listed boosts go to Global.SetBoostAmount with
		// Reward as the amount. An item type not listed here grants nothing, though the label
		// still shows.
		switch(itemEnum){
		case ItemEnum.CASH:
			Unibiller.CreditBalance (CurrencyEnum.NormalCoins.ToString(),(decimal)Reward);
			break;
		case ItemEnum.GOLD:
			Unibiller.CreditBalance (CurrencyEnum.GoldCoins.ToString(),(decimal)Reward);
			break;
		case ItemEnum.GRANADE:
			Global.Grenade += Reward;
			break;
		case ItemEnum.MEDKIT:
			Global.Medkit += Reward;
			break;
		case ItemEnum.INFINITE_BULLETS:
			Global.SetBoostAmount (BoostEnum.INFINITE_BULLETS, Reward);
			break;
		case ItemEnum.NO_RELOAD:
			Global.SetBoostAmount (BoostEnum.NO_RELOAD, Reward);
			break;
		case ItemEnum.ARMOR_PIERCING_BULLET:
			Global.SetBoostAmount (BoostEnum.ARMOR_PIERCING_BULLET, Reward);
			break;	
		case ItemEnum.POWER_UP:
			Global.SetBoostAmount (BoostEnum.POWER_UP, Reward);
			break;
		case ItemEnum.FIRE_RATE_UP:
			Global.SetBoostAmount (BoostEnum.FIRE_RATE_UP, Reward);
			break;
		case ItemEnum.DOUBLE_CASH:
			Global.SetBoostAmount (BoostEnum.DOUBLE_CASH, Reward);
			break;
		case ItemEnum.DOUBLE_EXPERIENCE:
			Global.SetBoostAmount (BoostEnum.DOUBLE_EXPERIENCE, Reward);
			break;
		case ItemEnum.DOUBLE_FATAL:
			Global.SetBoostAmount (BoostEnum.DOUBLE_FATAL, Reward);
			break;	
		}
	}
}
