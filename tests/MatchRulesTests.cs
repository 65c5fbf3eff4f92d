/*
 * Checks the over, innings, result, coin and achievement rules by setting InGamecontroller's
 * fields on a match loaded at the pitch and calling its methods directly, private ones through
 * reflection. xUnit builds a new instance for each test, so the constructor loads a fresh batting
 * match with seed 3 every time. Achievements stay unlocked across calls within a test, so each
 * Unlocked() check sees everything unlocked so far.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of overs, innings and result, driven through InGamecontroller's own methods on a
/// loaded match after setting its fields.
/// </summary>
public class MatchRulesTests : MatchRun
{
	static InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }

	public MatchRulesTests()
	{
		Random.InitState(3);
		ToMainMenu();
		ToPitch(BattingOnly);
	}

	static void Call(string method)
	{
		// Invokes a private instance method by name with no arguments. A name that does not exist
		// leaves GetMethod returning null, and the call throws here.
		typeof(InGamecontroller).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Match, null);
	}

	static void Over(int legal, int extras = 0)
	{
		// Wides go in ahead of the legal balls; setOverDetails then reads the list as the current
		// over.
		Match.BallsTypeList.Clear();
		for (int i = 0; i < extras; i++)
			Match.BallsTypeList.Add(BALL_TYPE.WIDE_BALL);
		for (int i = 0; i < legal; i++)
			Match.BallsTypeList.Add(BALL_TYPE.GOOD_BALL);
		Call("setOverDetails");
	}

	static ACHIEVEMENTS[] Unlocked()
	{
		// Lists the unlocked achievements in the enum's declared order, which the Equal assertions
		// below rely on.
		return System.Enum.GetValues(typeof(ACHIEVEMENTS)).Cast<ACHIEVEMENTS>().Where(a => Achievement.SharedInstance.isUnLock(a)).ToArray();
	}

	static void Decide(bool batting, int runs, int target, int overs, int wickets)
	{
		// Clears the end flag and the result first, so each call decides afresh from the given
		// runs, target, overs and wickets.
		Match.MatchEnd = false;
		Match.isPlayerTeamWin = false;
		Match.isPlayerBatting = batting;
		Match.CurrentMatchRuns = runs;
		Match.TargetRuns = target;
		Match.NoOfOversDone = overs;
		Match.WicketCount = wickets;
		Match.CheckGameDecision();
	}

	[Fact]
	public void SixLegalBallsCloseTheOverAMaidenConcedesNothingAndTheRunRateIsPerLegalBall()
	{
		Player_Details bowler = BowlerScript.SharedInstance.BowlerObject;
		Match.CurrentMatchRuns = Match.RunsAtStartOfOver = 1;
		Over(5, 1);
		Assert.Equal(0, Match.NoOfOversDone);
		Assert.Equal(5, Match.goodBallCnt);
		Assert.Equal(1, Match.OverExtras);
		// The run rate is runs per legal ball times 6, with wides not counted: 1 run from 5 legal
		// balls gives 1.2.
		Assert.Equal(1 / 5f * 6, Match.RunRate, 3);

		Over(6, 1);
		// The sixth legal ball closes the over despite the wide, clears the list and counts a
		// maiden, because runs never moved past RunsAtStartOfOver.
		Assert.Equal(1, Match.NoOfOversDone);
		Assert.Empty(Match.BallsTypeList);
		Assert.Equal(new[] { 1, 1 }, new[] { bowler.OverCount, bowler.Maidens });
		Assert.Equal(GAME_STATE.BOWLER_SELECT_SCREEN, GameStates.currentState);

		Match.RunsAtStartOfOver = 1;
		Match.CurrentMatchRuns = 21;
		Over(4);
		// Ten legal balls have now been bowled, six from the closed over plus four, so the rate is
		// 21 / 10 × 6 = 12.6.
		Assert.Equal(21 / 10f * 6, Match.RunRate, 3);
		Over(6);
		// The second over conceded 21 − 1 = 20 runs, so no new maiden is added.
		Assert.Equal(new[] { 2, 1, 20 }, new[] { bowler.OverCount, bowler.Maidens, bowler.BowlerRuns });
	}

	[Fact]
	public void TheChaseTargetIsTheFirstInningsPlusOne()
	{
		Match.CurrentMatchRuns = 42;
		Match.SetInningEndVariables();
		// The target is 42 + 1.
		Assert.Equal(43, Match.TargetRuns);
		Assert.Equal(0, Match.CurrentMatchRuns);
		Assert.True(Match.inningChange);
	}

	[Fact]
	public void ResultIsWinLoseOrATieOneShortOfTheTarget()
	{
		PlayerPrefs.SetInt("TotalCoinsEarned", 0);
		// When batting, reaching the target wins even with overs left, and 15 after 3 overs loses.
		// When bowling, holding the other side to 15 wins, and letting it reach 20 loses.
		Decide(true, 20, 20, 2, 3);
		Assert.True(Match.isPlayerTeamWin);
		Decide(true, 15, 20, 3, 3);
		Assert.False(Match.isPlayerTeamWin);
		Decide(false, 15, 20, 3, 3);
		Assert.True(Match.isPlayerTeamWin);
		Decide(false, 20, 20, 2, 3);
		Assert.False(Match.isPlayerTeamWin);
		int coins = PlayerPrefs.GetInt("TotalCoinsEarned");
		// Ending on 19 against a target of 20, one short, is a tie, which is not a win and credits
		// no coins.
		Decide(true, 19, 20, 3, 3);
		Assert.True(Match.isMatchDraw);
		Assert.False(Match.isPlayerTeamWin);
		Assert.Equal(coins, PlayerPrefs.GetInt("TotalCoinsEarned"));
	}

	[Fact]
	public void CoinsFollowDifficultyAndRunRateBand()
	{
		// Rows are by DifficultyIndex and columns by run-rate band. A rate of 10 still falls in
		// the middle band and 10.5 in the top band, so index 1 with rate 10 credits 300 for a win.
		int[,] coins = { { 150, 175, 200 }, { 250, 300, 350 }, { 400, 450, 500 } };
		float[] rates = { 5, 10, 10.5f };
		for (int d = 0; d < 3; d++)
		{
			PlayerPrefs.SetInt("DifficultyIndex", d);
			for (int r = 0; r < 3; r++)
			{
				PlayerPrefs.SetInt("TotalCoinsEarned", 1000);
				Match.RunRate = rates[r];
				// Each win starts from 1000 coins, so the credit is the difference.
				Decide(true, 20, 20, 2, 3);
				Assert.Equal(coins[d, r], Match.CurrentCoinsEarned);
				Assert.Equal(1000 + coins[d, r], PlayerPrefs.GetInt("TotalCoinsEarned"));
			}
		}
	}

	[Fact]
	public void HatTricksCountOnlyTheLastUnbrokenRunOfWickets()
	{
		Match.isPlayerBatting = false;
		Match.Check_BATSMEN_DILEMMA = Match.Check_BATSMEN_NIGHTMARE = true;
		int Hatricks(params int[] wickets)
		{
			Match.WicketSequenceList.Clear();
			Match.WicketSequenceList.AddRange(wickets);
			Call("checkForAchievement");
			return Match.HatrickCount;
		}
		// Only the last unbroken run of wickets counts. 1,1,0,1 ends in a single wicket, so none.
		// 0,1,1,1 gives one. A lone 1 after a break gives none again. Six in a row gives two.
		Assert.Equal(0, Hatricks(1, 1, 0, 1));
		Assert.Empty(Unlocked());
		Assert.Equal(1, Hatricks(0, 1, 1, 1));
		Assert.Equal(0, Hatricks(1, 1, 1, 0, 1));
		Assert.Equal(new[] { ACHIEVEMENTS.BATSMEN_DILEMMA }, Unlocked());
		Assert.Equal(2, Hatricks(1, 1, 1, 1, 1, 1));
		Assert.Contains(ACHIEVEMENTS.BATSMEN_NIGHTMARE, Unlocked());
	}

	[Fact]
	public void BattingAchievementsInAnOverUnlockAtTheirCounts()
	{
		Match.fourHitCount_BOUNDARY_BLASTER = Match.fourHitCount_SERIAL_HITTER = 2;
		Match.sixHitCount_POWER_HITTER = Match.sixHitCount_ThunderBlade = 2;
		Match.CurrentMatchRuns = 19;
		// Two fours, two sixes and 19 runs are one short of every threshold.
		Call("checkForAchievement");
		Assert.Empty(Unlocked());
		Match.fourHitCount_BOUNDARY_BLASTER = Match.sixHitCount_POWER_HITTER = 3;
		Match.CurrentMatchRuns = 20;
		Call("checkForAchievement");
		// Three fours, three sixes and 20 runs unlock these three; six of each and 30 runs then
		// unlock the higher ones.
		Assert.Equal(new[] { ACHIEVEMENTS.BOUNDARY_BLASTER, ACHIEVEMENTS.POWER_HITTER, ACHIEVEMENTS.BALL_BLASTER }, Unlocked());
		Match.fourHitCount_SERIAL_HITTER = Match.sixHitCount_ThunderBlade = 6;
		Match.CurrentMatchRuns = 30;
		Call("checkForAchievement");
		Assert.Contains(ACHIEVEMENTS.SERIAL_HITTER, Unlocked());
		Assert.Contains(ACHIEVEMENTS.THUNDER_BLADE, Unlocked());
		Assert.Contains(ACHIEVEMENTS.GOLDEN_OVER_BAT, Unlocked());
	}

	[Fact]
	public void BattingAchievementsOfTheInningsUnlockByRunsAndBalls()
	{
		// Counted at over ends: 2 overs is 12 balls, 4 overs 24.
		Match.Check_BALL_BLASTER = Match.Check_GOLDEN_OVER_BAT = false;
		Match.NoOfOversDone = 2;
		Match.CurrentMatchRuns = 50;
		Call("checkForAchievement");
		// 50 runs in 2 overs unlock QUICK_HITTER and nothing else.
		Assert.Equal(new[] { ACHIEVEMENTS.QUICK_HITTER }, Unlocked());
		Match.NoOfOversDone = 4;
		Match.CurrentMatchRuns = 100;
		Call("checkForAchievement");
		// 100 runs in 4 overs add these two; 500 runs add LITTLE_MASTER but not RAISE_TO_BAT.
		Assert.Equal(new[] { ACHIEVEMENTS.QUICK_HITTER, ACHIEVEMENTS.RUN_MACHINE, ACHIEVEMENTS.MASTER_BLASTER }, Unlocked());
		Match.CurrentMatchRuns = 500;
		Call("checkForAchievement");
		Assert.Contains(ACHIEVEMENTS.LITTLE_MASTER, Unlocked());
		Assert.DoesNotContain(ACHIEVEMENTS.RAISE_TO_BAT, Unlocked());
	}

	[Fact]
	public void BowlingAchievementsUnlockByWicketsInAnOverAndMaidensInARow()
	{
		Match.isPlayerBatting = false;
		Match.THE_DESOLATOR_overWicketCount = Match.THE_WRECKING_BALL_overWicketCount = 2;
		Call("checkForAchievement");
		// Two wickets in an over unlock neither; three and four unlock one each.
		Assert.Empty(Unlocked());
		Match.THE_DESOLATOR_overWicketCount = 3;
		Match.THE_WRECKING_BALL_overWicketCount = 4;
		Call("checkForAchievement");
		Assert.Equal(new[] { ACHIEVEMENTS.THE_DESOLATOR, ACHIEVEMENTS.THE_WRECKING_BALL }, Unlocked());

		Match.WicketSequenceList.Clear();
		Match.WicketSequenceList.AddRange(new[] { 1, 1, 1 });
		// Three wickets in a row, then three six-ball overs in succession: the first unlocks these
		// two, the second THE_BOWL_NATOR and the third DOT_KING.
		Over(6);
		Assert.Contains(ACHIEVEMENTS.RAISE_TO_BALL, Unlocked());
		Assert.Contains(ACHIEVEMENTS.GOLDEN_OVER_BALL, Unlocked());
		Over(6);
		Assert.Contains(ACHIEVEMENTS.THE_BOWL_NATOR, Unlocked());
		Assert.DoesNotContain(ACHIEVEMENTS.DOT_KING, Unlocked());
		Over(6);
		Assert.Contains(ACHIEVEMENTS.DOT_KING, Unlocked());
	}

	[Fact]
	public void CareerWicketsAndAnAllOutForTenToTwentyUnlockTheirAchievements()
	{
		Match.isPlayerBatting = false;
		Match.TournamentWicketCount = 69;
		Match.TotalWicketCount = 99;
		Call("checkForAchievement");
		// 69 and 99 are one short of the tournament and total wicket thresholds.
		Assert.Empty(Unlocked());
		Match.TournamentWicketCount = 70;
		Match.TotalWicketCount = 100;
		Call("checkForAchievement");
		Assert.Equal(new[] { ACHIEVEMENTS.MASTER_OF_THE_BALL, ACHIEVEMENTS.WICKET_SLAYER }, Unlocked());
		Match.TotalWicketCount = 500;
		Call("checkForAchievement");
		Assert.Contains(ACHIEVEMENTS.WICKET_MASTER, Unlocked());
		Assert.Contains(ACHIEVEMENTS.THE_GOLDEN_HAND, Unlocked());

		Match.WicketCount = 10;
		Match.CurrentMatchRuns = 9;
		// All out for 9 does not unlock NUKER; all out for 10 does.
		Match.CheckGameStatus();
		Assert.DoesNotContain(ACHIEVEMENTS.NUKER, Unlocked());
		// Cleared so that the second CheckGameStatus judges the match again.
		Match.MatchEnd = false;
		Match.CurrentMatchRuns = 10;
		Match.CheckGameStatus();
		Assert.Contains(ACHIEVEMENTS.NUKER, Unlocked());
	}
}
