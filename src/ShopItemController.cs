using UnityEngine;

/// <summary>
/// Items tab of the shop: shows the grenade and medkit counts; refreshed whenever the tab is shown
/// and after each purchase.
/// </summary>
public class ShopItemController : MonoBehaviour
{
	public TextMesh GrenadeAmount;
	public TextMesh MedkitAmount;

	void OnEnable()
	{
		// OnEnable also runs when the component is added, before its texts are wired.
		if (GrenadeAmount != null)
		{
			UpdateAmount();
		}
	}

	public void UpdateAmount()
	{
		GrenadeAmount.text = "x " + Global.Grenade.ToString();
		MedkitAmount.text = "x " + Global.Medkit.ToString();
	}
}
