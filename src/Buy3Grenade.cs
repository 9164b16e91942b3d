/*
 * Offers three grenades for 11 gold: a click checks the GoldCoins balance and either opens a gold
 * purchase popup wired to GrenadeIIIBuy or shows a "Not enough Gold." message.
 */
using UnityEngine;

public class Buy3Grenade : MonoBehaviour, IClickable {
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 11)
        {
            popupController.ShowBuyItemGoldPopup(11, GrenadeIIIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.");
        }
        return 0;
    }
    void GrenadeIIIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 11);
        Global.Grenade += 3;
        buyItemHUDController.UpdateAmount();
    }
}
