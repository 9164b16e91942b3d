/*
 * Shows a boost's icon in a menu by choosing one of eight sprites for the boost kind set on the
 * component.
 */
using UnityEngine;

public class BoostItemInMenu : MonoBehaviour
{
    public SpriteRenderer boost;
    public BoostEnum BoostEnum;
    public Sprite[] sprites;
    /// <summary>
    /// Call this after BoostEnum is set, since the icon is read only here. The sprites array must
    /// hold at least eight entries in the order of the cases below, for example DOUBLE_CASH uses
    /// index 5. Any enum value not listed leaves the current sprite unchanged.
    /// </summary>
    public void Init()
    {
        switch (BoostEnum)
        {
            case BoostEnum.INFINITE_BULLETS:
                boost.sprite = sprites[0];
                break;
            case BoostEnum.NO_RELOAD:
                boost.sprite = sprites[1];
                break;
            case BoostEnum.ARMOR_PIERCING_BULLET:
                boost.sprite = sprites[2];
                break;
            case BoostEnum.POWER_UP:
                boost.sprite = sprites[3];
                break;
            case BoostEnum.FIRE_RATE_UP:
                boost.sprite = sprites[4];
                break;
            case BoostEnum.DOUBLE_CASH:
                boost.sprite = sprites[5];
                break;
            case BoostEnum.DOUBLE_EXPERIENCE:
                boost.sprite = sprites[6];
                break;
            case BoostEnum.DOUBLE_FATAL:
                boost.sprite = sprites[7];
                break;
        }
    }
}
