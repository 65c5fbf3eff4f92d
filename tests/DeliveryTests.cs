using UnityEngine;
using Xunit;

/// <summary>
/// One delivery each way, with contacts typed as the stand-in has no collision detection.
/// </summary>
public class DeliveryTests : MatchRun
{
	InGamecontroller Match { get { return InGamecontroller.SharedInstance; } }

	// Player bowls: tap into play, pitch the ball at (x, y) on screen, stop the meter after
	// `meter` seconds, pick straight spin, then wait for the release.
	void Bowl(float x, float y, float meter)
	{
		Random.InitState(7);
		ToMainMenu();
		ToPitch(BowlingOnly);
		Run("click 480 300", "click " + x + " " + y, "wait " + meter, "click 480 300", "click 480 140");
		Assert.Equal(INGAME_STATES.START_BOWLING, Match.currentState);
		Run("wait 3");
		Assert.Equal(INGAME_STATES.READY_TO_PLAY, Match.currentState);
	}

	// Player bats: tap into play and wait for the AI's ball to be released.
	void FaceBall()
	{
		Random.InitState(3);
		ToMainMenu();
		ToPitch(BattingOnly);
		Run("click 480 300", "wait 4");
		Assert.Equal(INGAME_STATES.READY_TO_PLAY, Match.currentState);
	}

