using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// A running match: the way from the menu to its pitch view.
/// </summary>
public abstract class MatchRun : GameRun
{
	protected const string BattingOnly = "click 480 244", BowlingOnly = "click 480 338", BatAndBowl = "click 480 432";

	/// <summary>
	/// Menu → Quick Match → Continue → the play mode, then each intro screen as a player would
	/// answer it, until the pitch view.
	/// </summary>
	protected void ToPitch(string mode)
	{
		Run("click 480 235", "wait 0.5", "click 914 594", "wait 0.5", mode, "wait 0.5");
		for (int i = 0; i < 80 && InGamecontroller.SharedInstance.currentState != INGAME_STATES.SHOW_PITCH; i++)
			AnswerScreen();
		Run("wait 0.2");
	}

	/// <summary>
	/// Clicks inside the first thing shown whose line names `name` (the pause menu's buttons).
	/// </summary>
	protected void ClickShown(string name, params string[] then)
	{
		string[] p = Engine.ScreenLines.First(l => l.Contains(name)).Split(' ');
		Run("click " + (float.Parse(p[1]) + 50) + " " + (float.Parse(p[2]) + 30));
		Run(then);
	}

	/// <summary>
	/// Answers a screen between deliveries as a player would: bats on winning the toss, skips
	/// tutorials, presses Continue where there is one, else waits.
	/// </summary>
	protected void AnswerScreen()
	{
		switch (InGamecontroller.SharedInstance.currentState)
		{
		case INGAME_STATES.TOSS_RESULT: Run(Shows("button 252 365") ? "click 350 403" : "wait 0.5"); break;
		case INGAME_STATES.TARGET_SCREEN: Run("click 915 593"); break;
		case INGAME_STATES.TUTORIAL_BATTING:
		case INGAME_STATES.TUTORIAL_BOWLING: Run("click 50 595"); break;
		default: Run(Shows("button 872 551 84 86") ? "click 914 594" : "wait 0.5"); break;
		}
	}
}

/// <summary>
/// Quick match from the menu to the pitch view, through the running scenes.
/// </summary>
public class QuickMatchTests : MatchRun
{
	[Fact]
	public void BatAndBowlReachesThePitchViewWithTheHud()
	{
		ToMainMenu();
		Run("click 480 235", "wait 0.5", "click 914 594", "wait 0.5", BatAndBowl, "wait 0.5");
		Assert.Equal("InGame", Application.loadedLevelName);
		Assert.True(Shows("button 5 551 148 81 BTN_INGAME_SKIP"));
		Run("wait 6.5");
		Assert.NotEqual(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW, InGamecontroller.SharedInstance.currentState);
		ToPitch("wait 0");
		Assert.True(Shows("label 362 551 238 65 0/0"));
		Assert.True(Shows("label 362 584 238 65 Overs  0.0"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FocusPausesScoreboardResumeAndQuit()
	{
		ToMainMenu();
		ToPitch(BowlingOnly);
		// The app's focus event pauses the match as the pause button does.
		Run("focus true");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		Assert.Equal(0f, Time.timeScale);
		ClickShown("BTN_PAUSE_SCOREBOARD");
		Assert.Equal(GAME_STATE.SCORE_BOARD, GameStates.currentState);
		Run("click 847 599", "click 48 594", "wait 0.1");
		Assert.Equal(GAME_STATE.PAUSE_MENU, GameStates.currentState);
		ClickShown("BTN_PAUSE_RESUME", "wait 0.2");
		Assert.Equal(GAME_STATE.INGAME, GameStates.currentState);
		Assert.Equal(1f, Time.timeScale);
		Run("click 920 40");
		ClickShown("BTN_PAUSE_MAIN_MENU", "click 385 454", "wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TargetIsWithinTheEasyBand()
	{
		ToMainMenu();
		Run("click 480 235", "wait 0.5", "click 914 594", "wait 0.5", BattingOnly, "wait 0.5", "click 79 591", "wait 0.2");
		string need = Engine.ScreenLines.First(l => l.Contains("RUNS TO WIN"));
		int target = int.Parse(Regex.Match(need, @"NEED (\d+) RUNS").Groups[1].Value);
		// Easy, 3 overs: 5.8 to 6.8 (+1) runs an over.
		Assert.InRange(target, 17, 23);
	}

	[Fact]
	public void TeamInfoHoldsElevenPlayersWithHandsAndBowling()
	{
		ToMainMenu();
		var team = GameManager.SharedInstance.GetTeamInfo(0);
		Assert.Equal(11, team.Count);
		Assert.Contains(team, p => p.batsManType == BATSMAN_TYPE.LH_BATSMAN);
		Assert.Contains(team, p => p.BowlerBowlingType == BOWLER_TYPE.SPIN_BOWLER);
		Assert.Contains(team, p => p.BowlerBowlingType == BOWLER_TYPE.NONE);
	}
}
