using UnityEngine;

/// <summary>
/// One weighted crate reward of CrateController.
/// </summary>
[System.Serializable]
public class Supply
{
	public ItemEnum itemEnum;

	public int Amount;

	public float probability;

	public Sprite sprite;
}
