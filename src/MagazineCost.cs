/*
 * Every frame, rewrites a label with the cost of one magazine for the gun the player currently
 * holds, looked up in GunData by that gun's ID.
 */
using UnityEngine;

public class MagazineCost : MonoBehaviour {

    public GameController gameController;
    public TextMesh magazineCost;

    void Update()
    {
        // Only the Primary and Secondary cases write text; any other weapon value leaves the
        // previous label unchanged.
        switch (gameController.playercontroller.weaponenum)
        {
            case WeaponEnum.Primary:
                magazineCost.text = "1 magazine cost: " + GunData.GetGunAmmmoCost(gameController.playercontroller.PrimaryGun.ID);
                break;

            case WeaponEnum.Secondary:
                magazineCost.text = "1 magazine cost: " + GunData.GetGunAmmmoCost(gameController.playercontroller.SecondaryGun.ID);
                break;
        }
    }
}
