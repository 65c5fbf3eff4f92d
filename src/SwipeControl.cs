using UnityEngine;

/// <summary>
/// Reads the player's swipe and names the shot it stands for. The swipe's angle on screen (up is
/// straight back past the bowler, right is the off side of a right-hander) picks the shot whose
/// direction lies nearest; the shots 0-10 sweep round the field from behind on the leg side to
/// behind on the off side.
/// </summary>
public class SwipeControl
{
	// Degrees from straight down the ground toward the off side, by shot (BATSMAN_STATES 0-10).
	static readonly float[] shotAngles = new float[] { 180f, -150f, -120f, -90f, -55f, -25f, 0f, 25f, 55f, 90f, 135f };
	public float minSwipeLength = 30f;

	bool isAI;
	Vector2 startPosition;
	bool isSwiping;
	BATSMAN_STATES swipe = BATSMAN_STATES.NONE;
	int swipeFrame = -1;

	public SwipeControl(bool isAI)
	{
		this.isAI = isAI;
	}

	/// <summary>
	/// The shot of a swipe that ended in this frame, else NONE. Asking again in the same frame
	/// gives the same answer.
	/// </summary>
	public BATSMAN_STATES GetSwipe()
	{
		if (isAI || swipeFrame == Time.frameCount)
			return swipeFrame == Time.frameCount ? swipe : BATSMAN_STATES.NONE;
		if (Input.GetMouseButtonDown(0))
		{
			startPosition = Input.mousePosition;
			isSwiping = true;
		}
		if (!Input.GetMouseButtonUp(0) || !isSwiping)
			return BATSMAN_STATES.NONE;
		isSwiping = false;
		Vector2 delta = (Vector2)Input.mousePosition - startPosition;
		if (delta.magnitude < minSwipeLength)
			return BATSMAN_STATES.NONE;
		// Input.mousePosition counts y up from the bottom, so up the screen is positive y.
		float angle = Mathf.Atan2(delta.x, delta.y) * Mathf.Rad2Deg;
		if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN)
			angle = -angle;
		swipe = BATSMAN_STATES.NONE;
		float best = 360f;
		for (int i = 0; i < shotAngles.Length; i++)
		{
			float gap = Mathf.Abs(Mathf.DeltaAngle(angle, shotAngles[i]));
			if (gap < best)
			{
				best = gap;
				swipe = (BATSMAN_STATES)i;
			}
		}
		swipeFrame = Time.frameCount;
		return swipe;
	}

	/// <summary>
	/// The world direction of the batsman's current shot (the swiped one, or the AI's choice):
	/// the ball comes in along +z, so straight back is -z, and a right-hander's off side is +x.
	/// Any other state sends the ball straight back.
	/// </summary>
	public Vector3 getSwipeDirection()
	{
		BATSMAN_STATES shot = BatsmanScript.SharedInstance != null ? BatsmanScript.SharedInstance.currentState : swipe;
		float angle = (int)shot < shotAngles.Length ? shotAngles[(int)shot] : 0f;
		if (BatsmanScript.SharedInstance != null && BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN)
			angle = -angle;
		// Lofted shots rise; ground shots stay low.
		float lift = InGamecontroller.SharedInstance.isLaftShot || shot == BATSMAN_STATES.BIG_SHOT ? 0.5f : 0.1f;
		return new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad), lift, -Mathf.Cos(angle * Mathf.Deg2Rad)).normalized;
	}
}
