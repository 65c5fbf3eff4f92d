/*
 * Drives a wicket-keeper character in a cricket game as a state machine. setCurrentStateTo records
 * a state, stores the matching per-frame delegate, places or turns the keeper, and cross-fades the
 * clip indexed by the state's enum value. Update runs that delegate each frame, but only while the
 * game is INGAME. When the ball enters the keeper's trigger, OnTriggerEnter either stumps or
 * catches a throw, or calls setWicketKeeperState, which raycasts along the ball's flattened
 * heading and picks a catch, dive or jump by the name of the zone it hits. StartWicketKeeper must
 * be called first so the Animation component used by every state change is cached.
 */
using UnityEngine;
using System.Collections.Generic;

public class WicketKeeper : MonoBehaviour {

	/// <summary>
	/// Parameterless per-frame behaviour of the current state; a null delegate means nothing runs
	/// each frame.
	/// </summary>
	public delegate void CurrentState ();
	public WICKET_KEEPER_STATES currentState;
	public CurrentState _currentState = null;

	#region Wicket-Keeper Positions
	public Transform IdlePosition;
	#endregion

	#region WicketKeeper Animations
	/// <summary>
	/// Indexed by (int)WICKET_KEEPER_STATES, so the array must follow the enum order and hold a
	/// clip for every state passed to setCurrentStateTo.
	/// </summary>
	public AnimationClip[] animationClip;
	private Animation animaton;
	/// <summary>
	/// Overwritten by each state change, then applied to that state's clip.
	/// </summary>
	public float animationSpeed = 0f;
	public float idleAnimationSpeed;
	public float stumpingAnimationSpeed;
	public float catchAnimationSpeed;
	public float RunAnimationSpeed;

	#endregion
	#region Stumping & Catching Positions
	public Transform RightSidePosition;
	public Transform LeftSidePosition;
	public Transform RH_StumpingPosition;
	public Transform LH_StumpingPosition;
	public Transform BallPosition;
	public bool ballIsInView = false;

	/// <summary>
	/// Ball position in the keeper's local space, set in setWicketKeeperState; the catch states use
	/// its x as the sideways offset to slide by.
	/// </summary>
	Vector3 relativePosition;
	RaycastHit hit;

	#endregion
	
	public Transform fielder;
	public bool stumpRightSide = false;
	public Transform StumpPosition;
	/// <summary>
	/// One-shot flag, so the stump animation and the out verdict fire once per stumping, not every
	/// frame past the threshold.
	/// </summary>
	private bool showStumpAnimation = false;
	/// <summary>
	/// Carries the verdict from the frame it is decided to the frame the stumping clip ends.
	/// </summary>
	private bool isOut;
	private static Dictionary<string,int> lookupTable;
	/// <summary>
	/// Cleared by spawnKeeper and when a run starts, so idle begins RUN_TOWARDS_STUMP at most once
	/// until something sets it true again.
	/// </summary>
	public bool runFlag=true;
	/// <summary>
	/// As a Unity layer mask, 512 is 1 &lt;&lt; 9, so the raycast only hits colliders on layer 9.
	/// </summary>
	private int layerMask = 512;
	#region SingleToneMethods
	private static WicketKeeper _instance = null;

	/// <summary>
	/// Lazy lookup: the first access searches the scene, and the result stays null if no
	/// WicketKeeper exists.
	/// </summary>
	public static WicketKeeper SharedInstance {
		get {
			if(_instance == null)
				_instance = FindObjectOfType(typeof(WicketKeeper)) as WicketKeeper;
			return _instance; }
	}
	#endregion
	
	// Use this for initialization
	public void StartWicketKeeper () {
		if(animaton == null)
			animaton = gameObject.GetComponent<Animation> ();
		// Entering IDLE hides the ball held in the glove and clears ballIsInView before the keeper
		// is placed.
		setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
		spawnKeeper ();
	}

