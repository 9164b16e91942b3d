/*
 * On click, sets the FacebookUnity title, caption and description. It then builds a matching share
 * dictionary with link, name, picture, caption and description, opens the Android share dialog
 * with it, and clears FromGame.
 */
using UnityEngine;
using System.Collections.Generic;

public class PostFacebookButton : MonoBehaviour,IClickable
{
	
	public float Clicked ()
	{
		
		FacebookUnity.Name = "Time for Relax!";
		FacebookUnity.Description = "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here!";
		FacebookUnity.Caption = "Zombie Call (Zensazo Entertainment)";
		Dictionary<string,object> someDictionary= new Dictionary<string, object>();
		someDictionary.Add("link","link.example/share");
		someDictionary.Add("name", "Time for Relax!");
		someDictionary.Add("picture", "http://prime31.com/assets/images/prime31logo.png");
		someDictionary.Add("caption", "Zombie Call (Zensazo Entertainment)");
		someDictionary.Add("description", "I'm playing an awsome game full of World War II ZOMBIES. You can check it out here!");
		
		FacebookAndroid.showFacebookShareDialog( someDictionary );
				
		FacebookUnity.FromGame = false;
		
		// Returns 0.0f, as the other IClickable buttons here do.
		return 0.0f;
	}
	
}
