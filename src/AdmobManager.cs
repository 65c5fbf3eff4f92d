/*
 * Loads and shows Google Mobile Ads interstitials for five match events, each kept in its own slot
 * of a static array. Init must run first: it builds the array, loads a CSV grid of ad unit ids,
 * sets the store, and then calls ShowInterstitialForAds once per event, which requests any ad that
 * is not yet loaded. The shared current-event field picks both the array slot and the grid row in
 * RequestInterstitial and GetAdUnitId. Closing an ad requests a new one for whichever event is
 * current at that moment.
 */
using UnityEngine;
using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;


public class AdmobManager : MonoBehaviour
{

	/* GLOBAL VARIABLES BEGIN */
	// Enum Initialization
	public enum CarrierType{NONE,GOOGLE_PLAY_STORE,IOS_STORE};
	/// <summary>
	/// Each value minus one is an array slot and a key grid row, so NONE would give index -1 and
	/// throw IndexOutOfRangeException.
	/// </summary>
	public enum EventPosition{NONE,OVEREND,WICKETFALL,MATCH_INING_END,HALF_CENTURY,PAUSE};
	// Object Initialization
	public static InterstitialAd m_OverEndInterstitial;
	public static InterstitialAd m_WicketFallInterstial;
	public static InterstitialAd m_MatchIningEndInterstial;
	public static InterstitialAd m_HalfCentruyInterstitial;
	public static InterstitialAd m_PauseMenuInterstitial;
	public static  CarrierType m_CurrentCarrier;
	public static EventPosition m_CurrentEventPosition;
	/// <summary>
	/// Filled by ImportKeys and indexed [event - 1, carrier - 1]; WICKETFALL (2) with IOS_STORE (2)
	/// reads [1, 1].
	/// </summary>
	public static String[,] m_AdmobKeys;
	/// <summary>
	/// Init copies the five fields into these slots, so later loads replace only the slot and not
	/// the named field.
	/// </summary>
	public static InterstitialAd[] m_Interstitials;
	/* GLOBAL VARIABLES END */

	void Start () {
		Debug.Log("++++++++++++++fc name is " + gameObject.name);
	}

	public static void RequestInterstitial()
	{
		// Destroys the current event's old ad before a new one takes its slot.
		if (m_Interstitials[(int)m_CurrentEventPosition - 1] != null) 
		{
			m_Interstitials[(int)m_CurrentEventPosition - 1].Destroy ();
		}
		Debug.Log ("### Request");
		string adUnitId = GetAdUnitId ();
		InterstitialAd interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
		m_Interstitials [(int)m_CurrentEventPosition - 1] = interstitial;
		m_Interstitials [(int)m_CurrentEventPosition - 1].OnAdClosed += Interstitial_OnAdClosed;
		m_Interstitials [(int)m_CurrentEventPosition - 1].OnAdFailedToLoad += Interstitial_OnAdFailedToLoad;
		m_Interstitials [(int)m_CurrentEventPosition - 1].OnAdLoaded += Interstitial_OnAdLoaded;
	}

	public static void ShowInterstitialForAds(EventPosition position)
	{
		m_CurrentEventPosition = position;
		Debug.Log ("### ShowInterstitial");
		if (m_Interstitials [(int)m_CurrentEventPosition - 1] != null) {
			Debug.Log ("### is not null");

			// If the ad is not loaded yet, a new request is made instead, so the first call for an
			// event only starts loading and shows nothing.
			if (m_Interstitials [(int)m_CurrentEventPosition - 1].IsLoaded ()) {
				Debug.Log ("### Show called");
				m_Interstitials [(int)m_CurrentEventPosition - 1].Show ();
			} else {
				RequestInterstitial ();
			}
		}
		else 
		{
			RequestInterstitial ();
			Debug.Log ("### is null");
		}
	}

	public static void SetCarrierType(CarrierType carrier)
	{
		m_CurrentCarrier = carrier;
	}

	public static string GetAdUnitId()
	{
		// OVEREND (1) on GOOGLE_PLAY_STORE (1) reads cell [0, 0].
		string adUnitId = m_AdmobKeys [(int)m_CurrentEventPosition - 1,(int)m_CurrentCarrier - 1];
		Debug.Log ("###" + adUnitId);
		return adUnitId;

	}

	public static void ImportKeys()
	{
		TextAsset _textAsset = Resources.Load<TextAsset>("TextAsset/Admob_Keys");
		m_AdmobKeys = CSVReader.SplitCsvGrid(_textAsset.text);
		for (int j = 0; j < m_AdmobKeys.GetLength(1); j++) {
			for (int i = 0; i < m_AdmobKeys.GetLength(0); i++) {
			}
		}
		Debug.Log (m_AdmobKeys [2, 0]);
	}

	public static void Init(CarrierType carrier)
	{
		m_Interstitials = new InterstitialAd[5];
		m_Interstitials [0] = m_OverEndInterstitial;
		m_Interstitials [1] = m_WicketFallInterstial;
		m_Interstitials [2] = m_MatchIningEndInterstial;
		m_Interstitials [3] = m_HalfCentruyInterstitial;
		m_Interstitials[4] = m_PauseMenuInterstitial;
		// Keys and carrier must be set before the calls below, because each request reads both.
		ImportKeys ();
		SetCarrierType (carrier);
		ShowInterstitialForAds (EventPosition.OVEREND);
		ShowInterstitialForAds (EventPosition.WICKETFALL);
		ShowInterstitialForAds (EventPosition.MATCH_INING_END);
		ShowInterstitialForAds (EventPosition.HALF_CENTURY);
		// Each call leaves its own event as current, so after Init the current event is PAUSE.
		ShowInterstitialForAds (EventPosition.PAUSE);
	}

	private static void Interstitial_OnAdLoaded (object sender, System.EventArgs e)
	{
		Debug.Log ("### M_MyInterstial_OnAdLoaded");

	}
	static void Interstitial_OnAdFailedToLoad (object sender, AdFailedToLoadEventArgs e)
	{
		Debug.Log ("### M_MyInterstial_OnAdFailedToLoad");

	}
	static void Interstitial_OnAdClosed (object sender, System.EventArgs e)
	{
		Debug.Log ("### Interstitial_OnAdClosed");
		// Uses the current event, not the ad that sent the event.
		RequestInterstitial ();
	}
}
