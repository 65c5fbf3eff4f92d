/*
 * Moves the cricket ball through a delivery and works out what happens to it afterwards. The
 * integer mode in useTranslate picks the motion. Mode 1 steers the ball toward the target with
 * Translate. The next collision switches it to mode 0. FixedUpdate then applies a single physics
 * impulse and drops to -1, after which the Rigidbody carries the ball. Collision and trigger
 * callbacks read tags, set shared flags (bat, body, stumps, keeper, boundary, wide) and pass
 * outcomes to the umpire, keeper, fielder and game controller singletons. resetBallVariables
 * clears those flags and returns the ball to the bowler's release point for the next delivery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallScript : MonoBehaviour
{
    /// <summary>
    /// Filled lazily by SharedInstance.
    /// </summary>
    private static BallScript _instance = null;

    public Transform BallCursor;

    public int bowlingSpeed;

    /// <summary>
    /// FixedUpdate reads this mode. 1 means steer toward target each step. 0 means apply the
    /// release impulse once, then set -1. -1 leaves motion to physics.
    /// </summary>
    public int useTranslate;

    public Transform target;

    public bool isInAccuracyZone;

    public bool isBallGrounded;

    public Transform ballShadow;

    public Transform Accuracy_Ball;

    public Transform PitchCollider;

    public bool moveAccuracyBall;

    public bool isWideBall;

    public Transform FireBallHitPoint;

    private Vector3 shadowPosition = Vector3.zero;

    /// <summary>
    /// Per-bowler tables indexed by the integer value of BowlerScript bowlerType. Each table has
    /// three entries, so that value must be 0 to 2.
    /// </summary>
    private float[] transLateSpeed = new float[]
    {
        130f,
        120f,
        110f
    };

    private float[] BounceSpeed = new float[]
    {
        0.8f,
        0.6f,
        0.5f
    };

    private float[] spinOffset = new float[]
    {
        2f,
        3f,
        3f
    };

    private int layerMask = 512;

    /// <summary>
    /// LobTrajectory advances by this fraction per second: a value of 1 takes about one second from
    /// start to target. tempSpeed keeps the starting value so resetBallVariables can undo
    /// setNearLobTrajectoryVariables.
    /// </summary>
    public float speed = 1f;

    public float trajectoryHeight = 10f;

    /// <summary>
    /// Vector3.zero marks that no lob has started, so the next LobTrajectory call captures the
    /// ball's current position as its start.
    /// </summary>
    private Vector3 startPos = Vector3.zero;

    public Transform[] shotAccuracyTypes;

    public SHOT_ACCURACY shotAccuracyType;

    public string shotAccuracyLabel;

    private float tempSpeed;

    private bool batBodyConflict;

    public float shotPowerPercent;

    public Transform WicketKeeperGlovesPosition;

    public bool isBallAtWicketKeeper;

    public bool throwBallOnStump;

    public bool ishitToStump;

    public bool isHitToBat;

    public bool isHitToBody;

    public bool isHitToBoundaryLine;

    /// <summary>
    /// Offsets added to the first four and six commentary clips. They cycle through 0-3 and 0-2, so
    /// successive boundaries rotate through the clips.
    /// </summary>
    private int FourCommentryIndex;

    private int SixCommentryIndex;

    private float lerpPos;

    public bool isBallThrownAtWeeketKeeper;

    public static BallScript SharedInstance
    {
        get
        {
            // If nothing is cached, or the cached object was destroyed, this searches the scene.
            // If no BallScript is found it returns null and searches again on the next access.
            if (BallScript._instance == null)
            {
                BallScript._instance = (UnityEngine.Object.FindObjectOfType(typeof(BallScript)) as BallScript);
            }
            return BallScript._instance;
        }
    }

    private void Start()
    {
        // Bowling speed is read once here, so later changes in BallIndicatorScript do not reach
        // this ball.
        this.bowlingSpeed = BallIndicatorScript.SharedInstance.GetBowlingspeed();
        // Needs an object tagged Ball_Cursor; otherwise FindGameObjectWithTag returns null and
        // reading transform throws.
        this.BallCursor = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
        this.target = this.BallCursor;
        // Starts idle so no motion is applied until the mode is set to 1.
        this.useTranslate = -1;
        this.tempSpeed = this.speed;
    }

    public Transform getBallTransform()
    {
        return transform;
    }

    private void FixedUpdate()
    {
        // Mode 0: runs on the first physics step after the collision that ended mode 1, then
        // resets flags left from the previous ball.
        if (this.useTranslate == 0)
        {
            this.isBallGrounded = false;
            this.isHitToBoundaryLine = false;
            Vector3 direction;
            if (InGamecontroller.SharedInstance.use_Power_FireBall)
            {
                // Looks the hit point up by name on each release. The force is scaled by the fixed
                // time step.
                this.FireBallHitPoint = GameObject.Find("FireBallHitPoint").transform;
                transform.LookAt(this.FireBallHitPoint);
                direction = this.FireBallHitPoint.position - transform.position;
                transform.GetComponent<Rigidbody>().AddForce(this.bowlingSpeed * direction * Time.deltaTime, ForceMode.VelocityChange);
            }
            else
            {
                // Rotation is cleared first so that the z angle read on the next line is zero.
                transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                // Pitch is -18/(5 - length) in integer division: length 0 gives -3 degrees, 1
                // gives -4, 2 gives -6, 3 gives -9 and 4 gives -18. A length of 5 would divide by
                // zero. Yaw is spin direction times the bowler's spin offset.
                transform.rotation = Quaternion.Euler(-18 / (5 - (int)BallIndicatorScript.SharedInstance.ballLenghtType), BallIndicatorScript.SharedInstance.getSpinDirection() * this.spinOffset[(int)BowlerScript.SharedInstance.bowlerType], transform.rotation.eulerAngles.z);
                direction = transform.forward;
                transform.GetComponent<Rigidbody>().AddForce(this.bowlingSpeed * direction * this.BounceSpeed[(int)BowlerScript.SharedInstance.bowlerType], ForceMode.VelocityChange);
            }
            BatsmanScript.SharedInstance.BallTriggerEvent();
            if (!InGamecontroller.SharedInstance.isPlayerBatting)
            {
                BatsmanScript.SharedInstance.OpponentHandler();
            }
            // Disabled so the ball cannot collide with the pitch collider again during this
            // delivery.
            this.PitchCollider.GetComponent<Collider>().enabled = false;
            // Setting -1 here makes the impulse a one-time event.
            this.useTranslate = -1;
        }
        else if (this.useTranslate == 1)
        {
            transform.LookAt(this.target);
            // Moves along local forward at the bowler's table speed, e.g. 130 units per second for
            // type 0. moveAccuracyBall starts the LateUpdate tracking.
            transform.Translate(this.transLateSpeed[(int)BowlerScript.SharedInstance.bowlerType] * Vector3.forward * Time.deltaTime);
            this.moveAccuracyBall = true;
        }
        // The Vampire power ends only when the ball's speed falls in the band above 0.1 and up to
        // 0.2.
        if (this.useTranslate == -1 && InGamecontroller.SharedInstance.use_Power_VampireBatsMan && GetComponent<Rigidbody>().velocity.magnitude > 0.1f && GetComponent<Rigidbody>().velocity.magnitude <= 0.2f)
        {
            InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
        }
        // Advances the lob one step toward the gloves on each physics step until the WK_catchPos
        // trigger clears the flag.
        if (this.isBallThrownAtWeeketKeeper)
        {
            this.LobTrajectory(transform, this.WicketKeeperGlovesPosition);
            this.setRendererON();
        }
        if (this.isBallAtWicketKeeper)
        {
            // Once with the keeper, the ball is pinned to the gloves and hidden along with its
            // shadow.
            transform.position = this.WicketKeeperGlovesPosition.position;
            this.setRendererOff();
            Fielder.MoveBowlerTowardBall = false;
        }
        else if (Fielder.fieldingActivated)
        {
            // Asks the controller for the nearest fielder on every physics step while fielding is
            // active.
            InGamecontroller.SharedInstance.ActivateNearFielder();
            Fielder.MoveBowlerTowardBall = false;
        }
    }

    private void LateUpdate()
    {
        // The shadow follows the ball in x and z but keeps its own height. This runs in LateUpdate
        // so it uses the ball's final position for the frame.
        this.shadowPosition.x = transform.position.x;
        this.shadowPosition.y = this.ballShadow.position.y;
        this.shadowPosition.z = transform.position.z;
        this.ballShadow.position = this.shadowPosition;
        if (this.moveAccuracyBall)
        {
            // Maps shadow z into the accuracy strip at one third scale. For example, z 30 gives
            // 10, while z 100 gives 33.3, which is clamped to 29.44.
            this.Accuracy_Ball.position = new Vector3(this.Accuracy_Ball.position.x, this.Accuracy_Ball.position.y, Mathf.Clamp(this.ballShadow.position.z / 3f, -26.77f, 29.44f));
        }
    }

    /// <summary>
    /// Takes the nearest non-null accuracy transform. If the array is empty or all null,
    /// nearestIndex stays -1 and reading the label throws.
    /// </summary>
    public void setShotAccuracyType()
    {
        float nearestDistance = float.PositiveInfinity;
        int nearestIndex = -1;
        for (int i = 0; i < this.shotAccuracyTypes.Length; i++)
        {
            if (this.shotAccuracyTypes[i] != null)
            {
                float distance = Vector3.Distance(this.shotAccuracyTypes[i].transform.position, this.Accuracy_Ball.position);
                // A strict comparison means a tie keeps the earlier index.
                if (distance < nearestDistance)
                {
                    nearestDistance = distance;
                    nearestIndex = i;
                }
            }
        }
        // The array index is cast straight to the enum, so the array order must match the
        // SHOT_ACCURACY values.
        this.shotAccuracyType = (SHOT_ACCURACY)nearestIndex;
        this.shotAccuracyLabel = this.shotAccuracyTypes[nearestIndex].transform.name;
    }

    private IEnumerator ActivateBowlerAsFielder()
    {
        // After 1.2 seconds, sends the bowler toward the ball, but only if the ball is still
        // loose: not kinematic, not with or thrown to the keeper, not at the stumps, batsman not
        // out and no fielder active.
        yield return new WaitForSeconds(1.2f);
        WicketKeeper.SharedInstance.runFlag = true;
        if (!Fielder.fieldingActivated && !transform.GetComponent<Rigidbody>().isKinematic && !this.isBallAtWicketKeeper && !BatsmanScript.SharedInstance.isBatsManOut && !this.isBallThrownAtWeeketKeeper && !this.ishitToStump)
        {
            Fielder.MoveBowlerTowardBall = true;
            // The string form of StopCoroutine only stops coroutines started by name, which is how
            // AIRunDelay is started.
            StopCoroutine("AIRunDelay");
            InGamecontroller.SharedInstance.AIRunDecision = false;
            InGamecontroller.SharedInstance.use_Power_VampireBatsMan = false;
        }
        yield break;
    }

    public void resetBallVariables()
    {
        this.isBallThrownAtWeeketKeeper = false;
        this.isBallAtWicketKeeper = false;
        this.isBallGrounded = false;
        this.throwBallOnStump = false;
        this.isWideBall = false;
        this.ishitToStump = false;
        this.isHitToBat = false;
        this.isHitToBody = false;
        this.startPos = Vector3.zero;
        // Kinematic, so the ball holds still at the release point until a collision or stumps hit
        // gives physics control back.
        transform.GetComponent<Rigidbody>().isKinematic = true;
        this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = true;
        // Only speed is restored; trajectoryHeight keeps whatever setNearLobTrajectoryVariables
        // last set.
        this.speed = this.tempSpeed;
        Fielder.fieldingActivated = false;
        // Uses the lower bound of the LateUpdate clamp as the strip's start.
        this.Accuracy_Ball.position = new Vector3(this.Accuracy_Ball.position.x, this.Accuracy_Ball.position.y, -26.77f);
        this.shotAccuracyType = SHOT_ACCURACY.NONE;
        this.shotAccuracyLabel = string.Empty;
        this.batBodyConflict = false;
        if (BowlerScript.SharedInstance != null)
        {
            transform.position = BowlerScript.SharedInstance.BallReleasePosition.position;
        }
    }

    public void setRendererOff()
    {
        // The ball and its shadow are always shown or hidden together.
        transform.GetComponent<Renderer>().enabled = false;
        this.ballShadow.GetComponent<Renderer>().enabled = false;
    }

    public void setRendererON()
    {
        transform.GetComponent<Renderer>().enabled = true;
        this.ballShadow.GetComponent<Renderer>().enabled = true;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // The first collision of a steered delivery switches to mode 0 so the next FixedUpdate
        // applies the bounce impulse. It also hides the cursor marker and counts one ball played.
        if (this.useTranslate == 1)
        {
            this.useTranslate = 0;
            this.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
            BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed++;
        }
        this.isInAccuracyZone = false;
        string tag = collision.transform.tag;
        switch (tag)
        {
        case "Ground":
            this.isBallGrounded = true;
            break;
        case "Stumps":
            this.moveAccuracyBall = false;
            // Only the first stumps contact of a live delivery counts; setting ishitToStump
            // further down blocks repeats.
            if (!this.isBallThrownAtWeeketKeeper && !this.ishitToStump && !this.isBallAtWicketKeeper)
            {
                this.throwBallOnStump = false;
                transform.GetComponent<Rigidbody>().isKinematic = false;
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.STEADY);
                // Bowled if the BallMadUmpire power is on. Otherwise it needs BatMadUmpire off,
                // the keeper not stumping, no free hit and no no-ball.
                if (InGamecontroller.SharedInstance.use_Power_BallMadUmpire || (!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && WicketKeeper.SharedInstance._currentState != new WicketKeeper.CurrentState(WicketKeeper.SharedInstance.stumping) && !InGamecontroller.SharedInstance.isFreeHit && !BallIndicatorScript.SharedInstance.isNoBall))
                {
                    BatsmanScript.SharedInstance.BatsmanObject.outStatus = "Bowled out";
                    // A wide already called is not replaced by an out.
                    if (Umpire.SharedInstance.currentDecision != UMPIRE_DECISION.WIDE)
                    {
                        Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.OUT, 1.2f);
                    }
                    MySound.playCommentary((UnityEngine.Random.Range(0, 100) >= 50) ? SOUND_CLIP.BOWLED : SOUND_CLIP.BOWLED, transform, false);
                    WicketKeeper.SharedInstance.setCurrentStateTo(WICKET_KEEPER_STATES.APPEAL);
                }
                else if (InGamecontroller.SharedInstance.isFreeHit)
                {
                    Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_NOT_OUT);
                    Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NODDING, 1.2f);
                }
                else
                {
                    // Covers the remaining cases: no-ball, keeper stumping, or BatMadUmpire on.
                    Umpire.SharedInstance.setUmpireDecisionAfter(UMPIRE_DECISION.NO_BALL, 1.2f);
                }
                Fielder.fieldingActivated = false;
                this.ishitToStump = true;
                if (BowlerScript.SharedInstance.bowlerType != BOWLER_TYPE.SPIN_BOWLER)
                {
                    // Random.Range with ints returns 0-99, so pace plays the first animation about
                    // 81% of the time. Spin plays STUMPS_ANIMATION3 about 61% of the time.
                    Stumps.SharedInstance.play((UnityEngine.Random.Range(0, 100) <= 80) ? STUMPS_ANIMATION.STUMPS_ANIMATION1 : STUMPS_ANIMATION.FAST_BALL_2);
                }
                else
                {
                    Stumps.SharedInstance.play((UnityEngine.Random.Range(0, 100) <= 60) ? STUMPS_ANIMATION.STUMPS_ANIMATION3 : STUMPS_ANIMATION.STUMPS_ANIMATION4);
                }
            }
            Fielder.MoveBowlerTowardBall = false;
            break;
        case "BatsMan":
            this.moveAccuracyBall = false;
            // Body contact counts unless the ball is already being thrown to the keeper.
            if (!this.isBallThrownAtWeeketKeeper)
            {
                InGamecontroller.SharedInstance.takeRunDecision = true;
                if (!InGamecontroller.SharedInstance.AIRunDecision)
                {
                    StartCoroutine("AIRunDelay");
                }
                if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
                {
                    this.setBallVelocitToZero();
                    // GroundIndex 0, or no saved value, gives 65; any higher index gives 75. For
                    // example, 65 times a bowling speed of 20 gives 1300, applied as acceleration
                    // for one step.
                    this.shotPowerPercent = (PlayerPrefs.GetInt("GroundIndex") < 1) ? 65 : 75;
                    float force = this.shotPowerPercent * this.bowlingSpeed;
                    if (BatsmanScript.SharedInstance._currentState == new BatsmanScript.CurrentState(BatsmanScript.SharedInstance.idle))
                    {
                        // This helper GameObject exists only to turn a yaw into a direction.
                        GameObject yawHelper = new GameObject();
                        // The integer range gives a yaw from 110 to 249 degrees when the batsman
                        // played no shot.
                        yawHelper.transform.rotation = Quaternion.Euler(0f, UnityEngine.Random.Range(110, 250), 0f);
                        transform.GetComponent<Rigidbody>().AddForce(force * yawHelper.transform.forward, ForceMode.Acceleration);
                        Destroy(yawHelper);
                    }
                    else
                    {
                        transform.GetComponent<Rigidbody>().AddForce(force * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
                    }
                }
                this.isHitToBody = true;
                BatsmanScript.SharedInstance.isEnableSwipeHandler = false;
                // Each body contact starts another delayed bowler check.
                StartCoroutine(this.ActivateBowlerAsFielder());
            }
            break;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Once the batsman is out, every trigger is ignored.
        if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.isBatsManOut)
        {
            return;
        }
        string tag = other.tag;
        switch (tag)
        {
        case "Bat":
        {
            MySound.playSound(SOUND_CLIP.BALL_HIT, transform, false);
            this.moveAccuracyBall = false;
            this.isBallGrounded = false;
            BatsmanScript.SharedInstance.setShotSpeed = false;
            // Only the first bat contact of a delivery applies shot force. Later contacts only
            // replay the sound and refresh the flags.
            if (!this.isHitToBat)
            {
                this.setBallVelocitToZero();
                if (InGamecontroller.SharedInstance.use_Power_SpringBat)
                {
                    // Shot power depends on the active power and the ground: SpringBat gives 45 or
                    // 58, Vampire gives 65 or 75, and no power gives 40. It is multiplied by
                    // bowlingSpeed along the batsman's shot direction.
                    this.shotPowerPercent = (PlayerPrefs.GetInt("GroundIndex") < 1) ? 45 : 58;
                }
                else if (InGamecontroller.SharedInstance.use_Power_VampireBatsMan)
                {
                    this.shotPowerPercent = (PlayerPrefs.GetInt("GroundIndex") < 1) ? 65 : 75;
                }
                else
                {
                    this.shotPowerPercent = 40f;
                }
                float force = this.shotPowerPercent * this.bowlingSpeed;
                transform.GetComponent<Rigidbody>().AddForce(force * BatsmanScript.SharedInstance.shotDirection, ForceMode.Acceleration);
            }
            InGamecontroller.SharedInstance.takeRunDecision = true;
            this.isHitToBat = true;
            this.isHitToBody = false;
            WicketKeeper.SharedInstance.runFlag = true;
            StartCoroutine(this.ActivateBowlerAsFielder());
            break;
        }
        case "Ball_Cursor":
            // Both zones set the same flag, and any collision clears it.
            this.isInAccuracyZone = true;
            break;
        case "AccuracyZone":
            this.isInAccuracyZone = true;
            break;
        case "WK_catchPos":
            this.moveAccuracyBall = false;
            // Only a ball thrown to the keeper is caught here. In either case the bowler-return
            // state is scheduled.
            if (this.isBallThrownAtWeeketKeeper)
            {
                transform.GetComponent<Rigidbody>().isKinematic = true;
                this.isBallAtWicketKeeper = true;
                this.isBallThrownAtWeeketKeeper = false;
            }
            InGamecontroller.SharedInstance.takeRunDecision = false;
            StartCoroutine(this.setInGameState(1.4f, INGAME_STATES.BOWLER_RETURN_BACK));
            break;
        case "Wk_Body":
            this.moveAccuracyBall = false;
            StopCoroutine("AIRunDelay");
            InGamecontroller.SharedInstance.AIRunDecision = false;
            // A delivery reaching the keeper's body stops dead and counts as being with the
            // keeper.
            if (!this.isBallThrownAtWeeketKeeper)
            {
                this.setBallVelocitToZero();
                transform.GetComponent<Rigidbody>().isKinematic = true;
                this.isBallAtWicketKeeper = true;
                StartCoroutine(this.setInGameState(1.4f, INGAME_STATES.BOWLER_RETURN_BACK));
            }
            break;
        case "StadiumBoundary":
            InGamecontroller.SharedInstance.AIRunDecision = false;
            // Scores only on the first boundary crossing of a delivery; mode 0 clears
            // isHitToBoundaryLine at the next release.
            if (!this.isHitToBoundaryLine && InGamecontroller.SharedInstance.currentState != INGAME_STATES.TOSS_SCREEN)
            {
                // Four if the ball touched the ground first with BatMadUmpire off, or whenever
                // BallMadUmpire is on. Otherwise six.
                if ((!InGamecontroller.SharedInstance.use_Power_BatMadUmpire && this.isBallGrounded) || InGamecontroller.SharedInstance.use_Power_BallMadUmpire)
                {
                    Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_4_RUNS, 0.4f);
                    MySound.playCommentary(SOUND_CLIP.COMMENTARY_FOUR_ONE + this.FourCommentryIndex, transform, false);
                    InvokeRepeating("waitForBallToGround_Four", 0.4f, 0.1f);
                    this.FourCommentryIndex++;
                    if (this.FourCommentryIndex >= 4)
                    {
                        this.FourCommentryIndex = 0;
                    }
                }
                else
                {
                    Effects.SharedInstance.DisplayEffectAfter(EFFECTS.EFFECT_6_RUNS, 0.2f);
                    MySound.playCommentary(SOUND_CLIP.COMMENTARY_SIX_ONE + this.SixCommentryIndex, transform, false);
                    InvokeRepeating("waitForBallToGround_Six", 0.1f, 0.1f);
                    this.SixCommentryIndex++;
                    if (this.SixCommentryIndex >= 3)
                    {
                        this.SixCommentryIndex = 0;
                    }
                }
            }
            this.isHitToBoundaryLine = true;
            break;
        case "Fielder_DeadZone":
            Fielder.fieldingActivated = false;
            InGamecontroller.SharedInstance.AIRunDecision = false;
            break;
        case "WK_RightSide":
            if (this.isBallThrownAtWeeketKeeper)
            {
                WicketKeeper.SharedInstance.stumpRightSide = true;
            }
            break;
        case "WK_LeftSide":
            if (this.isBallThrownAtWeeketKeeper)
            {
                WicketKeeper.SharedInstance.stumpRightSide = false;
            }
            break;
        case "Wide":
            if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.RH_BATSMAN)
            {
                // Right-hander: wide when the ball is at x 1.5 or more and at or beyond the
                // batsman's x, e.g. batsman at 0.8 and ball at 1.6. The ball must not already be
                // resolved by keeper, stumps, bat, body, no-ball or the BallMadUmpire power.
                if (transform.position.x >= 1.5f && transform.position.x >= BatsmanScript.SharedInstance.transform.position.x && !this.isBallAtWicketKeeper && !this.ishitToStump && !BallIndicatorScript.SharedInstance.isNoBall && !this.isHitToBat && !this.isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !this.isBallThrownAtWeeketKeeper)
                {
                    Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
                }
            }
            // Left-hander mirror: x of -1.5 or less and at or beyond the negated batsman x, with
            // the same conditions.
            if (BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN && transform.position.x <= -1.5f && transform.position.x <= -BatsmanScript.SharedInstance.transform.position.x && !this.isBallAtWicketKeeper && !this.ishitToStump && !BallIndicatorScript.SharedInstance.isNoBall && !this.isHitToBat && !this.isHitToBody && !InGamecontroller.SharedInstance.use_Power_BallMadUmpire && !this.isBallThrownAtWeeketKeeper)
            {
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.WIDE);
            }
            break;
        }
    }

    private void waitForBallToGround_Six()
    {
        // Polls every 0.1 seconds and does nothing until the ball lands, then gives the decision,
        // stops the ball, spawns fielders and stops polling.
        if (this.isBallGrounded)
        {
            if (BallIndicatorScript.SharedInstance.isNoBall)
            {
                Umpire.SharedInstance.showSixDecision = true;
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
            else
            {
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.SIX);
            }
            this.setBallVelocitToZero();
            InGamecontroller.SharedInstance.spawnFielders();
            CancelInvoke("waitForBallToGround_Six");
        }
    }

    private void waitForBallToGround_Four()
    {
        // There is no grounded check, so the first call, 0.4 seconds after the boundary, decides
        // and cancels itself.
        if (BallIndicatorScript.SharedInstance.isNoBall)
        {
            Umpire.SharedInstance.showFourDecision = true;
            Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
        }
        else
        {
            Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.FOUR);
        }
        this.setBallVelocitToZero();
        InGamecontroller.SharedInstance.spawnFielders();
        CancelInvoke("waitForBallToGround_Four");
    }

    private IEnumerator AIRunDelay()
    {
        // Started and stopped by name so StopCoroutine(string) can cancel it before the 0.8
        // seconds pass.
        yield return new WaitForSeconds(0.8f);
        InGamecontroller.SharedInstance.AIRunDecision = true;
        yield break;
    }

    private void OnTriggerExit(Collider other)
    {
        // Leaving the dead zone during play turns fielding on. The camera and AI run timer start
        // only when the ball is not with or headed to the keeper.
        if (other.tag == "Fielder_DeadZone" && InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY)
        {
            if (!this.isBallAtWicketKeeper && !this.isBallThrownAtWeeketKeeper)
            {
                CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SMOOTH_LOOK_AT_BALL);
                if (!InGamecontroller.SharedInstance.AIRunDecision)
                {
                    StartCoroutine("AIRunDelay");
                }
            }
            Fielder.fieldingActivated = true;
        }
    }

    private IEnumerator setInGameState(float sec, INGAME_STATES state)
    {
        yield return new WaitForSeconds(sec);
        // After the delay, the state changes only if play is still READY_TO_PLAY, the batsman is
        // in the crease, the keeper is not stumping and no stumps throw is pending. A no-ball
        // shows the free-hit effect instead.
        if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.READY_TO_PLAY && InGamecontroller.SharedInstance.currentState != INGAME_STATES.UMPIRE_DECISION && BatsmanScript.SharedInstance.insideCrease && WicketKeeper.SharedInstance._currentState != new WicketKeeper.CurrentState(WicketKeeper.SharedInstance.stumping) && !this.throwBallOnStump)
        {
            if (BallIndicatorScript.SharedInstance.isNoBall)
            {
                Effects.SharedInstance.DisplayEffect(EFFECTS.EFFECT_FREE_HITS);
                Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.NO_BALL);
            }
            else
            {
                InGamecontroller.SharedInstance.setCurrentInGameStateTo(state);
            }
        }
        yield break;
    }

    public void setBallVelocitToZero()
    {
        // Kinematic bodies are moved directly rather than by velocity, so they are skipped.
        if (!transform.GetComponent<Rigidbody>().isKinematic)
        {
            transform.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
    }

    public void LobTrajectory(Transform objectTrans, Transform target)
    {
        if (this.startPos == Vector3.zero)
        {
            this.startPos = objectTrans.position;
            this.lerpPos = 0f;
        }
        // Progress is clamped at 1, so the ball stays on the target once it arrives. The target's
        // current position is read on each step.
        this.lerpPos = Mathf.Clamp(this.lerpPos + Time.deltaTime * this.speed, 0f, 1f);
        objectTrans.position = Vector3.Lerp(this.startPos, target.position, this.lerpPos);
        // Adds a sine arch. With height 10 the ball is 10 units above the straight line at the
        // midpoint, and there is no offset at either end.
        objectTrans.position = new Vector3(objectTrans.position.x, objectTrans.position.y + this.trajectoryHeight * Mathf.Sin(this.lerpPos * Mathf.PI), objectTrans.position.z);
    }

    public void setNearLobTrajectoryVariables(float Speed, float TrajectoryHeight)
    {
        this.speed = Speed;
        this.trajectoryHeight = TrajectoryHeight;
    }
}
