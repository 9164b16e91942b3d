/*
 * Writes the grenade and medkit counts from Global as "x N" labels, then asks the grenade and
 * medkit buttons to refresh their own displays; the buy scripts call this after each purchase.
 */
using UnityEngine;

public class BuyItemHUDController : MonoBehaviour {
    public TextMesh GrenadeAmount;
    public TextMesh MedkitAmount;
    public GrenadeButton grenadeButton;
    public MedkitButton medkitButton;

    public void UpdateAmount()
    {
        GrenadeAmount.text = "x " + Global.Grenade.ToString();
        MedkitAmount.text = "x " + Global.Medkit.ToString();
        medkitButton.MedkitUpdateAmount();
        grenadeButton.UpdateGrenadeAmount();
    }
    
}
