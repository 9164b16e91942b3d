/*
 * Offers ten medkits for 24 gold: a click checks the GoldCoins balance and either opens a gold
 * purchase popup wired to MedkitXBuy or shows a "Not enough Gold." message.
 */
using UnityEngine;

public class Buy10Medkit : MonoBehaviour, IClickable {
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 24)
        {
            popupController.ShowBuyItemGoldPopup(24, MedkitXBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.");
        }
        return 0;
    }
    void MedkitXBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 24);
        Global.Medkit += 10;
        buyItemHUDController.UpdateAmount();
    }
}
