// Stands in for the VMAX ads SDK's plugin: prints what it is asked to do and answers through the
// callback object named by setCallbackHandlerName, as the SDK does.
using System.Reflection;
using UnityEngine;

public class VMAXPlugin
{
	public const int UX_BANNER = 0;
	public const int UX_INTERSTITIAL = 1;
	public const int UX_FRAME = 2;
	public const int ORIENTATION_AUTO = 2;

	string zone;
	int uxType;
	string handlerName;
	bool listening;
	int requestCode;
	string reward;
	bool videoComplete;

	public VMAXPlugin(string zone, int uxType, bool option)
	{
		this.zone = zone;
		this.uxType = uxType;
	}

	public static void initVmaxSdk()
	{
		Debug.Log("VMAX SDK initialised");
	}

	public void setAdSpotId(string adSpotId) { zone = adSpotId; }
	public void setUxType(int type) { uxType = type; }
	public void setAdviewBackgroundColor(string color) { }
	public void setAppOrientation(int orientation) { }
	public void setCallbackHandlerName(string name) { handlerName = name; }
	public void setRequestCode(int code) { requestCode = code; }
	public void setAdListener() { listening = true; }
	public void setRefresh(bool refresh) { }
	public void setPosition(int position) { }

	/// <summary>
	/// Sends the load callback at once, inside this call. The real VMAX SDK fetches the ad over the
	/// network and answers later.
	/// </summary>
	public void loadAd()
	{
		Debug.Log("VMAX ad loaded: " + zone);
		Send("adViewDidLoadAd", requestCode.ToString());
	}

	public void loadAdWithOrientation(int orientation)
	{
		loadAd();
	}

	public void cacheAd()
	{
		Debug.Log("VMAX ad cached: " + zone);
		Send("adViewDidCacheAd", requestCode.ToString());
	}

	public void cacheAdWithOrientation(int orientation)
	{
		cacheAd();
	}

	/// <summary>
	/// The rewarded video is reported as fully watched the moment it is shown, with no playback in
	/// between. The real SDK sends completion only after the video plays.
	/// </summary>
	public void showAd()
	{
		if (reward != null)
		{
			Debug.Log("VMAX rewarded video played: " + zone);
			videoComplete = true;
			Send("onVideoView", requestCode.ToString());
			Send("onRewardVideoCompleted", reward);
		}
		else if (uxType == UX_BANNER)
			showBanner();
		else
		{
			Debug.Log("VMAX interstitial shown: " + zone);
			Send("willPresentAd", requestCode.ToString());
			Send("willDismissAd", requestCode.ToString());
		}
	}

	public void showBanner() { Debug.Log("VMAX banner shown: " + zone); }
	public void hideBanner() { Debug.Log("VMAX banner hidden: " + zone); }
	public void cancelAd() { Debug.Log("VMAX ad cancelled: " + zone); }

	public void initRewardedVideo(string rewardName)
	{
		reward = rewardName;
		Debug.Log("VMAX rewarded video set up: " + zone + " " + rewardName);
	}

	public void initOfferwall(string walletName)
	{
		Debug.Log("VMAX offerwall set up: " + zone + " " + walletName);
	}

	public string getSdkVersion() { return "stand-in 1.0"; }
	public bool isVideoComplete() { return videoComplete; }
	public long getWatchedMillis() { return 0; }
	public long getTotalDurationMillis() { return 0; }

	public void onPause() { Debug.Log("VMAX paused"); }
	public void onResume() { Debug.Log("VMAX resumed"); }
	public void pauseRefresh() { }
	public void resumeRefresh() { }
	public void onDestroy() { Debug.Log("VMAX destroyed"); }

	// Calls the public method of that name, with one string, on every script of the handler object.
	void Send(string method, string message)
	{
		if (!listening || handlerName == null)
			return;
		GameObject handler = GameObject.Find(handlerName);
		if (handler == null)
		{
			Debug.Log("VMAX callback " + method + ": no object named " + handlerName);
			return;
		}
		foreach (MonoBehaviour script in handler.GetComponents<MonoBehaviour>())
		{
			MethodInfo callback = script.GetType().GetMethod(method, new[] { typeof(string) });
			if (callback != null)
				callback.Invoke(script, new object[] { message });
		}
	}
}
