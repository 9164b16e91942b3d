/*
 * On click, restores normal time scale and deactivates the shop object.
 */
using UnityEngine;

public class CloseShop : MonoBehaviour, IClickable {
    public GameObject Shop;

    public float Clicked()
    {
        Time.timeScale = 1;
        Shop.SetActive(false);
        return 0;
    }
}