	void Update () {
		if(_currentState != null && GameStates.currentState == GAME_STATE.INGAME)
			_currentState ();
	}
	
	public void spawnKeeper () {
		// Stands on the side given by the batsman's handedness, facing the same way as
		// IdlePosition.
		transform.position = (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN)? RightSidePosition.position:LeftSidePosition.position;
		transform.eulerAngles = IdlePosition.eulerAngles;
		runFlag=false;
	}
	/// <summary>
	/// Units per second for MoveTowards; at 50 fps a frame moves 52 * 0.02 = 1.04 units.
	/// </summary>
	private float RunSpeeed=52f;
	/// <summary>
	/// Each case sets the delegate and speed, and may move the keeper or the camera. After the
	/// switch, the clip at index (int)state gets that speed and is cross-faded in. A state with no
	/// case still plays its clip but keeps the previous delegate and speed.
	/// </summary>
	public void setCurrentStateTo (WICKET_KEEPER_STATES state) {
		currentState = state;
		switch (currentState) {
			case WICKET_KEEPER_STATES.IDLE :
				_currentState = new CurrentState (idle);
				animationSpeed = idleAnimationSpeed;
				ballIsInView = false;
				BallPosition.GetComponent<Renderer> ().enabled = false;
				break;
			case WICKET_KEEPER_STATES.CATCH_RIGHT :
				_currentState = new CurrentState (catchRight);
				animationSpeed = catchAnimationSpeed;
				// A ball thrown in by a fielder is taken at the stumps, so the keeper snaps there
				// and turns to the thrower.
				if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
					transform.position = StumpPosition.position;
					transform.LookAt(fielder);
				}
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
				break;
			case WICKET_KEEPER_STATES.CATCH_LEFT :
				_currentState = new CurrentState (catchLeft);
				animationSpeed = catchAnimationSpeed;
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.STEADY);
				if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
					transform.position = StumpPosition.position;
					transform.LookAt(fielder);
				}
				break;
			case WICKET_KEEPER_STATES.DIVE_RIGHT :
				_currentState = new CurrentState (diveRight);
				animationSpeed = catchAnimationSpeed;
				// A no ball is announced with the free-hit effect even though the keeper only
				// dives.
				if(BallIndicatorScript.SharedInstance.isNoBall) {
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
				}
				break;
			case WICKET_KEEPER_STATES.DIVE_LEFT :
				_currentState = new CurrentState (diveLeft);
				// A no ball takes precedence. Otherwise a wide is given when the ball touched
				// neither bat nor body and the BallMadUmpire power is off, or whenever the
				// BatMadUmpire power is on.
				animationSpeed = catchAnimationSpeed;
				if(BallIndicatorScript.SharedInstance.isNoBall) {
					Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
				}
				// A wide already called (isWideBall) is not called a second time.
				else if(!BallScript.SharedInstance.isWideBall && ((!BallScript.SharedInstance.isHitToBat && !BallScript.SharedInstance.isHitToBody 
				        && !(InGamecontroller.SharedInstance.use_Power_BallMadUmpire)) || (InGamecontroller.SharedInstance.use_Power_BatMadUmpire)))
					Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.WIDE);
				break;
			
			case WICKET_KEEPER_STATES.STUMP_RIGHT :
			case WICKET_KEEPER_STATES.STUMP_LEFT :
				_currentState = new CurrentState (stumping);
				animationSpeed = stumpingAnimationSpeed;
				// Position and rotation both come from the side-specific stumping marker, so the
				// clip lines up with the stumps.
				transform.position = (state == WICKET_KEEPER_STATES.STUMP_RIGHT)? RH_StumpingPosition.position:LH_StumpingPosition.position;
				transform.rotation = (state == WICKET_KEEPER_STATES.STUMP_RIGHT)? RH_StumpingPosition.rotation:LH_StumpingPosition.rotation;
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.WK_STUMPING_CAMERA);
				showStumpAnimation = true;
				break;
			case WICKET_KEEPER_STATES.PICK_THROWBALL :
				_currentState = null;
				animationSpeed = 1f;
				// No per-frame delegate runs here; after 0.12 s pickAndThrowBall hands the throw
				// to BallScript.
				Invoke("pickAndThrowBall",.12f);
				CameraManager.SharedInstance.setCurrentCameraTypeTo (CAMERA_TYPES.WK_STUMPING_CAMERA);
				break;
			case WICKET_KEEPER_STATES.GET_READY :
				_currentState = new CurrentState (getReady);
				animationSpeed = idleAnimationSpeed;
				break;
			case WICKET_KEEPER_STATES.APPEAL :
				_currentState = new CurrentState (appeal);
				animationSpeed = idleAnimationSpeed;
				transform.LookAt(Umpire.SharedInstance.transform);
				break;
			case WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP :
				_currentState = new CurrentState (RunTowardsStump);
				animationSpeed = RunAnimationSpeed;
				break;
			case WICKET_KEEPER_STATES.CATCH_JUMP :
				_currentState = new CurrentState (catchJump);
				animationSpeed = idleAnimationSpeed;
				break;
		}
		animaton[animationClip[(int)state].name].speed = animationSpeed;
		animaton.CrossFade(animationClip[(int)state].name);
	}
	
	// Idle AnimaitonState is in Progress
	void idle () {
		// Stops the keeper from also being repositioned in the same frame it starts running.
		bool startedRunning = false;
		if((runFlag) && (!(BallScript.SharedInstance.ishitToStump))) {
			// Runs to the stumps once the batsman leaves the crease, the ball is hit, or fielding
			// begins, unless the ball already hit the stumps.
			if((!(BatsmanScript.SharedInstance.insideCrease)) || BallScript.SharedInstance.isHitToBat || Fielder.fieldingActivated || Fielder.MoveBowlerTowardBall){
				runFlag=false;
				setCurrentStateTo(WICKET_KEEPER_STATES.RUN_TOWARDS_STUMP);
				startedRunning = true;
			}
		}
		if(!startedRunning) {
			if(BallScript.SharedInstance != null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				transform.LookAt(fielder);
				// Y is pinned to 0 so the keeper stays on the ground at the stumps.
				transform.position = new Vector3(StumpPosition.position.x, 0f, StumpPosition.position.z);
			} else if(Fielder.fieldingActivated && !BallScript.SharedInstance.isBallAtWicketKeeper) {
				transform.LookAt(BallScript.SharedInstance.transform);
				// Pitch is cleared so the keeper only turns about the vertical axis while tracking
				// the ball.
				transform.eulerAngles = new Vector3(0f,transform.eulerAngles.y,transform.eulerAngles.z);
			}
		}
		// Delegate equality compares method and target, so this test only skips the stumping
		// delegate. With the ball in the gloves and the batsman out of the crease, stumping starts
		// on the stumpRightSide side.
		if(_currentState != null && BallScript.SharedInstance.isBallAtWicketKeeper 
		   && !BatsmanScript.SharedInstance.insideCrease && _currentState != new CurrentState(stumping)) {
			if(stumpRightSide) 
				setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_RIGHT);
			else
				setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_LEFT);
		}
	}

	void RunTowardsStump() {
		// MoveTowards never overshoots, so the exact equality check below is met on arrival and
		// returns the keeper to IDLE.
		transform.position=Vector3.MoveTowards(transform.position,new Vector3(StumpPosition.position.x, 0f, StumpPosition.position.z),RunSpeeed*Time.deltaTime);
		if(transform.position==new Vector3(StumpPosition.position.x, 0f, StumpPosition.position.z)) setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
	}

	
	void OnTriggerEnter (Collider other) {
		// Ball contacts are ignored once the ball has hit the stumps.
		if(other.tag == "Ball" && !BallScript.SharedInstance.ishitToStump) {
			if(BallScript.SharedInstance.isBallThrownAtWeeketKeeper) {
				BallPosition.GetComponent <Renderer> ().enabled = true;
				// On a throw, a batsman inside the crease is safe, so the keeper just catches;
				// otherwise he stumps.
				if(BatsmanScript.SharedInstance.insideCrease)
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
				else if(stumpRightSide)
					setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_RIGHT);
				else 
					setCurrentStateTo(WICKET_KEEPER_STATES.STUMP_LEFT);
			} else {
				setWicketKeeperState ();
			}
		}
	}
	
	public void setWicketKeeperState () {
		// An appeal in progress is not interrupted by another ball contact.
		if(currentState == WICKET_KEEPER_STATES.APPEAL)
			return;
		Transform ballTransform = BallScript.SharedInstance.getBallTransform();
		// Only yaw is kept, so the ray is cast horizontally along the ball's heading; this rotates
		// the ball's own transform.
		ballTransform.eulerAngles = new Vector3(0f, ballTransform.eulerAngles.y, 0f);
		Physics.Raycast (BallScript.SharedInstance.getBallTransform().position,ballTransform.forward, out hit, 400, layerMask);
		relativePosition = transform.InverseTransformPoint(BallScript.SharedInstance.getBallTransform().position);
		// A ball 13 or more units above the keeper, with no bat, body or stump contact, is a jump
		// catch that ends in a no ball.
		if(relativePosition.y >= 13f && !BallScript.SharedInstance.ishitToStump && !BallScript.SharedInstance.isHitToBat  && !BallScript.SharedInstance.isHitToBody){
			setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_JUMP);
		}
		else if(hit.transform != null) {
			ballIsInView = true;
			// Each zone collider's name selects a catch or dive; a name with no case leaves the
			// state unchanged.
			switch(hit.transform.name) {
			case "WK_OFF_SIDE":	case "OFF_SIDE": 
				Debug.Log (">>> "+hit.transform.name);
				setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
				break;
			case "WK_FRONT_SIDE":  case "FRONT_SIDE":
				Debug.Log (">>> "+hit.transform.name);
				// Positive local x means the ball is on the keeper's right.
				if(relativePosition.x > 0f) 
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_RIGHT);
				else if(BallScript.SharedInstance.isWideBall){
					setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
				}
				else
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
				break;
			case "WK_LEG_SIDE": case "LEG_SIDE": 
				Debug.Log (">>> "+hit.transform.name);
				if(BallScript.SharedInstance.isWideBall){
					setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
				}
				else
					setCurrentStateTo(WICKET_KEEPER_STATES.CATCH_LEFT);
				break;
			case "WK_LONG_OFF_SIDE": 
				Debug.Log (">>> "+hit.transform.name);
				setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_RIGHT);
				break;
			case "WK_LONG_LEG_SIDE": 
				Debug.Log (">>> "+hit.transform.name);
				setCurrentStateTo(WICKET_KEEPER_STATES.DIVE_LEFT);
				break;
			}
		}
	}
	
	void catchRight () {
		if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper)
			transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(transform.localPosition.x-relativePosition.x,transform.position.y,transform.position.z),Time.deltaTime * 0.8f);
		if(!animaton.isPlaying) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void catchLeft() {
		if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && !BallScript.SharedInstance.isBallAtWicketKeeper)
			transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(transform.localPosition.x-relativePosition.x,transform.position.y,transform.position.z),Time.deltaTime * 0.8f);
		if(!animaton.isPlaying) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}

	void catchJump() {
		transform.localPosition = Vector3.Lerp(transform.localPosition,new Vector3(transform.localPosition.x-relativePosition.x,transform.position.y,transform.position.z),Time.deltaTime * 1.4f);
		// When the jump clip ends, the umpire calls a no ball unless the BallMadUmpire or
		// SpeedBall power is active.
		if(!animaton.isPlaying && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !InGamecontroller.SharedInstance.use_Power_SpeedBall) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NO_BALL);
			Umpire.SharedInstance.ShoulderNoBall = true;
			Umpire.SharedInstance.setUmpireDecisionTo (UMPIRE_DECISION.NO_BALL);
		}
	}
	
	void rewind() {
		if(!animaton.isPlaying) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}	
	
	void diveRight() {
		if(!animaton.isPlaying) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	void diveLeft() {
		if(!animaton.isPlaying) {
			setCurrentStateTo(WICKET_KEEPER_STATES.IDLE);
		}
	}
	
	public void stumping() {
		// The stumps are broken at 74 percent of the stumping clip.
		if(showStumpAnimation && animaton[animationClip[(int)currentState].name].normalizedTime >= .74f) {
			showStumpAnimation = false;
			// Range is 0 to 99, so the three animations get 41, 30 and 29 percent.
			var stumpAnimationChance = Random.Range(0, 100);
			if(stumpRightSide) {
				if( stumpAnimationChance <= 40)
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_LEFT_1);
				else if(stumpAnimationChance <= 70)
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_LEFT_2);
				else
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_LEFT_3);
			} else {
				if( stumpAnimationChance <= 40)
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_RIGHT_1);
				else if(stumpAnimationChance <= 70)
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_RIGHT_2);
				else
					Stumps.SharedInstance.play(STUMPS_ANIMATION.STUMPING_RIGHT_3);
			}
			// Out when the batsman is outside the crease and BatMadUmpire is off, or always when
			// BallMadUmpire is on.
			if((!(InGamecontroller.SharedInstance.use_Power_BatMadUmpire) && !BatsmanScript.SharedInstance.insideCrease) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire) {
				isOut = true;
				BatsmanScript.SharedInstance.isBatsManOut = true;
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_OUT);
			} else { 
				isOut = false;
				Effects.SharedInstance.DisplayEffect (EFFECTS.EFFECT_NOT_OUT);
			}
		}
		if(!animaton.isPlaying) {
			if(!isOut) {
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING);
			} else {
				// Runs of 3 or more lose one run; for example RunningRuns 3 lowers
				// CurrentMatchRuns and BatsmanRuns by 1, while 0 to 2 deduct nothing.
				int runsToDeduct=0;
				switch(BatsmanScript.SharedInstance.RunningRuns){
				case 0: case 1: case 2:
					runsToDeduct=0;
					break;
				default:
					runsToDeduct=1;
					break;
				}
				InGamecontroller.SharedInstance.CurrentMatchRuns-=runsToDeduct;
				BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns-=runsToDeduct;
				// Strike changes only when the batsman is not at the keeper's end.
				if(!BatsmanScript.SharedInstance.isBatsmanAtKeeperEnd) {
					BatsmanScript.SharedInstance.StrikeChange();
				}
				BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Run out";
				BatsmanScript.SharedInstance.BatsmanObject.isOut = true;
				// Picks the first out commentary 60 percent of the time.
				MySound.playCommentary((Random.Range(0,100)<60)?SOUND_CLIP.SFX_CRICKET_COMMENCARY_CATCHING_HITTAMAN_OUT_1:SOUND_CLIP.SFX_CRICKET_COMMENCARY_CATCHING_HITTAMAN_OUT_2, SharedInstance.transform, false);
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT);
			}
			isOut = false;
			// Leaves the keeper with no per-frame work until another state is set.
			_currentState = null;
		}
	}

	void pickAndThrowBall() {
		// Only raises the flag; BallScript carries out the throw.
		BallScript.SharedInstance.throwBallOnStump = true;
	}

	void getReady () {
		// Stays ready until the ball meets bat or body, or fielding starts.
		if(BallScript.SharedInstance.isHitToBat || BallScript.SharedInstance.isHitToBody || Fielder.fieldingActivated || Fielder.MoveBowlerTowardBall)
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
	}

	void appeal () {
		// Holds the appeal until its clip finishes.
		if(!animaton.isPlaying)
			setCurrentStateTo (WICKET_KEEPER_STATES.IDLE);
	}
}
