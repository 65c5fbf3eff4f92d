/*
 * Walks a first launch from the title, through the splash and daily bonus, to the main menu, then
 * into team selection and back out with Escape.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameRun
{
	[Fact]
	public void FirstLaunchOpensTheMenuAndQuickMatchAndBack()
	{
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Run("wait 0.1");
		Assert.True(Shows("button 450 70 50 30 BTN_PLAY_NORMAL"));
		Run("click 475 85", "wait 0.1");
		Assert.True(Shows("tex SPLASH"));
		Run("wait 2.2");
		Assert.Equal(GAME_STATE.DAILY_BONUS, GameStates.currentState);
		Run("click 699 412");
		Assert.True(Shows("tex TEX_COMMON_BG 0 0 960 640"));
		Assert.True(Shows("button 335 128 292 214 BTN_QUICK_MATCH_NORMAL"));
		// The coin label reads 1100 after the bonus, up from the 1000 a first launch starts with.
		Assert.True(Shows("label 788 -2 225 75 1100"));

		Run("click 480 235");
		Assert.Equal(GAME_STATE.SELECT_TEAM, GameStates.currentState);
		Run("key escape", "wait 0.1");
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
	}
}
