/*
 * Top bar that shows the two currency balances from Unibiller and the player level. Each text
 * field is optional, and UpdateStats skips any that are null; AchievementItem calls it again after
 * a reward is claimed.
 */
using UnityEngine;

public class UpperBarcontroller : MonoBehaviour {
	public TextMesh NormalCoins, GoldCoins, Lvl;
	// Use this for initialization
	void Start () {
		UpdateStats ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void UpdateStats()
	{
		if ( NormalCoins != null)
		{
			NormalCoins.text = Unibiller.GetCurrencyBalance( CurrencyEnum.NormalCoins.ToString()).ToString();
		}
				
		if ( GoldCoins != null)
		{
			GoldCoins.text = Unibiller.GetCurrencyBalance( CurrencyEnum.GoldCoins.ToString()).ToString();
		}

		if ( Lvl != null)
		{
			Lvl.text = Global.Lvl.ToString();
		}
	}
}
