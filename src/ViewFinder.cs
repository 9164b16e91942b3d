using UnityEngine;

/// <summary>
/// The normal crosshair (GUIController.viewFinder). Shot(aim) puts each part at aim times its
/// resting offset from the centre, so the crosshair spreads while PlayerController.Aim is above 1
/// and closes as it falls back.
/// </summary>
public class ViewFinder : MonoBehaviour
{
	public Transform[] Parts;
	Vector3[] rest;

	public void Shot(float aim)
	{
		// The resting offsets are read at the first call, which can come before this object's Start.
		if (rest == null)
		{
			rest = new Vector3[Parts.Length];
			for (int i = 0; i < Parts.Length; i++)
				rest[i] = Parts[i].localPosition;
		}
		for (int i = 0; i < Parts.Length; i++)
			Parts[i].localPosition = rest[i] * aim;
	}
}
