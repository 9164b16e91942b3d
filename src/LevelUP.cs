/*
 * Level-up panel, plus the serializable per-level reward record Levels. ChcekIt runs the pending
 * ChcekItButton callback, clears it so a later click cannot run it again, and hides the panel.
 * Close hides the panel without running the callback.
 */
using UnityEngine;

public class LevelUP : MonoBehaviour {

	public TextMesh SilverReward, GoldReward;
	public GameObject BoostRewardObj;
	public TextMesh BoostAmount;
	public SpriteRenderer BoostSptiteplaceHolder;
	public GameObject UnlockItems;
	public GameObject FirstUnlockItems;
	public GameObject SecondUnlockItems;
	public SpriteRenderer FirstItemUnlockedSprite;
    public SpriteRenderer SecondItemUnlockedSprite;

	public System.Action ChcekItButton;

    public void ChcekIt()
    {
        if (ChcekItButton != null)
        {
            ChcekItButton();
            ChcekItButton = null;
        }
        this.gameObject.SetActive(false);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}

[System.Serializable]
public class Levels
{
    /// <summary>
    /// The field initializers give new entries 2 gold and 500 silver until they are edited.
    /// </summary>
    public int        Gold = 2;
    public int        Silver = 500;
	public Sprite	  BoostSprite;
	public BoostEnum  boostEnum;
	public int        BoostAmount;
	public Sprite     FirstSprite;
	public Sprite     SecondSprite;
}
