using UnityEngine;

/// <summary>
/// One player of a team, built by GameManager.GetTeamInfo, with his batting and bowling figures
/// for the match.
/// </summary>
public class Player_Details
{
	public int PlayerId;
	public string Name;
	public BATSMAN_TYPE batsManType;
	public string BatsmanTypeLabel;
	public BOWLER_TYPE BowlerBowlingType;
	public string BowlerBowlingTypeLabel;

	public string outStatus = "";
	public bool isAvailable = true;
	public bool isOut;
	public int BatsmanRuns;
	public int BallsPlayed;
	public int Fours;
	public int Sixes;

	public bool isBowlerAvailable = true;
	public int OverCount;
	public int goodBallsThrown;
	public int Maidens;
	public int BowlerRuns;
	public int Wickets;
	public int BowlerExtras;

	/// <summary>
	/// Most runs first.
	/// </summary>
	public static int CompareByRuns(Player_Details a, Player_Details b)
	{
		return b.BatsmanRuns.CompareTo(a.BatsmanRuns);
	}

	/// <summary>
	/// Most wickets first.
	/// </summary>
	public static int CompareByWickets(Player_Details a, Player_Details b)
	{
		return b.Wickets.CompareTo(a.Wickets);
	}
}
