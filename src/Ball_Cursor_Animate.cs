using UnityEngine;

/// <summary>
/// Scrolls a sprite sheet texture to animate the pitch target marker, only while the ball cursor is
/// being set.
/// </summary>
public class Ball_Cursor_Animate : MonoBehaviour
{
	public int rowNumber;

	public int colNumber;

	public int colCount = 5;

	public int rowCount = 5;

	public int totalCells = 25;

	public int fps = 5;

	private Vector2 offset;

	private void Start()
	{
		this.SetSpriteAnimation(this.colCount, this.rowCount, this.rowNumber, this.colNumber, this.totalCells, this.fps);
	}

	private void Update()
	{
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SET_BALL_CURSOR)
		{
			this.SetSpriteAnimation(this.colCount, this.rowCount, this.rowNumber, this.colNumber, this.totalCells, this.fps);
		}
	}

	private void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
	{
		// Frame = time * fps mod totalCells; with 5 columns frame 7 is column 2, row 1 from the
		// top, since the V offset counts down from 1.
		int num = (int)(Time.time * (float)fps);
		num %= totalCells;
		float x = 1f / (float)colCount;
		float y = 1f / (float)rowCount;
		Vector2 vector = new Vector2(x, y);
		int num2 = num % colCount;
		int num3 = num / colCount;
		float x2 = (float)(num2 + colNumber) * vector.x;
		float y2 = 1f - vector.y - (float)(num3 + rowNumber) * vector.y;
		Vector2 value = new Vector2(x2, y2);
		base.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", value);
		base.GetComponent<Renderer>().material.SetTextureScale("_MainTex", vector);
	}
}
