using UnityEngine;

/// <summary>
/// Stats panel of the focused mercenary (the class name keeps the spelling its caller uses).
/// </summary>
public class MecenaryDesc : MonoBehaviour
{
	public TextMesh Name;
	public TextMesh Desc;
	public TextMesh Proficiency;
	public TextMesh Headshots;
	public TextMesh Survive;
	public TextMesh Damage;
	public TextMesh FireRate;
	/// <summary>
	/// One star per upgrade level; star i shows while the upgrade level is above i.
	/// </summary>
	public GameObject[] Stars;

	public void SetStats(Mercenary mercenary)
	{
		Name.text = mercenary.Name;
		Desc.text = mercenary.Desc;
		Proficiency.text = mercenary.proficiency.ToString();
		Headshots.text = mercenary.headshots.ToString();
		Survive.text = mercenary.survive.ToString();
		Damage.text = mercenary.damage.ToString();
		FireRate.text = mercenary.frate.ToString();
		for (int i = 0; i < Stars.Length; i++)
		{
			Stars[i].SetActive(i < mercenary.Upgrade);
		}
	}
}
