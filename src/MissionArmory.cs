using UnityEngine;

/// <summary>
/// Armory before a mission: the boost slots, armour repair and upgrade (the buttons allow them from
/// level 5), and the start of the mission through the loading scene.
/// A tap on a boost selects it; a double tap puts it in the first free unlocked slot, or takes it
/// out again. Slot 0 is always open, slot i opens at level 5*i.
/// </summary>
public class MissionArmory : MonoBehaviour, IPane
{
	public MenuController menuController;
	public GameObject LeftBook, RightBook;
	public GameObject Fade;
	public AudioSource ShowHideSound;

	// One entry a boost, on its BoostButton.
	public ArmoryBoost[] Boosts;
	// The slot icons and the locks over them, as many as PlayerController reads (5).
	public SpriteRenderer[] Slots;
	public GameObject[] SlotLocks;
	public SpriteRenderer SelectedBoost;

	public TextMesh Armor, ArmorLv, RepairCost, UpgradeCost;
	// Silver per armour point repaired; an upgrade costs UpgradePrice per current level and adds
	// ArmorStep to ArmorMAX.
	public int RepairPrice = 10;
	public int UpgradePrice = 1000;
	public int ArmorStep = 20;
	public int ArmorLvMAX = 5;

	private BoostEnum selected = BoostEnum.None;

	public ArmoryBoost GetBoost(BoostEnum boost)
	{
		foreach(ArmoryBoost b in Boosts)
		{
			if(b.Boost == boost)
				return b;
		}
		return null;
	}

	public void SetBoost(BoostEnum boost, Sprite texture)
	{
		selected = boost;
		SelectedBoost.sprite = texture;
	}

	public void BoostDoubleClick()
	{
		if(selected == BoostEnum.None)
			return;
		int free = -1;
		for(int i = Slots.Length - 1; i >= 0; i--)
		{
			BoostEnum b = BoostData.GetBoostEquiped(i);
			if(b == selected)
			{
				BoostData.SetBoostEquiped(BoostEnum.None, i);
				UpdateView();
				return;
			}
			if(b == BoostEnum.None && BoostData.GetBoostSlotUnlocked(i))
				free = i;
		}
		if(free >= 0 && Global.GetBoostAmount(selected) != 0)
			BoostData.SetBoostEquiped(selected, free);
		UpdateView();
	}

	public void ArmorRepair()
	{
		int cost = (Global.ArmorMAX - Global.Armor) * RepairPrice;
		if(cost > 0)
			Buy(cost, ArmorRepairConfirm, "Are you sure you want to repair?");
	}

	void ArmorRepairConfirm()
	{
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (Global.ArmorMAX - Global.Armor) * RepairPrice);
		Global.Armor = Global.ArmorMAX;
		UpdateView();
	}

	public void ArmorUpgrade()
	{
		if(Global.ArmorLv < ArmorLvMAX)
			Buy(Global.ArmorLv * UpgradePrice, ArmorUpgradeConfirm, "Are you sure you want to upgrade?");
	}

	void ArmorUpgradeConfirm()
	{
		Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), Global.ArmorLv * UpgradePrice);
		Global.ArmorLv++;
		Global.ArmorMAX += ArmorStep;
		UpdateView();
	}

	/// <summary>
	/// Starts the mission: the loading scene's LoadingGame loads the mission scene. PlayerController
	/// needs a gun, so with none equipped (or only a locked secondary) an info popup asks for one.
	/// </summary>
	public void StartMission()
	{
		if(GunData.GetPrimaryWeapon() == 0 && (GunData.GetSecondaryWeapon() == 0 || !GunData.SecondaryGunIsUnlocked()))
		{
			menuController.popupController.ShowInfoPopup("Equip a weapon first.");
			return;
		}
		if(MenuController.IsTutorial)
			MenuController.TutorialPage = 14;
		Global.BackAction = null;
		Application.LoadLevel("Loading");
	}

	private void Buy(int cost, System.Action confirm, string text)
	{
		PopupController popupController = menuController.popupController;
		if(Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= cost)
			popupController.ShowBuyItemNormalPopup(cost, confirm, null, text);
		else
			popupController.ShowBuyItemNoEnoughtNormalPopup(cost, popupController.GoToShop, null, "You don't have enough silver!");
	}

	/// <summary>
	/// Opens the slots the level allows and empties a slot whose boost is out of stock, since each
	/// mission takes one of a stocked boost.
	/// </summary>
	private void UpdateView()
	{
		for(int i = 0; i < Slots.Length; i++)
		{
			if(!BoostData.GetBoostSlotUnlocked(i) && Global.Lvl >= i * 5)
				BoostData.BoostSlotUnlock(i);
			BoostEnum b = BoostData.GetBoostEquiped(i);
			if(b != BoostEnum.None && (!BoostData.GetBoostSlotUnlocked(i) || Global.GetBoostAmount(b) == 0))
			{
				BoostData.SetBoostEquiped(BoostEnum.None, i);
				b = BoostEnum.None;
			}
			SlotLocks[i].SetActive(!BoostData.GetBoostSlotUnlocked(i));
			ArmoryBoost entry = GetBoost(b);
			Slots[i].sprite = entry != null ? entry.GetComponent<BoostButton>().texture : null;
		}
		foreach(ArmoryBoost b in Boosts)
			b.UpdateAmount();
		Armor.text = Global.Armor + "/" + Global.ArmorMAX;
		ArmorLv.text = "Lv. " + Global.ArmorLv;
		RepairCost.text = ((Global.ArmorMAX - Global.Armor) * RepairPrice).ToString();
		UpgradeCost.text = Global.ArmorLv < ArmorLvMAX ? (Global.ArmorLv * UpgradePrice).ToString() : "MAX";
		menuController.upperBarcontroller.UpdateStats();
	}

	public float Show()
	{
		ShowHideSound.Play();
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-280,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(0,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		Fade.SetActive(true);
		UpdateView();
		return 1;
	}

	public float Hide()
	{
		ShowHideSound.Play();
		iTween.MoveTo(LeftBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(-530,0,0),UIFloatingElement.UIFloatSide.Left,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		iTween.MoveTo(RightBook,iTween.Hash("position",UIFloatingElement.AdjustPosition(new Vector3(800,0,0),UIFloatingElement.UIFloatSide.Right,UIFloatingElement.UIFloatType.Relative),"time",1.0f));
		Fade.SetActive(false);
		return 1;
	}
}
