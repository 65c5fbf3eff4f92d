using UnityEngine;

/// <summary>
/// Sends a game event to the analytics backend: category, action, eight free parameters, the
/// currency flow ("source" or "sink"), its count, the amount and the balance.
/// </summary>
public static class RGAnalyticsManager
{
	public static void SendEvent(string category, string action, string p1, string p2, string p3, string p4, string p5, string p6, string p7, string p8, string flow, string count, string amount, string balance)
	{
		AnalyticsBackend.LogEvent(category, action, p1, p2, p3, p4, p5, p6, p7, p8, flow, count, amount, balance);
	}
}
