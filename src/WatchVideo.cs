/*
 * Plays a rewarded AdColony video on click and keeps the icon's glow in step with ad availability.
 * The static VideoLoaded setter stores the flag and then calls VideoLoadedAction, which Start
 * points at UpdateVideoIco. Because of that, each availability change, from AdColony or from
 * Clicked, redraws the glow. A successful rewarded view credits 2 gold coins and refreshes the
 * upper bar.
 */
using UnityEngine;
using System;

public class WatchVideo : MonoBehaviour , IClickable {

	// Public class variables
	public static bool VideoSystemEnabled = true;

	public AdColonyManager adColonyManager;
	public MenuController menuController;
	public static Action VideoLoadedAction;
	public static bool videoLoaded = false;

	public static bool VideoLoaded
	{
		get
		{
			return videoLoaded;
		}
		set
		{
			videoLoaded = value;

			if(VideoLoadedAction != null)
				VideoLoadedAction();
		}
	}

	public ShineAdColony shineAdColony;
	public GameObject Glow;

	public float Clicked()
	{
		if(VideoSystemEnabled == true)
		{
			// Asks the manager directly rather than relying on the cached flag. Going through the
			// setter also refreshes the icon.
			VideoLoaded = adColonyManager.IsVideoReady();
		
			if(VideoLoaded)
			{
				AdColony.ShowV4VC(false, adColonyManager.zoneId);
				// Cleared right after the show, so the glow stays off until AdColony reports an ad
				// again.
				VideoLoaded = false;
			}
			else
				{
					menuController.popupController.ShowInfoPopup("Video is not available\nat this moment.Try again later\nor check your internet connection.",null);
				}
		}
		else
			menuController.popupController.ShowInfoPopup("Coming soon.",null);
		

		return 0;
	}

	// Use this for initialization
	void Start () 
	{
	// Nulling first leaves this instance's handler as the only one on the shared static action.
	VideoLoadedAction=null;
	VideoLoadedAction+=UpdateVideoIco;


		adColonyManager=FindObjectOfType<AdColonyManager>();

	// These assignments replace any AdColony callbacks set earlier.
	AdColony.OnV4VCResult=OnV4VCResult;
	AdColony.OnAdAvailabilityChange=OnAdAvailabilityChange;
	}

	void OnV4VCResult(bool success, string name, int amount)
	{
		if(success) 
		{
			Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(),2);
			menuController.upperBarcontroller.UpdateStats();

		} 
		else 
		{

		}
	}

	void OnAdAvailabilityChange(bool avail, string zone_id)
	{
			VideoLoaded=avail;
	}

	void UpdateVideoIco()
	{
	
		if(videoLoaded)
		{
			if(Glow!=null)
			{
				Glow.SetActive(true);
			}
		
			if(shineAdColony!=null)
			shineAdColony.stop=false;
	
			if(shineAdColony!=null)
			shineAdColony.StartShining();
		}
		else
		{
			if(Glow!=null)
			{
				Glow.SetActive(false);
			}
		
			if(shineAdColony!=null)
			shineAdColony.stop=true;
		}

	}


	void VideoWatched()
	{
	Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(),2);
	menuController.upperBarcontroller.UpdateStats();
	}
}