	[Fact]
	public void PlayerBowlsAndTheAIRunsOne()
	{
		Bowl(480, 300, 0.3f);
		// A tap in the pitch's upper half, near the batsman, is a full ball.
		Assert.Equal(BALL_LENGTH_TYPES.FULL_PITCHED, BallIndicatorScript.SharedInstance.ballLenghtType);
		Run("collide Ball Ground", "wait 0.05", "touch Ball Bat", "leave Ball Fielder_DeadZone", "wait 1.2");
		Assert.True(BatsmanScript.SharedInstance._currentState != null);
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		Run("touch Opp_BatsMan_RH CreaseLine_Umpire", "wait 0.2");
		Assert.Equal(1, Match.CurrentMatchRuns);
		Assert.Equal(1, striker.BatsmanRuns);
		// The throw-in ends the ball; after an odd run the other batsman faces.
		Fielder fielder = System.Array.Find(Object.FindObjectsOfType<Fielder>(), f => f.activate);
		// Once thrown, the ball is no longer drawn in the fielder's hand as well.
		Run("touch " + fielder.name + " Ball", "wait 0.8");
		Assert.True(BallScript.SharedInstance.isBallThrownAtWeeketKeeper);
		Assert.False(fielder.ballPosition.GetComponent<Renderer>().enabled);
		Run("wait 0.7", "touch Ball WK_catchPos", "wait 3");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Match.currentState);
		Assert.NotSame(striker, BatsmanScript.SharedInstance.BatsmanObject);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void PlayerBatsAndHitsAGroundedBoundaryForFour()
	{
		FaceBall();
		Run("collide Ball Ground", "drag 480 400 480 200");
		Assert.Equal(BATSMAN_STATES.STRAIGHT_DRIVE, BatsmanScript.SharedInstance.currentState);
		Run("touch Ball Bat", "wait 0.2", "collide Ball Ground", "touch Ball StadiumBoundary", "wait 11");
		Assert.Equal(4, Match.CurrentMatchRuns);
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Match.currentState);
		Assert.True(Shows("label 362 551 238 65 4/0"));
		Assert.True(Shows("label 362 584 238 65 Overs  0.1"));
	}

	[Fact]
	public void ABoundaryOnTheFullIsSix()
	{
		FaceBall();
		Run("collide Ball Ground", "drag 480 400 480 200", "touch Ball Bat", "wait 0.2", "touch Ball StadiumBoundary", "wait 0.5", "collide Ball Ground", "wait 3");
		Assert.Equal(UMPIRE_DECISION.SIX, Umpire.SharedInstance.currentDecision);
		Assert.Equal(6, Match.CurrentMatchRuns);
	}

	[Fact]
	public void BowledTakesAWicket()
	{
		FaceBall();
		Run("collide Ball Ground", "collide Ball Stumps", "wait 2");
		Assert.Equal(UMPIRE_DECISION.OUT, Umpire.SharedInstance.currentDecision);
		Assert.Equal(1, Match.WicketCount);
		Assert.Equal("Bowled out", BatsmanScript.SharedInstance.BatsmanObject.outStatus);
	}

	[Fact]
	public void AWideAddsARunAndDoesNotCount()
	{
		Bowl(575, 300, 0.3f);
		Assert.Equal(BATSMAN_TYPE.RH_BATSMAN, BatsmanScript.SharedInstance.batsManType);
		Run("touch Ball Wide", "wait 4");
		Assert.Equal(1, Match.CurrentMatchRuns);
		Assert.Equal(1, Match.TotalGameExtras);
		Assert.Equal(0, Match.goodBallCnt);
	}

	[Fact]
	public void AStopPastTheRedLineIsANoBallAndTheNextBallAFreeHit()
	{
		Bowl(480, 300, 1.2f);
		Assert.True(BallIndicatorScript.SharedInstance.isNoBall);
		Run("collide Ball Ground", "touch Ball Wk_Body", "wait 6");
		Assert.Equal(1, Match.CurrentMatchRuns);
		Assert.True(Match.isFreeHit);
	}

	[Fact]
	public void AHighBallReachingAFielderIsCaught()
	{
		Bowl(480, 300, 0.3f);
		Run("collide Ball Ground", "wait 0.05", "touch Ball Bat", "leave Ball Fielder_DeadZone", "wait 1.2");
		Fielder fielder = System.Array.Find(Object.FindObjectsOfType<Fielder>(), f => f.activate);
		BallScript.SharedInstance.transform.position = fielder.transform.position + Vector3.up * 27;
		Run("touch " + fielder.name + " Ball", "wait 4");
		Assert.Equal("Caught out", BatsmanScript.SharedInstance.BatsmanObject.outStatus);
		Assert.Equal(1, Match.WicketCount);
	}

	[Fact]
	public void AfterABodyHitTheKeepersTakeStopsTheAIRun()
	{
		Bowl(480, 300, 0.3f);
		Run("collide Ball Ground", "collide Ball BatsMan", "wait 0.3", "touch Ball Wk_Body", "wait 0.8");
		Assert.False(Match.AIRunDecision);
	}

	[Fact]
	public void RunsStopAtFourAndAnOddRunChangesStrike()
	{
		Bowl(480, 300, 0.3f);
		Player_Details striker = BatsmanScript.SharedInstance.BatsmanObject;
		Run("collide Ball Ground", "wait 0.05", "touch Ball Bat", "leave Ball Fielder_DeadZone", "wait 1.2");
		for (int i = 0; i < 6; i++)
			Run("touch Opp_BatsMan_RH " + (i % 2 == 0 ? "CreaseLine_Umpire" : "CreaseLine_WK"), "touch Opp_BatsMan_RH CreaseEnd", "wait 0.3");
		Assert.Equal(4, Match.CurrentMatchRuns);
		Assert.True(BatsmanScript.SharedInstance.RunningRuns <= 4);
		Assert.Same(striker, BatsmanScript.SharedInstance.BatsmanObject);
	}

	// The AI hits and runs; the fielder's throw reaches the keeper, with the striker still out of
	// his ground or, when `home`, back in it. A `meter` past the red line makes it a no-ball.
	bool ThrowInRunsOut(bool home, float meter = 0.3f)
	{
		Bowl(480, 300, meter);
		Run("collide Ball Ground", "wait 0.05", "touch Ball Bat", "leave Ball Fielder_DeadZone", "wait 1.2");
		Assert.False(BatsmanScript.SharedInstance.insideCrease);
		if (home)
			Run("touch Opp_BatsMan_RH CreaseLine_Umpire");
		Fielder fielder = System.Array.Find(Object.FindObjectsOfType<Fielder>(), f => f.activate);
		Run("touch " + fielder.name + " Ball", "wait 1.5", "touch WicketKeeper Ball", "wait 3");
		return BatsmanScript.SharedInstance.isBatsManOut;
	}

	[Fact]
	public void RunOutOnlyOutsideTheCrease()
	{
		Assert.True(ThrowInRunsOut(false));
		Assert.Equal("Run out", BatsmanScript.SharedInstance.BatsmanObject.outStatus);
		Engine.Reset();
		Engine.LoadScene("MainMenu");
		Assert.False(ThrowInRunsOut(true));
	}

	[Fact]
	public void ARunOutOffANoBallSendsTheBatsmanOffAfterTheFreeHitCall()
	{
		Assert.True(ThrowInRunsOut(false, 1.2f));
		Run("wait 6");
		Assert.Equal(UMPIRE_DECISION.FREE_HIT, Umpire.SharedInstance.currentDecision);
		Run("wait 20");
		Assert.Equal(GAME_STATE.BATSMAN_SELECT_SCREEN, GameStates.currentState);
		Run("click 914 594", "wait 3");
		Assert.Equal(INGAME_STATES.SHOW_PITCH, Match.currentState);
		Assert.False(BatsmanScript.SharedInstance.isBatsManOut);
		Assert.True(Match.isFreeHit);
	}
}
