/*
 * Sends interstitial requests for three match events through the AdmofiAndroid bridge, looking up
 * ad unit ids in a CSV grid by event and carrier. Init sets things up in order: it marks Admofi as
 * GameManager's ad type, sets the carrier to WICORE, loads the keys, creates the bridge objects,
 * and registers listeners. It then passes all three ids, joined by commas, and requests each ad.
 * Later, ShowInterstitialForAds sets the shared current event and asks the bridge to show that
 * event's id.
 */
using UnityEngine;
using System;

public class AdmofiManager :MonoBehaviour
{

	/* GLOBAL VARIABLES BEGIN */
	// Enum Initialization
	public enum CarrierType{NONE,WICORE,MOBANGO,ZAPAK,OPERA,GETJAR,UCBROWSER,NINEGAMES,INTEXCRICKET};
	public enum EventPosition{NONE,OVEREND,WICKETFALL,MATCH_INING_END};
	public static  CarrierType m_CurrentCarrier;
	public static EventPosition m_CurrentEventPosition;
	public static String[,] m_AdmofiKeys;
	/* GLOBAL VARIABLES END */

	void Start () {
		Debug.Log("++++++++++++++++++++++++++OBJ NAME IS "+gameObject.name);
	}

	public static void ShowInterstitialForAds(EventPosition position)
	{
		m_CurrentEventPosition = position;
		Debug.Log ("### ShowInterstitial");
		AdmofiAndroid.showInterstitalAd (GetAdUnitId ());

	}

	public static string GetAdUnitId()
	{
		string adUnitId = m_AdmofiKeys [(int)m_CurrentEventPosition - 1,(int)m_CurrentCarrier - 1];
		Debug.Log ("###" + adUnitId);
		return adUnitId;
	}

	/// <summary>
	/// Reads the given event without changing m_CurrentEventPosition; WICORE (1) with
	/// MATCH_INING_END (3) reads [2, 0].
	/// </summary>
	public static string GetAdUnitId(EventPosition position)
	{
		string adUnitId = m_AdmofiKeys [(int)position - 1,(int)m_CurrentCarrier - 1];
		Debug.Log ("###" + adUnitId);
		return adUnitId;
	}

	public static void ImportKeys()
	{
		TextAsset _textAsset = Resources.Load<TextAsset>("TextAsset/Admofi_Keys");
		m_AdmofiKeys = CSVReader.SplitCsvGrid(_textAsset.text);
		// Logs every cell followed by its row and column, one column at a time.
		for (int j = 0; j < m_AdmofiKeys.GetLength(1); j++) {
			for (int i = 0; i < m_AdmofiKeys.GetLength(0); i++) {
				Debug.Log (m_AdmofiKeys [i, j] + i + "," + j);
			}
		}
	}

	public static void SetCarrierType(CarrierType carrier)
	{
		m_CurrentCarrier = carrier;
	}

	public void Init()
	{

		GameManager.m_CurrentAdtype = GameManager.AdType.ADMOFI;
		// The carrier must be set before the lookups below, since it picks the grid column.
		SetCarrierType (CarrierType.WICORE);
		ImportKeys ();
		new AdmofiAndroidManager();
		new AdmofiAndroid();

		AdmofiAndroid.assignListeners();
		string overEndAdUnit = GetAdUnitId (EventPosition.OVEREND);
		string wicketFallAdUnit = GetAdUnitId (EventPosition.WICKETFALL);
		string inningsEndAdUnit = GetAdUnitId (EventPosition.MATCH_INING_END);

		// Ids are joined in over end, wicket fall, innings end order.
		AdmofiAndroid.assignAppIDs (overEndAdUnit+","+wicketFallAdUnit + "," + inningsEndAdUnit);
		AdmofiAndroid.requestInterstitalAd (overEndAdUnit);
		AdmofiAndroid.requestInterstitalAd (wicketFallAdUnit);
		AdmofiAndroid.requestInterstitalAd (inningsEndAdUnit);

	}
}
