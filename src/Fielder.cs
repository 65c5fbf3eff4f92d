/*
 * Runs one cricket fielder as a small state machine. setCurrentStateTo stores a state, binds its
 * handler to the _currentState delegate and crossfades the clip at animationClip[(int)state], and
 * Update calls that delegate each frame of play. StartFielder resets the fielder into IDLE. idle
 * watches the ball and switches to MOVE_TOWARDS_BALL, and OnTriggerEnter picks a throw or catch
 * state from the ball's height. ballPick, fieldingActivated and MoveBowlerTowardBall are static
 * and so shared by every Fielder, so once one fielder sets ballPick the others stop chasing.
 */
using UnityEngine;

public class Fielder : MonoBehaviour {

	public delegate void CurrentState();
	/// <summary>
	/// Also indexes animationClip, so the clip array must follow the enum's integer order.
	/// </summary>
	public FIELDER_STATES currentState;
	public CurrentState _currentState;
	/// <summary>
	/// A zero value means unset, and StartFielder then takes the current position instead.
	/// </summary>
	public Vector3 IdlePosition = Vector3.zero; 
	public AnimationClip[] animationClip;
	Animation animaton;
	/// <summary>
	/// Fraction of a lob covered per second in LobTrajectory; at 0.2 a lob reaches its target after
	/// 5 seconds.
	/// </summary>
	float speed = 0.2f;
	public float trajectoryHeight = 10f;
	public float animationSpeed;
	public float idleAnimationSpeed;
	public float moveAnimationspeed;
	public float throwAnimationSpeed;
	public float walkAnimationSpeed;
	public float walkMovespeed;
	public bool ballIsInView = false;
	public Transform Bowler;
	/// <summary>
	/// Once true, idle skips the angle test and moveTowardsBall lets a non-bowler fielder keep
	/// running.
	/// </summary>
	public bool activate;
	public static bool MoveBowlerTowardBall = false;
	public static bool fieldingActivated = false;
	/// <summary>
	/// LobTrajectory captures a new start point whenever this is zero.
	/// </summary>
	Vector3 startPos  = Vector3.zero; 
	public Transform Swipe;
	public Transform NearPointToBall;
	public Transform Ball;
	public float RunSpeeed;
	public bool ballIsFront;
	/// <summary>
	/// True sends the fielder to an intercept point ahead of the ball; false makes it chase the
	/// ball itself through followBall.
	/// </summary>
	public bool NearHighAccuracy;
	private float lerpPos;
	public Transform ballPosition;
	public Vector3 relativePosition;
	public static bool ballPick = false;
	public bool followBall;
	// Use this for initialization
	public void StartFielder () 
	{
		// A fielder linked to a bowler always starts from the bowler's position.
		if(Bowler!=null)
		{
			IdlePosition=Bowler.transform.position;
		}
		if(animaton==null)
		{
			animaton=gameObject.GetComponent<Animation>();
		}
		if(IdlePosition==Vector3.zero)
			IdlePosition=transform.position;
		else
		{
			transform.position=IdlePosition; 
		}
		// spawnFielder runs before IDLE is entered because it places the transform and clears the
		// shared flags.
		spawnFielder();
		setCurrentStateTo(FIELDER_STATES.IDLE);
		ballPick=false;
		activate=false;
		ballIsFront=false;
		transform.GetComponent<CharacterController> ().enabled = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// _currentState stays null until the first setCurrentStateTo call, so nothing runs before
		// StartFielder.
		if(_currentState!=null && GameStates.currentState==GAME_STATE.INGAME)
			_currentState();
	}
	/// <summary>
	/// Each branch sets both the handler and the animation speed; the clip lookup after the switch
	/// runs for every state.
	/// </summary>
	public void setCurrentStateTo(FIELDER_STATES state)
	{
		currentState=state;
		switch(currentState)
		{
		case FIELDER_STATES.IDLE:
			_currentState=new CurrentState(idle);
			animationSpeed=idleAnimationSpeed;
			ballPosition.GetComponent<Renderer>().enabled=false;
			followBall=false;
			break;
		case FIELDER_STATES.MOVE_TOWARDS_BALL:
		transform.LookAt(Ball);
		// Keeps only the yaw so the fielder does not tilt toward a ball in the air.
		transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
			_currentState=new CurrentState(moveTowardsBall);
			animationSpeed=moveAnimationspeed;
			ballIsInView=true;
			// The integer overload of Random.Range excludes its upper bound, so the run speed is
			// 40 to 54.
			RunSpeeed=InGamecontroller.SharedInstance.use_Power_VampireBatsMan?25:Random.Range(40,55);
			break;
		case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER:

			animationSpeed=throwAnimationSpeed;
			_currentState=new CurrentState(PickAndThrowBallTowardsWicketKeeper);
			WicketKeeper.SharedInstance.fielder=transform;
			activate=false;
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
			break;
		case FIELDER_STATES.WALK: 
			_currentState=new CurrentState(walk);
			animationSpeed=walkAnimationSpeed;
			break;
		// The three catch states share one handler and differ only in clip; the held ball is shown
		// for all except the jump catch.
		case FIELDER_STATES.CATCH_MID:
		case FIELDER_STATES.CATCH_JUMP:
		case FIELDER_STATES.CATCH_BOWLER:
			_currentState=new CurrentState(catched);
			animationSpeed=1.5f;
			if(currentState!=FIELDER_STATES.CATCH_JUMP)
				ballPosition.GetComponent<Renderer>().enabled=true;
			transform.LookAt(BatsmanScript.SharedInstance.transform);
			BallScript.SharedInstance.setBallVelocitToZero();
			MySound.playSound(SOUND_CLIP.COMMENTARY_CATCHOUT,transform);
			break;
		case FIELDER_STATES.APPEAL: 
			_currentState=new CurrentState(appeal);
			animationSpeed=1.5f;
			transform.LookAt(Umpire.SharedInstance.transform);
			// EffectDelayWait polls every 0.1 s and cancels itself once the appeal clip is far
			// enough along.
			InvokeRepeating("EffectDelayWait",0f,0.1f);
			break;
		case FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR:
			
			animationSpeed=throwAnimationSpeed;
			_currentState=new CurrentState(PickAndThrowBallTowardsWicketKeeper);
			WicketKeeper.SharedInstance.fielder=transform;
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_FOLLOW_BALL);
			activate=false;
			break;
		
		}
		
