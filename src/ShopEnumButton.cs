using UnityEngine;

public class ShopEnumButton : MonoBehaviour, IClickable
{
	public ShopController shopController;
	public ShopEnum shopEnum;

	/// <summary>
	/// The shop's tab icon: switches the shop to this button's tab; returns 0 as the click delay.
	/// </summary>
	public float Clicked()
	{
		shopController.SwitchMenu(shopEnum);
		return 0;
	}
}
