/*
 * A single persistent MonoBehaviour loads the cricket game's fixed data (teams, players, groups,
 * grounds, fixtures) into lists and '#'-separated dictionaries, restores saved progress from
 * PlayerPrefs, and registers one draw method per GAME_STATE with GameStates. Each OnGUI call then
 * runs GameStates.UpdateState, so whichever state is current draws its screen and, on a button or
 * back press, switches to another state. Timed switches go through setGameStateAfter and
 * StateDelay, which also move InGamecontroller's match state on through moveMatchOn, as the
 * power-up panel's OK button does. A purchase flows from store to PopUp_Confirmation to
 * PopUP_Success, deducting coins and unlocking the item through Store. Tournament methods work out
 * each round's opponent and ground from the fixture strings and keep a 4x4 group table that is
 * saved after every change.
 */
using UnityEngine;
using RGD;
using System;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;

public partial class GameManager : MonoBehaviour
{

	#region variables

	/// <summary>
	/// Set in Awake by the first GameManager to wake; any later copy destroys itself there, so this
	/// keeps pointing at the surviving object across scene loads.
	/// </summary>
	public static GameManager SharedInstance;
	// The ad provider is a build setting; the start sets it from its --ads option.
	public static AdType m_CurrentAdtype = AdType.VMAX;
	public bool m_CarrierBuild = false;
	/// <summary>
	/// Honoured only inside the editor: when true, setGameData wipes PlayerPrefs and zeroes the
	/// store, tournament, tutorial and achievement keys.
	/// </summary>
	public bool ResetDataBase = false;

	/// <summary>
	/// While true, OnGUI draws only the loading screen and runs no game state; LoadLevel sets it
	/// just before the scene load.
	/// </summary>
	public bool isLoading;
	/// <summary>
	/// Rewritten by every Update; a screen that acts on a back press clears both this and
	/// gui.isBackKeyPressed so no other code in the same frame acts on it again.
	/// </summary>
	public bool isbackkey;
	/// <summary>
	/// StateDelay checks this after its wait: setting it true cancels a pending timed switch, and
	/// setGameStateAfter sets it back to false for each new one.
	/// </summary>
	public bool stopAllCoroutine;
	/// <summary>
	/// SplashScreen runs on every OnGUI call, so this flag makes it schedule the timed switch, and
	/// run isDailyBonusDue with its PlayerPrefs writes, only once.
	/// </summary>
	bool isSplashShown;

	// Game data filled by setGameData.
	public List<string> TEAMS = new List<string>();
	/// <summary>
	/// Maps a team name to its 11 player names joined by '#'. GetTeamInfo splits this and the
	/// BatsMan_Type and Bowler_Bowling_Type entries of the same team and pairs them by position, so
	/// all three must list players in the same order.
	/// </summary>
	public Dictionary<string, string> Team = new Dictionary<string, string>();
	public Dictionary<string, string> BatsMan_Type = new Dictionary<string, string>();
	public Dictionary<string, string> Run_Rate = new Dictionary<string, string>();
	public Dictionary<string, string> Bowler_Type = new Dictionary<string, string>();
	public Dictionary<string, string> Bowler_Bowling_Type = new Dictionary<string, string>();
	public Dictionary<string, string> Bowler_Average = new Dictionary<string, string>();
	/// <summary>
	/// Each value holds the team's three group opponents followed by the three grounds of those
	/// games, in round order; setTournamentParameters reads round r's opponent at r and its ground
	/// at 3 + r.
	/// </summary>
	public Dictionary<string, string> Matches = new Dictionary<string, string>();
	/// <summary>
	/// Each group holds four teams, and a team's position here is its row in GroupTable.
	/// </summary>
	public List<string> Group_A = new List<string>();
	public List<string> Group_B = new List<string>();
	/// <summary>
	/// setTournamentParameters looks grounds up by name with IndexOf, so these names must match the
	/// spellings in Matches exactly, or IndexOf gives -1.
	/// </summary>
	public List<string> GROUND = new List<string>();

	// Inspector values.
	public string[] Ground_indian = { "Brit Oval", "Edgbaston", "Swalec" };
	public string[] Difficulty = { "Easy", "Medium", "Hard" };
	public int[] overs = { 3, 5, 10, 20 };
	public int[] OversLimit = { 1, 1, 2, 4 };
	public int OverLimit;
	public string[] Teams_lowerCase = { "gujarat lions", "pune team", "delhi team", "panjab xi team", "kolkata riders", "mumbai team", "bangalore team", "hyderabad team" };
	/// <summary>
	/// Each entry is "TITLE#description", and the whole string also serves as the achievement's
	/// PlayerPrefs key in the editor reset. AchievementIconsDetail holds 26 entries as well, with
	/// matching wording at each index.
	/// </summary>
	public string[] AchievementIcons = {
		"RAISE TO BAT#50 runs in 10 balls", "QUICK HITTER#50 runs in 20 balls", "RUN MACHINE#100 runs in 40 balls",
		"MASTER BLASTER#100 runs in 25 balls", "LITTLE MASTER#500 runs", "BLADE MASTER#2000 runs", "GOD OF CRICKET#master of all",
		"BOUNDARY BLASTER#3 fours in an over", "SERIAL HITTER#6 fours in an over", "POWER HITTER#3 sixes in an over",
		"THUNDER BLADE#6 sixes in an over", "BALL BLASTER#20 runs in an over", "GOLDEN OVER BAT#30 runs in an over",
		"RAISE TO BALL#a maiden over", "GOLDEN OVER BALL#a maiden hat-trick over", "THE BOWL NATOR#2 maidens in a row",
		"DOT KING#3 maidens in a row", "THE DESOLATOR#3 wickets in an over", "THE WRECKING BALL#4 wickets in an over",
		"BATSMEN DILEMMA#a hat-trick", "BATSMEN NIGHTMARE#4 in 4 balls", "MASTER OF THE BALL#70 tournament wickets",
		"WICKET SLAYER#100 wickets", "WICKET MASTER#200 wickets", "THE GOLDEN HAND#500 wickets", "NUKER#all out for 10 to 20" };
	public string[] AchievementIconsDetail = {
		"Score 50 runs within 10 balls", "Score 50 runs within 20 balls", "Score 100 runs within 40 balls",
		"Score 100 runs within 25 balls", "Score 500 runs in an innings", "Score 2000 runs in an innings",
		"Unlock the four batting records", "Hit 3 fours in an over", "Hit 6 fours in an over", "Hit 3 sixes in an over",
		"Hit 6 sixes in an over", "Score 20 runs in an over", "Score 30 runs in an over",
		"Bowl a maiden over", "Bowl a maiden over with a hat-trick", "Bowl 2 maiden overs in a row",
		"Bowl 3 maiden overs in a row", "Take 3 wickets in an over", "Take 4 wickets in an over", "Take a hat-trick",
		"Take 4 wickets in 4 balls", "Take 70 wickets in tournaments", "Take 100 wickets", "Take 200 wickets",
		"Take 500 wickets", "Bowl the opponent out for 10 to 20 runs" };
	// PlayerPrefs keys of the STORE items, in STORE order.
	public string[] StoreProducts = { "SPRING BAT", "VAMPIRE BATSMAN", "BAT MAD UMPIRE", "JUMP TO SEMIFINAL", "SPEED BALL", "FIRE BALL", "BALL MAD UMPIRE" };
	/// <summary>
	/// Indexed by the integer value of a STORE item, just like StoreProducts; store,
	/// PopUp_Confirmation and ShowPowerUpPanel all index both arrays with (int)STORE, so the enum
	/// order has to match these arrays.
	/// </summary>
	public int[] StorePrices = { 500, 1000, 1500, 3000, 500, 1000, 1500 };
	public int[] Astrix = { 0, 0, 0, 0, 0, 0, 0, 0 };
	/// <summary>
	/// Rows are a team's position in the player's group; columns are played, won, lost and points,
	/// as setGroupTablePoints writes them. saveGroupTable and getGroupTableData store and load it.
	/// </summary>
	public int[,] GroupTable = new int[4, 4];
	/// <summary>
	/// setGameData sets this to the reference-space rectangle or to its scaled screen equivalent.
	/// </summary>
	public Rect touchZone;

