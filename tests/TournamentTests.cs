/*
 * Plays the tournament end to end from the main menu, and also calls GameManager's private
 * tournament methods directly. Match input comes from MatchPlay's Play with scripted deliveries,
 * while StartTournament, PlayMatch, Skip and Restart chain the menu clicks between screens. State
 * lives in GameManager's shared instance and in PlayerPrefs, which survive Restart, so tests check
 * both the drawn table labels and the saved keys. Random.InitState fixes the seed where random
 * choices would otherwise change the outcome.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The tournament from the menu's Tournament button, through its bat & bowl matches.
/// </summary>
public class TournamentTests : MatchPlay
{
	/// <summary>
	/// Reads SharedInstance on every access, so after a restart it returns whatever instance is
	/// current then.
	/// </summary>
	GameManager Game { get { return GameManager.SharedInstance; } }

	// Tournament button, team pick Continue: the points table.
	void StartTournament()
	{
		ToMainMenu();
		// Tournament button, then Continue on the team pick with its default team, ending on the
		// points table.
		Run("click 780 300", "wait 0.2", "click 914 594", "wait 0.2");
	}

	/// <summary>
	/// From TOUR_TEAMS_MATCH: 3 overs, Continue, then a whole match to its result screen. To win
	/// the player hits sixes and bowls dots; to lose, plays dots and lets the AI hit sixes.
	/// </summary>
	void PlayMatch(bool win)
	{
		// Picks 3 overs and Continue, then waits for the match scene to load.
		Run("click 660 340", "click 914 594", "wait 0.5");
		// The first sequence is played on the player's deliveries when batting, the second on each
		// AI delivery; a win pairs sixes with dots, a loss the reverse.
		Play(win ? Six : Dot, win ? Dot : HitForSix);
		Assert.Equal(GAME_STATE.GAME_DECISION, GameStates.currentState);
	}

	/// <summary>
	/// An AI six: the ball pitches, meets the bat, reaches the boundary and lands, then a long wait
	/// lets the delivery finish.
	/// </summary>
	static readonly string[] HitForSix = { "collide Ball Ground", "wait 0.05", "touch Ball Bat", "wait 0.2", "touch Ball StadiumBoundary", "wait 0.5", "collide Ball Ground", "wait 3" };

	// Result screen's Skip, a frame to draw what follows.
	void Skip()
	{
		Run("click 50 590", "wait 0.2");
	}

	// A program restart on the same PlayerPrefs file, back to the main menu.
	void Restart()
	{
		Engine.Reset();
		Engine.LoadScene("MainMenu");
		ToMainMenu();
	}

	void Call(string method)
	{
		// GetMethod gives null when no private instance method has that name, so a renamed method
		// fails here with a null reference.
		typeof(GameManager).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Game, null);
	}

	[Fact]
	public void AGroupMatchUpdatesTheTableWhichSurvivesARestart()
	{
		// Seed 1 makes the match and the fixtures come out the same on every run.
		Random.InitState(1);
		ToMainMenu();
		// This team pick clicks another team before Continue, unlike StartTournament.
		Run("click 780 300", "wait 0.2", "click 700 320", "click 914 594", "wait 0.2");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		Assert.True(Shows("tex TEX_GROUPSTANDING_SELECTION 67 272"));
		Run("click 914 594", "wait 0.2");
		Assert.Equal("PANJAB XI TEAM", Game.TEAMS[Game.TournamentOppenentTeamIndex]);
		// Printed collects all output while the match plays, and exactly one line must report the
		// tournament win.
		string printed = Printed(() => { PlayMatch(true); Run("wait 0.5"); });
		Assert.Single(printed.Split('\n'), l => l.Contains("Match_Result tournament win|PUNE TEAM|PANJAB XI TEAM"));
		Skip();
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		// PUNE (row 1) played 1, won 1, 2 points; PANJAB XI (row 3) played 1, lost 1.
		Assert.True(Shows("label 466 283 118 50 1") && Shows("label 583 283 118 50 1") && Shows("label 817 283 118 50 2"));
		// Columns run played, won, lost and points at x 466, 583, 700 and 817, so the opponent row
		// reads 1 played, 1 lost, 0 points.
		Assert.True(Shows("label 466 429 118 50 1") && Shows("label 700 429 118 50 1") && Shows("label 817 429 118 50 0"));

		Restart();
		Run("click 780 300", "wait 0.2");
		// With a tournament saved, the Tournament button asks whether to continue; Yes at 385 418
		// resumes the saved table.
		Assert.True(Shows("label 245 225 479 250 Do you want to continue with same team?"));
		Run("click 385 418", "wait 0.2");
		Assert.Equal(GAME_STATE.GROUP_POINTS_TABLE, GameStates.currentState);
		Assert.True(Shows("label 817 283 118 50 2") && Shows("label 700 429 118 50 1"));
		Run("click 914 594", "wait 0.2");
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Assert.Equal("PUNE TEAM", Game.TEAMS[Game.TournamentplayerTeamIndex]);
		// The saved round carries over, so the next fixture is the second opponent.
		Assert.Equal("DELHI TEAM", Game.TEAMS[Game.TournamentOppenentTeamIndex]);

		// Back to the menu; No on the pop-up starts afresh from the team pick.
		Run("click 48 594", "wait 0.2", "click 48 594", "wait 0.5", "click 780 300", "wait 0.2", "click 576 418", "wait 0.2");
		Assert.Equal(GAME_STATE.SELECT_TEAM_TOUR, GameStates.currentState);
		Run("click 914 594", "wait 0.2");
		// After No, Continue on the team pick shows a table with every count back at 0.
		Assert.True(Shows("label 817 283 118 50 0") && Shows("label 700 429 118 50 0"));
		// Engine.Errors collects errors raised during the run; none may occur.
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TwoGroupWinsLeadThroughTheSemiFinalAndTheFinalBackToTheMenu()
	{
		Random.InitState(2);
		StartTournament();
		// Two wins and a loss in the group give enough wins to reach the semi-final.
		foreach (bool win in new[] { true, true, false })
		{
			Run("click 914 594", "wait 0.2");
			PlayMatch(win);
			Skip();
		}
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Assert.True(Shows("tex TEX_SEMIFINAL_MATCH_TEXT"));
		Assert.Equal("KOLKATA RIDERS", Game.TEAMS[Game.TournamentOppenentTeamIndex]);
		PlayMatch(true);
		Skip();
		Assert.True(Shows("tex TEX_FINAL_MATCH_TEXT"));
		Assert.Equal("PUNE TEAM", Game.TEAMS[Game.TournamentOppenentTeamIndex]);
		PlayMatch(false);
		Skip();
		// Losing the final still ends the tournament: the menu loads and the saved round and
		// team-pick keys are back to 0.
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerTournamentRoundIndex"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void NoGroupWinShowsTheLosePopUpAndEndsTheTournament()
	{
		Random.InitState(3);
		StartTournament();
		// Three group losses leave no wins, so after the last Skip the game stays on the decision
		// screen with the out-of-tournament pop-up.
		for (int round = 0; round < 3; round++)
		{
			Run("click 914 594", "wait 0.2");
			PlayMatch(false);
			Skip();
		}
		Assert.Equal(GAME_STATE.GAME_DECISION, GameStates.currentState);
		Assert.True(Shows("label 245 225 479 150 You are out of the tournament."));
		// The result screen's Skip button is not drawn while that pop-up is up.
		Assert.False(Shows("button 5 545 91 89"));
		// OK on the pop-up loads the menu and clears the saved tournament keys and the saved
		// table.
		Run("click 480 454", "wait 0.5");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(GAME_STATE.MAIN_MENU, GameStates.currentState);
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen"));
		Assert.Equal(0, PlayerPrefs.GetInt("GroupTable03"));
	}

	[Fact]
	public void JumpToSemiFinalFromTheMenuIsUsedUpByTheMatch()
	{
		ToMainMenu();
		// The purchase is stored directly; starting the tournament then goes straight to the
		// semi-final with the win count set to 3.
		PlayerPrefs.SetInt("JUMP TO SEMIFINAL", 1);
		Run("click 780 300", "wait 0.2", "click 914 594", "wait 0.2");
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Assert.True(Shows("tex TEX_SEMIFINAL_MATCH_TEXT"));
		Assert.Equal(3, Game.playerTournamentWinCount);
		Run("click 914 594", "wait 0.5");
		Assert.Equal("InGame", Application.loadedLevelName);
		// Starting the match spends the purchase, so it is no longer unlocked.
		Assert.False(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));
	}

	[Fact]
	public void JumpToSemiFinalAfterAGroupMatch()
	{
		Random.InitState(4);
		StartTournament();
		Run("click 914 594", "wait 0.2");
		PlayMatch(false);
		// Set after the lost match but before Skip, so the jump takes effect as the result is
		// handled and the round moves to 3.
		PlayerPrefs.SetInt("JUMP TO SEMIFINAL", 1);
		Skip();
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		Assert.Equal(3, Game.playerTournamentRoundIndex);
		Assert.True(Shows("tex TEX_SEMIFINAL_MATCH_TEXT"));
		Assert.False(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL));
	}

	[Fact]
	public void FixturesFollowMatchesThenTheOtherGroupThenTheOwnGroup()
	{
		ToMainMenu();
		// Team index 7 lands in group index 3 and in group A, as the asserts below show.
		Game.TournamentplayerTeamIndex = 7;
		string[] opponents = { "BANGALORE TEAM", "MUMBAI TEAM", "KOLKATA RIDERS", "PANJAB XI TEAM", "KOLKATA RIDERS" };
		string[] grounds = { "SWALEC", "BRIT OVAL", "BRIT OVAL", "BRIT OVAL", "EDGBASTON" };
		// For each round index, setTournamentParameters gives that round's opponent and ground in
		// turn.
		for (int round = 0; round < 5; round++)
		{
			Game.playerTournamentRoundIndex = round;
			Call("setTournamentParameters");
			Assert.Equal(opponents[round], Game.TEAMS[Game.TournamentOppenentTeamIndex]);
			Assert.Equal(grounds[round], Game.GROUND[PlayerPrefs.GetInt("GroundIndex")]);
		}
		Assert.Equal(3, Game.playerTeamGroupIndex);
		Assert.Equal(1, PlayerPrefs.GetInt("isPlayerInGroupA"));
		Assert.Equal(7, PlayerPrefs.GetInt("TournamentplayerTeamIndex"));
	}

	[Fact]
	public void TableCountsAWinTwoPointsATieOneEachAndALossNone()
	{
		ToMainMenu();
		Game.TournamentplayerTeamIndex = 4;
		Game.playerTournamentRoundIndex = 1;
		Call("setTournamentParameters");
		// KOLKATA (row 0) against BANGALORE (row 2): a win, a loss, a tie.
		foreach (bool[] result in new[] { new[] { true, false }, new[] { false, false }, new[] { false, true } })
		{
			Game.isPlayerTeamWin = result[0];
			Game.isMatchDraw = result[1];
			// Each call applies one result to both teams' rows; the columns are played, won, lost
			// and points.
			Call("setGroupTablePoints");
		}
		// Three results give 3 played, 1 won, 1 lost and 2 + 1 = 3 points; the opponent row
		// matches, since a win for one side is a loss for the other and a tie gives each side 1.
		Assert.Equal(new[] { 3, 1, 1, 3 }, new[] { Game.GroupTable[0, 0], Game.GroupTable[0, 1], Game.GroupTable[0, 2], Game.GroupTable[0, 3] });
		Assert.Equal(new[] { 3, 1, 1, 3 }, new[] { Game.GroupTable[2, 0], Game.GroupTable[2, 1], Game.GroupTable[2, 2], Game.GroupTable[2, 3] });
		// The rows of the other two teams stay at 0.
		Assert.Equal(0, Game.GroupTable[1, 0] + Game.GroupTable[3, 0]);
		// Each cell is saved under GroupTable plus its row and column, so row 2, column 3 is
		// GroupTable23.
		Assert.Equal(3, PlayerPrefs.GetInt("GroupTable23"));
	}

	[Fact]
	public void OneGroupWinIsOutWhateverThePointsTwoQualify()
	{
		ToMainMenu();
		// Wins are preset to one below the target, so the faked round-2 win brings the total to 1
		// or 2.
		foreach (int wins in new[] { 1, 2 })
		{
			Game.GroupTable[0, 3] = 4;
			PlayerPrefs.SetInt("playerTournamentWinCount", wins - 1);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 2);
			Game.playerTournamentRoundIndex = 2;
			Game.isPlayingTournament = Game.isBattingBowling = Game.isPlayerTeamWin = true;
			// Jumps straight to the result screen as if a round-2 tournament match had just been
			// won.
			GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
			Run("wait 0.1");
			Skip();
			// One group win marks the tournament lost whatever the points; two wins go through.
			Assert.Equal(wins == 1, Game.TournamentLoseFlag);
			Game.TournamentLoseFlag = false;
		}
		Assert.Equal(GAME_STATE.TOUR_TEAMS_MATCH, GameStates.currentState);
		// The qualifying pass moves the round to 3.
		Assert.Equal(3, Game.playerTournamentRoundIndex);
	}

	[Fact]
	public void ResetClearsTheKeysAndTheTable()
	{
		ToMainMenu();
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
		PlayerPrefs.SetInt("playerTournamentRoundIndex", 2);
		PlayerPrefs.SetInt("playerTournamentWinCount", 2);
		Game.GroupTable[3, 3] = 4;
		// resetTournament must zero the saved keys, the table both in memory and in PlayerPrefs,
		// and the GameManager counters.
		Call("resetTournament");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") + PlayerPrefs.GetInt("playerTournamentRoundIndex") + PlayerPrefs.GetInt("playerTournamentWinCount"));
		Assert.Equal(0, Game.GroupTable[3, 3] + PlayerPrefs.GetInt("GroupTable33"));
		Assert.Equal(0, Game.playerTournamentRoundIndex + Game.playerTournamentWinCount);
	}
}
