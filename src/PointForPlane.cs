using UnityEngine;

/// <summary>
/// Path markers are only positions, so their renderer is hidden at start.
/// </summary>
public class PointForPlane : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.renderer.enabled = false;
	}
}
