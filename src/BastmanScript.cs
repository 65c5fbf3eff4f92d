/*
 * Drives a cricket batsman as a delegate-based state machine. setCurrentStateTo stores a
 * BATSMAN_STATES value, points _currentState at a per-state method, crossfades the matching clip
 * and enables that state's shot collider. FixedUpdate calls the delegate each physics step while
 * the game is in-game. The player's shot comes from swipes read in idle, and the opponent's shot
 * is picked in setopponentState from the ball's line, length and a raycast. Running walks
 * currentRunIndex through InGamecontroller.RunPositons, and crease triggers in OnTriggerEnter
 * count runs, with state shared through the InGamecontroller, GameManager, BallScript and Runner
 * singletons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using MiniJSON;

public enum BATSMAN_TYPE{RH_BATSMAN,LH_BATSMAN}
public class BatsmanScript : MonoBehaviour {
	
    /// <summary>
    /// Signature of the per-step handler that FixedUpdate invokes.
    /// </summary>
    public delegate void CurrentState ();
	public Transform batsManIdlePos;
	public BATSMAN_STATES currentState;
	public BATSMAN_TYPE batsManType;

 	/// <summary>
 	/// Handler run every FixedUpdate; null stops all per-step work. Other code compares it by
 	/// reference (idle, run) to learn the current behaviour.
 	/// </summary>
 	public CurrentState _currentState = null;
	Animation animation_Child;
	Animation animation_Parent;

	/// <summary>
	/// Speed given to the clip that setCurrentStateTo plays. Shot states do not assign it, so a
	/// shot starts at whatever speed the previous state left, e.g. 7 after IDLE_TAP.
	/// </summary>
	public float animationShotSpeed = 0.3f;
	public float idleAnimationSpeed = 7f;
	public SwipeControl objSwipe;
	public Vector3 shotDirection;

	/// <summary>
	/// One collider per shot state, indexed by (int)BATSMAN_STATES and filled by loadShotColliders.
	/// </summary>
	private Transform[] shotColliders;
	public Transform batCollider;
	public Transform AccuracyBatCollider;

	/// <summary>
	/// -1 means not running; otherwise it is the index in RunPositons of the point being run
	/// toward.
	/// </summary>
	public int currentRunIndex;
	public bool isBatsmanAtKeeperEnd;
	public bool isBatsManOut;

	public Player_Details BatsmanObject,RunnerObject;
	/// <summary>
	/// Runs completed on the current ball; idle resets it in IDLE_TAP and RUN is refused once it
	/// reaches 4.
	/// </summary>
	public int RunningRuns;

	/// <summary>
	/// X offset applied per frame while a side-step button is held.
	/// </summary>
	private float sideStepsspeed = 0.3f;

	public float SideMin;
	public float SideMax;
	public Mesh FlipMesh,NormalMesh;
	public SkinnedMeshRenderer skinnedMeshRenderer;
	public Transform LEFT,RIGHT;
	/// <summary>
	/// Swipe held back while the ball is in the accuracy zone, applied later by
	/// setCurrentStateAfter.
	/// </summary>
	public BATSMAN_STATES TempState;
	public bool isEnableSwipeHandler;

	public Transform DisctanceCollider;
	public Transform CreaseLineAtWK;
	public Transform CreaseLineAtUmpire;

	/// <summary>
	/// Lazily resolved singleton; Awake and OnEnable clear it so the next SharedInstance access
	/// searches the scene again.
	/// </summary>
	private static BatsmanScript _instance = null;
	public static BatsmanScript SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BatsmanScript)) as BatsmanScript;
			}
		return _instance;
		}
	}

	/// <summary>
	/// Component lookups and object creation happen only when the field is still null, so repeated
	/// calls reuse them. setCurrentStateTo depends on animation_Child and objSwipe being set here.
	/// </summary>
	public void StartBatsMan()
	{
		loadShotColliders();
		if(objSwipe == null)
		objSwipe = new SwipeControl (false);
		
		if(animation_Parent == null)
		{
		animation_Parent = GetComponent<Animation> ();
		}
		if(animation_Child == null)
		{
		animation_Child = gameObject.transform.GetChild(0).GetComponent<Animation> ();
		}

		// Entering the ground gets the walk-in state; every other game state gets the idle stand,
		// except match end, inning end and batsman selection.
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND)
		{
		setCurrentStateTo(BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1);
		}else
		if(!(InGamecontroller.SharedInstance.currentState == INGAME_STATES.MATCH_END  || InGamecontroller.SharedInstance.currentState == INGAME_STATES.INNING_END || InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_ENTERING_GROUND  || InGamecontroller.SharedInstance.currentState == INGAME_STATES.START_BATSMAN_SELECT_SCREEN))
		{
		setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
		}
		
		// SetShotspeed measures ball distances from this tagged cursor.
		if(BallCursor == null)
		BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;

		
            // Marks the batsman as not running, so the first RUN snaps to a start position.
            currentRunIndex = -1;
		
	}

	/// <summary>
	/// Flipped on every RUN. After an odd number of runs it is left true, so the next idle stand or
	/// details setup swaps striker and runner; three runs give true, true-false-true.
	/// </summary>
	public bool isStrikeChanged;

	/// <summary>
	/// The first call fills both BatsmanObject and RunnerObject from the batting team by
	/// GameManager's indices; later calls refresh only the batsman and keep the runner. It then
	/// marks both players, applies handedness (which repositions and respawns fielders) and applies
	/// any pending strike swap.
	/// </summary>
	public void setBatsManDetailsObject()
	{
		isBatsManOut = false;

		if(BatsmanObject == null)
		{
			if(InGamecontroller.SharedInstance.isPlayerBatting)
			{
				BatsmanObject = GameManager.SharedInstance.PlayerTeam [GameManager.SharedInstance.BatsManIndex];
				RunnerObject = GameManager.SharedInstance.PlayerTeam [GameManager.SharedInstance.RunnerIndex];
			}else
			{
				BatsmanObject = GameManager.SharedInstance.OpponentTeam [GameManager.SharedInstance.BatsManIndex];
				RunnerObject = GameManager.SharedInstance.OpponentTeam [GameManager.SharedInstance.RunnerIndex];
			}
		}else
		{
			if(InGamecontroller.SharedInstance.isPlayerBatting)
				BatsmanObject = GameManager.SharedInstance.PlayerTeam [GameManager.SharedInstance.BatsManIndex];
			else
				BatsmanObject = GameManager.SharedInstance.OpponentTeam [GameManager.SharedInstance.BatsManIndex];
		}

		setOutStatus();
		setBatsManType(BatsmanObject.batsManType);

		if(isStrikeChanged)
			StrikeChange();
	}

	/// <summary>
	/// Team lists are indexed by PlayerId, so a player's PlayerId must equal their position in the
	/// list.
	/// </summary>
	void setOutStatus()
	{
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			GameManager.SharedInstance.PlayerTeam [BatsmanObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.PlayerTeam [BatsmanObject.PlayerId].isAvailable = false;

			GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.PlayerTeam[RunnerObject.PlayerId].isAvailable = false;
		}else
		{
			GameManager.SharedInstance.OpponentTeam [BatsmanObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.OpponentTeam [BatsmanObject.PlayerId].isAvailable = false;

			GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].outStatus = "Not out";
			GameManager.SharedInstance.OpponentTeam[RunnerObject.PlayerId].isAvailable = false;
		}
	}

	void OnEnable ()
	{
		_instance = null;
	}
	
	/// <summary>
	/// True while the batsman is inside a crease. RUN clears it and crease-line triggers set it.
	/// CANCEL_RUN is refused while it is true, and a run is counted only when it is false.
	/// </summary>
	public bool insideCrease = true;
	void Awake ()
	{
		_instance = null;
		insideCrease = true;
		isStrikeChanged = false;
	}

	/// <summary>
	/// The runner is updated right after the batsman's handler, so both move in the same physics
	/// step.
	/// </summary>
	void FixedUpdate ()
	{
		if (_currentState == null || GameStates.currentState != GAME_STATE.INGAME) {
			return;
		}
		_currentState ();
		if(Runner.SharedInstance != null)
			Runner.SharedInstance.RunnerUpdate();
	}
	
	/// <summary>
	/// Works only during START_BOWLING while the player bats. The bound check comes before the
	/// move, so x can pass the limit by one step: 4.9 &lt; 5 gives 5.2.
	/// </summary>
	public void BatsManOnGUI()
	{
		if(InGamecontroller.SharedInstance.currentState != INGAME_STATES.START_BOWLING || !InGamecontroller.SharedInstance.isPlayerBatting)
			return;
 		if(gui.RepeatButton (152f, 250f, 52f, 45f,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE))
        {
        if (transform.position.x > -5f)
			{
			transform.position = new Vector3(transform.position.x - sideStepsspeed,transform.position.y,transform.position.z);
			}
        }
  		if(gui.RepeatButton (740f, 250f, 52f, 45f,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE))
        {
        if (transform.position.x < 5f)
			{
			transform.position = new Vector3(transform.position.x + sideStepsspeed,transform.position.y,transform.position.z);
			}
        }
	}

	/// <summary>
	/// Polled every 0.01 s by InvokeRepeating from SwipeHandler. Once BallTriggerEvent has set
	/// setShotSpeed, it applies the held swipe and stops repeating.
	/// </summary>
	public void setCurrentStateAfter()
	{
		if (setShotSpeed) {

			setCurrentStateTo (TempState);
			CancelInvoke ("setCurrentStateAfter");
		} 
	}

	/// <summary>
	/// Coroutine overload with the same name: waits sec seconds, then switches to state.
	/// </summary>
	IEnumerator setCurrentStateAfter(BATSMAN_STATES state,float sec)
	{
		yield return new WaitForSeconds(sec);

		setCurrentStateTo(state);
	}

	void creaseDeley()
	{
		insideCrease = false;
	}

	/// <summary>
	/// Bitmask that lets the raycast in setopponentState hit only layer 11.
	/// </summary>
	int layerMask = 1<<11;	//collider  layer
	/// <summary>
	/// Each case picks the handler and clip speed and does side effects on Runner, cameras and
	/// crease lines. Then it plays the clip whose BatsmanAnimationClips index equals the state's
	/// integer value. RUN and CANCEL_RUN can return early, and then no clip plays.
	/// </summary>
	public void setCurrentStateTo(BATSMAN_STATES state)
	{
		currentState = state;
		bool useBall = false;
		
		switch(currentState)
		{
		case BATSMAN_STATES.IDLE_STAND:
			_currentState = idle;
			animationShotSpeed = idleAnimationSpeed;
			if(isStrikeChanged && !isBatsManOut)
				StrikeChange();
			if(BatsmanObject != null)
			setBatsManType(BatsmanObject.batsManType);

			// Resets yaw to 270°, replacing the LookAt heading set while running.
			transform.eulerAngles = new Vector3(0f,270f,0f);

			break;
		case BATSMAN_STATES.IDLE_TAP:
		case BATSMAN_STATES.IDLE_STAND_TO_TAP:
			_currentState = idle;
			animationShotSpeed = idleAnimationSpeed;
			currentRunIndex = -1;
			isBatsmanAtCreaseEndLine = true;
			insideCrease = true;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			BatsmanScript.SharedInstance.isEnableSwipeHandler = false;
			
			break;
		// Shot states set useBall, so shot accuracy is evaluated and a follow-up clip is queued
		// below.
		case BATSMAN_STATES.BYE_AREA:
			_currentState = byeArea;
			useBall = true;
			break;
		case BATSMAN_STATES.LEG_GLANCE:
			_currentState = legGlance;
			useBall = true;
			break;
		case BATSMAN_STATES.HOOK:	
			_currentState = hook;
			useBall = true;
			break;
		case BATSMAN_STATES.PULL:
			_currentState = pull;
			useBall = true;
			break;
		case BATSMAN_STATES.BIG_SHOT:	
			_currentState = bigShot;
			useBall = true;
			break;
		case BATSMAN_STATES.ON_DRIVE:
			_currentState = onDrive;
			useBall = true;
			break;
		case BATSMAN_STATES.STRAIGHT_DRIVE:
			_currentState = straightDrive;
			useBall = true;
			break;
		case BATSMAN_STATES.OFF_DRIVE:	
			_currentState = offDrive;
			useBall = true;
			break;
		case BATSMAN_STATES.COVER_DRIVE:
			_currentState = coverDrive;
			useBall = true;
			break;
		case BATSMAN_STATES.SQUARE_CUT:	
			_currentState = squareCut;
			useBall = true;
			break;
		case BATSMAN_STATES.LATE_CUT:	
			_currentState = lateCut;
			useBall = true;
			break;
		
		case BATSMAN_STATES.RUN:
		// Ignored while already running or once four runs are done. It proceeds from crease-bat or
		// cancel, which is how a cancelled run turns round.
		if(( _currentState == run && _currentState != creaseBatAction) ||  RunningRuns >= 4)
		{
			return;
		}
		isBatsmanAtCreaseEndLine = false;
			transform.localScale = new Vector3 (1f, 1f, 1f);
			_currentState = run;
			animationShotSpeed = Runner.SharedInstance.runAnimationspeed;

			// First run of the ball: starts at index 0 for a left-side bowler and 1 otherwise, and
			// snaps to that point.
			if(currentRunIndex == -1)
			{
				if(InGamecontroller.SharedInstance.isLeftSideBowler)
				currentRunIndex = 0;
				else
				currentRunIndex = 1;

				transform.position = InGamecontroller.SharedInstance.RunPositons[currentRunIndex].position;
			}

			// Mirrors the index across the pitch. A left-side bowler alternates 0 and 2, and
			// otherwise 1→3→1 (4-1=3, 4-3=1).
			if(InGamecontroller.SharedInstance.isLeftSideBowler)
			currentRunIndex = 2 - currentRunIndex;
			else
			currentRunIndex = 4 - currentRunIndex;


			transform.LookAt(InGamecontroller.SharedInstance.RunPositons[currentRunIndex]);
			insideCrease = false;

			// Only the crease line at the destination end is active, so the trigger fires only on
			// arrival. Indices 0 and 1 are the keeper end, 2 and 3 the umpire end.
			CreaseLineAtWK.gameObject.SetActive(currentRunIndex == 0 || currentRunIndex == 1 ? true : false);
			CreaseLineAtUmpire.gameObject.SetActive(currentRunIndex == 2 || currentRunIndex == 3 ? true : false);

			isBatsmanAtKeeperEnd = currentRunIndex == 0 || currentRunIndex == 1 ? true : false;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);

			CameraManager.SharedInstance.FieldViewCamera.enabled = false;
			CameraManager.SharedInstance.BatsManRunningCamera.enabled = true;

		// If fielding has not started, flags the bowler to head for the ball.
		if(!Fielder.fieldingActivated && !Fielder.MoveBowlerTowardBall)
		{
			Fielder.MoveBowlerTowardBall = true;

		
		}
		    // Each run flips strike, and a cancel that re-enters RUN flips it back.
		    isStrikeChanged = !isStrikeChanged;

			
			break;
		
		case BATSMAN_STATES.RUNNER_STAND:
			_currentState = runnerStand;
			animationShotSpeed = Runner.SharedInstance.idleAnimationSpeed;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			animation_Child.Stop();
			break;

		// Allowed only mid-run outside a crease. runCancel stops the next crease line from
		// counting a run, and the cancelRun handler re-enters RUN next step, which mirrors the
		// index back toward the start point.
		case BATSMAN_STATES.CANCEL_RUN:
		if(_currentState != run || insideCrease)
			{
				return;
			}
			_currentState = cancelRun;
			animationShotSpeed = Runner.SharedInstance.cancelAnimationSpeed;
			runCancel = true;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
			break;

		case BATSMAN_STATES.SKIP_SHOT:
			animationShotSpeed = 1f;
			_currentState = skipShot;
			break;
		// creaseBatAction keeps moving forward, and RUN may be started again from it.
		case BATSMAN_STATES.CREASE_BAT:
			_currentState = creaseBatAction;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CREASE_BAT);
			break;

		case BATSMAN_STATES.DISSAPOINTMENT:
			_currentState = dissapointMent;
			animationShotSpeed = 1f;
			setBatsManType(BatsmanObject.batsManType);
			Runner.SharedInstance.StartRunner();
			break;

		// Restores the normal mesh and scale, undoing a left-hander's flip, before walking off
		// from the exit point.
		case BATSMAN_STATES.EXIT_GROUND:
		    _currentState = ExitGround;
			animationShotSpeed = 1f;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3 (1f, 1f, 1f);
			transform.position=InGamecontroller.SharedInstance.ExitPosition.position;
			transform.rotation = InGamecontroller.SharedInstance.ExitPosition.rotation;
			Runner.SharedInstance.StartRunner();
			GameManager.SharedInstance.selectBatsman = true;
			break;

		// setBatsManDetailsObject moves the batsman to the idle position, so the enter position
		// must be applied after it.
		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_1:
			
			setBatsManDetailsObject();
			transform.position=InGamecontroller.SharedInstance.BatsManEnterPosition.position;
			transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;

			_currentState = EnterGround;
			animationShotSpeed = 1f;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3 (1f, 1f, 1f);
			break;

		case BATSMAN_STATES.BATSMAN_ENTER_GROUND_TYPE_2:
			setBatsManDetailsObject();
			transform.position=InGamecontroller.SharedInstance.BatsManEnterPosition.position;
			transform.eulerAngles = InGamecontroller.SharedInstance.BatsManEnterPosition.eulerAngles;

			_currentState = EnterGround;
			animationShotSpeed = 1f;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			transform.localScale = new Vector3 (1f, 1f, 1f);
			break;
		}
		
		// Clips are added to the Animation on first use. BatsmanAnimationClips must be ordered
		// like BATSMAN_STATES.
		String clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name;
		if (animation_Child[clipName] == null) {
			animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state], clipName);
		}


		animation_Child [clipName].speed = animationShotSpeed;
		animation_Child.CrossFade (clipName);
		// The swipe direction is sampled on every state change, not only on shots.
		shotDirection = objSwipe.getSwipeDirection ();

		if (useBall) {
			BallScript.SharedInstance.setShotAccuracyType ();

			// The follow-up clip sits at state+19 in the same array and is queued at normal speed
			// with a 0.1 s fade.
			clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state+19].name;
			if (animation_Child[clipName] == null) {
				animation_Child.AddClip(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state+19], clipName);
			}
			
			animation_Child [clipName].speed = 1f;
			animation_Child.CrossFadeQueued (clipName,0.1f);
		
			// The accuracy collider is skipped while the power fireball is in use.
			if(!InGamecontroller.SharedInstance.use_Power_FireBall)
				setDifficultyModeAccuracy();
			
			isEnableSwipeHandler = false;
		}


		// Any non-idle state enables the collider at its own index; enableShotCollider ignores
		// indices beyond the shot array.
		if(_currentState != idle)
		{
			if(!InGamecontroller.SharedInstance.isPlayerBatting)
			{
				enableShotCollider(state);
			}
			else
			if(InGamecontroller.SharedInstance.isPlayerBatting)
			{
				enableShotCollider(state);
			}
		}
		

		
	}

	/// <summary>
	/// A left-hander is mirrored with z scale -1 plus FlipMesh, and each type has its own tagged
	/// idle point. On the opponent object named "Opp_BatsMan_RH", the LEFT and RIGHT markers are
	/// renamed so the raycast names in setopponentState follow handedness. Every call ends by
	/// snapping to the idle point and respawning fielders.
	/// </summary>
	public void setBatsManType(BATSMAN_TYPE type)
	{
		batsManType = type;
		switch(batsManType)
		{
		case BATSMAN_TYPE.RH_BATSMAN:
			transform.localScale = new Vector3 (1f, 1f, 1f);
			batsManIdlePos = GameObject.FindGameObjectWithTag("RH_BatsMan_idle_Pos").transform;
			skinnedMeshRenderer.sharedMesh = NormalMesh;
			if(!InGamecontroller.SharedInstance.isPlayerBatting && _instance.transform.name == "Opp_BatsMan_RH")
			{
				LEFT.transform.name = "LEG_SIDE";
				RIGHT.transform.name = "OFF_SIDE";
			}
			break;
		case BATSMAN_TYPE.LH_BATSMAN:
			transform.localScale = new Vector3 (1f, 1f, -1f);
			batsManIdlePos = GameObject.FindGameObjectWithTag("LH_BatsMan_idle_Pos").transform;
			skinnedMeshRenderer.sharedMesh = FlipMesh;
			if(!InGamecontroller.SharedInstance.isPlayerBatting && _instance.transform.name == "Opp_BatsMan_RH")
			{
				LEFT.transform.name = "OFF_SIDE";
				RIGHT.transform.name = "LEG_SIDE";
			}
			break;
		}
		transform.position = batsManIdlePos.position;
		InGamecontroller.SharedInstance.spawnFielders();
	}
	
	/// <summary>
	/// Per-shot factors that SetShotspeed multiplies into the clip speed.
	/// </summary>
	public float straightDriveLength,onDriveLength,pullLength,hookLength,legGlanceLength,squareCutLength,coverDriveLength,offDriveLength;
	Transform BallCursor,Ball;
	public Transform pos;
	public RaycastHit hit;

	

	/// <summary>
	/// Set by BallTriggerEvent; enables shot-speed tuning and is cleared once the ball has passed
	/// the cursor.
	/// </summary>
	public bool setShotSpeed = false;
	/// <summary>
	/// Shared shot pattern: while triggered and the shot clip is playing, its speed is tuned each
	/// step; otherwise all shot colliders are disabled each step.
	/// </summary>
	void straightDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.STRAIGHT_DRIVE,straightDriveLength);			
		}else
		{
		disableShotColliders();
		}
	}
	
	void onDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.ON_DRIVE,onDriveLength);
		}else
		{
			disableShotColliders();
		}
	}
	
	/// <summary>
	/// BIG_SHOT's clip plays for one step, then the state switches to PULL.
	/// </summary>
	void bigShot()
	{
		setCurrentStateTo(BATSMAN_STATES.PULL);
	}
	
	void pull()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.PULL,pullLength);
		}else
		{
			disableShotColliders();
		}
	}
	
	void hook()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.HOOK,hookLength);
		}else
		{
			disableShotColliders();
		}
	}
	
	void legGlance()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.LEG_GLANCE,legGlanceLength);
		}else
		{
			disableShotColliders();
		}
	}
	
	/// <summary>
	/// Redirects to LEG_SIDE's glance on the next step, as lateCut does to SQUARE_CUT.
	/// </summary>
	void byeArea()
	{
			setCurrentStateTo(BATSMAN_STATES.LEG_GLANCE);
	}
	
	void lateCut()
	{
			setCurrentStateTo(BATSMAN_STATES.SQUARE_CUT);
	}
	
	void squareCut()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.SQUARE_CUT,squareCutLength);
		}else
		{
			disableShotColliders();
		}
	}
	
	void coverDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.COVER_DRIVE,coverDriveLength);
		}else
		{
			disableShotColliders();
		}
	}
	
	void offDrive()
	{
		if(setShotSpeed && animation_Child.IsPlaying(InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)currentState].name))
		{
			SetShotspeed(BATSMAN_STATES.OFF_DRIVE,offDriveLength);
		}else
		{
			disableShotColliders();
		}
	}

	void skipShot()
	{
		disableShotColliders();
	}

	/// <summary>
	/// Moves along the heading set by LookAt in RUN, at the runner's speed.
	/// </summary>
	private void run()
	{
		transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
	}
	
	private void cancelRun()
	{
		setCurrentStateTo(BATSMAN_STATES.RUN);
	}
	
	private void creaseBatAction()
	{
		transform.Translate(Runner.SharedInstance.runMoveSpeed * Vector3.forward * Time.deltaTime);
	}
	
	private void runnerStand()
	{

	}
	
	/// <summary>
	/// When the clip ends, hands control to the batsman-exit in-game state.
	/// </summary>
	void dissapointMent()
	{
		if(!animation_Child.isPlaying)
		{
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
	}
	
	void ExitGround()
	{
		transform.Translate(8f * Vector3.forward * Time.deltaTime);
	}
	
	/// <summary>
	/// Walks in at 7 units/s unless bowler selection is showing. After the clip ends, it sets
	/// bowler selection on every step.
	/// </summary>
	void EnterGround()
	{
		if(GameStates.currentState != GAME_STATE.BOWLER_SELECT_SCREEN)
		transform.Translate(7f * Vector3.forward * Time.deltaTime);


		if(!animation_Child.isPlaying)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
		}
	}

	/// <summary>
	/// Finds colliders named "Collider - " plus the enum name for each shot index and starts them
	/// all disabled. The array has 12 slots, so Constants.totalNumberOfShots must not exceed 12.
	/// </summary>
	void loadShotColliders ()
	{

		if (shotColliders == null) {
			shotColliders = new Transform[12];

				for (int i=0; i<Constants.totalNumberOfShots; i++) {
					shotColliders [i] = GameObject.Find ("Collider - "+(BATSMAN_STATES)i).transform;
				shotColliders[i].GetComponent<Collider>().enabled = false;
			}
		}
		if (batCollider == null) {
			
			batCollider = GameObject.Find ("Batt").transform;
			batCollider.GetComponent<Collider>().enabled = false;
		}

		if(AccuracyBatCollider == null)
		{
			AccuracyBatCollider = GameObject.Find("Collider - Accuracy BAT").transform;
			AccuracyBatCollider.GetComponent<Collider>().enabled = false;
		}


	}

	/// <summary>
	/// Clears every shot collider first, so at most one shot collider plus the bat is active.
	/// </summary>
	void enableShotCollider (BATSMAN_STATES state)
	{
		if (_currentState == idle)
				return;
		disableShotColliders();

		if ((int)state >= shotColliders.Length || InGamecontroller.SharedInstance.use_Power_FireBall)
			return;
		shotColliders[(int)state].GetComponent<Collider>().enabled = true;
		batCollider.GetComponent<Collider>().enabled = true;
	}

	void disableShotColliders ()
	{

		for (int i=0; i<Constants.totalNumberOfShots; i++) {
			shotColliders [i].GetComponent<Collider>().enabled = false;
		}
		batCollider.GetComponent<Collider>().enabled = false;
	}

	public void BallTriggerEvent()
	{
		setShotSpeed = true;
	}

	/// <summary>
	/// Worked example: cursor 10 from pos, ball speed 20, so timeToReach is 0.5; with the ball 5
	/// from the cursor and clip length 1, speed = 1/0.5 × 5/0.5 × factor = 20 × factor. Clamp keeps
	/// it at least 1, and Lerp eases normalizedSpeed toward it.
	/// </summary>
	void SetShotspeed(BATSMAN_STATES state,float animationLength)
	{
		// No tuning while the length type is still the enum's default.
		if(BallIndicatorScript.SharedInstance.ballLenghtType == default(BALL_LENGTH_TYPES))
			return;

		float cursorDistance = Vector3.Distance(BallCursor.position,pos.position);
		float ballSpeed = BallScript.SharedInstance.getBallTransform().GetComponent<Rigidbody>().velocity.magnitude;
		float timeToReach = cursorDistance / ballSpeed;
		float ballDistance = Vector3.Distance(BallCursor.position,BallScript.SharedInstance.getBallTransform().position);

		// When the ball is no farther from the cursor than pos, tuning ends for this ball.
		if(ballDistance >= cursorDistance)
		{
			setShotSpeed = false;
			return;
		}

		animationShotSpeed = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].length / timeToReach * (ballDistance / timeToReach) * animationLength;
		String clipName = InGamecontroller.SharedInstance.BatsmanAnimationClips[(int)state].name;
		animation_Child [clipName].normalizedSpeed = Mathf.Lerp(animation_Child [clipName].normalizedSpeed,Mathf.Clamp(animationShotSpeed,1f,animationShotSpeed),Time.deltaTime * timeToReach * 2f);
	}

	/// <summary>
	/// Inside the accuracy zone the swipe is deferred to setCurrentStateAfter's polling; otherwise
	/// it is applied at once unless the ball hit the body.
	/// </summary>
	void SwipeHandler()
	{
		

		BATSMAN_STATES state = objSwipe.GetSwipe();
		if(state != BATSMAN_STATES.NONE)
		{
		BallScript.SharedInstance.moveAccuracyBall = false;

		if(BallScript.SharedInstance != null && BallScript.SharedInstance.isInAccuracyZone)
		{
			TempState = objSwipe.GetSwipe();
			InvokeRepeating("setCurrentStateAfter",0.0f,0.01f);
		}else
			if(!BallScript.SharedInstance.isHitToBody)
				setCurrentStateTo(objSwipe.GetSwipe());

		
		}

	}

	#region OpponentHandler	 
	
	public void OpponentHandler()
	{
		
	
		setopponentState();
	}


	/// <summary>
	/// The player needs an accuracy from EARLY to LATE, or the accuracy zone, on difficulty 0 and
	/// 1, and PERFECT or the zone on 2. The AI succeeds at random: Range(0,100) gives 0–99, so
	/// &lt;40 is a 40% chance. Any other difficulty value enables nothing.
	/// </summary>
	void setDifficultyModeAccuracy()
	{
		if(InGamecontroller.SharedInstance.isPlayerBatting)
		{
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			case 0:	if(BallScript.SharedInstance.shotAccuracyType >= SHOT_ACCURACY.EARLY && BallScript.SharedInstance.shotAccuracyType<= SHOT_ACCURACY.LATE || BallScript.SharedInstance.isInAccuracyZone)
					AccuracyBatCollider.GetComponent<Collider>().enabled = true;
					break;
			case 1:	if(BallScript.SharedInstance.shotAccuracyType >= SHOT_ACCURACY.EARLY && BallScript.SharedInstance.shotAccuracyType<= SHOT_ACCURACY.LATE || BallScript.SharedInstance.isInAccuracyZone)
					AccuracyBatCollider.GetComponent<Collider>().enabled = true;
					break;
			case 2:	if(BallScript.SharedInstance.shotAccuracyType ==SHOT_ACCURACY.PERFECT || BallScript.SharedInstance.isInAccuracyZone)
					AccuracyBatCollider.GetComponent<Collider>().enabled = true;
					break;
			}
		}else
		{
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			case 0:	if(UnityEngine.Random.Range(0,100) < 40)
					AccuracyBatCollider.GetComponent<Collider>().enabled = true;
					break;
			case 1:	if(UnityEngine.Random.Range(0,100) < 60)
					AccuracyBatCollider.GetComponent<Collider>().enabled = true;
					break;
			case 2:	if(UnityEngine.Random.Range(0,100) < 80)
					AccuracyBatCollider.GetComponent<Collider>().enabled = true;
					break;
			}
		}

		if(AccuracyBatCollider.GetComponent<Collider>().enabled)
		{
		
			StartCoroutine(AccuracyColliderWait());
		}
	}

	/// <summary>
	/// Keeps the accuracy bat collider live for 0.6 s.
	/// </summary>
	IEnumerator AccuracyColliderWait()
	{
		yield return new WaitForSeconds(0.6f);
		AccuracyBatCollider.GetComponent<Collider>().enabled = false;
	}
	
	#endregion
	
	#region idle
    /// <summary>
    /// IDLE_STAND moves to IDLE_TAP on a tap during SHOW_PITCH. IDLE_STAND_TO_TAP waits for its
    /// clip, then readies the keeper. IDLE_TAP resets the AI run decision and the run count every
    /// step. Swipes are read only in READY_TO_PLAY while the player bats.
    /// </summary>
    public void idle()
    {	
		switch(currentState)
		{
		case BATSMAN_STATES.IDLE_STAND:
			if(Input.GetMouseButtonDown(0) ||  gui.Contains(0f,0f,960f,640f))
			{
				if(!InGamecontroller.SharedInstance.MatchEnd)
				if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
				{
					setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
				}
			}
			break;
		case BATSMAN_STATES.IDLE_STAND_TO_TAP:
			if(!animation_Child.isPlaying)
			{
				setCurrentStateTo(BATSMAN_STATES.IDLE_TAP);
				WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.GET_READY);
			}
			break;
		case BATSMAN_STATES.IDLE_TAP:
			InGamecontroller.SharedInstance.AIRunDecision = false;
			RunningRuns = 0;
			break;
		}
		if(InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
		if(InGamecontroller.SharedInstance.isPlayerBatting)
	    if (BallScript.SharedInstance != null) {
			SwipeHandler();
	     }
    }
    #endregion
	
	
	public bool isBatsmanAtCreaseEndLine;
	
	
	
	
	#region  Setting up button Colliders for ball landing

	/// <summary>
	/// Set by CANCEL_RUN so the crease line reached next does not count a run.
	/// </summary>
	bool runCancel;

	/// <summary>
	/// A crease line counts a run only when the batsman was outside the crease, not cancelling and
	/// not out, and the ball has not hit the boundary. Either way it marks the batsman inside,
	/// records the end and clears runCancel.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
				switch (other.tag) {
				case "CreasePoint":
						setCurrentStateTo (BATSMAN_STATES.CREASE_BAT);
						break;
				case "CreaseLine_WK":
						if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine) {
								RunComplete ();
						}
						insideCrease = true;
						isBatsmanAtKeeperEnd = true;
						InGamecontroller.SharedInstance.toggleRunButton = true;
						runCancel = false;

						break;
				case "CreaseLine_Umpire":
						if (!runCancel && !insideCrease && !isBatsManOut && !BallScript.SharedInstance.isHitToBoundaryLine) {
								RunComplete ();
						}
						insideCrease = true;
						isBatsmanAtKeeperEnd = false;
						InGamecontroller.SharedInstance.toggleRunButton = true;
						runCancel = false;

						break;

				case "CreaseEnd":
						isBatsmanAtCreaseEndLine = true;
						setCurrentStateTo (BATSMAN_STATES.RUNNER_STAND);
						break;

				}
		

	}

	/// <summary>
	/// Adds one to the ball's run count, the match total and the batsman's own runs.
	/// </summary>
	void RunComplete ()
	{
		RunningRuns ++;
		InGamecontroller.SharedInstance.CurrentMatchRuns ++;
		BatsmanObject.BatsmanRuns++;	
	}

	void removeRuns()
	{

	}
	
	#endregion
	
	/// <summary>
	/// Clears the pending flag and swaps striker and runner.
	/// </summary>
	public void StrikeChange()
	{
		isStrikeChanged = false;
		Player_Details tempPlayer = BatsmanObject;
		BatsmanObject = RunnerObject;
		RunnerObject = tempPlayer;

	}

	public void setopponentState()
	{
		int line = BallIndicatorScript.SharedInstance.getSpinDirection();
		bool isOnSide = false;
		bool isOffSide = false;

		
		if(Physics.Raycast(BallScript.SharedInstance.getBallTransform().position,BallScript.SharedInstance.getBallTransform().forward, out hit, ( 1000 ),layerMask))	
		{
		}

		if (hit.transform != null) 
		{
			if (hit.transform.name == "OFF_SIDE" || hit.transform.name == "FRONT_SIDE" || hit.transform.name == "LEG_SIDE" || hit.transform.tag == "BatsMan")
			isOnSide = true;
		}


		if(batsManType== BATSMAN_TYPE.LH_BATSMAN)
		isOffSide = true;
		else
		isOffSide = false;


		if(batsManType== BATSMAN_TYPE.LH_BATSMAN)
		line *= -1;

		// Flips the side when: the ball is at x ≥ 0 and hit anything but OFF_SIDE; or it hit
		// LEG_SIDE; or, with positive line, it hit FRONT_SIDE at x ≥ -1.5 or the batsman at x ≥
		// -1.3.
		if (BallScript.SharedInstance.getBallTransform ().position.x >= 0f && hit.transform != null && hit.transform.name != "OFF_SIDE" || (hit.transform != null && hit.transform.name == "LEG_SIDE") || ((BallScript.SharedInstance.getBallTransform().position.x >= -1.5f && line > 0 && hit.transform != null &&  hit.transform.name == "FRONT_SIDE" || (BallScript.SharedInstance.getBallTransform().position.x >= -1.3f && line > 0 && hit.transform != null &&  hit.transform.tag == "BatsMan"))))
			isOffSide = !isOffSide;	

		// A ball that misses the side markers and the batsman is left alone.
		if(!isOnSide)
		setCurrentStateTo(BATSMAN_STATES.SKIP_SHOT);

		if (isOnSide) {
						switch (BallIndicatorScript.SharedInstance.ballLenghtType) {
				
						case BALL_LENGTH_TYPES.BOUNCER:
								switch (line) {
								case -2:if(isOffSide)
									setCurrentStateTo (BATSMAN_STATES.PULL);
										else
									setCurrentStateTo (BATSMAN_STATES.SQUARE_CUT);
										break;
								case -1:
								case 0:
								if(isOffSide)
									setCurrentStateTo (BATSMAN_STATES.HOOK);
										else
										setCurrentStateTo (BATSMAN_STATES.LATE_CUT);
											break;
								case 1:
								if(isOffSide)
									setCurrentStateTo (BATSMAN_STATES.HOOK);
										else
										setCurrentStateTo (BATSMAN_STATES.LATE_CUT);
											break;
								case 2:
								if(isOffSide)
									setCurrentStateTo (BATSMAN_STATES.PULL);
										else
									setCurrentStateTo (BATSMAN_STATES.SQUARE_CUT);
										break;
								}
								break;
						case BALL_LENGTH_TYPES.SHORT_PITCHED:
								switch (line) {
								case -2:if(isOffSide)
									setCurrentStateTo (BATSMAN_STATES.LEG_GLANCE);
										else
										setCurrentStateTo (BATSMAN_STATES.SQUARE_CUT);
											break;
								case -1:
								case 0:
								if(isOffSide)
									setCurrentStateTo (BATSMAN_STATES.LEG_GLANCE);
										else
										setCurrentStateTo (BATSMAN_STATES.LATE_CUT);
											break;
								case 1:
								case 2:
								if(isOffSide)
										setCurrentStateTo (BATSMAN_STATES.LEG_GLANCE);
										else
										setCurrentStateTo (BATSMAN_STATES.LATE_CUT);
										break;
								}
								break;
						case BALL_LENGTH_TYPES.YORKER:
						
						case BALL_LENGTH_TYPES.FULL_PITCHED:
						
						case BALL_LENGTH_TYPES.GOOD_LENGTH:
							switch (line) {
							case -2:
							case -1:
								if(isOffSide)
										setCurrentStateTo (BATSMAN_STATES.ON_DRIVE);
										else
										setCurrentStateTo (BATSMAN_STATES.OFF_DRIVE);
										break;
							case 0:	setCurrentStateTo (BATSMAN_STATES.STRAIGHT_DRIVE);
										break;
							case 1:
								if(isOffSide)
										setCurrentStateTo (BATSMAN_STATES.ON_DRIVE);
										else
										setCurrentStateTo (BATSMAN_STATES.STRAIGHT_DRIVE);
										break;
							case 2:
								if(isOffSide)
										setCurrentStateTo (BATSMAN_STATES.ON_DRIVE);
										else
										setCurrentStateTo (BATSMAN_STATES.OFF_DRIVE);
										break;
							}
							break;
						}
				}
	}
}
