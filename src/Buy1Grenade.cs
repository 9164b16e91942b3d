/*
 * Offers one grenade for 4 gold: a click checks the GoldCoins balance and either opens a gold
 * purchase popup wired to GrenadeIBuy or shows a "Not enough Gold." message.
 */
using UnityEngine;

public class Buy1Grenade : MonoBehaviour, IClickable {
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 4)
        {
            popupController.ShowBuyItemGoldPopup(4, GrenadeIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.");
        }
        return 0;
    }
    void GrenadeIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 4);
        Global.Grenade++;
        buyItemHUDController.UpdateAmount();
    }
}
