/*
 * Plays quick matches through the running scenes by typed input, checking over, innings and result
 * rules, coins, achievements, power-ups and ads. MatchPlay turns each loop step into either one
 * delivery, played with a batting or bowling script, or one answered screen. This lets tests
 * advance by deliveries without knowing which screen comes next. Each test fixes Random's seed
 * first, so the deliveries and results its assertions expect come out the same every run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Quick matches played from typed input: one delivery at a time through the running scenes,
/// answering each screen as a player would.
/// </summary>
public abstract class MatchPlay : MatchRun
{
	protected static InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }

	/// <summary>
	/// Each script runs once the ball is on its way. Dot lets the ball land and reach Wk_Body with
	/// no shot. Six swipes, touches the bat and crosses StadiumBoundary. Bowled sends the ball into
	/// the stumps. Only contact events are typed, so the same script works whether the player bats
	/// or bowls.
	/// </summary>
	protected static readonly string[] Dot = { "collide Ball Ground", "touch Ball Wk_Body", "wait 2" };
	protected static readonly string[] Six = { "collide Ball Ground", "drag 480 400 480 200", "touch Ball Bat", "wait 0.2", "touch Ball StadiumBoundary", "wait 0.5", "collide Ball Ground", "wait 3" };
	protected static readonly string[] Bowled = { "collide Ball Ground", "collide Ball Stumps", "wait 2" };

	/// <summary>
	/// Takes `steps` screens or deliveries (batting: `bat`, bowling: `bowl`), stopping at the result.
	/// </summary>
	protected void Play(string[] bat, string[] bowl, int steps = 400)
	{
		// Each pass is one step, either a delivery or a screen, and the loop stops early as soon
		// as the result screen is up.
		for (int i = 0; i < steps && GameStates.currentState != GAME_STATE.GAME_DECISION; i++)
		{
			switch (Match.currentState)
			{
			case INGAME_STATES.SHOW_PITCH:
				// The controller can stay in SHOW_PITCH while the game state is some other screen,
				// so a delivery is played only in INGAME.
				if (GameStates.currentState != GAME_STATE.INGAME)
					goto default;
				// Batting takes one tap, then waits for the ball to arrive. Bowling needs several
				// taps, ending at 480 140, before the ball is bowled.
				if (Match.isPlayerBatting)
					Run("click 480 300", "wait 4");
				else
					Run("click 480 300", "click 480 300", "wait 0.3", "click 480 300", "click 480 140", "wait 3");
				Run(Match.isPlayerBatting ? bat : bowl);
				break;
			default: AnswerScreen(); break;
			}
		}
		Run("wait 0.2");
	}

	// Waits for the run-up, when a power-up can be chosen, and picks the first one shown.
	protected void PickPowerUp()
	{
		// Waits at most 40 steps of 0.1 s, 4 s in all, then clicks the first slot whether or not
		// the choice came up.
		for (int i = 0; i < 40 && !Match.isSelectPowerUp; i++) Run("wait 0.1");
		Run("click 927 123");
	}

	protected void ToNextPitch()
	{
		// Answers screens one at a time, up to 40, until the next delivery is ready. The condition
		// is checked before each call, so Play never reaches a delivery here and its null scripts
		// are never run.
		for (int i = 0; i < 40 && !(Match.currentState == INGAME_STATES.SHOW_PITCH && GameStates.currentState == GAME_STATE.INGAME); i++)
			Play(null, null, 1);
	}

	protected void StartMatch(string mode)
	{
		// mode is the typed input that picks the match type, run between the menu clicks.
		Run("click 480 235", "wait 0.5", "click 914 594", "wait 0.5", mode, "wait 0.5");
	}
}

/// <summary>
/// The jobs of overs, innings and result, each played through a quick match.
/// </summary>
public class MatchResultTests : MatchPlay
{
	[Fact]
	public void SixDotBallsCloseAMaidenOverAndTheBowlerSelectScreenFollows()
	{
		Random.InitState(3);
		ToMainMenu();
		ToPitch(BattingOnly);
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		// Plays dots until the first over closes, taking at most 20 steps of deliveries or
		// screens.
		for (int i = 0; i < 20 && Match.NoOfOversDone == 0; i++)
			Play(Dot, Dot, 1);
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		Assert.Equal(0, Match.CurrentMatchRuns);
		// The order is overs, maidens, runs and wickets: one maiden over with nothing conceded.
		Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { bowler.OverCount, bowler.Maidens, bowler.BowlerRuns, bowler.Wickets });
		ToNextPitch();
		// After the over, a different batsman faces and a different bowler bowls.
		Assert.NotSame(striker, BatsmanScript.SharedInstance.BatsmanObject);
		Assert.NotSame(bowler, BowlerScript.SharedInstance.BowlerObject);
		Assert.True(Shows("label 362 584 238 65 Overs  1.0"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ThePlayersPickBowlsTheNextOverAndABowlerAtTheLimitCannotBePicked()
	{
		Random.InitState(3);
		ToMainMenu();
		ToPitch(BowlingOnly);
		Player_Details first = BowlerScript.SharedInstance.BowlerObject;
		for (int i = 0; i < 20 && Match.NoOfOversDone == 0; i++)
			Play(Dot, Dot, 1);
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		// 3 overs allow one each: the first bowler's row takes no pick, D Steyn's row does.
		Run("click 400 140");
		// The first click, on the bowler who has already bowled his over, leaves the index
		// unchanged.
		Assert.NotEqual(first.PlayerId, GameManager.SharedInstance.BowlerIndex);
		Run("click 400 300");
		ToNextPitch();
		Player_Details second = BowlerScript.SharedInstance.BowlerObject;
		Assert.Equal("D Steyn", second.Name);
		Assert.True(Shows("label 615 605 273 32 D Steyn  0"));
		for (int i = 0; i < 20 && Match.NoOfOversDone == 1; i++)
			Play(Dot, Dot, 1);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { first.OverCount, first.Maidens, second.OverCount, second.Maidens });
		// After his one over, D Steyn is no longer offered either.
		Assert.False(second.isBowlerAvailable);
	}

	[Fact]
	public void AWicketOnAnOversLastBallIsFollowedByTheNextBatsmanThenTheBowlerSelect()
	{
		Random.InitState(3);
		ToMainMenu();
		ToPitch(BattingOnly);
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		// Plays to five legal balls and then bowls the sixth, so the wicket and the end of the
		// over fall on the same ball.
		for (int i = 0; i < 60 && Match.goodBallCnt < 5; i++)
			Play(Dot, Dot, 1);
		ToNextPitch();
		Play(Bowled, Bowled, 1);
		// The batsman select screen comes first, then the bowler select screen for the next over.
		Run("wait 1", "click 50 595", "wait 0.5");
		Assert.Equal(new[] { 1, 1 }, new[] { Match.WicketCount, Match.NoOfOversDone });
		Assert.Equal(GAME_STATE.BATSMAN_SELECT_SCREEN, GameStates.currentState);
		Run("click 914 594", "wait 0.1");
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);
		ToNextPitch();
		Assert.NotSame(bowler, BowlerScript.SharedInstance.BowlerObject);
		Assert.Equal(1, bowler.OverCount);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FirstInningsEndSetsTheChaseAndTheSecondEndsTheMatch()
	{
		Random.InitState(1);
		ToMainMenu();
		StartMatch(BatAndBowl);
		// With seed 1 and dots for both sides, the player bats first and makes 2 in 3 overs, so
		// the chase needs 3.
		for (int i = 0; i < 400 && GameStates.currentState != GAME_STATE.INNINGS_END; i++)
			Play(Dot, Dot, 1);
		Assert.True(Match.isPlayerBatting);
		Assert.Equal(3, Match.NoOfOversDone);
		Assert.True(Shows("label 86 241 650 35   GUJARAT LIONS  2/0 of  3.0  overs"));
		Assert.True(Shows("label 102 442 400 35 PUNE TEAM Need 3 Runs to Win"));
		Run("click 914 594", "wait 0.2");
		Assert.Equal(GAME_STATE.START_BATSMAN_SELECT_SCREEN, GameStates.currentState);
		Assert.False(Match.isPlayerBatting);
		Assert.Equal(3, Match.TargetRuns);
		Assert.Equal(0, Match.CurrentMatchRuns);
		// Plays the chase with the default 400 steps, up to the result.
		Play(Dot, Dot);
		Assert.Equal(GAME_STATE.GAME_DECISION, GameStates.currentState);
		Assert.Equal(3, Match.NoOfOversDone);
		Assert.True(Shows("tex TEX_WIN"));
		// The margin is the first innings' 2 minus the chase score; a chase of 0 reads "By 2
		// Runs".
		Assert.True(Shows("label 325 555 300 55 ... By " + (2 - Match.CurrentMatchRuns) + " Runs"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AWinCreditsTheCoinsAndALossNone()
	{
		Random.InitState(3);
		ToMainMenu();
		StartMatch(BattingOnly);
		int before = PlayerPrefs.GetInt("TotalCoinsEarned");
		// Sixes on every delivery win the chase without losing a wicket.
		Play(Six, Six);
		Assert.True(Shows("tex TEX_WIN"));
		Assert.True(Shows("label 325 555 300 55 ... By 10 Wickets"));
		int earned = Match.CurrentCoinsEarned;
		// 150 to 500 is the full spread of the coin table across difficulty and run rate.
		Assert.InRange(earned, 150, 500);
		Assert.Equal(before + earned, PlayerPrefs.GetInt("TotalCoinsEarned"));
		// The result screen and the menu both show the new total.
		Assert.True(Shows("label 60 22 350 75 TOTAL COINS : " + (before + earned)));
		Assert.True(Shows("label 695 22 350 75 COINS EARNED : " + earned));
		Run("click 50 590", "wait 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.True(Shows("label 788 -2 225 75 " + (before + earned)));

		StartMatch(BattingOnly);
		// The second match is played with dots only, and it is lost.
		Play(Dot, Dot);
		Assert.True(Shows("tex TEX_LOSE"));
		// The losing margin is the target minus one minus the runs scored: a target of 20 with 5
		// scored reads "BY 14 Runs".
		Assert.True(Shows("label 325 555 300 55 ... BY " + (Match.TargetRuns - 1 - Match.CurrentMatchRuns) + " Runs"));
		// A loss credits nothing and leaves the total where the win put it.
		Assert.True(Shows("label 695 22 350 75 COINS EARNED : 0"));
		Assert.Equal(before + earned, PlayerPrefs.GetInt("TotalCoinsEarned"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void WicketsInAnOverUnlockAchievementsThatTheListShows()
	{
		Random.InitState(1);
		ToMainMenu();
		StartMatch(BowlingOnly);
		// The player only bowls and every delivery hits the stumps, so all ten wickets fall.
		Play(Dot, Bowled);
		Assert.Equal(10, Match.WicketCount);
		ACHIEVEMENTS[] earned = { ACHIEVEMENTS.RAISE_TO_BALL, ACHIEVEMENTS.GOLDEN_OVER_BALL, ACHIEVEMENTS.THE_DESOLATOR,
			ACHIEVEMENTS.THE_WRECKING_BALL, ACHIEVEMENTS.BATSMEN_DILEMMA, ACHIEVEMENTS.BATSMEN_NIGHTMARE };
		Assert.All(earned, a => Assert.True(Achievement.SharedInstance.isUnLock(a)));
		// Exactly these six achievements are unlocked, and no others.
		Assert.Equal(earned.Length, System.Enum.GetValues(typeof(ACHIEVEMENTS)).Cast<ACHIEVEMENTS>().Count(a => Achievement.SharedInstance.isUnLock(a)));
		Run("click 50 590", "wait 1");
		GameManager.SharedInstance.m_CarrierBuild = true;
		Run("click 46 301", "click 467 105", "wait 0.1");
		// The bowling tab's first rows: the two maiden streaks locked, THE DESOLATOR unlocked.
		Assert.Equal(2, Engine.ScreenLines.Count(l => l.StartsWith("tex TEX_LOCK")));
		Assert.True(Shows("tex TEX_ACHIEVEMENT_UNLOCK_STRIP 186 478 678 81"));
	}

	[Fact]
	public void StorePowerUpsAreOfferedAndEachChangesItsBall()
	{
		Random.InitState(3);
		ToMainMenu();
		// Gives enough coins for the store clicks below to buy both power-ups.
		PlayerPrefs.SetInt("TotalCoinsEarned", 2000);
		Run("click 480 412", "click 780 210", "click 385 387", "click 480 387", "click 780 390", "click 385 387", "click 480 387", "click 48 594");
		StartMatch(BattingOnly);
		for (int i = 0; i < 40 && !Shows("label 230 165 500 50 POWER-UPS READY"); i++)
			Play(Dot, Dot, 1);
		// Each bought power-up is listed with a count of one.
		Assert.True(Shows("label 370 225 340 55 SPRING BAT  x1"));
		Assert.True(Shows("label 370 285 340 55 BAT MAD UMPIRE  x1"));
		Run("click 480 447");
		ToNextPitch();
		Run("click 480 300");
		PickPowerUp();
		Run("wait 0.1");
		// The spring bat is the one chosen, and its stored count drops to 0 because it is spent.
		Assert.True(Match.use_Power_SpringBat);
		Assert.False(Match.use_Power_VampireBatsMan);
		Assert.Equal(0, PlayerPrefs.GetInt("SPRING BAT"));
		Run("wait 3.5");
		Run(Dot);
		// It lasts for one delivery only.
		Assert.False(Match.use_Power_SpringBat);

		// The bat-mad umpire: a bowled batsman stays in.
		ToNextPitch();
		Run("click 480 300");
		PickPowerUp();
		Run("wait 0.1");
		Assert.True(Match.use_Power_BatMadUmpire);
		Assert.False(Shows("button 900 96 55 55"));
		Run("wait 3.5");
		Run(Bowled);
		// No wicket is counted, and this power-up's stored count is spent too.
		Assert.Equal(0, Match.WicketCount);
		Assert.Equal(0, PlayerPrefs.GetInt("BAT MAD UMPIRE"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheFireBallCannotBeHit()
	{
		Random.InitState(3);
		ToMainMenu();
		// Buys the fire ball in the store before the match.
		Run("click 480 412", "click 490 120", "click 780 300", "click 385 387", "click 480 387", "click 48 594");
		StartMatch(BowlingOnly);
		for (int i = 0; i < 40 && !Shows("label 230 165 500 50 POWER-UPS READY"); i++)
			Play(Dot, Dot, 1);
		Run("click 480 447");
		ToNextPitch();
		Run("click 480 300", "click 480 300", "wait 0.3", "click 480 300", "click 480 140");
		PickPowerUp();
		// Lets the ball land first, so the batsman's swing has started before the checks.
		Run("wait 3", "collide Ball Ground", "wait 0.05");
		Assert.True(Match.use_Power_FireBall);
		// The AI swings, but the bat's collider stays off.
		Assert.Equal(BATSMAN_STATES.STRAIGHT_DRIVE, BatsmanScript.SharedInstance.currentState);
		Assert.Contains("no contact: Ball and Bat", Printed("touch Ball Bat"));
		Run("touch Ball Wk_Body", "wait 3");
		// The ball is never marked as hit, and no run is scored.
		Assert.False(BallScript.SharedInstance.isHitToBat);
		Assert.Equal(0, Match.CurrentMatchRuns);
	}

	[Fact]
	public void AdsShowAtOverInningsAndMatchEndWithoutStoppingTheMatch()
	{
		Random.InitState(1);
		// AdMob is chosen before the menu loads, and the finally block sets the static field back
		// to VMAX.
		GameManager.m_CurrentAdtype = GameManager.AdType.ADMOB;
		try
		{
			ToMainMenu();
		StartMatch(BatAndBowl);
			string printed = Printed(() => Play(Dot, Dot));
			Assert.Equal(GAME_STATE.GAME_DECISION, GameStates.currentState);
			// Each shown ad reloads its slot: six over ends, then the innings end.
			Assert.Equal(6, printed.Split("###admob-OVEREND").Length - 1);
			Assert.Equal(1, printed.Split("###admob-MATCH_INING_END").Length - 1);
			Assert.DoesNotContain("VMAX interstitial", printed);
			printed = Printed("click 50 590", "wait 1");
			// Skip shows the match-end ad that the innings end loaded.
			Assert.Contains("### Show called", printed);
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}
		finally
		{
			GameManager.m_CurrentAdtype = GameManager.AdType.VMAX;
		}
	}
}
