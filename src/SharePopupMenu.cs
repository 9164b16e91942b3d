/*
 * In Start, installs a handler in SharePopup.OnShareComplete that credits a fixed 5000 normal
 * coins, refreshes the upper bar, closes this popup and reruns the daily task setup. That static
 * handler is shared, so a finished post runs whichever handler was set last; Close removes it.
 */
using UnityEngine;

public class SharePopupMenu : MonoBehaviour {
	
	public TextMesh GoldAmount,SilverAmount;
	public MenuController menuController;
	public DailyTaskContoller dailyTaskContoller;
	public static int Gold=0;
	public static int Normal;
	public static bool canShare;
	
	void Start () {
		SharePopup.OnShareComplete = delegate {
			Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(),5000);		
			menuController.upperBarcontroller.UpdateStats();
			SharePopup.OnShareComplete=null;
			Close();
			dailyTaskContoller.Init();
		};
	}
	
	public void Close()
	{
		SharePopup.OnShareComplete = null;
		Global.BackAction = null;
		gameObject.SetActive(false);
	}
}
