using UnityEngine;

/// <summary>
/// The bowling input: where the ball pitches (SET_BALL_CURSOR), how fast (SET_BOWLING_SPEED) and
/// with what spin (SET_SPIN_DIR), which then starts the run-up. The AI makes the same choices
/// without input when the player bats. A speed stopped past the red line is a no-ball.
/// </summary>
public class BallIndicatorScript : MonoBehaviour
{
	private static BallIndicatorScript _instance = null;
	public BALL_LENGTH_TYPES ballLenghtType;
	public bool isNoBall;

	// The pitch as it shows on screen in the pitch view (design space, 960x640): its top edge is
	// the batsman's end, its bottom edge the bowler's.
	public Rect pitchArea = new Rect(380, 200, 200, 280);
	public float pitchNearZ = -2f;
	public float pitchFarZ = -16f;
	public float pitchHalfWidth = 3f;

	// The speed meter: the level runs up and down; stopped above redLine it is a no-ball.
	public float meterSpeed = 0.8f;
	public float redLine = 0.9f;
	public float level;
	public int bowlingSpeed;
	public int spinDirection;
	public float aiDelay = 0.5f;

	// Slowest and fastest ball, in the units BallScript reads, by (int)BOWLER_TYPE.
	private int[] minSpeed = new int[] { 120, 100, 70 };
	private int[] maxSpeed = new int[] { 150, 130, 95 };
	private float stateTime;
	private INGAME_STATES lastState = INGAME_STATES.NONE;

	public static BallIndicatorScript SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(BallIndicatorScript)) as BallIndicatorScript;
			}
			return _instance;
		}
	}

	public int GetBowlingspeed()
	{
		return bowlingSpeed;
	}

	public int getSpinDirection()
	{
		return spinDirection;
	}

	/// <summary>
	/// Player: a touch on the pitch moves the cursor; letting go there confirms it. AI: a random
	/// spot after a short wait.
	/// </summary>
	public void setBallCursor()
	{
		Enter();
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			if (Waited())
			{
				placeCursor(Random.Range(0f, 1f), Random.Range(0.25f, 0.7f));
				setNextState(INGAME_STATES.SET_BOWLING_SPEED);
			}
			return;
		}
		Vector2 point = gui.designPoint();
		if ((Input.GetMouseButton(0) || Input.GetMouseButtonUp(0)) && pitchArea.Contains(point))
		{
			placeCursor((point.y - pitchArea.y) / pitchArea.height, (point.x - pitchArea.x) / pitchArea.width);
			if (Input.GetMouseButtonUp(0))
				setNextState(INGAME_STATES.SET_BOWLING_SPEED);
		}
	}

	/// <summary>
	/// The level runs up and down until a tap stops it; that gives the speed, and a level past the
	/// red line makes the ball a no-ball.
	/// </summary>
	public void setBowlingSpeed()
	{
		Enter();
		level = Mathf.PingPong((Time.time - stateTime) * meterSpeed, 1f);
		bool stop = InGamecontroller.SharedInstance.isPlayerBatting ? Waited() : Input.GetMouseButtonDown(0);
		if (!stop)
			return;
		if (InGamecontroller.SharedInstance.isPlayerBatting)
			level = Random.Range(0.2f, 0.95f);
		int type = Mathf.Clamp((int)BowlerScript.SharedInstance.bowlerType, 0, 2);
		bowlingSpeed = (int)Mathf.Lerp(minSpeed[type], maxSpeed[type], level);
		// BallScript reads the speed only once, but the ball is reused every delivery.
		BallScript.SharedInstance.bowlingSpeed = bowlingSpeed;
		isNoBall = level > redLine;
		setNextState(INGAME_STATES.SET_SPIN_DIR);
	}

	/// <summary>
	/// A tap on one of the five spin arrows (-2 to 2) starts the run-up.
	/// </summary>
	public void SetSpinDirection()
	{
		Enter();
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			if (Waited())
			{
				spinDirection = Random.Range(-2, 3);
				setNextState(INGAME_STATES.START_BOWLING);
			}
			return;
		}
		for (int i = 0; i < 5; i++)
		{
			if (gui.Contains(330 + i * 60, 110, 60, 60))
			{
				spinDirection = i - 2;
				setNextState(INGAME_STATES.START_BOWLING);
			}
		}
	}

	/// <summary>
	/// The bowling HUD of the input states; nothing while the ball is in play.
	/// </summary>
	public void DisplayIndicator()
	{
		INGAME_STATES state = InGamecontroller.SharedInstance.currentState;
		if (InGamecontroller.SharedInstance.isPlayerBatting)
			return;
		if (state == INGAME_STATES.SET_BALL_CURSOR)
		{
			gui.Label(280, 60, 400, 40, "TAP ON THE PITCH", 24, Color.white, TextAnchor.MiddleCenter);
		}
		else if (state == INGAME_STATES.SET_BOWLING_SPEED)
		{
			gui.DrawTexture(880, 150, 50, 300, IMAGE_TYPE.TEX_BALL_INDICATOR_BG);
			gui.DrawTexture(880, 150 + 300 * (1 - level), 50, 300 * level, IMAGE_TYPE.TEX_BALL_INDICATOR_LEVEL);
			gui.DrawTexture(880, 150 + 300 * (1 - redLine), 50, 4, IMAGE_TYPE.TEX_BALL_INDICATOR_RED_LINE);
			gui.Label(280, 60, 400, 40, "TAP TO SET THE SPEED", 24, Color.white, TextAnchor.MiddleCenter);
		}
		else if (state == INGAME_STATES.SET_SPIN_DIR)
		{
			gui.DrawTexture(330, 110, 300, 60, IMAGE_TYPE.TEX_BALL_SPIN_ARROWS);
			gui.Label(280, 60, 400, 40, "TAP A SPIN ARROW", 24, Color.white, TextAnchor.MiddleCenter);
		}
		if (state == INGAME_STATES.SET_SPIN_DIR || state == INGAME_STATES.START_BOWLING)
			gui.Label(800, 460, 150, 30, bowlingSpeed + " km/h", 20, isNoBall ? Color.red : Color.white);
	}

	/// <summary>
	/// along 0 is the batsman's end, 1 the bowler's; across 0 to 1 is left to right. The length
	/// type follows from how far from the batsman the ball pitches.
	/// </summary>
	void placeCursor(float along, float across)
	{
		float z = Mathf.Lerp(pitchNearZ, pitchFarZ, along);
		BallScript.SharedInstance.BallCursor.position = new Vector3(Mathf.Lerp(-pitchHalfWidth, pitchHalfWidth, across), 0f, z);
		ballLenghtType = (BALL_LENGTH_TYPES)Mathf.Clamp((int)(along * 5f), 0, 4);
	}

	void setNextState(INGAME_STATES state)
	{
		InGamecontroller.SharedInstance.setCurrentInGameStateTo(state);
	}

	// The AI moves on once aiDelay has passed since the state began.
	bool Waited()
	{
		return Time.time - stateTime >= aiDelay;
	}

	// Notes the time a new input state began; each step calls it, so every ball's meter starts at
	// the bottom.
	void Enter()
	{
		if (lastState != InGamecontroller.SharedInstance.currentState)
		{
			lastState = InGamecontroller.SharedInstance.currentState;
			stateTime = Time.time;
		}
	}
}
