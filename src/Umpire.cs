/*
 * Runs the umpire character. Each decision updates scores and game state on shared singletons,
 * plays the matching animation clip, and starts a callback every 0.1 s that waits for the
 * animation to stop. That callback then moves to a follow-up decision or the next game state. The
 * public flags carry pending follow-ups, such as a free hit after a no-ball, from one decision to
 * the callback that ends it. UmpireStart must run before any decision, because it caches the
 * Animation component that every decision plays through.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Umpire : MonoBehaviour {

  public delegate void CurrentState();
  /// <summary>
  /// The enum value is cast to an int and used as an index into animationClip, so the clip order
  /// must follow the enum order.
  /// </summary>
  public UMPIRE_DECISION currentDecision;

  public Transform IdlePosition;

  /// <summary>
  /// Needs one clip for each decision value that can be set, at the index of that value.
  /// </summary>
  public AnimationClip[] animationClip;
  /// <summary>
  /// Stays null until UmpireStart caches it, and every decision uses it.
  /// </summary>
  Animation animaton;
  public float animationSpeed;
  public float idleAnimationSpeed;

  /// <summary>
  /// showFreeHitDecision is set by no-ball outcomes and read by the completion callbacks.
  /// ShoulderNoBall stops a no-ball from granting a free hit. Setting stopCoroutine to true drops a
  /// delayed decision that is still waiting. freeHitAfterOutDecision records that a free hit
  /// follows a dismissal.
  /// </summary>
  public bool showFreeHitDecision, showFourDecision, showSixDecision, ShoulderNoBall, stopCoroutine, freeHitAfterOutDecision;

  private static Umpire _instance = null;
  /// <summary>
  /// Finds the instance lazily on first access. If the scene has no Umpire, this returns null and
  /// searches again on the next access.
  /// </summary>
  public static Umpire SharedInstance {	
    get {			
      if (_instance == null) {				
        _instance = FindObjectOfType(typeof(Umpire)) as Umpire;
      }
      return _instance;			
    }		
  }

  public void UmpireStart() {
    if (animaton == null) {
      animaton = gameObject.GetComponent<Animation>();
    }
    setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
    // Puts the umpire at ground height (y = 0) and keeps its x and z.
    gameObject.transform.position = new Vector3(transform.position.x, 0.0f, transform.position.z);
  }

  /// <summary>
  /// For a non-idle decision, the game enters the umpire state at once, so play waits during the
  /// delay.
  /// </summary>
  public void setUmpireDecisionAfter(UMPIRE_DECISION decision, float sec) {
    if(InGamecontroller.SharedInstance != null && decision != UMPIRE_DECISION.IDLE)
      InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
    // Cleared here so that this wait can apply; setting it to true before the delay ends discards
    // the decision.
    stopCoroutine = false;
    StartCoroutine(wait(sec, decision));
  }

  /// <summary>
  /// The flag is checked only once, after the full delay has passed.
  /// </summary>
  IEnumerator wait(float sec, UMPIRE_DECISION decision) {
    yield return new WaitForSeconds(sec);
    if(!stopCoroutine)
      setUmpireDecisionTo(decision);
  }

  public void setUmpireDecisionTo(UMPIRE_DECISION decision) {
    currentDecision = decision;
    // A non-idle decision switches the game state and camera only if the state is not already the
    // umpire state.
    if (decision != UMPIRE_DECISION.IDLE && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION) {
      InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.UMPIRE_DECISION);
      CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION);
    }

    // Fielders respawn on every decision except at the end of an innings or the match.
    if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.INNING_END &&
      InGamecontroller.SharedInstance.currentState != INGAME_STATES.MATCH_END)
      InGamecontroller.SharedInstance.spawnFielders();
    switch (currentDecision) {

    case UMPIRE_DECISION.IDLE:
      {
        // Idle moves on to BOWLER_RETURN_BACK only after an umpire decision, so the idle set by
        // UmpireStart outside that state starts no polling.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.UMPIRE_DECISION)
          InvokeRepeating("OnIdleDecisionComplete", 0.1f, 0.1f);
      }
      break;

    case UMPIRE_DECISION.OUT:
      {
        if (BallScript.SharedInstance.ishitToStump)
          Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
        CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 
           
        // A dismissal on a no-ball still adds one run and one extra and marks the ball as a
        // no-ball. For example, with NoOfBallsThrown at 3, index 2 of BallsTypeList is
        // overwritten.
        if (BallIndicatorScript.SharedInstance.isNoBall) {
        
          BallIndicatorScript.SharedInstance.isNoBall = false;
          if(!ShoulderNoBall)
            showFreeHitDecision = true;
          InGamecontroller.SharedInstance.CurrentMatchRuns += 1;
          InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown - 1] = BALL_TYPE.NO_BALL;
          BowlerScript.SharedInstance.BowlerObject.BowlerExtras += 1;
          InGamecontroller.SharedInstance.TotalGameExtras += 1;
          
        }
        BatsmanScript.SharedInstance.isBatsManOut = true;
        BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
        InGamecontroller.SharedInstance.WicketCount += 1;
        Debug.Log(" Devon " + InGamecontroller.SharedInstance.WicketCount);
        // A run out counts as a team wicket but gives the bowler no credit and leaves the wicket
        // sequence as it is. Otherwise the last entry of WicketSequenceList is set to 1, so the
        // list must not be empty.
        if (BatsmanScript.SharedInstance.BatsmanObject.outStatus != "Run out") {
          BowlerScript.SharedInstance.BowlerObject.Wickets += 1;
          InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount += 1;
          InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount += 1;
          InGamecontroller.SharedInstance.updateTournamentWicketCount();
          InGamecontroller.SharedInstance.updateTotalWicketCount();
          InGamecontroller.SharedInstance.WicketSequenceList[InGamecontroller.SharedInstance.WicketSequenceList.Count - 1] = 1;
        }
        // Checks every 0.1 s until the out animation ends, then OutDecisionComplete takes over.
        InvokeRepeating("OutDecisionComplete", 0.1f, 0.1f);  
        MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, transform);    
      }
      break;

    case UMPIRE_DECISION.NO_BALL:
      {
        CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 

        if (BallScript.SharedInstance.ishitToStump)
          Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
        if(!ShoulderNoBall)
          showFreeHitDecision = true;
        BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Not out";
        InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown - 1] = BALL_TYPE.NO_BALL;
        BowlerScript.SharedInstance.BowlerObject.BowlerExtras += 1;
        InGamecontroller.SharedInstance.TotalGameExtras += 1;
        InGamecontroller.SharedInstance.CurrentMatchRuns += 1;
        // The delivery is taken off the batsman's balls faced, and the guard keeps the count from
        // going below zero.
        if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1) {
          BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
        }
        InvokeRepeating("NoBallDecisionComplete", 0.1f, 0.1f);
      }
      break;

    case UMPIRE_DECISION.WIDE:
      {
        Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_WIDE);
        InGamecontroller.SharedInstance.BallsTypeList[InGamecontroller.SharedInstance.NoOfBallsThrown - 1] = BALL_TYPE.WIDE_BALL;
        BowlerScript.SharedInstance.BowlerObject.BowlerExtras += 1;
        InGamecontroller.SharedInstance.TotalGameExtras += 1;
        InGamecontroller.SharedInstance.CurrentMatchRuns += 1;
        // A wide that is also a no-ball adds one more run, so the total is 2.
        if (BallIndicatorScript.SharedInstance.isNoBall) {
          BallIndicatorScript.SharedInstance.isNoBall = false;
          InGamecontroller.SharedInstance.CurrentMatchRuns += 1;
        }
        BallScript.SharedInstance.isWideBall = true;
        if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1) {
          BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -= 1;
        }
        InvokeRepeating("WideBallDecisionComplete", 0.1f, 0.1f);
      }
      break;

    case UMPIRE_DECISION.BYE:
      break;

    case UMPIRE_DECISION.FOUR:
      {
        // The runs already taken by running are replaced by the boundary value. For example, with
        // 50 runs and RunningRuns of 2, the score goes 50, then 48, then 52.
        InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;	
        BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
        InGamecontroller.SharedInstance.CurrentMatchRuns += 4;
        BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns += 4;
        BatsmanScript.SharedInstance.BatsmanObject.Fours += 1;
        // A boundary keeps the same batsman on strike.
        BatsmanScript.SharedInstance.isStrikeChanged = false;
        InGamecontroller.SharedInstance.fourHitCount_BOUNDARY_BLASTER++;
        InGamecontroller.SharedInstance.fourHitCount_SERIAL_HITTER++;
        InvokeRepeating("SixFourDecisionComplete", 0.1f, 0.1f);
      }
      break;

    case UMPIRE_DECISION.SIX:
      {
        InGamecontroller.SharedInstance.CurrentMatchRuns -= BatsmanScript.SharedInstance.RunningRuns;
        BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns -= BatsmanScript.SharedInstance.RunningRuns;
        InGamecontroller.SharedInstance.CurrentMatchRuns += 6;
        BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns += 6;
        BatsmanScript.SharedInstance.BatsmanObject.Sixes += 1;
        InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER++;
        InGamecontroller.SharedInstance.sixHitCount_ThunderBlade++;
        BatsmanScript.SharedInstance.isStrikeChanged = false;
        
        InvokeRepeating("SixFourDecisionComplete", 0.1f, 0.1f);
      }
      break;

    case UMPIRE_DECISION.NODDING:
      {
        CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_UMPIRE_DECISION); 
        BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Not out";
        InvokeRepeating("onNoddingDecisionComplete", 0.1f, 0.1f);
        // This path grants a free hit whenever the no-ball flag is set, without checking
        // ShoulderNoBall.
        if (BallIndicatorScript.SharedInstance.isNoBall) {
          BallIndicatorScript.SharedInstance.isNoBall = false;
          showFreeHitDecision = true;
        }
      }
      break;

    case UMPIRE_DECISION.LEG_BYE:
      break;

    case UMPIRE_DECISION.THIRD_UMPIRE:
      break;

    case UMPIRE_DECISION.POWER_PLAY:
      {
        Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_POWER_PLAY);              
      }
      break;

    case UMPIRE_DECISION.FREE_HIT:
      {
        // Cleared here so that the free-hit completion does not start another free hit.
        showFreeHitDecision = false;
        InGamecontroller.SharedInstance.isFreeHit = true;
        InGamecontroller.SharedInstance.isResetFreeHitFlag = false;
        InvokeRepeating("OnFreeHitDecisionComplete", 0.1f, 0.1f);
      }
      break;
    }
    // The speed is set before CrossFade so that the idle clip and the decision clips play at their
    // own speeds. The clip names must exist in the Animation component.
    animaton[animationClip[(int)currentDecision].name].speed = (currentDecision == UMPIRE_DECISION.IDLE) ? idleAnimationSpeed : animationSpeed;
    animaton.CrossFade(animationClip[(int)currentDecision].name);

    // The HUD is hidden for any non-idle decision; this class never turns it back on.
    if (currentDecision != UMPIRE_DECISION.IDLE)
      InGamecontroller.SharedInstance.isDisplayHud = false;

  }

  /// <summary>
  /// Each *Complete method polls animaton.isPlaying and cancels its own repeating invoke after it
  /// acts, so it acts only once.
  /// </summary>
  void OnIdleDecisionComplete() {
    if (!animaton.isPlaying) {	
      CancelInvoke("OnIdleDecisionComplete");
      InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
  
    }
  }
  void SixFourDecisionComplete() {
    if (!animaton.isPlaying) {	

      // A pending free hit takes priority over the cheer sequence after a boundary.
      if(showFreeHitDecision) {
        Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS); 
        setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
      }
      else {
        // Random.Range with ints returns 0 to 99, so the comparison with 80 passes for 81 values,
        // an 81% chance of the cheer state while the player bats.
        if(InGamecontroller.SharedInstance.isPlayerBatting&& Random.Range(0,100)<= 80) {
            InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_CHEERS_GIRLS);
            InGamecontroller.SharedInstance.setCurrentInGameStateAfter(INGAME_STATES.BOWLER_RETURN_BACK, 5.0f);
        }
        else
        setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
      }

      showFourDecision = false;
      showSixDecision = false;
      
      CancelInvoke("SixFourDecisionComplete");
    }
  }

  void WideBallDecisionComplete() {
    if (!animaton.isPlaying) {	
      setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
      CancelInvoke("WideBallDecisionComplete");
    }
  }

  void NoBallDecisionComplete() {
    if (!animaton.isPlaying) {	
      // Checked in order: four, six, free hit, then shoulder no-ball. If none of these flags is
      // set, no follow-up decision or state change is made here.
      if (showFourDecision) {
        setUmpireDecisionTo(UMPIRE_DECISION.FOUR);
      }
      else if (showSixDecision) {
        setUmpireDecisionTo(UMPIRE_DECISION.SIX);
      }
      else if (showFreeHitDecision) {
        setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
      }
      else if(ShoulderNoBall){
        ShoulderNoBall = false;
        setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
      }
      // Clears the no-ball flag on every path, so the next delivery starts clean.
      BallIndicatorScript.SharedInstance.isNoBall = false;
      CancelInvoke("NoBallDecisionComplete");
    }
  }

  void OutDecisionComplete() {
    if (!animaton.isPlaying) {	
      // With a free hit pending, the dismissed batsman's ball is removed from balls faced and the
      // free hit is shown before the next batsman comes in.
      if(showFreeHitDecision) {
        freeHitAfterOutDecision = true;
        if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1) {
          BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -=1;
        }
        setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
        Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
      }
      else {
        // CheckGameStatus sets MatchEnd, and the batsman walks off only if the match continues.
        InGamecontroller.SharedInstance.CheckGameStatus();
        if (!InGamecontroller.SharedInstance.MatchEnd) {
          InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
        }
      }
      CancelInvoke("OutDecisionComplete");
    }
  }

  void onNoddingDecisionComplete() {
    if (!animaton.isPlaying) {	
      
      // Here the free hit is started and the state is still set to BOWLER_RETURN_BACK straight
      // after, on both paths.
      if(showFreeHitDecision) {
        if (BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed >= 1) {
          BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed -=1;
        }
        setUmpireDecisionTo(UMPIRE_DECISION.FREE_HIT);
        Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
      }

      InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
      // Also stops any idle polling that is running, so it cannot set the state again.
      CancelInvoke("OnIdleDecisionComplete");
      CancelInvoke("onNoddingDecisionComplete");
    }
  }

  void OnFreeHitDecisionComplete() {
    if (!animaton.isPlaying) {	

      // After a free hit that follows a dismissal, the next batsman is spawned. Bowled out uses
      // ADJUST_SPAWN_BATSMAN and other dismissals use SPAWN_BATSMAN.
      if(freeHitAfterOutDecision) {
        freeHitAfterOutDecision = false;

        // This cheer chance applies when the player is not batting, the opposite of the boundary
        // case, again with an 81% chance.
        if(!InGamecontroller.SharedInstance.isPlayerBatting && Random.Range(0,100)<= 80) {
          InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_CHEERS_GIRLS);
          InGamecontroller.SharedInstance.setCurrentInGameStateAfter((BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out")?INGAME_STATES.ADJUST_SPAWN_BATSMAN:INGAME_STATES.SPAWN_BATSMAN, 5.0f);
        }
        else
          InGamecontroller.SharedInstance.setCurrentInGameStateTo((BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out")?INGAME_STATES.ADJUST_SPAWN_BATSMAN:INGAME_STATES.SPAWN_BATSMAN);
      }
      else {
        // A free hit that follows a no-ball rather than a dismissal returns to idle, which then
        // leads to BOWLER_RETURN_BACK.
        setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
      }
    
      CancelInvoke("OnFreeHitDecisionComplete");
    }
  }
}
