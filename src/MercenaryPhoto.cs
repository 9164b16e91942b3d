using UnityEngine;

/// <summary>
/// One portrait in the mercenary pane; a tap focuses its mercenary. MercenaryController dims the
/// portraits that are not focused and hides the lock once the mercenary is bought.
/// </summary>
public class MercenaryPhoto : MonoBehaviour, IClickable
{
	public MercenaryController mercenaryController;
	public MercenaryEnum mercenary;
	public GameObject Lock;
	public GameObject MercenaryPlaceHolder;

	public float Clicked()
	{
		mercenaryController.SetFocus(mercenary);
		return 0;
	}
}
