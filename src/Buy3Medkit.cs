/*
 * Offers three medkits for 8 gold: a click checks the GoldCoins balance and either opens a gold
 * purchase popup wired to MedkitIIIBuy or shows a "Not enough Gold." message.
 */
using UnityEngine;

public class Buy3Medkit : MonoBehaviour, IClickable {
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 8)
        {
            popupController.ShowBuyItemGoldPopup(8, MedkitIIIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.");
        }
        return 0;
    }
    void MedkitIIIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 8);
        Global.Medkit+=3;
        buyItemHUDController.UpdateAmount();
    }
}
