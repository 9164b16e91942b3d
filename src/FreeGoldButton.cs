/*
 * Clicking shows a Tapjoy offer wall when online, and a no-connection popup otherwise.
 */
using UnityEngine;

public class FreeGoldButton : MonoBehaviour,IClickable
{
    public PopupController popupController;
    public float Clicked()
    {
        if (Device.IsConnected())
        {
            popupController.ShowInfoPopup("To get your Gold rewards\n please restart game\n after you complete action.", ()=>
            {
                TapjoyPlugin.ShowOffers();
            });
        }
        else
        {
            popupController.ShowInfoPopup("No internet connection.", null);
        }
        // Returning 0 means Clicker sets no click lock.
        return 0;
    }

}
