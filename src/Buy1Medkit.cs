/*
 * Offers one medkit for 3 gold: a click checks the GoldCoins balance and either opens a gold
 * purchase popup wired to MedkitIBuy or shows a "Not enough Gold." message.
 */
using UnityEngine;

public class Buy1Medkit : MonoBehaviour, IClickable {
    public BuyItemHUDController buyItemHUDController;
    public PopupController popupController;

    public float Clicked()
    {
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 3)
        {
            popupController.ShowBuyItemGoldPopup(3, MedkitIBuy, null);
        }
        else
        {
            popupController.ShowInfoPopup("Not enough Gold.");
        }
        return 0;
    }
    void MedkitIBuy()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 3);
        Global.Medkit++;
        buyItemHUDController.UpdateAmount();
    }
}
