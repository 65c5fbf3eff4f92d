using UnityEngine;
using System;

/// <summary>
/// Test screen for the VMAX SDK. Its callback methods are reached by name through
/// setCallbackHandlerName(gameObject.name), so renaming them or the GameObject breaks delivery.
/// </summary>
public class AndroidVMAXUnitySampleApp :MonoBehaviour {

	public static string BILLBOARD_ZONE = string.Empty;
	public static string BANNER_ZONE = string.Empty;
	/// <summary>
	/// Copies BILLBOARD_ZONE when the instance is created; later edits to the static field do not
	/// update it until OnGUI reassigns it.
	/// </summary>
	public string adSpotId = BILLBOARD_ZONE;
	private int adTypeSelected = 1;

	public int billboardAdType = 1;
	public int bannerAdType = 1;
	private static int type = -1;

	public bool isFrameAd = false;

	public static string currency = string.Empty;
	public static string sdkversion = null;
	private string walletElementName = "Gold Coins";

	public GUIStyle myLabelStyle = null;
	public GUIStyle myButtonStyle = null;
	public GUIStyle myToggleStyle = null;
	public GUIStyle myTextfieldStyle = null;
	public GUIStyle compileLabelStyle = null;

	/*Horizonatl Sample options selected*/
	private int orientationTypeSelected  = 0;
	private bool orientationNone = true;
	/*Horizonatl Sample options selected*/
	private int pluginTypeSelected  = 0;

	private static string[] adOptions = new string[3] {"Banner", "Interstitial", "Frame"};
	private static string[] orientationOptions = new string[3] {"None", "Portrait", "Landscape"};

	private WalletElement walletElement1;
	private VMAXPlugin vmaxPlugin;

	private bool toggleBoolIncent = false;
	private bool toggleBoolNonIncent = false;
	private bool orientation = false;
	private bool orientationChanged = false;
	private bool orientationPortrait = false;
	private bool orientationLandscape = false;
	private bool isSetUXforBanner = false;
	private bool isSetUXforInterstitial = false;
	private bool isSetUXforFrame = false;
	private int adType = 0;
	public int ro = -1;
	private int fontSize = 20;
	private int position = 8;

	private bool isBannerAd;

	private void InitializeVservAd(string adSpotId,int type)
	{
		vmaxPlugin.setAdSpotId (adSpotId);
		vmaxPlugin.setUxType (type);
	}

