// Stands in for the analytics service behind RGAnalyticsManager: prints each event.
using UnityEngine;

public static class AnalyticsBackend
{
	public static void LogEvent(string category, string action, params string[] parameters)
	{
		Debug.Log("Analytics: " + category + " " + action + " " + string.Join("|", parameters));
	}
}
