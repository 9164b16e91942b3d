using UnityEngine;

/// <summary>
/// The armory's entry for one boost, on the object of its BoostButton: shows the stock left.
/// </summary>
public class ArmoryBoost : MonoBehaviour
{
	public TextMesh Amount;

	public BoostEnum Boost
	{
		get { return GetComponent<BoostButton>().boostenum; }
	}

	/// <summary>
	/// The stock; -1 means infinite.
	/// </summary>
	public int GetCount()
	{
		return Global.GetBoostAmount(Boost);
	}

	public void UpdateAmount()
	{
		Amount.text = GetCount() < 0 ? "Infinite" : "x" + GetCount();
	}
}
