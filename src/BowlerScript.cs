/*
 * Drives the bowler through one delivery as a per-frame state machine. setCurrentStateTo is the
 * single entry point for every transition: it sets the _currentState delegate, the animation speed
 * and side effects on other controllers, then cross-fades the matching clip on the child
 * Animation. Update calls that delegate each frame while the game is in GAME_STATE.INGAME. Four of
 * the delegates poll an Animation and advance the state when it stops, giving the chain from
 * idle-to-run pose through run cycle, throw and body settlement to fielder. StartBowler must run
 * first, because it caches both Animation components that the later states read.
 */
using UnityEngine;
using System.Collections;

public class BowlerScript : MonoBehaviour
{
    /// <summary>
    /// Signature of the per-state update methods; setCurrentStateTo stores one of them in
    /// _currentState and Update invokes it.
    /// </summary>
    public delegate void CurrentState ();
    
    public BOWLER_STATES currentState;
    /// <summary>
    /// Null until the first setCurrentStateTo call, and Update does nothing while it is null.
    /// </summary>
    public CurrentState _currentState;
    public BOWLER_TYPE bowlerType;
    /// <summary>
    /// Indexed by BOWLER_STATES value, and spin bowlers use that value plus 5 (see
    /// setCurrentStateTo); indices 11 to 14 also hold the run-up pose clips played on the parent
    /// Animation.
    /// </summary>
    public AnimationClip[] animationClip;
    /// <summary>
    /// Child 0's Animation plays the body clips chosen in setCurrentStateTo; the parent's Animation
    /// plays the run-up pose clip and is polled by runCycle and bodySettlement.
    /// </summary>
    Animation animation_Child;
    Animation animation_Parent;
    public Transform BallToThrow;
    public Transform BallReleasePosition;
    public float animationSpeed;
    public float BallThrowAnimationSpeed;
    public float ballReleaseNormalizedTime;
    public float delayForIdealToRun;
    public Player_Details BowlerObject;
    public GameObject Fielder;
    public SkinnedMeshRenderer SkinMeshRenderer;
    public Transform ReturnBackLeftPosition;
    public Transform ReturnBackRightPosition;
    /// <summary>
    /// Set in THROWBALL and cleared once the ball is created, so throwBall creates one ball per
    /// delivery and holds off the move to body settlement until then.
    /// </summary>
    public bool releaseBall;
    public int bowlerRunsAtStartOfOver;
    public float IdleAnimSpeed;
    public float idleToRunPoseAnimSpeed;
    public float RunCycleAnimationSpeed;
    
    /// <summary>
    /// Raised by waitToThrowBall after the release delay; throwBall clears it together with
    /// releaseBall.
    /// </summary>
    public bool ThrowBall;

    /// <summary>
    /// Reused across deliveries: CreateBall instantiates it only while this is null.
    /// </summary>
    public Transform ball;
    public Transform FastBowlerPos, SpinBowlerPos;
    
    static BowlerScript _instance=null;