	// Match and selection state.
	public int playerTeamIndex, opponentTeamIndex = 1, GroundIndex, OverIndex, DifficultyIndex;
	public List<Player_Details> PlayerTeam = new List<Player_Details>();
	public List<Player_Details> OpponentTeam = new List<Player_Details>();
	public int BatsManIndex, RunnerIndex = 1, BowlerIndex;
	/// <summary>
	/// moveMatchOn sets the matching flag back to true whenever play leaves a batsman or bowler
	/// selection screen.
	/// </summary>
	public bool selectBatsman = true, selectBowler = true, selectOpener = true;
	public ArrayList Player_Available;
	public float y = 150, y1 = 67;
	public float BatsMan_Selected_plate_y, Runner_Selected_plate_y, Bowler_Selected_plate_y;
	public float Country_Name_Diff = 325;
	public bool OverChange;
	public bool isPlayingTournament, isMatchDraw, isPlayerTeamWin, isPlayerBatting, isBattingOnly, isBowlingOnly, isBattingBowling;
	public int CurrentMatchRuns, TargetRuns, WicketCount, CurrentCoinsEarned;
	public Player_Details[] TempBattingTeam, TempBowlingTeam;
	public List<Player_Details> playerSortedBattingTeamList, playerSortedBowlingTeamList;
	public bool battingScoreBoard = true, Help_batting_Tab = true, Achievement_Batting_Tab = true, Store_Batting_Tab = true;
	/// <summary>
	/// RegisterMatchResultEvent sends an event only while this is true and clears it right away, so
	/// a result is reported at most once until something sets it again.
	/// </summary>
	public bool m_MatchResultEvent;
	/// <summary>
	/// PowerUpLogic sets this from the owned power-ups. While it is true, OnGUI greys out the
	/// current screen and draws the panel on top.
	/// </summary>
	public bool showpowerups;

	// Tournament.
	public int TournamentplayerTeamIndex, TournamentOppenentTeamIndex, TourGroundIndex, playerTeamGroupIndex, playerTournamentRoundIndex, playerTournamentWinCount;
	public bool isPlayerInGroupA, Tournament_PopUp_Flag, TournamentLoseFlag;

	// Coins, daily bonus, spin-to-win, ads and colours.
	public int TotalCoinsEarned;
	public ToggleAction[] buttonList;
	public ToggleAction toggleBtn;
	public int[] DeductCoins = { 100, 200, 300, 400, 500, 600 };
	public int[] ballCount = { 6, 12, 18, 24, 30, 36 };
	public int[] rewardList = { 1, 2, 3, 4, 5, 6 };
	public int purchasedBalls, currentIndex;
	public bool isAllowContinue, isgatchGame;
	public string[] Days = { "DAY 1", "DAY 2", "DAY 3", "DAY 4", "DAY 5", "DAY 6", "DAY 7" };
	/// <summary>
	/// One amount for each of the seven entries in Days.
	/// </summary>
	public int[] DailyCoins = { 100, 200, 300, 400, 500, 750, 1000 };
	public bool isBonusAvailable;
	/// <summary>
	/// 86400 seconds is one day (24 * 60 * 60).
	/// </summary>
	public double timerValue = 86400;
	public DateTime unbiasedTimerEndTimestamp;
	public bool video_popup_success, FreeCoinsTap, IsVideoAvailable;
	public bool store_popup_success, store_popup_Not_Succesfull, store_popup_insufficient_coins;
	/// <summary>
	/// The Buy button in store sets this, and the confirmation and success popups read it, so it
	/// has to be set before either popup opens.
	/// </summary>
	public STORE store_selected_item;
	public Color myDefaultColor = Color.white, myCountryTextColor = Color.yellow, mySpinToWinColor = Color.yellow, NewMenuCoinColor = Color.white;
	public int numRows = 13;
	public Vector2 scrollPosition, windowMargin, listMargin, rowSize = new Vector2(0, 82);

	// Group B's name rows count j from 4, so they start 4 rows above group A's.
	float CountryNameDiff { get { return Country_Name_Diff - 4 * y1; } }

	/// <summary>
	/// Fills every table with Dictionary.Add and List.Add, so it can run only once per object: a
	/// second call would throw ArgumentException on the duplicate dictionary keys. Awake calls it
	/// once, on the surviving instance.
	/// </summary>
	public void setGameData()
	{
		BowlerIndex = 0;
		BatsManIndex = 2;
		selectOpener = true;

		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs on the first
			// launch: it seeds 1000 coins and sets TempCurrentDate to -1, which isDailyBonusDue
			// treats as the first bonus day.
			if(PlayerPrefs.GetInt("FirstLaunch") == 0)
			{
				PlayerPrefs.SetInt("TempCurrentDate",-1);
				PlayerPrefs.SetInt("TotalCoinsEarned",1000);
				PlayerPrefs.SetInt("FirstLaunch", 1);
			}
		}

		//Add a list of team names 
		TEAMS.Add("GUJARAT LIONS");
		// The order of the TEAMS adds fixes each team's index, which playerTeamIndex,
		// opponentTeamIndex, TournamentplayerTeamIndex and GetTeamInfo all use.
		TEAMS.Add("PUNE TEAM");
		TEAMS.Add("DELHI TEAM");
		TEAMS.Add("PANJAB XI TEAM");
		TEAMS.Add("KOLKATA RIDERS");
		TEAMS.Add("MUMBAI TEAM");
		TEAMS.Add("BANGALORE TEAM");
		TEAMS.Add("HYDERABAD TEAM");
		
