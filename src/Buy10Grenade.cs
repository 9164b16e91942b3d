/*
 * Offers ten grenades for 33 gold: a click checks the GoldCoins balance and either opens a gold
 * purchase popup wired to GrenadeXBuy or shows a "Not enough Gold." message.
 */
using UnityEngine;

public class Buy10Grenade : MonoBehaviour, IClickable {
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 33)
        {
            popupController.ShowBuyItemGoldPopup(33, GrenadeXBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.");
        }
        return 0;
    }
    void GrenadeXBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 33);
        Global.Grenade += 10;
        buyItemHUDController.UpdateAmount();
    }
}
