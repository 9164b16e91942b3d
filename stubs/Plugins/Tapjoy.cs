// Stands in for the Tapjoy plug-in (offer wall) and its sample component that the game edited to
// hold the MenuController. No service is reached: the offer wall is not available.
using UnityEngine;

public static class TapjoyPlugin
{
	/// <summary>Opens nothing: the offer wall is not available.</summary>
	public static void ShowOffers() { }
}

public class TapjoySample : MonoBehaviour
{
	public MenuController menuController;
}
