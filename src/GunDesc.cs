using UnityEngine;

/// <summary>
/// Description panel of the focused gun in the weapon pane: its picture, name and upgrade stars.
/// </summary>
public class GunDesc : MonoBehaviour
{
	public SpriteRenderer GunPlaceHolder;
	public TextMesh Name;
	/// <summary>
	/// One star per upgrade level: star i shows while the gun has more than i upgrade levels, full
	/// once that level is bought and dimmed before.
	/// </summary>
	public GameObject[] Stars;

	public void UpdateDesc(int id, Sprite sprite)
	{
		GunPlaceHolder.sprite = sprite;
		Name.text = GunData.GetGunName(id);
	}

	public void UpdateStars(int id)
	{
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(i < GunData.GetGunUpgradeCount(id));
			Stars[i].renderer.material.color = i < GunData.GetGunUpgradeLv(id) ? new Color(1.0f, 1.0f, 1.0f, 1.0f) : new Color(1.0f, 1.0f, 1.0f, 0.3f);
		}
	}
}
