using UnityEngine;
using RGD;

public partial class GameManager : MonoBehaviour
{

	#region variables

	/// <summary>
	/// This adds fixed keys with Add, so it must run only once per instance. A second call would
	/// add the same team keys again.
	/// </summary>
	public void setGameData()
	{
		BowlerIndex = 0;
		BatsManIndex = 2;
		selectOpener = true;

		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so this block runs only on a fresh
			// install. It seeds the coins and date once and then sets FirstLaunch to 1 so later
			// launches skip it.
			if(PlayerPrefs.GetInt("FirstLaunch") == 0)
			{
				PlayerPrefs.SetInt("TempCurrentDate",-1);
				PlayerPrefs.SetInt("TotalCoinsEarned",1000);
				PlayerPrefs.SetInt("FirstLaunch", 1);
			}
		}

		//Add a list of team names 
		TEAMS.Add("GUJARAT LIONS");
		// Keys added here must match the dictionary keys below exactly. The same names serve as
		// keys in Team, the group lists and Matches.
		TEAMS.Add("PUNE TEAM");
		TEAMS.Add("DELHI TEAM");
		TEAMS.Add("PANJAB XI TEAM");
		TEAMS.Add("KOLKATA RIDERS");
		TEAMS.Add("MUMBAI TEAM");
		TEAMS.Add("BANGALORE TEAM");
		TEAMS.Add("HYDERABAD TEAM");
		
