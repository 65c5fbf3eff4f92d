// Stands in for the Admofi Android ads plugin's bridge: prints what it is asked to do.
using UnityEngine;

public class AdmofiAndroid
{
	public static void assignListeners()
	{
		Debug.Log("Admofi listeners assigned");
	}

	public static void assignAppIDs(string appIds)
	{
		Debug.Log("Admofi app ids: " + appIds);
	}

	public static void requestInterstitalAd(string adUnitId)
	{
		Debug.Log("Admofi interstitial requested: " + adUnitId);
	}

	public static void showInterstitalAd(string adUnitId)
	{
		Debug.Log("Admofi interstitial shown: " + adUnitId);
	}
}
