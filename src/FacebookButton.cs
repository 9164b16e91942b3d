/*
 * Share button that fills in FacebookUnity's name, description and caption, then posts to
 * Facebook. The text covers a finished mission or a killed boss, or is generic when there is no
 * game controller. Post opens the share dialog only when a session is valid and
 * SharePopup.canShare is true. Otherwise it requests publish permissions and runs itself again on
 * the session-opened event. Both success callbacks invoke SharePopup.OnShareComplete.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookButton : MonoBehaviour,IClickable {
	public GameController gameController;
	/// <summary>
	/// Logs the result through Prime31 and silently ignores errors.
	/// </summary>
	private void completionHandler( string error, object result )
	{
		if( error != null )
		{
			return;
		}
		
		Prime31.Utils.logObject( result );
	}
	
	public float Clicked(){
		// Without a game controller there is no headshot count, so the generic message is used.
		if(gameController != null){
			if(MissionData.GameModeToRun != GameModeEnum.KillBoss){
				FacebookUnity.Name = "Oh Yeah! Mission "+ MissionData.MissionToRun.ToString() + " Finished!";
				FacebookUnity.Description = "Zombies Killed. Total Headshots: " + gameController.Headshots.ToString() + ". Try to beat me here! zombiegame.example";
				FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
			}else{
				FacebookUnity.Name = "At last! Boss " + MissionData.MissionToRun.ToString() + " Killed!";
				FacebookUnity.Description = "Zombies Killed. Total Headshots: " + gameController.Headshots.ToString() + ". Try to beat me here! zombiegame.example";
				FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
			}
		}else{
			FacebookUnity.Name = "Time for Relax!";
			FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here! zombiegame.example";
			FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
		}
		Post();
		return 0;
	}
	public void Post(){
		if (FacebookAndroid.isSessionValid()) {
			// Removed so that a later session opening does not post a second time.
			FacebookManager.sessionOpenedEvent -= Post;
			// Each handler is taken off before it is added, so repeated posts keep one of each.
			FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededE;
			FacebookManager.shareDialogSucceededEvent += shareDialogSucceededE;
			FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedWithUrl;
			FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedWithUrl;
			if (SharePopup.canShare) {
				Dictionary<string, object> properties = new Dictionary<string, object>();
				properties.Add("link", "zombiegame.example");
				properties.Add("name", FacebookUnity.Name);
				properties.Add("picture", "http://zombiegame.example/icon.png");
				properties.Add("caption", FacebookUnity.Caption);
				properties.Add("description", FacebookUnity.Description);
				FacebookAndroid.showFacebookShareDialog(properties);
				// Set only when the dialog is actually shown.
				FacebookUnity.FromGame = true;
			}
		} else {
			FacebookAndroid.loginWithPublishPermissions (new string[1]{"publish_actions"});
			// Removing Post before adding it keeps a single subscription across repeated taps;
			// Post removes it again once the session is valid.
			FacebookManager.sessionOpenedEvent -= Post;
			FacebookManager.sessionOpenedEvent += Post;
		}
	}
	
	public void dialogCompletedWithUrl( string url ){
		// Only a URL containing "post" counts as a completed share.
		if(url.Contains("post"))
		{
			if(SharePopup.OnShareComplete != null)
				SharePopup.OnShareComplete();
			
			
		}
	}
	private void shareDialogSucceededE( Dictionary<string,object> dict )
	{
		if(SharePopup.OnShareComplete != null)
			SharePopup.OnShareComplete();
		
		// Unsubscribes after one success; Post adds it again on the next share.
		FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededE;
	}
}
