using UnityEngine;

/// <summary>
/// The first-time hints over the pitch view: one step of TUTORIAL per input state of the first
/// ball the player bowls or faces. Each set is shown once; a PlayerPrefs key remembers it.
/// </summary>
public class Tutorial : MonoBehaviour
{
	private static Tutorial _instance = null;
	public bool showTutorial;
	public TUTORIAL currentStep = TUTORIAL.NONE;

	public static Tutorial SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(Tutorial)) as Tutorial;
			}
			return _instance;
		}
	}

	void Update()
	{
		if (InGamecontroller.SharedInstance == null)
			return;
		bool batting = InGamecontroller.SharedInstance.isPlayerBatting;
		string key = batting ? "TutorialBattingShown" : "TutorialBowlingShown";
		currentStep = TUTORIAL.NONE;
		if (PlayerPrefs.GetInt(key) == 0)
		{
			switch (InGamecontroller.SharedInstance.currentState)
			{
			case INGAME_STATES.SET_BALL_CURSOR:
				currentStep = batting ? TUTORIAL.NONE : TUTORIAL.BALL_CURSOR;
				break;
			case INGAME_STATES.SET_BOWLING_SPEED:
				currentStep = batting ? TUTORIAL.NONE : TUTORIAL.BOWLING_SPEED;
				break;
			case INGAME_STATES.SET_SPIN_DIR:
				currentStep = batting ? TUTORIAL.NONE : TUTORIAL.BOWLING_DIRECTION;
				break;
			case INGAME_STATES.START_BOWLING:
				currentStep = batting ? TUTORIAL.BATTING_SWIPE_CONTROL : TUTORIAL.NONE;
				break;
			case INGAME_STATES.READY_TO_PLAY:
			case INGAME_STATES.UMPIRE_DECISION:
				// The first ball is under way: the hints have been seen.
				PlayerPrefs.SetInt(key, 1);
				break;
			}
		}
		showTutorial = currentStep != TUTORIAL.NONE;
	}

	/// <summary>
	/// Draws the hint of the current step at the top of the screen; it takes no input.
	/// </summary>
	public void TutorialGUI()
	{
		string text = string.Empty;
		switch (currentStep)
		{
		case TUTORIAL.BALL_CURSOR: text = "Touch the pitch where the ball should land"; break;
		case TUTORIAL.BOWLING_SPEED: text = "Stop the meter to set the speed, below the red line"; break;
		case TUTORIAL.BOWLING_DIRECTION: text = "Choose the spin"; break;
		case TUTORIAL.BATTING_SWIPE_CONTROL: text = "Swipe in the direction of the shot as the ball comes"; break;
		}
		gui.DrawTexture(180, 10, 600, 50, IMAGE_TYPE.TEX_TUTORIAL);
		gui.Label(180, 10, 600, 50, text, 20, Color.white, TextAnchor.MiddleCenter);
	}
}