		//Accociate each team with their corrosponding players
		Team.Add("GUJARAT LIONS","S Raina (c)#R Jadeja#B McCullum#J Faulkner#D Bravo#A Finch#D Steyn#D Karthik#D Kulkarni#P Kumar#P Dogra");
		// Every value here holds 11 names. GetTeamInfo loops over the names and indexes the hand
		// and bowling arrays with the same position, so those entries need at least as many items.
		Team.Add("PUNE TEAM","M Doni (c)#B Apajith#R Ashmin#R Bhasia#F Plemis#D Chamar#J Singha#I Paney#T Perena#S Bomand#A Bens");
		Team.Add("DELHI TEAM","J Dunine (c)#K Ahmend#C Bratmaite#Qde Kolck#I Tashir#P Nedi#C Miliand#M Shwami#C Morhis#K Nayeer#R Panth");
		Team.Add("PANJAB XI TEAM","D Millen (c)#S Mass#K Abolt#A Singha#A Japer#F Beardien#KC Calipaa#R Dawan#M Jonsum#G Makwel#A Paten");
		Team.Add("KOLKATA RIDERS","G Gamhir (c)#J Hasings#J Holner#K Yadon#M Shanma#C Mundro#P Chamla#S Jacksum#C Lyman#M Morvel#Y Patan");
		Team.Add("MUMBAI TEAM","R Shama (c)#J Bhumra#U Chan#M MClegam#H Pvanda#A Rayubu#L Simoms#T Soyute#C Anderbon#L Malinda#K Polarg");
		Team.Add("BANGALORE TEAM","V Kohni (c)#A Nekim#Y Chamal#T Heaid#K Jadavo#M Singha#H Patvel#V Tolkas#D Waige#V Aearom#AB d Viliems");
		Team.Add("HYDERABAD TEAM","S Dhaone (c)#T Baults#M Henriges#S Kaum#N Ojaha#L Raul#D Watner#Y Singha#A Redi#A Nehma#K Wiliamsum");

		//Add the teams in respective group
		Group_A.Add("GUJARAT LIONS");
		Group_A.Add("PUNE TEAM");
		Group_A.Add("DELHI TEAM");
		Group_A.Add("PANJAB XI TEAM");
		Group_B.Add("KOLKATA RIDERS");
		Group_B.Add("MUMBAI TEAM");
		Group_B.Add("BANGALORE TEAM");
		Group_B.Add("HYDERABAD TEAM");

