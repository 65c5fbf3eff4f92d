/*
 * Drives the main menu through scripted clicks, key presses and restarts, then checks game state,
 * saved PlayerPrefs and printed output for each menu job: sound, help and links, daily bonus,
 * spin-to-win, free-coins video, store and achievements. Each test starts from ToMainMenu or a
 * scene load from GameRun, whose Run, Shows and Printed helpers feed input and read back what was
 * drawn or printed. Restarts go through Engine.Reset and LoadScene while PlayerPrefs are kept, so
 * values that persist across launches can be observed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuJobsTests : GameRun
{
	/// <summary>
	/// Picks the camera's AudioSource whose clip is MAIN_MENU; First throws if there is no such
	/// source, so the test fails there instead of getting null.
	/// </summary>
	AudioSource MenuMusic()
	{
		return Camera.main.GetComponents<AudioSource>().First(s => s.clip.name == "MAIN_MENU");
	}

	[Fact]
	public void SoundToggleStopsTheMusicAndIsKeptAcrossARestart()
	{
		ToMainMenu();
		Assert.True(MenuMusic().isPlaying);
		// The sound button; the asserts after it expect sound off, the menu music stopped and the
		// button redrawn with its off texture.
		Run("click 38 33");
		Assert.False(MySound.SharedInstance.soundON);
		Assert.False(MenuMusic().isPlaying);
		Assert.True(Shows("button 10 5 57 57 BTN_SOUND_OFF"));

		// A restart keeps the stored sound setting, so soundON is still false when the menu scene
		// loads; clicking the same button again turns the music back on.
		Engine.Reset();
		Engine.PrefsPath = Engine.PrefsPath;
		Engine.LoadScene("MainMenu");
		Assert.False(MySound.SharedInstance.soundON);
		ToMainMenu();
		Run("click 38 33");
		Assert.True(MenuMusic().isPlaying);
	}

	[Fact]
	public void HelpTabsAndBackAboutAndLinks()
	{
		ToMainMenu();
		Run("click 39 163");
		Assert.True(Shows("tex TEX_HELP_BATTING_DETAILS"));
		Run("click 467 100");
		Assert.True(Shows("tex TEX_HELP_BOWLING_DETAILS"));
		// The short wait gives a frame for the escape key to take the help screen back to the main
		// menu.
		Run("key escape", "wait 0.1");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Run("click 39 99");
		Assert.Equal(GAME_STATE.ABOUT_US, GameStates.currentState);
		Run("click 48 594");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		// Printed gathers the output of all three clicks, so each link button only needs to print
		// its OpenURL line somewhere in the combined text.
		string urls = Printed("click 39 229", "click 500 518", "click 39 294");
		Assert.Contains("OpenURL http://cricketgame.example/fb.php", urls);
		Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=", urls);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.teamapp", urls);
	}

	[Fact]
	public void DailyBonusCreditsTheDayOnceShowsAnUnclaimedDayAgainAndWrapsAfterTheSeventh()
	{
		// The launch input used throughout: a short wait, a click, then enough waiting for the
		// next screen to settle, which is either the bonus screen or the menu.
		Run("wait 0.1", "click 475 85", "wait 2.2");
		Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
		// Escape does not leave the bonus screen; it shows a toast instead.
		Assert.Contains("Toast: Back key will not work on this screen", Printed("key escape"));
		Run("click 699 412");
		// Claiming the first day leaves 1100 coins, written both to PlayerPrefs and to
		// GameManager.
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.Equal(1100, GameManager.SharedInstance.TotalCoinsEarned);

		// Not due again before the saved time: a restart goes straight to the menu.
		Engine.Reset();
		Engine.LoadScene("MainMenu");
		Run("wait 0.1", "click 475 85", "wait 2.2");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);

		// Day 7 left unclaimed shows again on the next launch; claimed, the next bonus is day 1 again.
		PlayerPrefs.SetInt("TempCurrentDate", 5);
		PlayerPrefs.SetString("unbiasedTimer", DateTime.Now.AddSeconds(-1).ToBinary().ToString());
		for (int launch = 0; launch < 2; launch++)
		{
			Engine.Reset();
			Engine.LoadScene("MainMenu");
			Run("wait 0.1", "click 475 85", "wait 2.2");
			Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
			Assert.Equal(6, PlayerPrefs.GetInt("TempCurrentDate"));
		}
		// Claiming that day adds 1000, giving 2100, and stores -1 so the next due bonus starts
		// from the first day again.
		Run("click 699 412");
		Assert.Equal(1100 + 1000, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.Equal(-1, PlayerPrefs.GetInt("TempCurrentDate"));
	}

	[Fact]
	public void SpinToWinSpendsTheRowsCoinsOnlyWhenTheyAreThere()
	{
		ToMainMenu();
		// With 300 coins the chosen row cannot be paid for, so the insufficient-coins pop-up
		// appears and the balance stays at 300.
		GameManager.SharedInstance.TotalCoinsEarned = 300;
		Run("click 45 540", "click 172 379", "click 914 594");
		Assert.Equal(GAME_STATE.INSUFFICIENT_COINS_POPUP, GameStates.currentState);
		Assert.Equal(300, GameManager.SharedInstance.TotalCoinsEarned);
		Run("click 850 119");
		Assert.Equal(GAME_STATE.SPIN_TO_WIN, GameStates.currentState);

		// With 1100 coins the spin goes ahead: 400 are taken, leaving 700, totalBalls is set to 24
		// and the mini game level loads.
		GameManager.SharedInstance.TotalCoinsEarned = 1100;
		string load = Printed("click 914 594");
		Assert.Contains("LoadLevel MINI_GAME_GECHA", load);
		Assert.Equal(700, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.Equal(24, PlayerPrefs.GetInt("totalBalls"));
	}

	[Fact]
	public void FreeCoinsVideoCreditsTheRewardAndShowsThePopUp()
	{
		ToMainMenu();
		string shown = Printed("click 560 40");
		Assert.Contains("VMAX rewarded video played", shown);
		// The rewarded video brings the coins to 2100 and shows the reward pop-up; closing it
		// clears video_popup_success.
		Assert.Equal(2100, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.True(Shows("label 230 220 500 120 YOU GOT FREE COINS!"));
		Run("click 480 387");
		Assert.False(GameManager.SharedInstance.video_popup_success);
		Assert.Contains("VMAX interstitial shown", Printed(() => VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL)));
	}

	[Fact]
	public void StoreSellsAUseForCoinsAndLockUsesItUp()
	{
		ToMainMenu();
		// Opens the store, picks the item and confirms; OK on the success pop-up then leaves 600
		// coins and one stored use of SPRING BAT.
		Run("click 480 412", "click 780 210", "click 385 387");
		Assert.Equal(GAME_STATE.POPUP_SUCCESS, GameStates.currentState);
		Run("click 480 387");
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.Equal(1, PlayerPrefs.GetInt("SPRING BAT"));
		Assert.True(Store.SharedInstance.isUnLock(STORE.SPRING_BAT));
		Assert.Equal(new[] { STORE.SPRING_BAT }, Store.SharedInstance.StoreBattingUnLockList);
		// Locking twice leaves the item locked with its stored count at 0.
		Store.SharedInstance.Lock(STORE.SPRING_BAT);
		Store.SharedInstance.Lock(STORE.SPRING_BAT);
		Assert.False(Store.SharedInstance.isUnLock(STORE.SPRING_BAT));
		Assert.Equal(0, PlayerPrefs.GetInt("SPRING BAT"));

		// With 600 coins left, the second item is refused with a not-enough-coins label and no
		// coins change.
		Run("click 490 120", "click 780 390");
		Assert.True(Shows("label 230 220 500 120 NOT ENOUGH COINS"));
		Assert.Equal(600, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Run("click 480 387", "click 48 594");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}

	[Fact]
	public void AchievementsSignInShowsTheListOrTheNoInternetPopUpAndTheCarrierListScrolls()
	{
		ToMainMenu();
		Achievement.SharedInstance.UnLock(ACHIEVEMENTS.QUICK_HITTER);
		string ui = Printed("click 46 366");
		Assert.Contains("GPGS: signed in", ui);
		Assert.Contains("QUICK_HITTER", ui);

		// Offline sign-in shows the no-internet pop-up; the finally clears the flag so a failing
		// assert cannot leave later tests offline.
		Engine.Offline = true;
		try
		{
			Run("click 46 366");
			Assert.Equal(GAME_STATE.POPUP_NO_INTERNET, GameStates.currentState);
			Run("click 480 387");
			Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		}
		finally
		{
			Engine.Offline = false;
		}

		// Carrier builds show the list in the game.
		GameManager.SharedInstance.m_CarrierBuild = true;
		Run("click 46 301");
		Assert.Equal(GAME_STATE.ACHIEVEMENTS, GameStates.currentState);
		Assert.True(Shows("tex TEX_ACHIEVEMENT_UNLOCK_STRIP 186 232 678 81"));
		// Dragged upward, the list scrolls to its last rows.
		Assert.False(Shows("label 229 447 534 53  GOLDEN OVER BAT"));
		// Two upward drags scroll far enough that the last row shows and no strip is drawn at the
		// first row's position.
		Run("drag 480 520 480 150", "drag 480 520 480 150");
		Assert.True(Shows("label 229 447 534 53  GOLDEN OVER BAT"));
		Assert.False(Shows("tex TEX_ACHIEVEMENT_UNLOCK_STRIP 186 232"));
	}
}
