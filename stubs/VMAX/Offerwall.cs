// Stands in for the VMAX ads SDK's offerwall: prints that one was opened.
using UnityEngine;

public class Offerwall
{
	public Offerwall(string walletName)
	{
		Debug.Log("VMAX offerwall opened: " + walletName);
	}
}
