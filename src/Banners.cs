/*
 * Shows one cricket information banner at a time as a board that slides up from a base position,
 * holds for a set time, slides back down and then clears itself. DisplayBanner selects a drawing
 * method and resets the animation. Each BannersGUI call draws the board and the chosen text inside
 * a GUI group, then advances the slide through updateBanner. The drawing methods read live player
 * data from the batsman, bowler and game manager singletons.
 */
using UnityEngine;

public class Banners : MonoBehaviour
{
	/// <summary>
	/// Lazily filled on the first SharedInstance access by searching the scene, then reused.
	/// </summary>
	private static Banners _instance = null;
	/// <summary>
	/// Draws the current banner's text inside the board group; it is set by DisplayBanner and
	/// cleared by none of its cases.
	/// </summary>
	private CurrentState _currentBanner;
	public BANNERS currentBanner;
	public bool showBanner;
	/// <summary>
	/// Distance the board has risen, so the group top sits at 640 minus this value.
	/// </summary>
	public float playerPlateOffset;
	public float StartTime;   
	public bool reverse;
	public float PlateMovement=99;
	void Start()
	{
		
	}
	public static Banners SharedInstance
	{
		get
		{
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Banners)) as Banners;
            }
			return _instance;
		}
	}
	public void BannersGUI()
	{
		// Choosing NONE changes only the enum, so a stale delegate is kept but not drawn.
		if (_currentBanner!=null && currentBanner!=BANNERS.NONE)
		{
			gui.BeginGroup(312, (640-playerPlateOffset),645,81,string.Empty);
			gui.DrawTexture(0,0,645,81,IMAGE_TYPE.TEX_HUD_PLAYER_DETAIL_BOARD);
			_currentBanner();
			gui.EndGroup();
			// Stepping after drawing means each call shows the offset reached on the previous
			// call.
			updateBanner();
		}
	}
	public void DisplayBanner(BANNERS banner)
	{
		currentBanner = banner;
		showBanner = true;
		// Resetting the offset to 0 restarts the slide even when a banner is already on screen.
		playerPlateOffset = 0f;
		switch (currentBanner)
		{
		case BANNERS.NONE:			
			showBanner = false;
			playerPlateOffset = 0f;
			break;
		case BANNERS.BANNER_OPENING_BATSMEN:			
			_currentBanner = openingBatsmendetails;
			break;
		case BANNERS.BANNER_BATSMAN_DETAILS:			
          _currentBanner = batsmandetails;
			break;
		case BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS:
             _currentBanner = bowlerToBatsmanDetails;
			break;
		case BANNERS.BANNER_BOWLER_DETAILS:		
            _currentBanner = bowlerDetails;
			break;
		case BANNERS.BANNER_UMPIRE_DETAILS:
             _currentBanner = umpireDetails;
			break;
		}
		if (currentBanner!=BANNERS.NONE)
		{
			showBanner = true;
			playerPlateOffset = 0f;
		}
		reverse = false;
	}
	void updateBanner ()
	{
	 	// The board rises 3 per call and overshoots the peak, going 0, 3, …, 99, 102, because 99
	 	// still passes the check. The next call sets reverse and starts the hold timer.
	 	if (playerPlateOffset <= PlateMovement && !reverse)
		{
			playerPlateOffset += 3f;
		}
		else if (!reverse)
		{
			reverse = true;
			StartTime=Time.time;
		}
		
		if (reverse && playerPlateOffset >=0)
		{
			// The hold is 5 seconds for the opening batsmen and 1.4 seconds for the other banners.
			// After that, each call lowers the board by 3.
			if((Time.time - StartTime) >= ((currentBanner == BANNERS.BANNER_OPENING_BATSMEN) ? 5 : 1.4f))
			{
				playerPlateOffset-=3f;
				return;
			}
		}
		if (reverse && playerPlateOffset <=0)
		{
			// The board falls from 102 to 0 and then to -3. The following call skips the lowering
			// branch and clears the banner.
			DisplayBanner(BANNERS.NONE);
		}
	}
	void openingBatsmendetails()
	{
        gui.Label(18, -3, 500, 45 , BatsmanScript.SharedInstance.BatsmanObject.Name + "*", 26, GameManager.SharedInstance.myDefaultColor);
        gui.Label(18, 34, 500, 50, BatsmanScript.SharedInstance.RunnerObject.Name, 26, GameManager.SharedInstance.myDefaultColor);
	}	
	void batsmandetails()
	{		
		gui.Label(18, -3, 695, 104, BatsmanScript.SharedInstance.BatsmanObject.Name, 26, GameManager.SharedInstance.myDefaultColor);
		gui.Label(385, -3, 695, 104, BatsmanScript.SharedInstance.BatsmanObject.outStatus + "   "+ BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns+ "(" + BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed + ")", 24, GameManager.SharedInstance.myDefaultColor);
        gui.Label(18, 38, 695, 104, "4's : " + BatsmanScript.SharedInstance.BatsmanObject.Fours + "                 6's : " + BatsmanScript.SharedInstance.BatsmanObject.Sixes, 22, GameManager.SharedInstance.myDefaultColor);
	}
	void bowlerToBatsmanDetails()
	{
		gui.Label(18, -3, 695, 104, BowlerScript.SharedInstance.BowlerObject.Name+" To "+BatsmanScript.SharedInstance.BatsmanObject.Name, 26, GameManager.SharedInstance.myDefaultColor);
		// Balls are shown as a tenth, so 3 overs plus 4 good balls reads 3.4.
		gui.Label(18, 39 , 695, 104, "Overs : "  + (BowlerScript.SharedInstance.BowlerObject.OverCount + BowlerScript.SharedInstance.BowlerObject.goodBallsThrown*0.1f)  + "       Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns +  "       Wicket : " + (BowlerScript.SharedInstance.BowlerObject.Wickets) + "       Extras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 20, GameManager.SharedInstance.myDefaultColor);
	}
	void bowlerDetails()
	{
		gui.Label(120, 15, 695, 104 , BowlerScript.SharedInstance.BowlerObject.Name, 16,GameManager.SharedInstance.myDefaultColor);
        gui.Label(110, 55, 725, 104, "Overs : " + (BowlerScript.SharedInstance.BowlerObject.OverCount + BowlerScript.SharedInstance.BowlerObject.goodBallsThrown * 0.1f) + " \t\t Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns + " \t\t Wicket : " + (BowlerScript.SharedInstance.BowlerObject.Wickets) + " \t\t\tExtras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 20,GameManager.SharedInstance.myDefaultColor);
	}

    void umpireDetails()
    {
        gui.Label(120, 15, 695, 104, "UMPIRE", 16, GameManager.SharedInstance.myDefaultColor);
        gui.Label(110, 55, 695, 104, "Samon Toffel", 16, GameManager.SharedInstance.myDefaultColor);
    }   
    /// <summary>
    /// Signature of the banner drawing methods stored in _currentBanner.
    /// </summary>
    delegate void CurrentState();
}