    /// <summary>
    /// Lazily found with FindObjectOfType on first access and cached; yields null if no
    /// BowlerScript exists in the scene.
    /// </summary>
    public static	BowlerScript SharedInstance 
    {
        get 
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType(typeof(BowlerScript)) as BowlerScript;
            }
            return _instance;
        
        } 
    }
    
    /// <summary>
    /// Caches the parent Animation and the Animation on child 0 the first time it runs, resets the
    /// rotation and enters IDLE, which also places the bowler by type and hides the Fielder.
    /// </summary>
    public void StartBowler ()
    {
        if (animation_Parent == null)
        {
            animation_Parent = GetComponent<Animation>();
        }
        
        if (animation_Child == null)
        {
            animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation>();
        }
        
        transform.eulerAngles = new Vector3(0, 0, 0);
        
        setCurrentStateTo(BOWLER_STATES.IDLE);
    }
    
    /// <summary>
    /// Takes the bowler at GameManager.BowlerIndex from the opponent team when the player bats,
    /// otherwise from the player team, positions it by its bowling type and resets the counters
    /// that InGamecontroller tracks from this point.
    /// </summary>
    public void SetBowlerDetailsObject()
    {
        
        if (InGamecontroller.SharedInstance.isPlayerBatting)
        {
            BowlerObject = GameManager.SharedInstance.OpponentTeam[GameManager.SharedInstance.BowlerIndex];
        }
        else
        {
            BowlerObject = GameManager.SharedInstance.PlayerTeam[GameManager.SharedInstance.BowlerIndex];
        }

        SetBowlerType(BowlerObject.BowlerBowlingType);

        InGamecontroller.SharedInstance.RunsAtStartOfOver = InGamecontroller.SharedInstance.CurrentMatchRuns;

        // Batting-side counters are reset and their checks re-armed when the player bats;
        // otherwise the bowling-side wicket counters and checks are.
        if(InGamecontroller.SharedInstance.isPlayerBatting)
        {
            InGamecontroller.SharedInstance.fourHitCount_BOUNDARY_BLASTER = 0;
            InGamecontroller.SharedInstance.fourHitCount_SERIAL_HITTER = 0;
            
            InGamecontroller.SharedInstance.sixHitCount_POWER_HITTER =0;
            InGamecontroller.SharedInstance.sixHitCount_ThunderBlade = 0;
            
            InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_20 = InGamecontroller.SharedInstance.CurrentMatchRuns;
            InGamecontroller.SharedInstance.Achievement_RunsAtStartOfOver_30 = InGamecontroller.SharedInstance.CurrentMatchRuns;

            InGamecontroller.SharedInstance.Check_BALL_BLASTER = true;
            InGamecontroller.SharedInstance.Check_GOLDEN_OVER_BAT = true;

        }
        else
        {
            InGamecontroller.SharedInstance.THE_DESOLATOR_overWicketCount = 0;
            InGamecontroller.SharedInstance.THE_WRECKING_BALL_overWicketCount = 0;

            InGamecontroller.SharedInstance.Check_BATSMEN_DILEMMA = true;
            InGamecontroller.SharedInstance.Check_BATSMEN_NIGHTMARE = true;
        }

        bowlerRunsAtStartOfOver = BowlerObject.BowlerRuns;

        if(InGamecontroller.SharedInstance.isPlayerBatting)
        {
            // Random.Range with int arguments excludes the upper bound, so FieldingIndex is 0 to 9
            // when spawnFielders reads it.
            InGamecontroller.SharedInstance.FieldingIndex = Random.Range(0,10);
            InGamecontroller.SharedInstance.spawnFielders();
        }

        BowlerObject.goodBallsThrown = 0;

        GameManager.SharedInstance.OverChange = false;
    }
    
    /// <summary>
    /// Every case swaps the delegate and usually the speed; all cases except FIELDER then reach the
    /// clip cross-fade at the end.
    /// </summary>
    public void setCurrentStateTo(BOWLER_STATES state)
    {
        currentState = state;
        switch (state)
        {
            case BOWLER_STATES.IDLE:
                SpawnBowler();
                _currentState = idle;
                animationSpeed = IdleAnimSpeed;
                Fielder.gameObject.SetActive(false);
                break;
            case BOWLER_STATES.IDLE_TO_RUN_POSE:
                _currentState = idleToRunPose;
                animationSpeed = idleToRunPoseAnimSpeed;

                if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
                {
                    // Run-up pose clip index: 12 for a left-side spinner, 14 for a right-side one;
                    // the else branch gives 11 and 13 for other bowler types.
                    animation_Parent.clip = animationClip[(12 + (InGamecontroller.SharedInstance.isLeftSideBowler?0:2))];
                }
                else
                {
                    animation_Parent.clip = animationClip[(11 + (InGamecontroller.SharedInstance.isLeftSideBowler?0:2))];
                }
                
                animation_Parent.Play();
                SkinMeshRenderer.enabled = true;
                BallReleasePosition.GetComponent<Renderer>().enabled = true;
                // Until release, the visible ball is the one at BallReleasePosition, and the
                // thrown ball's renderer stays off.
                BallScript.SharedInstance.setRendererOff();

                // Starts movedownRunRate only for an even goodBallCnt (0, 2, 4 and so on, not 1 or
                // 3); the coroutine runs on InGamecontroller, so deactivating this bowler later
                // does not stop it.
                if(InGamecontroller.SharedInstance.goodBallCnt %2==0){

				    InGamecontroller.SharedInstance.StartCoroutine(InGamecontroller.SharedInstance.movedownRunRate());
				}

                // Opens power-up selection for the run-up; THROWBALL closes it again.
                InGamecontroller.SharedInstance.isSelectPowerUp = true;
                
                break;
            case BOWLER_STATES.RUNCYCLE:
                _currentState = runCycle;
                animationSpeed = RunCycleAnimationSpeed;
                // The delivery is counted and a GOOD_BALL entry appended as soon as the run
                // starts, one entry per delivery.
                InGamecontroller.SharedInstance.NoOfBallsThrown++;

                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.FOLLOW_BOWLER);
                
                InGamecontroller.SharedInstance.BallsTypeList.Add(BALL_TYPE.GOOD_BALL);
                InGamecontroller.SharedInstance.showLaftButton = true;
                
                MySound.playSound(SOUND_CLIP.CROWD_MEDIUM, this.transform);

                if(InGamecontroller.SharedInstance.isFreeHit)
                {
                    InGamecontroller.SharedInstance.isResetFreeHitFlag = true;
                }

                break;
            case BOWLER_STATES.THROWBALL:
                _currentState = throwBall;
                animationSpeed = BallThrowAnimationSpeed;
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.READY_TO_PLAY);
                
                Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_RUNUP);
                
                InGamecontroller.SharedInstance.showLaftButton = false;
                releaseBall = true;

                if(bowlerType == BOWLER_TYPE.SPIN_BOWLER)
                {
                    // Release delay in seconds after entering THROWBALL: 0.72 for spinners, 0.79
                    // for other types; waitToThrowBall then raises ThrowBall.
                    StartCoroutine(waitToThrowBall(0.72f));
                }
                else
                {
                   StartCoroutine(waitToThrowBall(0.79f));
               }
               if(InGamecontroller.SharedInstance.use_Power_SpeedBall || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
               {
                BallIndicatorScript.SharedInstance.isNoBall = false;
            }
            InGamecontroller.SharedInstance.isSelectPowerUp = false;

            break;
            case BOWLER_STATES.BODY_SETTLEMENT_1:
                _currentState = bodySettlement;
                break;
            case BOWLER_STATES.WALKCYCLE:
                _currentState = walkCycle;
                animationSpeed = 1.2f;
                transform.localEulerAngles = (InGamecontroller.SharedInstance.isLeftSideBowler)? ReturnBackLeftPosition.localEulerAngles:ReturnBackRightPosition.localEulerAngles;
                break;
            // Hands over to the Fielder at the bowler's current pose, moves the bowler back to the
            // start position for its type and deactivates it, which also stops Update; the early
            // return skips the clip cross-fade below.
            case BOWLER_STATES.FIELDER:
                _currentState = fielder;
                Fielder.transform.position = transform.position;

                Fielder.transform.rotation = transform.rotation;
                Fielder.SetActive(true);
                
                SetBowlerType(bowlerType);
                this.gameObject.SetActive(false);
                return;
            case BOWLER_STATES.BOWLER_RETURN_BACK:
                _currentState = bowlerReturnBack;
                SkinMeshRenderer.enabled = true;
                animationSpeed = 1.8f;
                // Places the bowler at the marker for the current bowling side.
                transform.position = (InGamecontroller.SharedInstance.isLeftSideBowler)? ReturnBackLeftPosition.position: ReturnBackRightPosition.position;
                break;
        }
        // Spinner clips sit 5 entries after the state's value, so a state with value 2 uses
        // animationClip[7]; BOWLER_RETURN_BACK uses one clip for every type.
        if (bowlerType == BOWLER_TYPE.SPIN_BOWLER)
        {
            if (currentState != BOWLER_STATES.BOWLER_RETURN_BACK)
            {
                state = state + 5;
            }
        }

        // The clip is added under its own name if missing, so its AnimationState exists for the
        // speed to be set before CrossFade blends to it.
        if (animation_Child[animationClip[(int)state].name] == null) {
            animation_Child.AddClip(animationClip[(int)state], animationClip[(int)state].name);
        }

        animation_Child[animationClip[(int)state].name].speed = animationSpeed;
        animation_Child.clip = animationClip[(int)state];
        animation_Child.CrossFade(animationClip[(int)state].name);
    }
    public bool getCurrentStateIs(BOWLER_STATES state)
    {
        return currentState == state;
    }
    
    void Update()
    {
        // Pauses the whole state machine outside GAME_STATE.INGAME; polling resumes in the same
        // state afterwards.
        if (_currentState == null || GameStates.currentState!=GAME_STATE.INGAME)
        {
            return;
        }
        
        _currentState();
    }
    
    public void idle(){
    
    }
    
    /// <summary>
    /// Waits for the child's idle-to-run clip to finish before starting the run.
    /// </summary>
    public void idleToRunPose()
    {
        if (!animation_Child.isPlaying)
        {
            setCurrentStateTo(BOWLER_STATES.RUNCYCLE);
        }
    }


    /// <summary>
    /// The run lasts as long as the parent's run-up pose clip, not the child's run cycle clip.
    /// </summary>
    public void runCycle()
    {
        if (!animation_Parent.isPlaying)
        {
            setCurrentStateTo(BOWLER_STATES.THROWBALL);
        }
    }

    /// <summary>
    /// Runs on this component, so ThrowBall is raised after sec seconds only while the bowler stays
    /// active.
    /// </summary>
    IEnumerator waitToThrowBall(float sec)
    {
        yield return new WaitForSeconds(sec);
        ThrowBall = true;
    }
    
    /// <summary>
    /// Creates the ball on the first frame both flags are set, then waits for the throw clip to end
    /// before moving to body settlement.
    /// </summary>
    public void throwBall()
    {
        if (releaseBall)
        {
            if (ThrowBall)
            {
                CreateBall();
                releaseBall = false;
                ThrowBall = false;
            }
        
        }
        
        
        if (!animation_Child.isPlaying && !releaseBall)
        {
            setCurrentStateTo(BOWLER_STATES.BODY_SETTLEMENT_1);
        }
    }

    /// <summary>
    /// Polls the parent Animation, the same component as animation_Parent.
    /// </summary>
    public void bodySettlement()
    {
        if (!GetComponent<Animation>().isPlaying)
        {
            setCurrentStateTo(BOWLER_STATES.FIELDER);
        }
    }
    
    void fielder()
    {
        SkinMeshRenderer.enabled = false;
    }

    /// <summary>
    /// Enables swipe input and the pitch collider and hides the held ball. On the first delivery it
    /// instantiates the ball at the release point; afterwards it reactivates, repositions and
    /// re-aims the existing ball, and the BallScript calls run only on that reuse path.
    /// </summary>
    void CreateBall()
    {
        BatsmanScript.SharedInstance.isEnableSwipeHandler = true ;
        BallReleasePosition.GetComponent<Renderer>().enabled=false;
        BallScript.SharedInstance.PitchCollider.GetComponent<Collider>().enabled = true;
        
        if (ball == null)
        {
            ball = Instantiate(BallToThrow, BallReleasePosition.position, Quaternion.identity) as Transform; 
        }
        else
        {
            ball.gameObject.SetActive(true);
            ball.transform.position = BallReleasePosition.position;
            ball.transform.GetComponent<Rigidbody>().isKinematic = false;
            
            BallScript.SharedInstance.useTranslate = 1;
            BallScript.SharedInstance.transform.LookAt(BallScript.SharedInstance.target) ;
            BallScript.SharedInstance.setRendererON();
        }
    }

    /// <summary>
    /// FAST_BOWLER and MEDIUM_FAST_BOWLER share FastBowlerPos; any other value leaves the position
    /// unchanged.
    /// </summary>
    public void SetBowlerType(BOWLER_TYPE type)
    {
        bowlerType = type;

        switch(bowlerType)
        {

            case BOWLER_TYPE.FAST_BOWLER:
            case BOWLER_TYPE.MEDIUM_FAST_BOWLER:
            transform.position = FastBowlerPos.position;
            break;

            case BOWLER_TYPE.SPIN_BOWLER:
            transform.position = SpinBowlerPos.position;
            break;
        }
    }

    /// <summary>
    /// Re-applies the stored type so the bowler returns to the start position for it.
    /// </summary>
    public void SpawnBowler()
    {
        SetBowlerType(bowlerType);
    }

    void bowlerReturnBack()
    {
        
    }

    void walkCycle()
    {
        // Moves forward in the bowler's local space at 9 units per second, independent of frame
        // rate; the facing comes from the WALKCYCLE case.
        transform.Translate(9 * Vector3.forward * Time.deltaTime);
    }
}
