/*
 * Checks four things: which ad provider start-up initialises, that VMAX video and interstitials
 * still work after leaving a match, that the VMAX sample scene's buttons reach the plugin and its
 * callbacks, and that a menu session logs analytics events. The ad provider is a static field
 * shared by every test, so any test that changes it sets it back to VMAX in a finally block.
 */
using UnityEngine;
using Xunit;

public class AdsTests : MatchRun
{
	/// <summary>
	/// Resets the engine with the given provider, loads the main menu and runs two frames. It
	/// returns everything printed meanwhile, which includes the provider's start-up output.
	/// </summary>
	string StartWith(GameManager.AdType provider)
	{
		Engine.Reset();
		GameManager.m_CurrentAdtype = provider;
		try
		{
			return Printed(() => { Engine.LoadScene("MainMenu"); Engine.Step(2); });
		}
		finally
		{
			GameManager.m_CurrentAdtype = GameManager.AdType.VMAX;
		}
	}

	[Fact]
	public void StartUpInitialisesTheProviderTheBuildNames()
	{
		string admob = StartWith(GameManager.AdType.ADMOB);
		Assert.Contains("###admob-OVEREND-GOOGLE_PLAY_STORE", admob);
		Assert.Contains("###admob-PAUSE-GOOGLE_PLAY_STORE", admob);
		Assert.DoesNotContain("VMAX", admob);

		string admofi = StartWith(GameManager.AdType.ADMOFI);
		Assert.Contains("admofi-MATCH_INING_END-WICORE", admofi);

		Assert.Contains("VMAX ad cached: vmax-rewarded-video", StartWith(GameManager.AdType.VMAX));
		// NONE must print none of the ### lines that AdMob start-up prints.
		Assert.DoesNotContain("###", StartWith(GameManager.AdType.NONE));
	}

	[Fact]
	public void VmaxVideoAndInterstitialsStillPlayAfterAReturnToTheMenu()
	{
		ToMainMenu();
		ToPitch(BowlingOnly);
		Run("click 920 40");
		// Leaves the match for the menu through the pause screen.
		ClickShown("BTN_PAUSE_MAIN_MENU", "click 385 454", "wait 1");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Contains("VMAX rewarded video played", Printed("click 560 40"));
		Assert.Equal(2100, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.Contains("VMAX interstitial shown", Printed(() => VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL)));
	}

	[Fact]
	public void VmaxSampleButtonsReachTheSdkAndItsCallbacks()
	{
		Engine.LoadScene("VmaxSample");
		// The lines starting with "developer" come from the sample's handler script, reached
		// through the plugin's Send.
		string printed = Printed("wait 0.1", "click 480 255", "click 480 310", "click 480 365", "click 480 310", "click 480 425", "click 480 925", "click 480 825");
		Assert.Contains("developer adViewDidCacheAd requestCode : 1", printed);
		Assert.Contains("developer willDismissAd", printed);
		Assert.Contains("developer onRewardVideoCompleted : Gold Coins", printed);
		Assert.Contains("VMAX offerwall opened: Gold Coins", printed);
		Assert.Contains("VMAX banner shown", printed);
		Assert.Contains("VMAX banner hidden", printed);
	}

	[Fact]
	public void MenuSessionSendsAnalyticsEvents()
	{
		string printed = Printed(() => ToMainMenu());
		printed += Printed("click 39 99", "click 48 594", "click 480 235", "wait 0.1", "click 914 594", "click 480 432");
		Assert.Contains("Analytics: Daily_Bonus dailybonus 0||||||||Source|1|100|1100", printed);
		Assert.Contains("Analytics: Home_Menu info", printed);
		Assert.Contains("Analytics: Match_Start Quick_Match Bat_n_Bowl|1|GUJARAT LIONS|PUNE TEAM|Brit Oval|3|Easy", printed);
	}
}
