/*
 * Keeps the boost loadout in PlayerPrefs: the equipped BoostEnum for each slot under Boost plus
 * the slot number, and slot unlocks under BoostSlotUnlock plus the id, with each write saved at
 * once.
 */
using UnityEngine;

public class BoostData : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public static void SetBoostEquiped(BoostEnum boostenum, int boostslot)
	{
		PlayerPrefs.SetInt("Boost" + boostslot.ToString(), (int)boostenum);
		PlayerPrefs.Save();
	}

	public static BoostEnum GetBoostEquiped(int boostslot)
	{
		// A slot that was never set reads as 0 cast to BoostEnum.
		BoostEnum result = (BoostEnum)PlayerPrefs.GetInt("Boost" + boostslot.ToString(), 0);
		return result;
	}

	public static bool GetBoostSlotUnlocked(int id)
	{
		// Slot 0 counts as unlocked without any stored flag.
		if (id == 0)
		{
			return true;
		}
		return PlayerPrefs.GetInt("BoostSlotUnlock" + id.ToString(), 0) == 1;
	}

	public static void BoostSlotUnlock(int id)
	{
		PlayerPrefs.SetInt("BoostSlotUnlock" + id.ToString(), 1);
		PlayerPrefs.Save();
	}
}
