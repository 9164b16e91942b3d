/*
 * On Awake, initialises Unibiller, then loads Intro_level1; when started from Facebook, it loads
 * Fake or Menu3.0 depending on FromGame.
 */
using UnityEngine;

public class QuickLoader : MonoBehaviour
{
	void Awake()
	{		
		Unibiller.Initialise(null);
		
		if(FacebookUnity.RunFromFaceBook)
		{
			if(FacebookUnity.FromGame)
			{
				Application.LoadLevel("Fake");
			}
			else
			{			
				Application.LoadLevel("Menu3.0");
			}
		}
		else
		{			
			Application.LoadLevel("Intro_level1");
		}
	}
}
