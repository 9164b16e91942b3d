/*
 * On click, opens the shop and eases this object to (0, -790, 0) over 0.6 seconds.
 */
using UnityEngine;

public class ShopFirstPurchaseBonus : MonoBehaviour, IClickable {
    public ShopController shopController;
    public float Clicked() {
        shopController.Show();
        // Without an "islocal" key, iTween treats this position as world space.
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0f, -790f, 0f), "time", 0.6f, "easetype", iTween.EaseType.easeOutCubic));
        return 0f;
    }
}
