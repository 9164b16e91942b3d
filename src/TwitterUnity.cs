/*
 * On click, builds a post from the current mission result, or a general text when no
 * gameController is set. It stores the post in PlayerPrefs as Message and posts it through the
 * Twitter Android plugin while SharePopup.canShare holds. If the user is not logged in,
 * PostTwitter waits as the login handler and runs again after login. The finished request then
 * calls SharePopup.OnShareComplete, which pays out the share reward.
 */
using UnityEngine;

public class TwitterUnity : MonoBehaviour,IClickable {
	
	public static System.Action Post=null;
	
	public static System.Action Posted=null;
	public string msg=string.Empty;
	
	public GameController gameController=null;
	
	public static string Message
	{
		get
		{
			return PlayerPrefs.GetString("Message",string.Empty);
			
		}
		set
		{
			PlayerPrefs.SetString("Message",value);
			PlayerPrefs.Save();
		}		
	}
	
	public static void PostMessage(string msg)
	{	
		if (Post != null)
		{
			Post();
		}
	}
	
	public float Clicked ()
	{
		if(gameController!=null)
		{
				if(MissionData.GameModeToRun!=GameModeEnum.KillBoss)
			{
				FacebookUnity.Name = "Oh Yeah! Mission "+ 
					MissionData.MissionToRun.ToString() + 
					" Finished!";	
				FacebookUnity.Description="Zombies Killed. Total Headshots: "+gameController.Headshots+". Try to beat me here! link.example/play";
				
			}
			else 
			{			
				FacebookUnity.Name = "At last! Boss " + 
					MissionData.MissionToRun.ToString() + 
					" Killed!";									
				FacebookUnity.Description="Zombies Killed. Total Headshots: "+gameController.Headshots+". Try to beat me here! link.example/play";
				
			}
			
		}
		else
		{
			FacebookUnity.Name = "Time for Relax!";												
				FacebookUnity.Description="I'm playing an awsome game full of World War II ZOMBIES. You can check it out here! link.example/play";
				
		}
		FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
	
		
		
		// The text is read back from PlayerPrefs through Message when it is posted, so it outlasts
		// this call.
		Message = FacebookUnity.Name + " " + FacebookUnity.Description + " #zombiecall";	
			
		PostTwitter(string.Empty);
		return 0.0f;
	}
	
	private void PostTwitter(string screenname) {
		
		if(SharePopup.canShare)
		{
			if (TwitterAndroid.isLoggedIn()) {
				// PostTwitter also serves as the login-success handler, receiving the screen name;
				// removing it here keeps a later login from posting again.
				TwitterManager.loginSucceededEvent -= PostTwitter;
				TwitterManager.requestDidFinishEvent += tweetSheetCompletedE;
				TwitterAndroid.postStatusUpdate(Message);
			} else {
				TwitterManager.loginSucceededEvent -= PostTwitter;
				// Removing before adding keeps a single subscription when the button is clicked
				// again before login finishes.
				TwitterManager.loginSucceededEvent += PostTwitter;
				TwitterAndroid.showLoginDialog(false);
			}
		}
	}
	
	private void tweetSheetCompletedE(object result) {
		// Unsubscribes first, so the next request does not run the reward handler again.
		TwitterManager.requestDidFinishEvent -= tweetSheetCompletedE;
		if (SharePopup.OnShareComplete != null)
		{
			SharePopup.OnShareComplete();
		}
		
	}
}
