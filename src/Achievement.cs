using UnityEngine;
using GooglePlayGames;

/// <summary>
/// Keeps each unlocked achievement in PlayerPrefs under its GameManager.AchievementIcons name
/// and reports it to Google Play Games when signed in.
/// </summary>
public class Achievement : MonoBehaviour
{
	public static Achievement SharedInstance;

	public delegate void LoginSuccess();
	public LoginSuccess Loginsuccesshandler;

	void Awake()
	{
		if (SharedInstance == null)
			SharedInstance = this;
		PlayGamesPlatform.Activate();
	}

	static string key(ACHIEVEMENTS id)
	{
		return GameManager.SharedInstance.AchievementIcons[(int)id];
	}

	public bool isUnLock(ACHIEVEMENTS id)
	{
		return PlayerPrefs.GetInt(key(id)) != 0;
	}

	public void UnLock(ACHIEVEMENTS id)
	{
		if (isUnLock(id))
			return;
		PlayerPrefs.SetInt(key(id), 1);
		if (IsGPGSLoggedIn())
			PlayGamesPlatform.Instance.ReportProgress(id.ToString(), 100.0, null);
	}

	public bool IsGPGSLoggedIn()
	{
		return PlayGamesPlatform.Instance.IsAuthenticated();
	}

	public void Login()
	{
		PlayGamesPlatform.Instance.Authenticate(success => {
			if (success)
			{
				// Achievements unlocked while signed out are reported now.
				for (int i = 0; i < GameManager.SharedInstance.AchievementIcons.Length; i++)
				{
					if (isUnLock((ACHIEVEMENTS)i))
						PlayGamesPlatform.Instance.ReportProgress(((ACHIEVEMENTS)i).ToString(), 100.0, null);
				}
				if (Loginsuccesshandler != null)
					Loginsuccesshandler();
			}
		});
	}
}
