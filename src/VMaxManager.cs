using UnityEngine;

/// <summary>
/// The game's side of the VMAX ad SDK: one interstitial zone (request code 1) and one
/// rewarded-video zone (request code 2). The SDK answers through the callbacks below, addressed
/// to this object by name, with the request code or the reward name. A finished video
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
		interstitial = createAd(interstitialZone, 1);
		video = createAd(videoZone, 2);
		video.initRewardedVideo(videoZone);
		interstitial.cacheAd();
		video.cacheAd();
	}

	VMAXPlugin createAd(string zone, int requestCode)
	{
		VMAXPlugin ad = new VMAXPlugin(zone, VMAXPlugin.UX_INTERSTITIAL, false);
		ad.setRequestCode(requestCode);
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

	public void adViewDidCacheAd(string requestCode)
	{
		if (requestCode == "2")
			GameManager.SharedInstance.IsVideoAvailable = true;
	}

	public void willDismissAd(string requestCode)
	{
		if (requestCode == "1")
			interstitial.cacheAd();
	}

	public void onRewardVideoCompleted(string reward)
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