		//Add the batting type corrospoding to each player in a specific team
		//Right Hand = RH and Left Hand = LH
		BatsMan_Type.Add("GUJARAT LIONS","LH#LH#RH#RH#RH#RH#RH#RH#RH#RH#RH");
		// GetTeamInfo treats "LH" as left-handed and any other text as right-handed.
		BatsMan_Type.Add("PUNE TEAM","RH#RH#RH#RH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add("DELHI TEAM","LH#RH#RH#LH#RH#LH#LH#RH#RH#RH#LH");
		BatsMan_Type.Add("PANJAB XI TEAM","LH#LH#RH#RH#RH#RH#RH#RH#LH#RH#LH");
		BatsMan_Type.Add("KOLKATA RIDERS","LH#RH#RH#LH#LH#LH#LH#RH#RH#RH#RH");
		BatsMan_Type.Add("MUMBAI TEAM","RH#RH#RH#LH#RH#RH#RH#RH#LH#RH#RH");
		BatsMan_Type.Add("BANGALORE TEAM","RH#RH#RH#LH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add("HYDERABAD TEAM","LH#RH#RH#RH#RH#RH#LH#LH#RH#RH#RH");

		//Add the batting run_rate to each player in a specific team
		Run_Rate.Add("GUJARAT LIONS","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		// All eight teams share the same eleven values.
		Run_Rate.Add("PUNE TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("DELHI TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("PANJAB XI TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("KOLKATA RIDERS","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("MUMBAI TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("BANGALORE TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Run_Rate.Add("HYDERABAD TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		//Bowler Hand type
		//Right Hand = Right-Hand and Left Hand = Left-Hand
		Bowler_Type.Add("GUJARAT LIONS","Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("PUNE TEAM","Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("DELHI TEAM","Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("PANJAB XI TEAM","Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("KOLKATA RIDERS","Left-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("MUMBAI TEAM","Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("BANGALORE TEAM","Right-Hand#Right-Hand#Right-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand");
		Bowler_Type.Add("HYDERABAD TEAM","Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Right-Hand#Left-Hand#Left-Hand#Right-Hand#Right-Hand#Right-Hand");

		//Bowler bowling type
		//Spin, Medium Fast, Fast
		Bowler_Bowling_Type.Add("GUJARAT LIONS","Spin#Spin#No#Medium Fast#Medium Fast#Spin#Fast#No#Medium Fast#Medium Fast#Spin");
		// GetTeamInfo matches only "Spin", "Medium Fast" and "Fast" exactly; "No", "NO" or any
		// other text becomes BOWLER_TYPE.NONE.
		Bowler_Bowling_Type.Add("PUNE TEAM","NO#Spin#Spin#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Medium Fast#NO");
		Bowler_Bowling_Type.Add("DELHI TEAM","Spin#Medium Fast#Medium Fast#No#Spin#Spin#Medium Fast#Medium Fast#Medium Fast#Spin#NO");
		Bowler_Bowling_Type.Add("PANJAB XI TEAM","Spin#Spin#Medium Fast#Medium Fast#Spin#Medium Fast#Spin#Medium Fast#Fast#Spin#Spin");
		Bowler_Bowling_Type.Add("KOLKATA RIDERS","Spin#Medium Fast#Medium Fast#Spin#Spin#Medium Fast#Spin#NO#Spin#Fast#Spin");
		Bowler_Bowling_Type.Add("MUMBAI TEAM","Spin#Medium Fast#Spin#Medium Fast#Medium Fast#Spin#Medium Fast#Medium Fast#Medium Fast#Fast#Medium Fast");
		Bowler_Bowling_Type.Add("BANGALORE TEAM","Medium Fast#Medium Fast#Spin#Spin#Spin#Medium Fast#Medium Fast#Medium Fast#Medium Fast#Fast#NO");
		Bowler_Bowling_Type.Add("HYDERABAD TEAM","Spin#Medium Fast#Medium Fast#Medium Fast#No#No#Spin#Spin#Medium Fast#Medium Fast#Spin");

		//Bowler Average
		Bowler_Average.Add("GUJARAT LIONS","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("PUNE TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("DELHI TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("PANJAB XI TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("KOLKATA RIDERS","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("MUMBAI TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("BANGALORE TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		Bowler_Average.Add("HYDERABAD TEAM","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");

		// The saved ground goes back to the first ground on every call, whatever was chosen
		// before.
		PlayerPrefs.SetInt("GroundIndex", 0);
		//Available pitch names

		GROUND.Add("BRIT OVAL");
		GROUND.Add("EDGBASTON");
		GROUND.Add("SWALEC");

		// Worked example: GUJARAT LIONS play DELHI TEAM at SWALEC in round 0, PANJAB XI TEAM at
		// BRIT OVAL in round 1 and PUNE TEAM at EDGBASTON in round 2.
		Matches.Add("GUJARAT LIONS","DELHI TEAM#PANJAB XI TEAM#PUNE TEAM#SWALEC#BRIT OVAL#EDGBASTON");
		Matches.Add("PUNE TEAM","PANJAB XI TEAM#DELHI TEAM#GUJARAT LIONS#BRIT OVAL#EDGBASTON#EDGBASTON");
		Matches.Add("DELHI TEAM","GUJARAT LIONS#PUNE TEAM#PANJAB XI TEAM#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("PANJAB XI TEAM","PUNE TEAM#GUJARAT LIONS#DELHI TEAM#BRIT OVAL#BRIT OVAL#SWALEC");
		Matches.Add("KOLKATA RIDERS","MUMBAI TEAM#BANGALORE TEAM#HYDERABAD TEAM#EDGBASTON#EDGBASTON#BRIT OVAL");
		Matches.Add("MUMBAI TEAM","KOLKATA RIDERS#HYDERABAD TEAM#BANGALORE TEAM#EDGBASTON#BRIT OVAL#SWALEC");
		Matches.Add("BANGALORE TEAM","HYDERABAD TEAM#KOLKATA RIDERS#MUMBAI TEAM#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("HYDERABAD TEAM","BANGALORE TEAM#MUMBAI TEAM#KOLKATA RIDERS#SWALEC#BRIT OVAL#BRIT OVAL");

		// Both conditions are needed, so a device build never wipes saved data even when the flag
		// is left on.
		if (ResetDataBase == true && Application.isEditor == true)
		{
			
			PlayerPrefs.DeleteAll();
			// The first-launch check has already run above, so setting FirstLaunch to 0 here makes
			// the coin and daily-bonus seeding happen on the next launch, not on this one.
			PlayerPrefs.SetInt("FirstLaunch",0);


			PlayerPrefs.SetInt("SPRING BAT",0);
			PlayerPrefs.SetInt("VAMPIRE BATSMAN",0);
			PlayerPrefs.SetInt("BAT MAD UMPIRE",0);
			PlayerPrefs.SetInt("FIRE BALL",0);
			PlayerPrefs.SetInt("SPEED BALL",0);
			PlayerPrefs.SetInt("BALL MAD UMPIRE",0);
			PlayerPrefs.SetInt("TournamentplayerTeamIndex",0);
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
			PlayerPrefs.SetInt("playerTournamentWinCount", 0);

			for(int i = 0; i < AchievementIcons.Length; i++)
			{
					PlayerPrefs.SetInt(AchievementIcons[i], 0);
			}
			
			// This loop also covers JUMP TO SEMIFINAL, which the individual resets above leave
			// out.
			for(int i = 0; i < StoreProducts.Length; i++)
			{
				PlayerPrefs.SetInt(StoreProducts[i], 0);
			}

			//Reset the PointTable
			ResetGroupsPointTable();
			saveGroupTable();
			PlayerPrefs.SetInt("showBowlingTutorial", 0);
			PlayerPrefs.SetInt("showBattingtutorial", 0);
		}

		// Runs after the optional reset, so the table holds either the saved standings or the
		// freshly reset ones.
		getGroupTableData();
		
		TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");

		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");

		// The flag is saved inverted, and a missing key reads as 0, so a player with no saved
		// value counts as being in group A.
		isPlayerInGroupA = (PlayerPrefs.GetInt("isPlayerInGroupA")==0)?true:false;

		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");

		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");

		// Screens wider than 1024 get the zone scaled from the 960x640 layout.
		if(Screen.width > 1024)
		{
			// Offset and size scale against the 960x640 reference. At 1280x720 the zone starts at
			// (408, 137.25) and is 760 wide (570*1280/960) and 461.25 high (410*720/640).
			touchZone = new Rect(306*Screen.width/960f,122*Screen.height/640f,570*Screen.width/960f,410 *Screen.height/640f);

		}
		else
		{
			// Smaller screens use the reference-space rectangle unscaled.
			touchZone = new Rect(306,122,570,410);

		}

	}

	#region PUBLIC_METHODS
	/// <summary>
	/// Each registration ties a GAME_STATE to the method that draws it, and GameStates.UpdateState
	/// calls the current one on each OnGUI pass. The splash, VS and fielding states are registered
	/// separately in Awake.
	/// </summary>
	public void RegisterGameStates()
	{
		GameStates.RegisterStates( GAME_STATE.LOADING,new CurrentState(Loading));
		GameStates.RegisterStates( GAME_STATE.SOUND_ONOFF, new CurrentState(SoundOnOff));
		GameStates.RegisterStates( GAME_STATE.MAIN_MENU, new CurrentState(MainMenu));
		
		GameStates.RegisterStates( GAME_STATE.SELECT_TEAM, new CurrentState(SelectTeam));
		GameStates.RegisterStates( GAME_STATE.OTHER_SELECTION, new CurrentState(OtherSelection));
		GameStates.RegisterStates( GAME_STATE.PLAY_MODE, new CurrentState(Playmode));
		GameStates.RegisterStates( GAME_STATE.GAMECENTER, new CurrentState(GameCenter));
		GameStates.RegisterStates( GAME_STATE.ABOUT_US, new CurrentState(AboutUs));
		GameStates.RegisterStates( GAME_STATE.HELP, new CurrentState(help));
		
		GameStates.RegisterStates( GAME_STATE.INGAME, new CurrentState (InGame));
		
		GameStates.RegisterStates( GAME_STATE.PAUSE_MENU, new CurrentState(PauseMenu));

		GameStates.RegisterStates (GAME_STATE.SCORE_BOARD, new CurrentState (ScoreBoard));
		GameStates.RegisterStates (GAME_STATE.STORE, new CurrentState (store));
		GameStates.RegisterStates (GAME_STATE.ACHIEVEMENTS, new CurrentState (Achievements));

		GameStates.RegisterStates (GAME_STATE.SELECT_TEAM_TOUR, new CurrentState (SelectTeamTour));
		GameStates.RegisterStates (GAME_STATE.GROUP_POINTS_TABLE, new CurrentState (GroupsPointTable));
		GameStates.RegisterStates (GAME_STATE.OTHER_SELECTIONTOUR, new CurrentState (OtherSelectionTour));

		GameStates.RegisterStates (GAME_STATE.INNINGS_END, new CurrentState (InningsEnd));
		GameStates.RegisterStates (GAME_STATE.PAUSE_TO_MAIN_MENU, new CurrentState (Pause_Main_Menu));

		GameStates.RegisterStates (GAME_STATE.GAME_DECISION, new CurrentState (GameDecision));

		GameStates.RegisterStates (GAME_STATE.START_BATSMAN_SELECT_SCREEN, new CurrentState (StartBatsmanSelectScreen));
		GameStates.RegisterStates (GAME_STATE.BATSMAN_SELECT_SCREEN, new CurrentState (BatsmanSelectScreen));

		GameStates.RegisterStates (GAME_STATE.BOWLER_SELECT_SCREEN, new CurrentState (BowlerSelectScreen));

		GameStates.RegisterStates (GAME_STATE.POPUP_CONFIRMATION, new CurrentState (PopUp_Confirmation));
		GameStates.RegisterStates (GAME_STATE.POPUP_SUCCESS, new CurrentState (PopUP_Success));

		GameStates.RegisterStates (GAME_STATE.TOUR_TEAMS_MATCH, new CurrentState (Tour_Teams_Match));

		GameStates.RegisterStates (GAME_STATE.POPUP_NO_INTERNET, new CurrentState (NoInternetPopUp));
		GameStates.RegisterStates (GAME_STATE.SPIN_TO_WIN, new CurrentState (Spin_To_Win));
		GameStates.RegisterStates (GAME_STATE.DAILY_BONUS, new CurrentState (DailyBonus));
		GameStates.RegisterStates (GAME_STATE.INSUFFICIENT_COINS_POPUP, new CurrentState (InsufficientCoinsPopUp));
}

/// <summary>
/// Drawn in the 960x640 reference space; gui.setGUIScale, called at the start of OnGUI, maps it to
/// the real screen.
/// </summary>
void Loading()
	{
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.NEW_TEX_COMMON_BG);	
		gui.DrawTexture(0,480,960,57,IMAGE_TYPE.TEX_LOADING_SCREEN);
	}
	
	
	/// <summary>
	/// This is the first state Awake selects, and both of its buttons lead to the splash screen.
	/// </summary>
	void SoundOnOff()
	{
		
		if(gui.Button(450, 70 , 50 , 30 , IMAGE_TYPE.BTN_PLAY_NORMAL , IMAGE_TYPE.BTN_PLAY_ACTIVE , transform) )
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);

		}
		
		if(gui.Button(570, 70 , 50 , 30 , "On"))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
		}
		
	}
	
	#endregion PUBLIC_METHODS

	#region PRIVATE_METHODS
	/// <summary>
	/// Sets isLoading before starting the load, so OnGUI draws the loading screen instead of the
	/// current state from then on.
	/// </summary>
	void LoadLevel(string LevelName)
	{
		isLoading = true;
		Application.LoadLevel(LevelName);
	}

	/// <summary>
	/// Regaining focus in the middle of a match opens the pause menu, so play doesn't resume the
	/// moment the app comes back.
	/// </summary>
	void OnApplicationFocus(bool hasFocus)
	{
	 	if(hasFocus && SharedInstance != null  && GameStates.currentState == GAME_STATE.INGAME)
    	{
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}	
    }
	#endregion PRIVATE_METHODS

	#region LIFECYCLE
	/// <summary>
	/// Order matters here: the data and every state are in place before the first
	/// SetCurrent_State_TO, and a duplicate object returns before it can register anything or
	/// overwrite the shared instance.
	/// </summary>
	void Awake()
	{
		// One GameManager lives through every scene; the copy in a reloaded menu scene goes.
		if (SharedInstance != null && SharedInstance != this)
		{
			Destroy(gameObject);
			return;
		}
		SharedInstance = this;
		DontDestroyOnLoad(gameObject);
		setGameData();
		RegisterGameStates();
		GameStates.RegisterStates(GAME_STATE.SPLASH_SCREEN, new CurrentState(SplashScreen));
		GameStates.RegisterStates(GAME_STATE.VS_SCREEN, new CurrentState(VsScreen));
		GameStates.RegisterStates(GAME_STATE.FEILDING_SCREEN, new CurrentState(FieldingScreen));
		GameStates.SetCurrent_State_TO(GAME_STATE.SOUND_ONOFF);
	}

	/// <summary>
	/// ADMOB calls a static Init, ADMOFI adds its component and calls Init on it, and VMAX only
	/// adds its component. Any other AdType starts no ads.
	/// </summary>
	void Start()
	{
		// Starts the ad provider that the build names.
		switch (m_CurrentAdtype)
		{
		case AdType.ADMOB:
			AdmobManager.Init(AdmobManager.CarrierType.GOOGLE_PLAY_STORE);
			break;
		case AdType.ADMOFI:
			gameObject.AddComponent<AdmofiManager>().Init();
			break;
		case AdType.VMAX:
			gameObject.AddComponent<VMaxManager>();
			break;
		}
	}

	void Update()
	{
		// A back press counts in the frame it happens, so a screen that ignores it leaves none
		// behind for the next screen.
		isbackkey = Input.GetKeyDown(KeyCode.Escape);
		// Copied into gui so that the screens' back checks, which read gui.isBackKeyPressed, see
		// the same press.
		gui.isBackKeyPressed = isbackkey;
	}

	/// <summary>
	/// Draws either the loading screen or the current state, then the power-up panel when it is
	/// open.
	/// </summary>
	void OnGUI()
	{
		gui.setGUIScale();
		if (isLoading)
		{
			Loading();
		}
		else
		{
			// The screen under the power-up panel takes no clicks while the panel is up.
			GUI.enabled = !showpowerups;
			// GUI.enabled is restored right after, so the panel drawn below stays clickable.
			GameStates.UpdateState();
			GUI.enabled = true;
		}
		if (showpowerups)
		{
			// Drawn after the state, so the panel sits on top of the screen it covers.
			ShowPowerUpPanel();
		}
	}

	/// <summary>
	/// The splash shows its art, then the daily bonus when one is due, else the main menu.
	/// </summary>
	void SplashScreen()
	{
		// The art is drawn on every pass until the timed switch fires two seconds later.
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.SPLASH);
		if (!isSplashShown)
		{
			isSplashShown = true;
			setGameStateAfter(isDailyBonusDue() ? GAME_STATE.DAILY_BONUS : GAME_STATE.MAIN_MENU, 2f);
		}
	}

	/// <summary>
	/// A bonus is due when no next-bonus time is saved yet, or it has passed. The day moves on by
	/// one on the first bonus and after a claimed one; a day left unclaimed shows again.
	/// </summary>
	bool isDailyBonusDue()
	{
		// The saved value is DateTime.ToBinary text written by WriteTimestamp, and an empty string
		// means no time was ever saved. A saved time later than UnbiasedTime's now means the next
		// bonus isn't due yet. Example: on the first launch TempCurrentDate is -1, so it moves to
		// 0, the first day.
		string saved = PlayerPrefs.GetString("unbiasedTimer");
		if (saved != "" && DateTime.FromBinary(long.Parse(saved)) > UnbiasedTime.Instance.Now())
			return false;
		if (PlayerPrefs.GetInt("BonusClaimed") == 1 || PlayerPrefs.GetInt("TempCurrentDate") == -1)
			PlayerPrefs.SetInt("TempCurrentDate", PlayerPrefs.GetInt("TempCurrentDate") + 1);
		// Marks the day being shown as unclaimed, so a later call only moves the day on once
		// something has set BonusClaimed back to 1.
		PlayerPrefs.SetInt("BonusClaimed", 0);
		return true;
	}

	/// <summary>
	/// Saves the time as ToBinary text, the form that isDailyBonusDue reads back with long.Parse
	/// and DateTime.FromBinary.
	/// </summary>
	void WriteTimestamp(string key, DateTime time)
	{
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}

	/// <summary>
	/// Adds to the saved total, not to the field, so the saved value stays the source of truth.
	/// Negative amounts spend coins: 1000 saved plus -500 leaves 500, in both the field and
	/// PlayerPrefs.
	/// </summary>
	public void updateTotalcoinsEarned(int coins)
	{
		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned") + coins;
		PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
	}

	/// <summary>
	/// VS_SCREEN has no screen of its own: the match goes straight on.
	/// </summary>
	void VsScreen()
	{
		// Passes straight through to INGAME on its first draw.
		GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
	}

	/// <summary>
	/// FEILDING_SCREEN follows a new batsman who came in after a wicket on an over's last ball: the
	/// bowler for the new over is picked, as at any other over's end.
	/// </summary>
	void FieldingScreen()
	{
		// Both the screen state and InGamecontroller's state have to change together, or the match
		// and the screen would fall out of step.
		selectBowler = true;
		GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
		InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
	}

	/// <summary>
	/// The coroutine is started by name, which also allows it to be stopped by name; this overload
	/// takes a single argument, so the state and the delay travel together in one object array.
	/// </summary>
	public void setGameStateAfter(GAME_STATE state, float seconds)
	{
		stopAllCoroutine = false;
		StartCoroutine("StateDelay", new object[] { state, seconds });
	}

	/// <summary>
	/// Switches the screen after the delay, and moves the match on as the screen's Continue
	/// button would.
	/// </summary>
	IEnumerator StateDelay(object[] args)
	{
		// args[1] is the delay boxed as a float and args[0] the target state; setGameStateAfter is
		// the only caller shown and packs them in that order.
		yield return new WaitForSeconds((float)args[1]);
		if (stopAllCoroutine)
			yield break;
		// The state being left is captured before the switch, so moveMatchOn can tell which
		// selection screen just closed.
		GAME_STATE from = GameStates.currentState;
		GameStates.SetCurrent_State_TO((GAME_STATE)args[0]);
		moveMatchOn(from);
	}

	/// <summary>
	/// What the Continue button of a selection screen does to the match: the opening pair walks
	/// in, or the next ball is set up.
	/// </summary>
	void moveMatchOn(GAME_STATE from)
	{
		// Only selection screens move the match on; leaving any other state, such as the splash,
		// changes nothing here.
		if (from == GAME_STATE.START_BATSMAN_SELECT_SCREEN)
		{
			selectBatsman = true;
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
		}
		else if (from == GAME_STATE.BOWLER_SELECT_SCREEN || from == GAME_STATE.BATSMAN_SELECT_SCREEN)
		{
			if (from == GAME_STATE.BOWLER_SELECT_SCREEN)
				selectBowler = true;
			else
				selectBatsman = true;
			// After a batsman or bowler pick, the match goes back to showing the pitch for the
			// next ball.
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
	}

	/// <summary>
	/// The 11 players of a team, from the '#'-separated entries that setGameData fills.
	/// </summary>
	public List<Player_Details> GetTeamInfo(int teamIndex)
	{
		// An index outside TEAMS throws, since list indexing is unchecked here. Each call builds
		// new Player_Details objects from the strings.
		string team = TEAMS[teamIndex];
		string[] names = Team[team].Split('#');
		string[] hands = BatsMan_Type[team].Split('#');
		string[] bowling = Bowler_Bowling_Type[team].Split('#');
		List<Player_Details> players = new List<Player_Details>();
		for (int i = 0; i < names.Length; i++)
		{
			Player_Details player = new Player_Details();
			// PlayerId is the position in the list, 0 to 10, with the captain first.
			player.PlayerId = i;
			player.Name = names[i];
			player.BatsmanTypeLabel = hands[i];
			player.batsManType = hands[i] == "LH" ? BATSMAN_TYPE.LH_BATSMAN : BATSMAN_TYPE.RH_BATSMAN;
			player.BowlerBowlingTypeLabel = bowling[i];
			// Example: "Medium Fast" becomes MEDIUM_FAST_BOWLER, while "NO" falls to the default
			// and becomes NONE.
			switch (bowling[i])
			{
			case "Spin": player.BowlerBowlingType = BOWLER_TYPE.SPIN_BOWLER; break;
			case "Medium Fast": player.BowlerBowlingType = BOWLER_TYPE.MEDIUM_FAST_BOWLER; break;
			case "Fast": player.BowlerBowlingType = BOWLER_TYPE.FAST_BOWLER; break;
			default: player.BowlerBowlingType = BOWLER_TYPE.NONE; break;
			}
			players.Add(player);
		}
		return players;
	}
	#endregion LIFECYCLE

	#region STORE_AND_POPUPS
	/// <summary>
	/// Power-ups for coins: the batting tab holds the batting items and the jump to the
	/// semi-final, the bowling tab the bowling items. Buy asks to confirm.
	/// </summary>
	void store()
	{
		// The whole store is redrawn on every OnGUI pass, with the background picked by the
		// current tab.
		gui.DrawTexture(0, 0, 960, 640, Store_Batting_Tab ? IMAGE_TYPE.TEX_STORE_COMMON_BG_BATTING : IMAGE_TYPE.TEX_STORE_COMMON_BG_BOWLING);
		gui.DrawTexture(0, 10, 304, 57, IMAGE_TYPE.TEX_STORE_TEXT);
		gui.DrawTexture(713, 10, 247, 61, IMAGE_TYPE.TEX_STORE_COINS_HUD);
		gui.Label(788, -2, 225, 75, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 34, Color.white, TextAnchor.MiddleLeft);

		if (gui.Button(200, 90, 180, 60, Store_Batting_Tab ? IMAGE_TYPE.BTN_STORE_BATTING_ACTIVE : IMAGE_TYPE.BTN_STORE_BATTING_NORMAL, IMAGE_TYPE.BTN_STORE_BATTING_ACTIVE))
			Store_Batting_Tab = true;
		if (gui.Button(400, 90, 180, 60, Store_Batting_Tab ? IMAGE_TYPE.BTN_STORE_BOWLING_NORMAL : IMAGE_TYPE.BTN_STORE_BOWLING_ACTIVE, IMAGE_TYPE.BTN_STORE_BOWLING_ACTIVE))
			Store_Batting_Tab = false;

		// The batting tab lists four rows and the bowling tab three.
		STORE[] items = Store_Batting_Tab
			? new STORE[] { STORE.SPRING_BAT, STORE.VAMPIRE_BATSMAN, STORE.BAT_MAD_UMPIRE, STORE.JUMP_TO_SEMIFINAL }
			: new STORE[] { STORE.SPEED_BALL, STORE.FIRE_BALL, STORE.BALL_MAD_UMPIRE };
		for (int i = 0; i < items.Length; i++)
		{
			int id = (int)items[i];
			// Each row sits 90 units below the previous one: the third row (i = 2) starts at 170 +
			// 180 = 350.
			float rowY = 170 + i * 90;
			gui.DrawTexture(100, rowY, 760, 80, IMAGE_TYPE.NEW_TEX_STORE_COMMON_STRIP);
			// The icon is found by offset from BTN_SPRING_BAT_NORMAL at two IMAGE_TYPE values per
			// STORE id, so the image enum must keep that spacing.
			gui.DrawTexture(115, rowY + 12, 55, 55, IMAGE_TYPE.BTN_SPRING_BAT_NORMAL + id * 2);
			gui.Label(190, rowY, 330, 80, StoreProducts[id] + "  x" + PlayerPrefs.GetInt(StoreProducts[id]), 28, myDefaultColor, TextAnchor.MiddleLeft);
			gui.Label(530, rowY, 160, 80, StorePrices[id] + " COINS", 26, myDefaultColor, TextAnchor.MiddleCenter);
			// Buy buttons go dead while the not-enough-coins message is showing, so only its OK
			// can be pressed.
			if (!store_popup_insufficient_coins && gui.Button(720, rowY + 12, 120, 55, IMAGE_TYPE.NEW_BTN_BUY_NORMAL, IMAGE_TYPE.NEW_BTN_BUY_ACTIVE))
			{
				store_selected_item = items[i];
				// The price is checked against the saved total, the same value
				// updateTotalcoinsEarned later deducts from.
				if (PlayerPrefs.GetInt("TotalCoinsEarned") < StorePrices[id])
					store_popup_insufficient_coins = true;
				else
					GameStates.SetCurrent_State_TO(GAME_STATE.POPUP_CONFIRMATION);
			}
		}

		if (store_popup_insufficient_coins && MessagePopUp("NOT ENOUGH COINS"))
			store_popup_insufficient_coins = false;

		// Back also closes any open coins message, so it doesn't show again the next time the
		// store opens.
		if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			store_popup_insufficient_coins = false;
			// The store opens from the menu or from the pause menu, which keeps time frozen.
			GameStates.SetCurrent_State_TO(Time.timeScale == 0 ? GAME_STATE.PAUSE_MENU : GAME_STATE.MAIN_MENU);
		}
	}

	/// <summary>
	/// Coins are checked before this popup opens, so Yes deducts the price and unlocks the item
	/// straight away.
	/// </summary>
	void PopUp_Confirmation()
	{
		int id = (int)store_selected_item;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_STORE_COMMON_BG);
		gui.DrawTexture(230, 200, 500, 240, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
		gui.Label(230, 220, 500, 120, "BUY " + StoreProducts[id] + " FOR " + StorePrices[id] + " COINS?", 30, Color.white, TextAnchor.MiddleCenter);
		if (gui.Button(323, 360, 124, 55, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE))
		{
			updateTotalcoinsEarned(-StorePrices[id]);
			Store.SharedInstance.UnLock(store_selected_item);
			store_popup_success = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.POPUP_SUCCESS);
		}
		// No and the back key both return to the store with nothing bought.
		if (gui.Button(514, 360, 124, 55, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
	}

	/// <summary>
	/// OK or back clears the success flag and returns to the store, where the new count is shown.
	/// </summary>
	void PopUP_Success()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_STORE_COMMON_BG);
		if (MessagePopUp(StoreProducts[(int)store_selected_item] + " PURCHASED") || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			store_popup_success = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
		}
	}

	/// <summary>
	/// A message with an OK button over the screen; true when OK is pressed.
	/// </summary>
	bool MessagePopUp(string text)
	{
		gui.DrawTexture(230, 200, 500, 240, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
		gui.Label(230, 220, 500, 120, text, 30, Color.white, TextAnchor.MiddleCenter);
		return gui.Button(418, 360, 124, 55, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE);
	}

	/// <summary>
	/// Only clears video_popup_success when OK is pressed; the caller decides when to draw it.
	/// </summary>
	void PopUp_Video_Success()
	{
		if (MessagePopUp("YOU GOT FREE COINS!"))
			video_popup_success = false;
	}

	/// <summary>
	/// OK or back returns to the main menu.
	/// </summary>
	void NoInternetPopUp()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		if (MessagePopUp("NO INTERNET CONNECTION") || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}

	/// <summary>
	/// The in-game achievements list of carrier builds: batting and bowling tabs over DoWindow.
	/// </summary>
	void Achievements()
	{
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_ACHIEVEMENT_BG);
		gui.DrawTexture(0, 10, 304, 57, IMAGE_TYPE.TEX_ACHIEVEMENT_TEXT);
		if (gui.Button(212, 86, 152, 38, Achievement_Batting_Tab ? IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE : IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE))
			Achievement_Batting_Tab = true;
		if (gui.Button(391, 86, 152, 38, Achievement_Batting_Tab ? IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL : IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE))
			Achievement_Batting_Tab = false;
		// GUI.Window runs DoWindow to draw the list inside this 700x420 area, with no visible
		// window style.
		GUI.Window(0, new Rect(130, 130, 700, 420), DoWindow, string.Empty, GUIStyle.none);
		if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			// Like the store, it returns to the pause menu when time is frozen and to the main
			// menu otherwise.
			GameStates.SetCurrent_State_TO(Time.timeScale == 0 ? GAME_STATE.PAUSE_MENU : GAME_STATE.MAIN_MENU);
		}
	}

	/// <summary>
	/// Opens the Google Play Games achievements UI instead of the in-game list.
	/// </summary>
	void GoToAchievemnentPage()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI();
	}
	#endregion STORE_AND_POPUPS

	#region POWER_UPS_AND_TOURNAMENT
	/// <summary>
	/// The power-up panel opens when the side the player is on owns power-ups.
	/// </summary>
	void PowerUpLogic()
	{
		// The lists are refreshed first, so the count reflects the power-ups currently owned.
		Store.SharedInstance.UpdateLists();
		// A saved isPlayerBatting of 1 picks the batting list; any other value picks the bowling
		// list.
		showpowerups = (PlayerPrefs.GetInt("isPlayerBatting") == 1 ? Store.SharedInstance.StoreBattingUnLockList : Store.SharedInstance.StoreBowlingUnLockList).Count > 0;
	}

	/// <summary>
	/// Lists the owned power-ups, usable during the run-up; OK goes on with the match as the
	/// selection screen's Continue would.
	/// </summary>
	void ShowPowerUpPanel()
	{
		// Uses the same choice of list as PowerUpLogic, so the panel shows the items that caused
		// it to open.
		List<STORE> owned = PlayerPrefs.GetInt("isPlayerBatting") == 1 ? Store.SharedInstance.StoreBattingUnLockList : Store.SharedInstance.StoreBowlingUnLockList;
		gui.DrawTexture(230, 150, 500, 340, IMAGE_TYPE.NEW_TEX_POPUP_COMMON_BG);
		gui.Label(230, 165, 500, 50, "POWER-UPS READY FOR THE RUN-UP", 26, Color.white, TextAnchor.MiddleCenter);
		for (int i = 0; i < owned.Count; i++)
		{
			// Rows are 60 units apart: the second item (i = 1) sits at y 285.
			gui.DrawTexture(300, 225 + i * 60, 55, 55, IMAGE_TYPE.BTN_SPRING_BAT_NORMAL + (int)owned[i] * 2);
			gui.Label(370, 225 + i * 60, 340, 55, StoreProducts[(int)owned[i]] + "  x" + PlayerPrefs.GetInt(StoreProducts[(int)owned[i]]), 24, Color.white, TextAnchor.MiddleLeft);
		}
		// The panel flag is cleared first; the state being left is then captured and play goes to
		// INGAME, after which moveMatchOn advances the match as the selection screen would have.
		if (gui.Button(418, 420, 124, 55, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE))
		{
			showpowerups = false;
			GAME_STATE from = GameStates.currentState;
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			moveMatchOn(from);
		}
	}

	/// <summary>
	/// Opponent, ground, group and table row of the player's current tournament round. Group
	/// rounds follow Matches[team] ("opp1#opp2#opp3#ground1#ground2#ground3"); the semi-final is
	/// against the other group's team in the player's row, the final against the next team of
	/// the player's own group.
	/// </summary>
	void setTournamentParameters()
	{
		// Worked example for PUNE TEAM (group A, index 1): round 1 gives fixture[1] DELHI TEAM at
		// fixture[4] EDGBASTON, ground 1; round 3 gives Group_B[1] MUMBAI TEAM at ground 3 % 3 =
		// 0; round 4 gives Group_A[2] DELHI TEAM at ground 1.
		string team = TEAMS[TournamentplayerTeamIndex];
		// Group membership is worked out again from the team name instead of trusting the saved
		// flag.
		isPlayerInGroupA = Group_A.Contains(team);
		List<string> group = isPlayerInGroupA ? Group_A : Group_B;
		playerTeamGroupIndex = group.IndexOf(team);
		string[] fixture = Matches[team].Split('#');
		string opponent;
		if (playerTournamentRoundIndex < 3)
		{
			opponent = fixture[playerTournamentRoundIndex];
			// GROUND.IndexOf returns -1 when a name in Matches doesn't match a GROUND entry
			// exactly.
			TourGroundIndex = GROUND.IndexOf(fixture[3 + playerTournamentRoundIndex]);
		}
		else
		{
			opponent = playerTournamentRoundIndex == 3 ? (isPlayerInGroupA ? Group_B : Group_A)[playerTeamGroupIndex] : group[(playerTeamGroupIndex + 1) % 4];
			TourGroundIndex = playerTournamentRoundIndex % GROUND.Count;
		}
		// Stored as an index into TEAMS, which is where setGroupTablePoints looks the opponent up
		// again.
		TournamentOppenentTeamIndex = TEAMS.IndexOf(opponent);
		GroundIndex = TourGroundIndex;
		// Saved at once so the chosen ground and group survive a restart.
		PlayerPrefs.SetInt("GroundIndex", GroundIndex);
		PlayerPrefs.SetInt("TournamentplayerTeamIndex", TournamentplayerTeamIndex);
		// Stored inverted: 0 means Group A.
		PlayerPrefs.SetInt("isPlayerInGroupA", isPlayerInGroupA ? 0 : 1);
	}

	/// <summary>
	/// Records a group match in GroupTable, a row per team of the player's group with the
	/// columns played, won, lost and points (2 a win, 1 a tie).
	/// </summary>
	void setGroupTablePoints()
	{
		// The opponent is looked up in the player's own group, so this only works for group-round
		// matches; a team from the other group gives IndexOf -1, and indexing GroupTable with it
		// throws.
		List<string> group = isPlayerInGroupA ? Group_A : Group_B;
		int player = playerTeamGroupIndex;
		int opponent = group.IndexOf(TEAMS[TournamentOppenentTeamIndex]);
		// Both teams get a game played whatever the result.
		GroupTable[player, 0]++;
		GroupTable[opponent, 0]++;
		// A tie gives each side one point and adds to neither the won nor the lost column.
		if (isMatchDraw)
		{
			GroupTable[player, 3]++;
			GroupTable[opponent, 3]++;
		}
		else
		{
			// A win gives the winner one win and two points, and the loser one loss.
			int winner = isPlayerTeamWin ? player : opponent;
			int loser = isPlayerTeamWin ? opponent : player;
			GroupTable[winner, 1]++;
			GroupTable[winner, 3] += 2;
			GroupTable[loser, 2]++;
		}
		// Saved after every result, so the standings survive a restart mid-tournament.
		saveGroupTable();
	}

	/// <summary>
	/// Clears the round, the win count and the table, both in memory and in PlayerPrefs. The chosen
	/// tournament team is kept.
	/// </summary>
	void resetTournament()
	{
		playerTournamentRoundIndex = 0;
		playerTournamentWinCount = 0;
		PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
		PlayerPrefs.SetInt("playerTournamentRoundIndex", 0);
		PlayerPrefs.SetInt("playerTournamentWinCount", 0);
		ResetGroupsPointTable();
		saveGroupTable();
	}

	/// <summary>
	/// OK resets the tournament, selects the main menu state and loads the MainMenu scene directly,
	/// without going through LoadLevel.
	/// </summary>
	void Tournament_Lose_PopUp()
	{
		gui.DrawTexture(206, 119, 547, 423, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		gui.Label(245, 225, 479, 150, "You are out of the tournament.", 36, Color.black, TextAnchor.UpperCenter);
		if (gui.Button(418, 427, 124, 55, IMAGE_TYPE.BTN_OK_NORMAL, IMAGE_TYPE.BTN_OK_ACTIVE))
		{
			TournamentLoseFlag = false;
			resetTournament();
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			Application.LoadLevel("MainMenu");
		}
	}

	/// <summary>
	/// Sends the match result once per match: the match start and end raise m_MatchResultEvent.
	/// </summary>
	void RegisterMatchResultEvent(bool inTournament, bool won)
	{
		// The flag makes the method return early after the first call, so repeated calls in the
		// same match send nothing.
		if (!m_MatchResultEvent)
			return;
		m_MatchResultEvent = false;
		// Team names come from playerTeamIndex and opponentTeamIndex in both modes; the remaining
		// parameters are sent as empty strings.
		RGAnalyticsManager.SendEvent("Match_Result", inTournament ? "tournament" : "quick_match", won ? "win" : "lose", TEAMS[playerTeamIndex], TEAMS[opponentTeamIndex], "", "", "", "", "", "", "", "", "");
	}
	#endregion POWER_UPS_AND_TOURNAMENT

	#endregion variables





}
