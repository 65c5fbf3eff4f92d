/*
 * Draws the pre-match menu screens with Unity's immediate-mode GUI and moves the game between them
 * through GameStates. Quick match runs SelectTeam, which picks two different teams, a ground, an
 * overs count and a difficulty and writes them to PlayerPrefs. It then runs Playmode, which
 * records the batting mode and loads the InGame scene, where InGame either pauses or drives
 * InGamecontroller. Tournament play goes through SelectTeamTour or Tournament_PopUp to
 * GroupsPointTable, which copies the tournament team indices into playerTeamIndex and
 * opponentTeamIndex before the match. The screens share these index fields and the isbackkey and
 * gui.isBackKeyPressed flags, which the back handlers here clear after changing state.
 */
using UnityEngine;


public partial class GameManager : MonoBehaviour
{

	/// <summary>
	/// Quick-match setup screen. Each pair of team arrows moves an index through 0 to 7 and keeps
	/// playerTeamIndex and opponentTeamIndex different. The other controls set GroundIndex,
	/// OverIndex and DifficultyIndex, and nothing is saved until Continue is pressed.
	/// </summary>
	void SelectTeam ()
	{
		
		// Half alpha dims the shared background. Alpha goes back to 1 right after, so the panels
		// and buttons drawn later are opaque.
		Color tempColor = GUI.color;
		tempColor.a=0.5f;
		GUI.color = tempColor;

		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

		tempColor.a=1.0f;
		GUI.color = tempColor;

		gui.DrawTexture (0, 10, 388, 56, IMAGE_TYPE.TEX_QUICK_MATCH_TEXT);
		gui.DrawTexture (41, 109, 572, 402, IMAGE_TYPE.TEX_SELECT_TEAM_BG);
		gui.DrawTexture (620, 109, 302, 402, IMAGE_TYPE.TEX_SELECT_TEAM_OTHERSELCTION_BG);
		
		// The index is added to the first team image, so the eight team textures must follow
		// TEX_TEAMSELECT_12 in order in IMAGE_TYPE.
		gui.DrawTexture (215, 165, 223, 148, IMAGE_TYPE.TEX_TEAMSELECT_12 + playerTeamIndex);
		if (gui.Button(132, 207, 48, 52, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			// Steps down, takes a second step to skip the opponent's slot, and wraps below 0.
			// Example: with player 1 and opponent 0 the index goes to 0, then -1, so the wrap
			// picks 7.
			playerTeamIndex--;
			// check playerTeamIndex and opponentTeamIndex 
			if(playerTeamIndex == opponentTeamIndex)
			{
				playerTeamIndex--;
			}
			if(playerTeamIndex < 0)
			{
				// Wraps to the highest index the opponent does not hold: with the opponent on 7,
				// the loop skips 7 and picks 6.
				for(int i=7; i>=0; i--)
				{
					if(i == opponentTeamIndex)
					{
						continue;
					}
					else
					{
						playerTeamIndex = i;
						break;
					}
				}
			}
		}
		if (gui.Button (473, 207, 48, 52, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			// Mirror of the left arrow. With player 6 and opponent 7 the index goes to 7, then 8,
			// and the wrap below picks 0, the lowest free slot.
			playerTeamIndex++;
			// check playerTeamIndex and opponentTeamIndex
			if(playerTeamIndex == opponentTeamIndex)
			{
				playerTeamIndex++;
			}
			
			if(playerTeamIndex > 7)
			{
				for(int i =0; i<=7; i++)
				{
					if(i == opponentTeamIndex)
					{
						continue;
					}
					else
					{
						playerTeamIndex = i;
						break;
					}
				}
			}
		}

		
		gui.DrawTexture (215, 360, 223, 148, IMAGE_TYPE.TEX_TEAMSELECT_12 + opponentTeamIndex);
		if (gui.Button(132, 410, 48, 52, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			// Same stepping for the opponent, skipping playerTeamIndex instead.
			opponentTeamIndex--;
			
			// check playerTeamIndex and opponentTeamIndex 
			if(opponentTeamIndex == playerTeamIndex)
			{
				opponentTeamIndex--;
			}
			if(opponentTeamIndex < 0)
			{
				for(int i=7; i>=0; i--)
				{
					if(i == playerTeamIndex)
					{
						continue;
					}
					else
					{
						opponentTeamIndex = i;
						break;
					}
				}
			}
		}
		if (gui.Button (473, 410, 48, 52, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			opponentTeamIndex++;
			// check playerTeamIndex and opponentTeamIndex 
			if(playerTeamIndex == opponentTeamIndex)
			{
				opponentTeamIndex++;
			}
			
			if(opponentTeamIndex > 7)
			{
				for(int i =0; i<=7; i++)
				{
					if(i == playerTeamIndex)
					{
						continue;
					}
					else
					{
						opponentTeamIndex = i;
						break;
					}
				}
			}
		}
		
		gui.BeginGroup(661, 165, 221, 69);
		// The name image holds the ground names stacked in 69-pixel rows. Shifting it up by 69 per
		// index inside the 221x69 group clips it to one name; for example, GroundIndex 2 draws the
		// image from y -138.
		gui.DrawTexture(0, -69 * GroundIndex, 221, 209, IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup ();

		if (gui.Button(625, 182, 25, 38, IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_LEFT_ARROW_NORMAL, IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_LEFT_ARROW_ACTIVE))
		{
			// Three grounds, 0 to 2, wrapping at both ends.
			GroundIndex--;
			if(GroundIndex < 0)
			{
				GroundIndex = 2;
			}
		}
		if (gui.Button(891, 182, 25, 38, IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_RIGHT_ARROW_NORMAL, IMAGE_TYPE.BTN_OTHERSELCTION_GROUND_RIGHT_ARROW_ACTIVE))
		{
			GroundIndex++;
			if(GroundIndex > 2)
			{
				GroundIndex = 0;
			}
		}

		
		// These buttons have no image or style, so they only catch clicks. The switch below draws
		// the visible images over the same rectangles, with the selected one in its active look.
		if (gui.Button(628, 308, 66, 67, "", GUIStyle.none))
		{
			OverIndex=0;
		}
		if (gui.Button(701, 308, 66, 67, "", GUIStyle.none))
		{
			OverIndex=1;
		}
		if (gui.Button(774, 308, 66, 67, "", GUIStyle.none))
		{
			OverIndex=2;
		}
		if (gui.Button(847, 308, 66, 67, "", GUIStyle.none))
		{
			OverIndex=3;
		}

		switch (OverIndex)
		{
		case 0:
			gui.DrawTexture(628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_ACTIVE);
			gui.DrawTexture(701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture(774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture(847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		case 1:
			gui.DrawTexture(628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture(701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_ACTIVE);
			gui.DrawTexture(774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture(847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		case 2:
			gui.DrawTexture(628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture(701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture(774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_ACTIVE);
			gui.DrawTexture(847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		case 3:
			gui.DrawTexture(628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture(701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture(774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture(847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_ACTIVE);
			break;
		}

		
		// Difficulty uses the same pattern of invisible buttons plus a switch, with three choices.
		if (gui.Button(627, 437, 93, 57, "", GUIStyle.none))
		{
			DifficultyIndex=0;
		}
		if (gui.Button(724, 437, 93, 57, "", GUIStyle.none))
		{
			DifficultyIndex=1;
		}
		if (gui.Button(822, 437, 93, 57, "", GUIStyle.none))
		{
			DifficultyIndex=2;
		}

		switch (DifficultyIndex)
		{
		case 0:
			gui.DrawTexture(627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_ACTIVE);
			gui.DrawTexture(724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
			gui.DrawTexture(822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
		case 1:
			gui.DrawTexture(627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
			gui.DrawTexture(724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_ACTIVE);
			gui.DrawTexture(822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
		case 2:
			gui.DrawTexture(627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
			gui.DrawTexture(724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
			gui.DrawTexture(822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_ACTIVE);
			break;
		}
		
		// Either the on-screen button or the device back key leaves this screen. Both flags are
		// cleared so the same press is not handled again by the next screen.
		if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
		{
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);

			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
		if (gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			// Continue is the only place these choices are persisted. GetTeamInfo resolves the
			// team data from the two chosen indices.
			PlayerPrefs.SetInt("playerTeamIndex", playerTeamIndex);
			PlayerPrefs.SetInt("opponentTeamIndex", opponentTeamIndex);

			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);

			PlayerPrefs.SetInt("GroundIndex", GroundIndex);
			// save total overs to play
			PlayerPrefs.SetInt("TotalOversToPlay", overs[OverIndex]);
			// OverIndex selects both the overs count saved above and OverLimit from OversLimit.
			// Both arrays therefore need an entry for each of the four over buttons.
			OverLimit = OversLimit [OverIndex];
			// save difficulty index
			PlayerPrefs.SetInt("DifficultyIndex", DifficultyIndex);
			GameStates.SetCurrent_State_TO(GAME_STATE.PLAY_MODE);
		}

	}



	private void OtherSelection ()
	{

	}



	/// <summary>
	/// Match-mode screen. Each of the three mode buttons sends a Match_Start analytics event built
	/// from the indices chosen in SelectTeam, writes the mode flags to PlayerPrefs, switches to
	/// INGAME and loads the InGame scene.
	/// </summary>
	void Playmode(){
		
		Color tempColor = GUI.color;
		tempColor.a=0.5f;
		GUI.color = tempColor;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

		tempColor.a=1.0f;
		GUI.color = tempColor;

		gui.DrawTexture (189, 110, 584, 423, IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		gui.DrawTexture(0, 10, 328,56, IMAGE_TYPE.TEX_PLAY_MODE_TEXT);
		gui.DrawTexture(308, 122, 344, 19, IMAGE_TYPE.TEX_PLAYMODE_SELECT_TEXT);
		

		if (gui.Button(306, 206, 348, 76, IMAGE_TYPE.BTN_BATTING_ONLY_NORMAL, IMAGE_TYPE.BTN_BATTING_ONLY_ACTIVE))
		{
			// The logged names are looked up with the indices from the team screen, so those
			// indices must be in range for TEAMS, Ground_indian, overs and Difficulty. The last
			// five arguments are empty strings.
			RGAnalyticsManager.SendEvent ("Match_Start","Quick_Match", 
			                              "Batting_only", 
			                              PlayerPrefs.GetInt ("TotalQuickMatch").ToString(), 
			                              TEAMS[playerTeamIndex].ToString(), 
			                              TEAMS[opponentTeamIndex].ToString(), 
			                              Ground_indian[GroundIndex].ToString(), 
			                              overs[OverIndex].ToString(),Difficulty[DifficultyIndex],"","","","","");

			// The three mode flags are written together so that only one of them reads 1. This
			// branch also sets isPlayerBatting to 1.
			PlayerPrefs.SetInt("isBattingOnly", 1);
			PlayerPrefs.SetInt("isBowlingOnly", 0);
			PlayerPrefs.SetInt("isBattingBowling", 0);
			PlayerPrefs.SetInt("isPlayerBatting", 1);

			// Only the batting-only branch sets m_MatchResultEvent.
			m_MatchResultEvent = true;
			
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel ("InGame");
		}
		if (gui.Button (306, 300, 348, 76, IMAGE_TYPE.BTN_BOWLING_ONLY_NORMAL, IMAGE_TYPE.BTN_BOWLING_ONLY_ACTIVE))
		{
			
			RGAnalyticsManager.SendEvent ("Match_Start","Quick_Match", 
			                              "Bowling_only", 
			                              PlayerPrefs.GetInt ("TotalQuickMatch").ToString(), 
			                              TEAMS[playerTeamIndex].ToString(), 
			                              TEAMS[opponentTeamIndex].ToString(), 
			                              Ground_indian[GroundIndex].ToString(), 
			                              overs[OverIndex].ToString(),Difficulty[DifficultyIndex],"","","","","");

			PlayerPrefs.SetInt("isPlayerBatting", 0);
			PlayerPrefs.SetInt("isBattingOnly", 0);
			PlayerPrefs.SetInt("isBowlingOnly", 1);
			PlayerPrefs.SetInt("isBattingBowling", 0);
			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel ("InGame");
		}
		if (gui.Button (306, 394, 348, 76, IMAGE_TYPE.BTN_BAT_BOWL_NORMAL, IMAGE_TYPE.BTN_BAT_BOWL_ACTIVE))
		{
			
		RGAnalyticsManager.SendEvent ("Match_Start","Quick_Match", 
		                              "Bat_n_Bowl", 
		                              PlayerPrefs.GetInt ("TotalQuickMatch").ToString(), 
		                              TEAMS[playerTeamIndex].ToString(), 
		                              TEAMS[opponentTeamIndex].ToString(), 
		                              Ground_indian[GroundIndex].ToString(), 
		                              overs[OverIndex].ToString(),Difficulty[DifficultyIndex],"","","","","");

			PlayerPrefs.SetInt("isBattingOnly", 0);
			PlayerPrefs.SetInt("isBowlingOnly", 0);
			PlayerPrefs.SetInt("isBattingBowling", 1);

			GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			LoadLevel ("InGame");
		}
		if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
		{
			// Back returns to whichever state GameStates recorded as previous, not to a fixed
			// menu.
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}



	/// <summary>
	/// While the HUD is visible, the pause button or back key stops time and opens the pause menu.
	/// It also shows an interstitial from the ad network that m_CurrentAdtype names, and the early
	/// return skips UpdateState for that pass.
	/// </summary>
	void InGame (){

		if (InGamecontroller.SharedInstance != null && InGamecontroller.SharedInstance.isDisplayHud) {
			if (gui.Button(893, 10, 61, 60, IMAGE_TYPE.BTN_PAUSE_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACTIVE) || gui.isBackKeyPressed)
			{
				Time.timeScale=0;
				GameStates.SetCurrent_State_TO(GAME_STATE.PAUSE_MENU);
				gui.isBackKeyPressed = false;
				isbackkey = false;

				if(m_CurrentAdtype == GameManager.AdType.ADMOB)
				{
					AdmobManager.ShowInterstitialForAds( AdmobManager.EventPosition.PAUSE);
				} 
				else if(m_CurrentAdtype == GameManager.AdType.VMAX)
				{
					VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL);
				}
				return;
			}
		}



		if (InGamecontroller.SharedInstance != null){
			// Time is set back to 1 only when it is exactly 0, the value the pause branch leaves.
			// Resuming from the pause menu therefore restarts the clock before the controller
			// updates.
			if(Time.timeScale==0)
				Time.timeScale=1;
			InGamecontroller.SharedInstance.UpdateState();
		}
	}




	/***************************************** POP up for Tournament : beginn **********************************/

	void Tournament_PopUp() {

		Color tempColor = GUI.color;
		tempColor.a=0.5f;
		GUI.color = tempColor;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		
		tempColor.a=1.0f;
		GUI.color = tempColor;

		gui.DrawTexture (206, 119, 547, 423, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		// add Info
		gui.Label (245, 225, 479, 250, "Do you want to continue with same team?", 36, Color.black, TextAnchor.UpperCenter);
		
		// The Yes and No buttons are skipped while isbackkey is set, so the back-key popup drawn
		// at the end takes the input instead.
		if (!isbackkey && gui.Button(323, 391, 124, 55, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE))
		{
			isPlayingTournament = true;
			// ShowTournamentTeamSelectScreen records the answer: 1 keeps the team and 0 means
			// picking again. GroupsPointTable reads it to decide where its back action goes.
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
			Tournament_PopUp_Flag = false;


			setTournamentParameters();

			// A round index below 3 shows the group table; 3 or more goes straight to the teams
			// match screen.
			if(SharedInstance.playerTournamentRoundIndex<3)
			{
			GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}

			else{
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
				
			}

			
		}
		
		if (!isbackkey && gui.Button(514, 391, 124, 55, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE))
		{
			isPlayingTournament = true;
			PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 0);
			Tournament_PopUp_Flag = false;
			GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
		}

		if (isbackkey) {
			BackKey_PopUp ();		//Display Pop Up on back key pressed
		}
	}



	private void SelectTeamTour() {
		
		Color tempColor = GUI.color;
		tempColor.a=0.5f;
		GUI.color = tempColor;
		
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		
		tempColor.a=1.0f;
		GUI.color = tempColor;

		gui.DrawTexture (185, 104, 590, 433, IMAGE_TYPE.TEX_TOURNAMENT_SELECT_TEAM_BG);
		gui.DrawTexture(0, 10, 288,56, IMAGE_TYPE.TEX_TOURNAMENT_MYTEAM);
		gui.DrawTexture(348, 112, 263, 19, IMAGE_TYPE.TEX_SELECT_YOUR_TEAM);
		// Same enum arithmetic as the quick-match screen, starting from TEX_TOURNAMENT_TEAM_0.
		gui.DrawTexture(284, 168, 388, 292, IMAGE_TYPE.TEX_TOURNAMENT_TEAM_0 + TournamentplayerTeamIndex);
		if (gui.Button(236, 295, 48, 52, IMAGE_TYPE.BTN_BLACK_LEFTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_LEFTARROW_ACTIVE))
		{
			// The tournament team wraps over 0 to 7. No opponent index is checked here.
			if(TournamentplayerTeamIndex==0)
			{
				TournamentplayerTeamIndex = 7;
				
			}
			else{
				TournamentplayerTeamIndex--;
				
			}
			
		}
		if (gui.Button(676, 295, 48, 52, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_NORMAL, IMAGE_TYPE.BTN_BLACK_RIGHTARROW_ACTIVE))
		{
			if(TournamentplayerTeamIndex==7)
			{
				TournamentplayerTeamIndex = 0;
				
			}
			else{
				TournamentplayerTeamIndex++;
				
			}
		}
		
		if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			isPlayingTournament = false;

			resetTournament();
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		if (gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			// The tournament is reset first, so setTournamentParameters runs on fresh state. When
			// JUMP_TO_SEMIFINAL is unlocked in the store, setJumpToSemiFinal_From_Menu runs before
			// it and the group stage is bypassed.
			resetTournament();
			isPlayingTournament = true;
			if(Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
			{
				setJumpToSemiFinal_From_Menu();
				setTournamentParameters();
				GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
			}
			else
			{

				setTournamentParameters();
				GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
			}
		}
	}



	private void ResetGroupsPointTable() {		//Set Points for each Team in each group to Zero
		
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				GroupTable[i,j]=0;
			}
		}
		
	}
	
	/// <summary>
	/// Stores the 4x4 table as sixteen int keys. Each key name is plain concatenation, so row 2,
	/// column 3 is saved as GroupTable23.
	/// </summary>
	private void saveGroupTable() {
		
		
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				
				PlayerPrefs.SetInt("GroupTable" + i + j,GroupTable[i,j]);
			}
		}
	}
	
	/// <summary>
	/// Reverse of saveGroupTable. PlayerPrefs.GetInt returns 0 for a key that was never saved, so a
	/// table that was never stored reads as all zeros.
	/// </summary>
	private void getGroupTableData() {
		
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 4; j++) {
				
				GroupTable[i,j]=PlayerPrefs.GetInt("GroupTable" + i + j);
			}
		}
	}
	
	void GroupsPointTable() {

		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture (55, 120, 844, 386, IMAGE_TYPE.TEX_TOURNAMENT_GROUP);
		gui.DrawTexture (0, 10, 509, 57, IMAGE_TYPE.TEX_GROUPSTANDING_TEXT);


		if (isPlayerInGroupA) 
		{	//Check If Player's team is in Group A
			gui.DrawTexture (386, 128, 137, 22, IMAGE_TYPE.TEX_GROUP_A_TEXT);
			// The highlight bar starts at y 205 and moves down y1 pixels for each step of
			// playerTeamGroupIndex.
			gui.DrawTexture (67, (205+(y1 * playerTeamGroupIndex)), 347, 67, IMAGE_TYPE.TEX_GROUPSTANDING_SELECTION);
			for (int j = 0; j <4; j++) 
			{	//DisplayTeam Names in Group A
				gui.BeginGroup(95, (Country_Name_Diff-94+(y1* j)), 214, 24);
				// The name image is eight 24-pixel rows, 192 pixels in all. The -j*24 offset
				// inside a 24-pixel group shows row j, so group A uses rows 0 to 3.
				gui.DrawTexture (0, -j * 24, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN_POINTTABLE);
				gui.EndGroup();
			}
		}
		else 
		{	//Player's team is in Group B
			gui.DrawTexture (386, 128, 137, 22, IMAGE_TYPE.TEX_GROUP_B_TEXT);
			gui.DrawTexture (67, (205+(y1 * playerTeamGroupIndex)), 347, 67, IMAGE_TYPE.TEX_GROUPSTANDING_SELECTION);
			// Group B shows rows 4 to 7; for example, j 5 shifts the image by -120.
			for (int j = 4; j < 8; j++) 
			{	//DisplayTeam Names in Group B
				gui.BeginGroup(95, (CountryNameDiff-94+(y1*j)), 214, 24);
				gui.DrawTexture (0, -j * 24, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN_POINTTABLE);
				gui.EndGroup();
			}
		}
		// Cell [i,j] of GroupTable is printed at x 466+117j, y 210+73i, so [1,2] lands at (700,
		// 283).
		for (int i = 0; i <4 ; i++) {
			for (int j = 0; j < 4; j++) {
				gui.Label(466+(j*117),210+(i*73),118,50,""+GroupTable[i,j],36,myDefaultColor);
			}
		}
		// Astrix gives a per-team x offset for the star. The star sits on the highlighted row, 18
		// pixels below the top of the bar.
		gui.DrawTexture (58+ Astrix [TournamentplayerTeamIndex], 223+(y1 * playerTeamGroupIndex), 13, 10, IMAGE_TYPE.TEX_TOURNAMENT_GROUP_STAR);
		
		// The popup is drawn after the table so it appears on top.
		if(Tournament_PopUp_Flag) {
			Tournament_PopUp();		//Display Pop Up
		}
		// && binds tighter than ||, so this reads (!Tournament_PopUp_Flag && button) || back key.
		// The back button is hidden while the popup shows, but the back key still enters this
		// branch. A stored 0 returns to team selection; any other value goes to the main menu and
		// loads the MainMenu scene.
		if (!Tournament_PopUp_Flag && gui.Button (5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed) {
			gui.isBackKeyPressed = false;
			isbackkey = false;
			isPlayingTournament = false;

			if(PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen")==0)
			{
				GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
			}
			else{
				GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
				Application.LoadLevel("MainMenu");
			}
			
			
		}
		if (!Tournament_PopUp_Flag && gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE))
		{
			// A tournament match is always bat-and-bowl. The tournament indices are copied into
			// playerTeamIndex and opponentTeamIndex, so GetTeamInfo resolves the tournament pair.
			isPlayingTournament = true;

			PlayerPrefs.SetInt("isBattingOnly", 0);
			PlayerPrefs.SetInt("isBowlingOnly", 0);
			PlayerPrefs.SetInt("isBattingBowling", 1);

			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;

			PlayerTeam = GetTeamInfo(playerTeamIndex);
			OpponentTeam = GetTeamInfo(opponentTeamIndex);

			GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
		}
	}

}