	void Start () {
		VMAXPlugin.initVmaxSdk ();
		walletElement1 = new WalletElement (walletElementName);
		walletElement1.setCallbackHandlerName (gameObject.name);
		walletElement1.setWalletListener ();
		walletElement1.setCurrencyIcon ("coin");
		// The plugin is created in Start, so OnGUI and the pause and quit handlers depend on Start
		// having run first.
		vmaxPlugin = new VMAXPlugin(BILLBOARD_ZONE, VMAXPlugin.UX_INTERSTITIAL, false);
		vmaxPlugin.setAdviewBackgroundColor ("#000000");
		vmaxPlugin.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
		vmaxPlugin.setCallbackHandlerName (gameObject.name);
		vmaxPlugin.setRequestCode (1);
		vmaxPlugin.setAdListener ();
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	void Awake()
	{
		// Keeps the object alive across scene loads so that the SDK callbacks, which are addressed
		// by the object's name, still find it.
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Runs several times a frame, so the styles are rebuilt and the uxType is set again on every
	/// pass.
	/// </summary>
	void OnGUI()
	{
		compileLabelStyle = new GUIStyle (GUI.skin.label);
		compileLabelStyle.fontSize = fontSize;

		myLabelStyle = new GUIStyle (GUI.skin.label);
		myLabelStyle.fontSize = 30;

		myButtonStyle = new GUIStyle (GUI.skin.button);
		myButtonStyle.fontSize = 30;

		myToggleStyle = new GUIStyle (GUI.skin.toggle);
		myToggleStyle.fontSize = 30;

		myTextfieldStyle= new GUIStyle (GUI.skin.textField);
		myTextfieldStyle.fontSize = 30;

		// Index 0 is Banner, 1 is Interstitial and 2 is Frame, matching adOptions.
		adTypeSelected = GUILayout.SelectionGrid (adTypeSelected, adOptions, adOptions.Length, myButtonStyle);

		if (adTypeSelected == 0)
		{
			adType = bannerAdType;
			vmaxPlugin.setAdviewBackgroundColor ("#00000000");
			vmaxPlugin.setUxType (VMAXPlugin.UX_BANNER);
			adType = bannerAdType;
			// adSpotId is taken before the text field updates the zone, so an edit only reaches
			// adSpotId on the next OnGUI pass.
			adSpotId = BANNER_ZONE;
			BANNER_ZONE = GUI.TextField (new Rect (250, 100, 200, 50), BANNER_ZONE, myTextfieldStyle);
		}
		else if (adTypeSelected == 1 )
		{
			vmaxPlugin.setAdviewBackgroundColor ("#000000");
			vmaxPlugin.setUxType (VMAXPlugin.UX_INTERSTITIAL);
			adType = billboardAdType;
			adSpotId = BILLBOARD_ZONE;
			BILLBOARD_ZONE = GUI.TextField (new Rect (250, 100, 200, 50), BILLBOARD_ZONE, myTextfieldStyle);


		}
		else if (adTypeSelected == 2)
		{
			vmaxPlugin.setUxType (VMAXPlugin.UX_FRAME);
			adType = billboardAdType;
			adSpotId = BILLBOARD_ZONE;
			BILLBOARD_ZONE = GUI.TextField (new Rect (250, 100, 200, 50), BILLBOARD_ZONE, myTextfieldStyle);
		
		}
		orientationTypeSelected = GUILayout.SelectionGrid (orientationTypeSelected, orientationOptions, orientationOptions.Length, myButtonStyle);
		GUI.Label (new Rect (25, 100, 250, 50), "AdSpot Id :", myLabelStyle);



		// Each selected type sets its uxType again after InitializeVservAd, because that call sets
		// it to adType.
		if (GUI.Button (new Rect (10, 175, (Screen.width-20), 50), "Load Ad", myButtonStyle))
		{
			InitializeVservAd (adSpotId, adType);

			

			if (adTypeSelected == 0)
			{

				Debug.Log("adTypeSelected == 0");
				vmaxPlugin.setRefresh (true);
				vmaxPlugin.setPosition (position);
				vmaxPlugin.setAdviewBackgroundColor ("#00000000");
				vmaxPlugin.setUxType (VMAXPlugin.UX_BANNER);
			}
			else if (adTypeSelected == 1)
			{
				vmaxPlugin.setAdviewBackgroundColor ("#000000");
				vmaxPlugin.setUxType (VMAXPlugin.UX_INTERSTITIAL);
				Debug.Log("adTypeSelected == 1");
			}
			else if (adTypeSelected == 2)
			{
				vmaxPlugin.setUxType (VMAXPlugin.UX_FRAME);
				Debug.Log("adTypeSelected == 2");
			}

			// Option 1 (Portrait) loads with argument 1 and option 2 (Landscape) with argument 0;
			// None uses the overload without orientation.
			if (orientationTypeSelected == 1)
			{
				vmaxPlugin.loadAdWithOrientation(1);
				Debug.Log("Load ad with orientation 1");
			}
			else if (orientationTypeSelected == 2 )
			{
				vmaxPlugin.loadAdWithOrientation(0);
				Debug.Log("Load ad with orientation 0");
			}
			else
			{
				Debug.Log("Load ad without orientation");
				vmaxPlugin.loadAd();
			}
		}

		if (GUI.Button (new Rect (10, 230, (Screen.width-20), 50), "Cache Ad", myButtonStyle))
		{
			InitializeVservAd (adSpotId, adType);
			// A cached ad is set not to refresh, while Load Ad turns refresh on for banners.
			vmaxPlugin.setRefresh (false);

			if (adTypeSelected==2) { // For Frame
				vmaxPlugin.setUxType (VMAXPlugin.UX_FRAME);
			}
			else if(adTypeSelected==1)
			{
				vmaxPlugin.setAdviewBackgroundColor ("#000000");
				vmaxPlugin.setUxType (VMAXPlugin.UX_INTERSTITIAL);
			}
			else{
				vmaxPlugin.setAdviewBackgroundColor ("#00000000");
				vmaxPlugin.setUxType (VMAXPlugin.UX_BANNER);
			}

			if (orientationTypeSelected == 1)
			{
				vmaxPlugin.cacheAdWithOrientation(1);
			}
			else if (orientationTypeSelected == 2 )
			{
				vmaxPlugin.cacheAdWithOrientation(0);
			}
			else
			{
				vmaxPlugin.cacheAd();
			}
		}

		if (GUI.Button (new Rect (10, 475, (Screen.width-20), 50), "Get Total Virtual Currency", myButtonStyle))
		{
			//reward test
			walletElement1.getTotalVirtualCurrency();
		}

		GUI.Label (new Rect (25, 550, 250, 100), "Currency :", myLabelStyle);
		currency = GUI.TextField (new Rect (250, 550, 200, 50), currency, myTextfieldStyle);
		if (GUI.Button (new Rect (10, 600, (Screen.width-20), 50), "Spend Virtual Currency", myButtonStyle))
		{
			//reward test
			walletElement1.spendVirtualCurrency(currency);
		}

		if (GUI.Button (new Rect (10, 700, (Screen.width-20), 50), "Award Virtual Currency", myButtonStyle))
		{
			//reward test
			walletElement1.awardVirtualCurrency(currency);
		}

		if (GUI.Button (new Rect (10, 800, (Screen.width-20), 50), "Hide Banner", myButtonStyle))
		{
			vmaxPlugin.hideBanner();
		}

		if (GUI.Button (new Rect (10, 900, (Screen.width-20), 50), "Show Banner", myButtonStyle))
		{
			vmaxPlugin.showBanner();
		}


		if (GUI.Button (new Rect (10, 285, (Screen.width-20), 50), "Show Ad", myButtonStyle))
		{
			vmaxPlugin.showAd();
		}

		// Cancels the current ad and replaces the plugin with a new one on request code 1 for
		// rewarded video. Later callbacks and lifecycle calls go to this new instance.
		if (GUI.Button (new Rect (10, 340, (Screen.width-20), 50), "Reward Video", myButtonStyle))
		{
			vmaxPlugin.cancelAd ();
			InitializeVservAd (adSpotId, adType);

			RewardVideo rewardVideo = new RewardVideo (walletElementName);
			rewardVideo.setDelegate ();
			rewardVideo.setCallbackHandlerName (gameObject.name);
			vmaxPlugin = new VMAXPlugin(BILLBOARD_ZONE, VMAXPlugin.UX_INTERSTITIAL, false);
			vmaxPlugin.setAdviewBackgroundColor ("#000000");
			vmaxPlugin.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
			vmaxPlugin.setCallbackHandlerName (gameObject.name);
			vmaxPlugin.setRequestCode (1);
			vmaxPlugin.setAdListener ();
			vmaxPlugin.initRewardedVideo (walletElementName);
			vmaxPlugin.loadAd ();
		}

		if (GUI.Button (new Rect (10, 400, (Screen.width-20), 50), "Offerwall", myButtonStyle))
		{
			vmaxPlugin.cancelAd ();
			InitializeVservAd (adSpotId, adType);
			Offerwall offerwall = new Offerwall (walletElementName);
			// The offerwall uses request code 2, unlike the code 1 of the other paths, so
			// callbacks can tell which flow fired them.
			vmaxPlugin = new VMAXPlugin(BILLBOARD_ZONE, VMAXPlugin.UX_INTERSTITIAL, true);
			vmaxPlugin.setAdviewBackgroundColor ("#000000");
			vmaxPlugin.setAppOrientation(VMAXPlugin.ORIENTATION_AUTO);
			vmaxPlugin.setCallbackHandlerName (gameObject.name);
			vmaxPlugin.setRequestCode (2);
			vmaxPlugin.setAdListener ();
			vmaxPlugin.initOfferwall (walletElementName);
			vmaxPlugin.loadAd ();
		}

		// The version is fetched once; sdkversion stays null only until the first OnGUI pass.
		if (sdkversion == null) {
			sdkversion = vmaxPlugin.getSdkVersion();
			Debug.Log("sdkversion: " + sdkversion);
		}
		GUI.Label (new Rect (10, 950, Screen.width, 70), "*VMAX SDK Vsersion : " + sdkversion, compileLabelStyle);
	}

	/// <summary>
	/// Forwards app pause and resume to the SDK and stops or restarts banner refresh to match.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		Debug.Log("OnApplicationPause : " + pauseStatus);

		if (pauseStatus) {
			Debug.Log ("pause : ");
			vmaxPlugin.onPause ();
			vmaxPlugin.pauseRefresh ();

		}
		else {
			Debug.Log ("resume : ");
			vmaxPlugin.onResume ();
			vmaxPlugin.resumeRefresh ();
		}
	}

	void OnApplicationQuit() {
		Debug.Log("OnApplicationQuit");

		vmaxPlugin.onDestroy ();
	}

	/*ignite_vmax_sdk_ads
	 * Method:    didFailedToLoadAd
	 * Description: If you have registered for callbacks, these are invoked after a sdk ad has been requested and
	 * fails to load due to no ad available or network issues
	 * Parameters: requestCode
	 */
	public void didFailedToLoadAd(string requestCode)
	{
		if (requestCode.Equals ("1")) {
		}
		Debug.Log("developer didFailedToLoadAd requestCode : " + requestCode);

	}

	/*ignite_vmax_sdk_ads
	 * Method:    AdStateChanged
	 * Description: If you have registered for callbacks, these are invoked after receiving any event related to ad state
	 * Parameters: requestCode
	 */
	public void AdStateChanged(string requestCode)
	{
		Debug.Log ("AdStateChanged requestCode : " + requestCode);
	}


	/*ignite_vmax_sdk_ads
	 * Method:    adViewDidCacheAd
	 * Description: If you have registered for callbacks, these are invoked after the ad has been cached
	 * Parameters: requestCode
	 */
	public void adViewDidCacheAd(string requestCode)
	{	
		Debug.Log ("developer adViewDidCacheAd requestCode : " + requestCode);

		if (requestCode.Equals ("1")) {
		}

		// adType holds bannerAdType or billboardAdType, and both start at 1. While they are equal,
		// this branch runs for every ad type.
		if (adType == bannerAdType) {

			Debug.Log ("banner ad cached called requestCode : " + requestCode);
			vmaxPlugin.setPosition (position);

		}
		else {

			Debug.Log ("Full screen ad cached called requestCode : " + requestCode);

		}
	}

	/*ignite_vmax_sdk_ads
	 * Method:    adViewDidLoadAd
	 * Description: If you have registered for callbacks, these are invoked after the ad has been loaded successfully
	 * Parameters: requestCode
	 */
	public void adViewDidLoadAd(string requestCode)
	{	
		Debug.Log ("developer adViewDidLoadAd requestCode : " + requestCode);

		if (requestCode.Equals ("1")) {
		}

		Debug.Log ("adViewDidLoadAd requestCode : " + requestCode);
	}

	/*ignite_vmax_sdk_ads
	 * Method:    didFailedToCacheAd
	 * Description: If you have registered for callbacks, these are invoked after a sdk ad has been cached
	 * and fail to load due to no ad available or network issues
	 * Parameters: requestCode
	 */
	public void didFailedToCacheAd(string requestCode)
	{
		Debug.Log ("developer didFailedToCacheAd requestCode : " + requestCode);

		if (requestCode.Equals ("1")) {
		}
		if (adType == bannerAdType) {

			Debug.Log ("banner ad cache failed");
		}
		else {

			Debug.Log ("Full screen ad cached failed");
		}
	}

	/*ignite_vmax_sdk_ads
	 * Method:    onVideoView
	 * Description: If you have registered for callbacks, these are invoked when playback of a single video completes
	 * or on continous playing of videos in yupptv infinity inventory
	 * Parameters: requestCode
	 */
	public void onVideoView(string requestCode)
	{

		Debug.Log("developer onVideoView: " + requestCode);

		Debug.Log("developer onVideoView isVideoComplete: " + vmaxPlugin.isVideoComplete ());
		Debug.Log ("developer onVideoView watchedMillis: " + vmaxPlugin.getWatchedMillis());
		Debug.Log ("developer onVideoView totalDuratonMillis: " + vmaxPlugin.getTotalDurationMillis());
	}

	/*ignite_vmax_sdk_ads
	 * Method:    onAdExpand
	 * Description: If you have registered for callbacks, these are invoked at the time of expanding the rich media ad.
	 * Parameters: requestCode
	 */
	public void onAdExpand(string requestCode)
	{
		Debug.Log("developer onAdExpand: " + requestCode);
	}

	/*ignite_vmax_sdk_ads
	 * Method:    onAdCollapsed
	 * Description: If you have registered for callbacks, these are invoked at the time of collapsing the rich media ad.
	 * Parameters: requestCode
	 */
	public  void onAdCollapsed(string requestCode)
	{
		Debug.Log("developer onAdCollapsed: " + requestCode);
	}
	public void didInteractWithAd(string unusedMessae)
	{
		Debug.Log("developer didInteractWithAd");
	}

	public void willDismissAd(string unusedMessae)
	{
		Debug.Log("developer willDismissAd");
	}

	public void willLeaveApp(string unusedMessae)
	{
		Debug.Log("developer willLeaveApp");
	}

	public void willPresentAd(string unusedMessae)
	{
		Debug.Log("developer willPresentAd");
	}

	public void onConnectionFailure(string unusedMessae)
	{
		Debug.Log("developer onConnectionFailure");
	}

	/*ignite_vmax_sdk_ads
	 * Method:    onUpdateVirtualCurrency
	 * Description: If you have registered for virtual currency callbacks, these are invoked after you earn
	 * virtual currency and ready to update server
	 * Parameters: virtualCurrency
	 */
	public void onUpdateVirtualCurrency(string virtualCurrency)
	{
		Debug.Log("developer onUpdateVirtualCurrency Called : " + virtualCurrency);
	}


	public void onUpdateFailedVirtualCurrency(string errormsg)
	{
		Debug.Log("developer onUpdateFailedVirtualCurrency Called : " + errormsg);
	}

	/*
     handle rewarded video playback error here
     */
	public void onRewardVideoPlaybackError (string error)
	{
		Debug.Log("developer onRewardVideoPlaybackError : "+error);
	}

	/*
     handle rewarded video interruption senarios here like no network and other something wromg senario
     consider as after playback error does not want to recieve the OnRewardVideoComplete call back in these senarios
     */
	public void onRewardVideoInterrupted (string message)
	{
		Debug.Log("developer onRewardVideoInterrupted : "+message);
	}

	/*
     handle rewarded video complete here which will give rewarded video completed call back each time
     */
	public void onRewardVideoCompleted(string reward)
	{
		Debug.Log("developer onRewardVideoCompleted : "+reward);
	}
}