		// A state value without a matching clip entry would make this index fail.
		animaton[animationClip[(int)state].name].speed = animationSpeed;
		animaton.CrossFade(animationClip[(int)state].name);
	}
	private void spawnFielder()
	{
		transform.position=IdlePosition;	
		ballPick=false;
		ballIsInView=false;
		activate=false;
		fieldingActivated=false;
		followBall=false;
		// Detached so the intercept marker can be placed in world space without following the
		// fielder.
		NearPointToBall.parent=null;
		NearPointToBall.position=transform.position;
		MoveBowlerTowardBall=false;
		NearHighAccuracy=false;
		if(Bowler!=null)
		{
		// A bowler-linked fielder hides itself and shows the bowler until the bowler is sent after
		// the ball.
		Bowler.gameObject.SetActive(true);
		transform.gameObject.SetActive(false);
		}
		ballPosition.GetComponent<Renderer>().enabled=false;
		transform.LookAt(BatsmanScript.SharedInstance.transform);
	}
	
	private void idle()
	{
		if(!fieldingActivated)
		{
			transform.LookAt(BatsmanScript.SharedInstance.transform);
		}
		else
		{
			transform.LookAt(Ball);
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
		}
		// relativePosition.y is the ball's height in the fielder's local space.
		relativePosition = transform.InverseTransformPoint (Ball.transform.position);
		if(fieldingActivated && !ballPick && Bowler==null && relativePosition.y <= 30)
		{
			// Only reacts when the flattened direction from the ball to Swipe is within 22 degrees
			// of the way the fielder faces.
			Vector3 ballPath=new Vector3(Swipe.position.x,0,Swipe.position.z)-new Vector3(Ball.position.x,0,Ball.position.z);
			if(Vector3.Angle(ballPath,transform.forward) < 22f || activate)
			{
				ballPath=new Vector3(Ball.position.x,0,Ball.position.z)-new Vector3(Swipe.position.x,0,Swipe.position.z);
				ballPath.Normalize();
				// The intercept lies beyond the ball along Swipe-to-ball, at the fielder's
				// distance divided by 1.4; a fielder 28 units away targets a point 20 units past
				// the ball.
				NearPointToBall.position=(new Vector3(Ball.position.x,0,Ball.position.z)+ballPath*(Vector3.Distance(new Vector3(Ball.position.x,0,Ball.position.z),transform.position)/1.4f));
				NearPointToBall.LookAt(Ball.transform);
				activate=true;
				setFielderDifficultyModeAccuracy();
				setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);	
			}
		}
		else if(MoveBowlerTowardBall && Bowler!=null)
		{
			followBall=true;
			setCurrentStateTo(FIELDER_STATES.MOVE_TOWARDS_BALL);	
		}
	}
   
	/// <summary>
	/// Roll for NearHighAccuracy: AI fielders succeed 80 or 90 percent of the time, the player's
	/// fielders 10, 40 or 80 percent. A missing key reads as 0, and an index outside 0 to 2 leaves
	/// the previous value.
	/// </summary>
	private void setFielderDifficultyModeAccuracy()
	{
		// decide how accurate  AI fielders will be to reach ball
		if(!InGamecontroller.SharedInstance.isPlayerBatting)
		{
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			case 0:
				NearHighAccuracy=Random.Range(0,100)<80? true:false;
				break;
			case 1:
				NearHighAccuracy=Random.Range(0,100)<90? true:false;
				break;
			case 2:
				NearHighAccuracy=Random.Range(0,100)<90? true:false;
				break;
		}
		}
		else
		{
			switch(PlayerPrefs.GetInt("DifficultyIndex"))
			{
			case 0:
				NearHighAccuracy=Random.Range(0,100)<10? true:false;
				break;
			case 1:
				NearHighAccuracy=Random.Range(0,100)<40? true:false;
				break;
			case 2:
				NearHighAccuracy=Random.Range(0,100)<80? true:false;
				break;
		}
		
	}
		// A failed roll makes the fielder chase the ball directly instead of running to the
		// intercept point.
		followBall=!NearHighAccuracy;
    }
	
	
	/// <summary>
	/// Waits for the catch clip to finish before appealing.
	/// </summary>
	private void catched()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.APPEAL);
		}
	}
	private void appeal()
	{
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
			// Uses the same conditions as EffectDelayWait, so the umpire's decision matches the
			// effect already shown.
			if(((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
			{
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NODDING); 	 
			}
			else if((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
			{
				MySound.playSound(SOUND_CLIP.COMMENTARY_OUT_ONE,transform);
				BatsmanScript.SharedInstance.BatsmanObject.outStatus="Caught out";
				// The runs taken on this delivery are removed from the match and batsman totals
				// because the batsman is out caught.
				InGamecontroller.SharedInstance.CurrentMatchRuns-=BatsmanScript.SharedInstance.RunningRuns;
				BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns-=BatsmanScript.SharedInstance.RunningRuns;
				BatsmanScript.SharedInstance.isBatsManOut=true;
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.OUT); 
			}
			else
			{
				Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
			}	
		}
	}
	private void EffectDelayWait()
	{
		// Shows the effect once the appeal clip reaches 31.9 percent of its length.
		if(animaton[animationClip[(int)currentState].name].normalizedTime>=0.319f)
		{
			if(((!BallScript.SharedInstance.isHitToBat || InGamecontroller.SharedInstance.isFreeHit) && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire) || InGamecontroller.SharedInstance.use_Power_BatMadUmpire)
			{
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
			}
			else if((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && !BallIndicatorScript.SharedInstance.isNoBall )|| InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_OUT);
			else
				Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
			CancelInvoke("EffectDelayWait");
		}
	}
	private void walk()
	{
			transform.LookAt(Ball);
			transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
			// Walks on the ground plane toward the ball at walkMovespeed units per second.
			transform.position=Vector3.MoveTowards(transform.position, new Vector3(Ball.position.x,0,Ball.position.z), walkMovespeed*Time.deltaTime);
	}
	
	/// <summary>
	/// Moves objectTrans toward target by speed times deltaTime per call, clamped at the target and
	/// held at y = 0; it must be called every frame.
	/// </summary>
	public void LobTrajectory(Transform objectTrans, Transform target) 
	{
      if (startPos == Vector3.zero) 
	  {
			startPos=objectTrans.position; 
			lerpPos=0f;
        }
		lerpPos=Mathf.Clamp(lerpPos+Time.deltaTime*speed,0,1f);
		objectTrans.position = Vector3.Lerp(startPos,target.position,lerpPos);
		objectTrans.position=new Vector3(objectTrans.position.x,0,objectTrans.position.z);
		
          }
	private void moveTowardsBall()
	{
		if(!ballPick)
		{
			// Only two chasers are valid: an activated field fielder while fielding is on, or the
			// bowler-linked fielder while MoveBowlerTowardBall is set. Any other case returns to
			// IDLE.
			if((!MoveBowlerTowardBall && Bowler==null && activate && fieldingActivated)  ||  (MoveBowlerTowardBall && Bowler!=null && !fieldingActivated))
			{
				if(!followBall)
				{
					Vector3 ballPath=new Vector3(Ball.position.x,0,Ball.position.z)-new Vector3(Swipe.position.x,0,Swipe.position.z);
					ballPath.Normalize();
					// The intercept point is recomputed every frame as the ball moves.
					NearPointToBall.position=(new Vector3(Ball.position.x,0,Ball.position.z)+ballPath*(Vector3.Distance(new Vector3(Ball.position.x,0,Ball.position.z),transform.position)/1.4f));
					transform.LookAt(Ball);
					transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.localPosition=Vector3.MoveTowards(transform.localPosition, new Vector3(NearPointToBall.position.x,0,NearPointToBall.position.z), RunSpeeed*Time.deltaTime);
				}
				else
				{
					transform.LookAt(Ball);
					transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,transform.eulerAngles.z);
					transform.localPosition=Vector3.MoveTowards(transform.localPosition, new Vector3(Ball.position.x,0,Ball.position.z),  RunSpeeed*Time.deltaTime);
				}
			}
			else
			{
				setCurrentStateTo(FIELDER_STATES.IDLE);
			}
		}
		else
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
		}
	}
	
	
	
	/// <summary>
	/// The higher threshold is tested first. At 36.3 percent the held ball appears, and at 60.8
	/// percent it is released from the hand position with isBallThrownAtWeeketKeeper set so it is
	/// released only once.
	/// </summary>
	private void PickAndThrowBallTowardsWicketKeeper()
	{
		MoveBowlerTowardBall=false;
		transform.LookAt(WicketKeeper.SharedInstance.transform);
		if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[animationClip[(int)currentState].name].normalizedTime>=0.608f )
		{
			ballPosition.GetComponent<Renderer>().enabled=false;
			Ball.position=ballPosition.position;
			transform.LookAt(WicketKeeper.SharedInstance.transform);
			BallScript.SharedInstance.isBallThrownAtWeeketKeeper=true;
			WicketKeeper.SharedInstance.fielder=transform;
			BallScript.SharedInstance.setRendererON();
		}
		else if(!BallScript.SharedInstance.isBallThrownAtWeeketKeeper && animaton[animationClip[(int)currentState].name].normalizedTime>=0.363f)
		{
			ballPosition.GetComponent<Renderer>().enabled=true;
		}
		if(!animaton.isPlaying)
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
		}
	}
	
	//				*******Event Trigger***********
	
	public void OnTriggerEnter(Collider other)
	{
		// Ignores contacts after a dismissal, after a throw, once any fielder has the ball, or
		// while the vampire power is on.
		if(BatsmanScript.SharedInstance!=null && BatsmanScript.SharedInstance.isBatsManOut || (BallScript.SharedInstance!=null && BallScript.SharedInstance.isBallThrownAtWeeketKeeper) || ballPick || InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
		{
			return;
		}
		if(other.tag=="Ball" && !BallScript.SharedInstance.isHitToBoundaryLine)
		{
			InGamecontroller.SharedInstance.AIRunDecision=false;
			BallScript.SharedInstance.setRendererOff();
			BallScript.SharedInstance.setBallVelocitToZero();
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
			
			// Setting the shared flag here stops every other fielder from chasing.
			ballPick=true;
			relativePosition = transform.InverseTransformPoint (Ball.transform.position);
			// A ball below 3 units or already grounded is fielded and thrown back. Otherwise 5 to
			// 9 gives CATCH_BOWLER, other heights up to 13 give CATCH_MID (for example 4 or 11),
			// and anything higher gives CATCH_JUMP.
			if(relativePosition.y <3 ||  BallScript.SharedInstance.isBallGrounded)
			{
				// A ball within 120 units of the wicket keeper gets the near throw state and lob
				// settings (1.8, 3); farther balls get (1, 8).
				if(Vector3.Distance(Ball.transform.position,WicketKeeper.SharedInstance.transform.position)<=120)
				{
					BallScript.SharedInstance.setNearLobTrajectoryVariables(1.8f,3);
					setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR);
				}
				else
				{
					BallScript.SharedInstance.setNearLobTrajectoryVariables(1f,8);
					setCurrentStateTo(FIELDER_STATES.PICK_AND_THROW_TOWARD_WICKET_KEEPER);
				}
			}
			else if(relativePosition.y >=5 && relativePosition.y <=9)
			{
				setCurrentStateTo(FIELDER_STATES.CATCH_BOWLER);
			}
			else if(relativePosition.y <=13)
			{
				setCurrentStateTo(FIELDER_STATES.CATCH_MID);
			}
			else
			{
				setCurrentStateTo(FIELDER_STATES.CATCH_JUMP);
			}
			
		}
			else if(other.tag=="StadiumBoundary")
			{
				setCurrentStateTo(FIELDER_STATES.IDLE);
				activate=false;
			}
	}
	
	private void OnCollisionEnter (Collision collision) {
		if(collision.transform.tag=="StadiumBoundary")
		{
			setCurrentStateTo(FIELDER_STATES.IDLE);
			activate=false;
		}	
	}
	
}
