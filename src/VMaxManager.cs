using UnityEngine;

/// <summary>
/// The game's side of the VMAX ad SDK: one interstitial zone and one rewarded-video zone. The
/// SDK answers through the callbacks below, addressed to this object by name. A finished video
/// started from a free-coins button credits the reward and raises the success pop-up.
/// GameManager adds it at start-up when the ad provider is VMAX.
/// </summary>
public class VMaxManager : MonoBehaviour
{
	public enum AdType { INTERSTIAL, VIDEO }

	public string interstitialZone = "vmax-interstitial";
	public string videoZone = "vmax-rewarded-video";
	public int rewardCoins = 1000;

	static VMaxManager instance;
	VMAXPlugin interstitial;
	VMAXPlugin video;

	void Awake()
	{
		instance = this;
		VMAXPlugin.initVmaxSdk();
		interstitial = createAd(interstitialZone);
		video = createAd(videoZone);
		video.initRewardedVideo(videoZone);
		interstitial.cacheAd();
		video.cacheAd();
	}

	VMAXPlugin createAd(string zone)
	{
		VMAXPlugin ad = new VMAXPlugin(zone, VMAXPlugin.UX_INTERSTITIAL, false);
		ad.setCallbackHandlerName(gameObject.name);
		ad.setAdListener();
		return ad;
	}

	public static void ShowAd(AdType type)
	{
		if (instance == null)
			return;
		if (type == AdType.VIDEO)
		{
			GameManager.SharedInstance.IsVideoAvailable = false;
			instance.video.showAd();
		}
		else
		{
			instance.interstitial.showAd();
		}
	}

	public void adViewDidCacheAd(string zone)
	{
		if (zone == videoZone)
			GameManager.SharedInstance.IsVideoAvailable = true;
	}

	public void willDismissAd(string zone)
	{
		if (zone == interstitialZone)
			interstitial.cacheAd();
	}

	public void onRewardVideoCompleted(string zone)
	{
		if (GameManager.SharedInstance.FreeCoinsTap)
		{
			GameManager.SharedInstance.FreeCoinsTap = false;
			GameManager.SharedInstance.updateTotalcoinsEarned(rewardCoins);
			GameManager.SharedInstance.video_popup_success = true;
		}
		video.cacheAd();
	}
}