		//Accociate each team with their corrosponding players
		Team.Add("GUJARAT LIONS","S Raina (c)#R Jadeja#B McCullum#J Faulkner#D Bravo#A Finch#D Steyn#D Karthik#D Kulkarni#P Kumar#P Dogra");
		// Every per-team string in this method holds 11 '#'-separated entries. These are read by
		// position, so the same index refers to the same player across Team, BatsMan_Type,
		// Run_Rate, Bowler_Type, Bowler_Bowling_Type and Bowler_Average.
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
		BatsMan_Type.Add("PUNE TEAM","RH#RH#RH#RH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add("DELHI TEAM","LH#RH#RH#LH#RH#LH#LH#RH#RH#RH#LH");
		BatsMan_Type.Add("PANJAB XI TEAM","LH#LH#RH#RH#RH#RH#RH#RH#LH#RH#LH");
		BatsMan_Type.Add("KOLKATA RIDERS","LH#RH#RH#LH#LH#LH#LH#RH#RH#RH#RH");
		BatsMan_Type.Add("MUMBAI TEAM","RH#RH#RH#LH#RH#RH#RH#RH#LH#RH#RH");
		BatsMan_Type.Add("BANGALORE TEAM","RH#RH#RH#LH#RH#RH#RH#RH#RH#RH#RH");
		BatsMan_Type.Add("HYDERABAD TEAM","LH#RH#RH#RH#RH#RH#LH#LH#RH#RH#RH");

		//Add the batting run_rate to each player in a specific team
		Run_Rate.Add("GUJARAT LIONS","37.40f#47.60f#50.46f#11.67f#41.24f#16.42f#40.07f#18.57f#34.31f#32.50f#48.75f");
		// The entries keep a literal trailing "f". float.Parse rejects "37.40f", so a reader must
		// drop the suffix before parsing.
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

		// GroundIndex goes back to 0 on every call, whatever was saved.
		PlayerPrefs.SetInt("GroundIndex", 0);
		//Available pitch names

		GROUND.Add("BRIT OVAL");
		GROUND.Add("EDGBASTON");
		GROUND.Add("SWALEC");

		// Each entry holds the team's three opponents, all from its own group, followed by three
		// names from GROUND.
		Matches.Add("GUJARAT LIONS","DELHI TEAM#PANJAB XI TEAM#PUNE TEAM#SWALEC#BRIT OVAL#EDGBASTON");
		Matches.Add("PUNE TEAM","PANJAB XI TEAM#DELHI TEAM#GUJARAT LIONS#BRIT OVAL#EDGBASTON#EDGBASTON");
		Matches.Add("DELHI TEAM","GUJARAT LIONS#PUNE TEAM#PANJAB XI TEAM#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("PANJAB XI TEAM","PUNE TEAM#GUJARAT LIONS#DELHI TEAM#BRIT OVAL#BRIT OVAL#SWALEC");
		Matches.Add("KOLKATA RIDERS","MUMBAI TEAM#BANGALORE TEAM#HYDERABAD TEAM#EDGBASTON#EDGBASTON#BRIT OVAL");
		Matches.Add("MUMBAI TEAM","KOLKATA RIDERS#HYDERABAD TEAM#BANGALORE TEAM#EDGBASTON#BRIT OVAL#SWALEC");
		Matches.Add("BANGALORE TEAM","HYDERABAD TEAM#KOLKATA RIDERS#MUMBAI TEAM#SWALEC#EDGBASTON#SWALEC");
		Matches.Add("HYDERABAD TEAM","BANGALORE TEAM#MUMBAI TEAM#KOLKATA RIDERS#SWALEC#BRIT OVAL#BRIT OVAL");

		// This runs after the first-launch block, so DeleteAll also wipes the coins and date
		// seeded above. Setting FirstLaunch back to 0 makes the next launch seed them again. In
		// this run, TotalCoinsEarned below reads 0.
		if (ResetDataBase == true && Application.isEditor == true)
		{
			
			PlayerPrefs.DeleteAll();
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

			// Each achievement name doubles as its own PlayerPrefs key.
			for(int i = 0; i < AchievementIcons.Length; i++)
			{
					PlayerPrefs.SetInt(AchievementIcons[i], 0);
			}
			
			// Each store product name doubles as its own PlayerPrefs key, so clearing it resets
			// that purchase count to 0.
			for(int i = 0; i < StoreProducts.Length; i++)
			{
				PlayerPrefs.SetInt(StoreProducts[i], 0);
			}

			//Reset the PointTable
			ResetGroupsPointTable();
			// The reset table is saved before getGroupTableData below reads the table data back.
			saveGroupTable();
			PlayerPrefs.SetInt("showBowlingTutorial", 0);
			PlayerPrefs.SetInt("showBattingtutorial", 0);
		}

		getGroupTableData();
		
		TournamentplayerTeamIndex = PlayerPrefs.GetInt("TournamentplayerTeamIndex");

		playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");

		// The stored flag is inverted: 0 means Group A. Because a missing key reads as 0, a player
		// with no saved value is placed in Group A.
		isPlayerInGroupA = (PlayerPrefs.GetInt("isPlayerInGroupA")==0)?true:false;

		playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");

		TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned");

		if(Screen.width > 1024)
		{
			// Only the size scales against the 960x640 reference, and the offset stays fixed. At
			// 1280x720 the zone is 760 wide (570*1280/960) and 461.25 high (410*720/640).
			touchZone = new Rect(700,244,570*Screen.width/960f,410 *Screen.height/640f);

		}
		else
		{
			// Screens 1024 wide or narrower use the reference-size zone without scaling.
			touchZone = new Rect(306,122,570,410);

		}

	}

	#region PUBLIC_METHODS
	/// <summary>
	/// Each GAME_STATE is bound to the method that draws that screen. A state switched to with
	/// SetCurrent_State_TO needs a registration here to draw anything.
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

void Loading()
	{
		// Coordinates use the 960x640 reference layout, the same one the touchZone scaling divides
		// by.
		gui.DrawTexture(0,0,960,640,IMAGE_TYPE.NEW_TEX_COMMON_BG);	
		gui.DrawTexture(0,480,960,57,IMAGE_TYPE.TEX_LOADING_SCREEN);
	}
	
	
	void SoundOnOff()
	{
		
		if(gui.Button(450, 70 , 50 , 30 , IMAGE_TYPE.BTN_PLAY_NORMAL , IMAGE_TYPE.BTN_PLAY_ACTIVE , transform) )
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);

		}
		
		// Both buttons lead to SPLASH_SCREEN.
		if(gui.Button(570, 70 , 50 , 30 , "On"))
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.SPLASH_SCREEN);
		}
		
	}
	
	#endregion PUBLIC_METHODS

	#region PRIVATE_METHODS
	void LoadLevel(string LevelName)
	{
		// The flag is set before the load call, so it is already true while the level change is
		// pending.
		isLoading = true;
		Application.LoadLevel(LevelName);
	}

	void OnApplicationFocus(bool pauseStatus)
	{
	 	// The state changes only when the argument is true, during INGAME, and once SharedInstance
	 	// exists. Focus events that arrive before the instance is set are ignored.
	 	if(pauseStatus && SharedInstance != null  && GameStates.currentState == GAME_STATE.INGAME)
    	{
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
		}	
    }
	#endregion PRIVATE_METHODS

	#endregion variables


}
