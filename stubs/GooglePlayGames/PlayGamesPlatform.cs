// Stands in for Google Play Games sign-in and its achievements UI: sign-in succeeds at once, the UI prints what is unlocked.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

		bool authenticated;
		List<string> unlocked = new List<string>();

		public static void Activate()
		{
			Debug.Log("GPGS: activated");
		}

		public bool IsAuthenticated()
		{
			return authenticated;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			Debug.Log("GPGS: signed in");
			if (callback != null)
				callback(true);
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			if (progress >= 100 && !unlocked.Contains(achievementId))
				unlocked.Add(achievementId);
			Debug.Log("GPGS progress: " + achievementId + " " + progress);
			if (callback != null)
				callback(true);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("GPGS achievements: " + (unlocked.Count == 0 ? "none" : string.Join(",", unlocked)));
		}
	}
}
