/*
 * Plays a sprite-sheet animation on the cursor's material by moving the texture offset and scale,
 * advancing frames from Time.time at fps. It draws once at Start, then only while the game is in
 * SET_BALL_CURSOR.
 */
using UnityEngine;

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
		int frame = (int)(Time.time * fps);
		frame %= totalCells;
		Vector2 cellSize = new Vector2(1f / colCount, 1f / rowCount);
		int column = frame % colCount;
		int row = frame / colCount;
		// At fps 5 and time 6.3, frame 31 % 25 = 6 gives column 1, row 1. On a 5 by 5 sheet the
		// offset is (0.2, 0.6), with rows counted from the top.
		Vector2 cellOffset = new Vector2((column + colNumber) * cellSize.x, 1f - cellSize.y - (row + rowNumber) * cellSize.y);
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", cellOffset);
		GetComponent<Renderer>().material.SetTextureScale("_MainTex", cellSize);
	}
}
