/*
 * Draws several immediate-mode menu screens of the game manager each frame: a scrollable
 * achievement list with batting and bowling pages, the about and help screens, and two scoreboards
 * where the batting side's striker (and, at innings start, non-striker) are chosen. The methods
 * share fields such as scrollPosition, selectBatsman, BatsManIndex, RunnerIndex, the
 * selected-plate y values and isbackkey, so a flag set in one frame steers later frames.
 * selectBatsman acts as a one-shot trigger: a screen picks a default batsman once and clears it,
 * and its Continue button sets it again before changing game state. A pending back-key press is
 * consumed either by a state change or by BackKey_PopUp, which clears both back-key flags.
 */
using UnityEngine;
using System.Collections;
using com.obvezo;
using System;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Renders the achievement list inside a GUI window callback; Achievement_Batting_Tab true
	/// shows array entries 0..12, false shows 13..25, each row 82 units tall in the same scroll
	/// view.
	/// </summary>
	void DoWindow(int windowID) {
		if(Achievement_Batting_Tab) {
			Rect WindowPos = new Rect(26,20,649,383);
			// Scroll content height grows with numRows; for example numRows 13 gives 290 + 13*60 =
			// 1070.
			Rect viewRect = new Rect(0, 0, 80, 290 + numRows * 60);
			scrollPosition = GUI.BeginScrollView(WindowPos, scrollPosition, viewRect,false,false);
			
			for (int i = 0; i < 13; ++i) {
				Rect rowRect = new Rect(0.0f, i * 82, 514, 53);
				// Culling test: row i spans i*82 to i*82+53 and is drawn only if it overlaps the
				// band scrollPosition.y to scrollPosition.y + 383. At scroll 0, row 4 (328..381)
				// is drawn but row 5 (410..463) is not.
				if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + WindowPos.height) {
					
				gui.DrawTexture(-10, 0 + i * 82, 678, 83, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
						
					// Only the text before the first '#' is shown, and a name with no '#' is shown
					// whole; the full unsplit string is still the PlayerPrefs key used below.
					gui.Label(73, 0 + i * 82, 534, 53," " + AchievementIcons[i].Split(new char[] { '#' })[0], 32, myCountryTextColor);
					gui.Label(75,40+ i*82,514,53, " "+AchievementIconsDetail[i], 23, myDefaultColor);
					
					// The group clips to one 53x55 cell, and shifting the 1378-wide strip left by
					// i*53 brings the i-th of its 26 cells into view, e.g. i = 3 draws the strip
					// from x = -159.
					gui.BeginGroup(0, 15 + i * 82, 53, 55, string.Empty);
					gui.DrawTexture(-i * 53, 0,1378, 55, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup();
					
					// PlayerPrefs.GetInt returns 0 for a key that was never stored, so an
					// achievement never saved shows as locked.
					if (PlayerPrefs.GetInt(AchievementIcons[i]) == 0)
					{
						gui.DrawTexture(545, 20 + i * 82, 33, 43, IMAGE_TYPE.TEX_LOCK);
					}
					else
					{
						gui.DrawTexture(30, 0 + i * 82, 678,81, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK_STRIP);
						
						gui.DrawTexture(560, 10+ i * 82, 50, 48, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK);
					}
				}
			}
			GUI.EndScrollView();
		}
		
		
		if(Achievement_Batting_Tab == false)
		{
		
			Rect WindowPos = new Rect(26,20,649,383);
			Rect viewRect = new Rect(0, 0, 80, 290 + numRows * 60);
			scrollPosition = GUI.BeginScrollView(WindowPos, scrollPosition, viewRect,false,false);
	
			// Bowling achievements are indices 13 to 25. The arrays therefore need at least 26
			// entries.
			// k is the on-screen row (0..12), while i is the array index (13..25). Positions use
			// k, so the first bowling entry sits at the top of the view.
			int k=0;
			for (int i = 13; i < 26; ++i) {
				Rect rowRect = new Rect(0.0f, k * 82, 514, 53);
				if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + WindowPos.height) {
					
				gui.DrawTexture(-10, 0 + k * 82, 678, 83, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
						
					gui.Label(73, 0 + k * 82, 534, 53," " + AchievementIcons[i].Split(new char[] { '#' })[0], 32, myCountryTextColor);
					gui.Label(75,40+ k*82,514,53, " "+AchievementIconsDetail[i], 23, myDefaultColor);
					
					gui.BeginGroup(0, 15 + k * 82, 53, 55, string.Empty);
					// The strip offset uses the array index i rather than the row k, so bowling
					// rows show cells 13..25; i = 13 shifts the strip by -689.
					gui.DrawTexture(-i * 53, 0,1378, 55, IMAGE_TYPE.TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup();
					
					if (PlayerPrefs.GetInt(AchievementIcons[i]) == 0)
					{
						gui.DrawTexture(545, 20 + k * 82, 33, 43, IMAGE_TYPE.TEX_LOCK);
					}
					else
					{
						gui.DrawTexture(30, 0 + k * 82, 678,81, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK_STRIP);
						
						gui.DrawTexture(560, 10+ k * 82, 50, 48, IMAGE_TYPE.TEX_ACHIEVEMENT_UNLOCK);
					}
				}
				k++;
			}
			GUI.EndScrollView();
		}
	}
	
	
		
	
	
	/// <summary>
	/// Turns a touch point into a list row index: touch y counts up from the screen bottom, so it
	/// is flipped, the scroll offset is added, both margins are removed, and the result is divided
	/// by the row height. Example: height 640, touch y 400, scroll 100, margins 20 and 10, row
	/// height 60 gives (240 + 100 - 30) / 60 = 5.
	/// </summary>
	int TouchToRowIndex( Vector2 touchPos) {
		float listY = Screen.height-touchPos.y;
		listY = listY + scrollPosition.y;
		listY = listY - windowMargin.y;
		listY -= listMargin.y;
		// The cast truncates toward zero, and only the upper end is clamped, so a point above the
		// first row can give 0 or a negative index.
		int index = (int)(listY / rowSize.y);
		// Caps the result at numRows.
		index = Mathf.Min(index, numRows);
		return index;
	}

	#region Menus
	
	/// <summary>
	/// About screen: the shared background is drawn at half alpha, then alpha is restored to full
	/// for the frame and text. The back button or back key returns to the main menu.
	/// </summary>
	void AboutUs() {
		Color initColor = GUI.color;
		// GUI.color tints everything drawn after it, which is why alpha is set back to 1 before
		// the frame is drawn.
		initColor.a = 0.5f;
		GUI.color = initColor;
		
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		
		initColor.a = 1.0f;
		GUI.color = initColor;
		gui.DrawTexture(175, 80,605,469, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		
		gui.DrawTexture(0, 10, 318, 56,IMAGE_TYPE.TEX_ABOUTUS_TEXT);
		gui.Label(136,135,675,45, "Coastal Tigers - Official T20 Cricket Game", 26, myDefaultColor, TextAnchor.MiddleCenter);
		gui.Label(400, 180, 150, 25, "Version: 2.0.37", 20, myDefaultColor, TextAnchor.MiddleCenter);
		gui.Label(235, 215, 488, 245, "The game and all its assets are the property of \nNorthwind Devices Ltd. For Northwind devices and \nBluepeak Mobile Games Pvt. Ltd. for development \n& distribution purposes. No part of the game \nmay be copied, reproduced or distributed \nwithout the prior written permission.", 22, myDefaultColor, TextAnchor.MiddleCenter);
		
		if(gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null, string.Empty)	||	gui.isBackKeyPressed)
		{
			// Both back-key flags are cleared before the state change so the same press is not
			// handled again on the next screen.
			gui.isBackKeyPressed = false;
			isbackkey = false;
			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		}
	}
	
	/// <summary>
	/// Help screen with two tabs chosen by Help_batting_Tab; the detail image follows the flag, and
	/// back returns to GameStates.previousState rather than a fixed menu.
	/// </summary>
	void help() {
		Color initColor = GUI.color;
		initColor.a = 0.5f;
		GUI.color = initColor;
		
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		initColor.a = 1.0f;
		GUI.color = initColor;
		gui.DrawTexture(175, 80,605,469, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
		
		gui.DrawTexture(0, 10, 169, 56,IMAGE_TYPE.TEX_HELP_TEXT);
		
		gui.DrawTexture(212,86,152,38,IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE);
		gui.DrawTexture(391,86,152,38,IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL);
	
		if(Help_batting_Tab == true) {
			
			// An empty, style-less button makes the tab image clickable; only the tab that is not
			// showing gets a button, so a tap always switches pages.
			if(gui.Button(391, 81,152, 43, string.Empty, GUIStyle.none))
			{
				Help_batting_Tab=false;
				
			}
			gui.DrawTexture(217, 140, 514, 375, IMAGE_TYPE.TEX_HELP_BATTING_DETAILS);
		}
		else {
				
			if(gui.Button(212, 81,152, 43, string.Empty, GUIStyle.none))
			{
				Help_batting_Tab=true;
				
			}
			// These draw over the tab images drawn at the top of the method so the bowling tab
			// looks selected on this page.
			gui.DrawTexture(212,86,152,38,IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL);
			gui.DrawTexture(391,86,152,38,IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE);
			
			gui.DrawTexture(217, 140, 514, 375, IMAGE_TYPE.TEX_HELP_BOWLING_DETAILS);
		}
		
		if(gui.isBackKeyPressed||gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE, false, null, string.Empty))
		{
			GameStates.SetCurrent_State_TO (GameStates.previousState);
			gui.isBackKeyPressed = false;
			isbackkey = false;
		}
	}
	
	void GameCenter() {
	}
	
	/// <summary>
	/// Between-batsmen scoreboard. PlayerPrefs "isPlayerBatting" 0 means the opponent bats and the
	/// next batsman is picked at random, otherwise the player's team bats and the player can tap an
	/// available row before pressing Continue.
	/// </summary>
	void BatsmanSelectScreen() {
		
		// The GUI back-key flag is cleared at the start of each frame, so on this screen only
		// isbackkey leads to the popup at the end.
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		
		gui.DrawTexture(0, 17, 324, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
		
		gui.DrawTexture(65, 90, 825, 468, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(0, 90, 960, 42, IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
		gui.DrawTexture(70, 475, 817, 72, IMAGE_TYPE.TEX_SCOREBOARD_BOTTOM_BG);
		
		if(PlayerPrefs.GetInt("isPlayerBatting")==0) {
			if (Screen.width == 2048)
			{
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_DELHI_BG + opponentTeamIndex);
			}
			else
			{
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_DELHI_BG + opponentTeamIndex);
			}
			gui.BeginGroup(97, 37, 214, 24, string.Empty);
			gui.DrawTexture(0, -24 * opponentTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			
			gui.DrawTexture(327, 17, 195, 57, IMAGE_TYPE.TEX_BATTING_TEXT);
			
			gui.DrawTexture(70, BatsMan_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			if(selectBatsman) {
				// A fresh list of available players is built, used for one pick, then cleared and
				// set to null so the next pick starts empty.
				if(Player_Available == null)
					Player_Available = new System.Collections.ArrayList();
				
				for(int i=0; i<OpponentTeam.Count;i++)
				{
					if(OpponentTeam[i].isAvailable == true)
						Player_Available.Add(OpponentTeam[i]);
				}
				// Integer Random.Range excludes its upper bound, giving a position from 0 to
				// Count-1 in the available list; that entry's PlayerId then replaces the position.
				BatsManIndex = UnityEngine.Random.Range(0,Player_Available.Count);
				BatsManIndex =((Player_Details)Player_Available[BatsManIndex]).PlayerId;
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				// Example: PlayerId 3 puts the highlight plate at y + 89.
				BatsMan_Selected_plate_y = y + BatsManIndex*29+2;
				
				// The next screen is scheduled with a delay argument of 4: the fielding screen
				// when OverChange is set, the VS screen otherwise.
				setGameStateAfter(OverChange?GAME_STATE.FEILDING_SCREEN:GAME_STATE.VS_SCREEN,4);
				selectBatsman = false;
				Player_Available.Clear();
				Player_Available = null;
			}
			
			gui.DrawTexture(327, 17, 195, 57, IMAGE_TYPE.TEX_BATTING_TEXT);
			for (int i = 0; i < OpponentTeam.Count; ++i)
			{
				// Rows step down 30 units; row i's background starts at y - 10 + i*30.
				gui.DrawTexture(68, y + 22 - 32 + i*30, 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				gui.Label(99, y - 12 + i * 30, 296, 43, OpponentTeam[i].Name + " (" + OpponentTeam[i].BatsmanTypeLabel + ")", 18, myDefaultColor);
				
				// A dismissed player is greyed with its out status; an unavailable player who is
				// not out is greyed the same way.
				if(OpponentTeam[i].isOut == true)
				{
					gui.DrawTexture(68, y - 12 + i*30 , 815, 31, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425, y - 12 + i * 30 - 2, 175, 75, OpponentTeam[i].outStatus + "", 18, myDefaultColor);
				}
				else
				if(OpponentTeam[i].isAvailable == false)
				{
					gui.DrawTexture(68, y - 12 + i*30 , 815, 31, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425, y - 12 + i * 30 - 2, 175, 75, OpponentTeam[i].outStatus + "", 18, myDefaultColor);
				}
				
				
				gui.Label(707, y - 12 + i * 30 - 2, 221, 43, OpponentTeam[i].BatsmanRuns + "", 18, myDefaultColor);
				gui.Label(812, y - 12 + i * 30 - 2, 221, 43, OpponentTeam[i].BallsPlayed + "", 18, myDefaultColor);
			}
		} 
		else {
			
			
			if(selectBatsman) {
				if(Player_Available == null)
					Player_Available = new System.Collections.ArrayList();
				
				
				for(int i=0; i<PlayerTeam.Count;i++)
				{
					if(PlayerTeam[i].isAvailable == true)
						Player_Available.Add(PlayerTeam[i]);
				}
				
				// For the player's own side the default is the PlayerId of the first available
				// player; a tap on a row below can override it.
				BatsManIndex = ((Player_Details)Player_Available[0]).PlayerId;
					
				BatsMan_Selected_plate_y = y + BatsManIndex*29+2;
				selectBatsman = false;
				Player_Available.Clear();
				Player_Available = null;
			}
			
			if (Screen.width == 2048)
			{
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_DELHI_BG + playerTeamIndex);
			}
			else
			{
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_DELHI_BG + playerTeamIndex);
			}
			
			gui.BeginGroup(97, 37, 214, 24, string.Empty);
			gui.DrawTexture(0, -24 * playerTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			
			gui.DrawTexture(327, 17, 195, 57, IMAGE_TYPE.TEX_BATTING_TEXT);
			
			gui.DrawTexture(70, BatsMan_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			for (int i = 0; i < PlayerTeam.Count; ++i)
			{
				gui.DrawTexture(68, y + 22 - 32 + i*30, 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_LINES);
				gui.Label(99, y - 12 + i * 30, 296, 43, PlayerTeam[i].Name + " (" + PlayerTeam[i].BatsmanTypeLabel + ")", 18, myDefaultColor);
				
				if(PlayerTeam[i].isOut == true)
				{
					gui.DrawTexture(68, y - 12 + i*30 , 815, 31, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					gui.Label(425, y - 12 + i * 30 - 2, 175, 75, PlayerTeam[i].outStatus + "", 18, myDefaultColor);
				}
				else
				if(PlayerTeam[i].isAvailable == false)
				{
					gui.DrawTexture(68, y - 12 + i*30 , 815, 31, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
					// On the player's side an unavailable player who is not out is labelled "Not
					// out" instead of showing outStatus.
					gui.Label(425, y - 12 + i * 30 - 2, 175, 75, "Not out", 18, myDefaultColor);
				}
				
				gui.Label(707, y - 12 + i * 30 - 2, 221, 43, PlayerTeam[i].BatsmanRuns + "", 18, myDefaultColor);
				gui.Label(812, y - 12 + i * 30 - 2, 221, 43, PlayerTeam[i].BallsPlayed + "", 18, myDefaultColor);
				
				// Only available rows get an invisible button; a tap stores the row position i as
				// BatsManIndex and moves the plate to y + i*30.
				if(PlayerTeam[i].isAvailable ==true)
					if(gui.Button(68, 3+y - 12 + i * 30-2, 815, 31, string.Empty, GUIStyle.none))
					{
						BatsMan_Selected_plate_y = y + i*30;
						BatsManIndex = i;
					}
			}
		}
		
		// Totals come from InGamecontroller.SharedInstance; when it is null the labels are drawn
		// without values. Overs show completed overs and balls joined by a dot, e.g. 4 and 3 give
		// "4.3".
		if(InGamecontroller.SharedInstance != null) {
			gui.Label(120, 484, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 30, Color.white);
			gui.Label(423, 484, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 30, Color.white);
			gui.Label(733, 484, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 30, Color.white);
		}
		else
		{
			gui.Label(120, 484, 400, 100, "EXTRAS : ", 20, Color.white);
			gui.Label(423, 484, 400, 100, "OVERS : ", 20, Color.white);
			gui.Label(733, 484, 400, 100, "RUNS : ", 20, Color.white);
		}
		
		// Continue is ignored while a back-key press is pending. It sets selectBatsman again for
		// the next visit, refreshes batsman details only when the player bats, stops this
		// behaviour's coroutines and sets the in-game state to SHOW_PITCH before switching
		// screens.
		if(!isbackkey && gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty))
		{
			selectBatsman = true;
			if(PlayerPrefs.GetInt("isPlayerBatting")==1)
			{
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
			}
			stopAllCoroutine = false;
			StopAllCoroutines();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			GameStates.SetCurrent_State_TO(OverChange?GAME_STATE.FEILDING_SCREEN:GAME_STATE.VS_SCREEN);
		}
		if(isbackkey == true)
		{
			BackKey_PopUp();
		}
	}
	
	
	/// <summary>
	/// Innings-start scoreboard: every run and ball cell shows 0, and striker and non-striker
	/// default to indices 0 and 1. When the opponent bats those openers are fixed and the game
	/// moves to INGAME after a delay of 1.2; when the player bats, taps on rows reassign the two
	/// roles.
	/// </summary>
	void StartBatsmanSelectScreen() {		
		
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
	
		gui.DrawTexture(0, 17, 324, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
		
		gui.DrawTexture(65, 90, 825, 468, IMAGE_TYPE.TEX_SCOREBOARD_BG);
		gui.DrawTexture(0, 90, 960, 42, IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
		
		gui.DrawTexture(70, 475, 817, 72, IMAGE_TYPE.TEX_SCOREBOARD_BOTTOM_BG);
		
		
		
		if(PlayerPrefs.GetInt("isPlayerBatting")==0) {
			
			if (Screen.width == 2048)
			{
				gui.DrawTexture(2, 12, 73, 67, IMAGE_TYPE.TEX_DELHI_BG + opponentTeamIndex);
			}
			else
			{
				gui.DrawTexture(2, 12, 73, 67, IMAGE_TYPE.TEX_DELHI_BG + opponentTeamIndex);
			}
			
			gui.BeginGroup(97, 37, 214, 24, string.Empty);
			gui.DrawTexture(0, -24 * opponentTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			
			gui.DrawTexture(327, 17, 195, 57, IMAGE_TYPE.TEX_BATTING_TEXT);
			
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			
			if(selectBatsman) {
				BatsManIndex = 0;
				RunnerIndex = 1;
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				// Plates step 30 units here, so index 0 sits at y + 2 and index 1 at y + 32.
				BatsMan_Selected_plate_y = y + BatsManIndex*30+2;
				Runner_Selected_plate_y = y + RunnerIndex*30+2;
				setGameStateAfter(GAME_STATE.INGAME,1.2f);
				selectBatsman = false;
			}
			gui.DrawTexture(70, BatsMan_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			
			gui.Label(445,BatsMan_Selected_plate_y-10-4,115,30, "STRIKER", 21, Color.white, TextAnchor.MiddleCenter);
			
			gui.DrawTexture(70, Runner_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NONSTRIKER_SELECTED);
			
			gui.Label(427,Runner_Selected_plate_y-10-4,150,30, "NON STRIKER", 21, Color.white, TextAnchor.MiddleCenter);
			
			for (int i = 0; i < OpponentTeam.Count; ++i)
			{
				gui.DrawTexture(68, y + 22 - 32 + i*30, 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				gui.Label(84, 2 + y - 18 + i * 30, 296, 43, OpponentTeam[i].Name + " (" + OpponentTeam[i].BatsmanTypeLabel + ")", 24, myDefaultColor);
				gui.Label(707, 3+y -18 + i * 30 - 2, 221, 43, "0", 24, myDefaultColor);
				gui.Label(821, 3+y -18 + i * 30 - 2, 221, 43, "0", 24, myDefaultColor);
			}
			
			
		} 
		else {
			
			if(selectBatsman) {
				BatsManIndex = 0;
				RunnerIndex = 1;
				BatsMan_Selected_plate_y = y + BatsManIndex*30+2;
				Runner_Selected_plate_y = y + RunnerIndex*30+2;
				selectBatsman = false;
			}
			
			if (Screen.width == 2048)
			{
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_DELHI_BG + playerTeamIndex);
			}
			else
			{
				gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_DELHI_BG + playerTeamIndex);
			}
			
			gui.BeginGroup(97, 37, 214, 24, string.Empty);
			gui.DrawTexture(0, -24 * playerTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
			gui.EndGroup();
			
			gui.DrawTexture(327, 17, 195, 57, IMAGE_TYPE.TEX_BATTING_TEXT);
			
			gui.Label(275, 88, 181, 45, "BATSMAN", 30, Color.white);
			gui.Label(659, 88, 181, 45, "RUNS", 30, Color.white);
			gui.Label(774, 88, 181, 45, "BALLS", 30, Color.white);
			
			gui.DrawTexture(70, BatsMan_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
			
			gui.Label(445,BatsMan_Selected_plate_y-10-4,115,30, "STRIKER", 21, Color.white, TextAnchor.MiddleCenter);
			
			gui.DrawTexture(70, Runner_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NONSTRIKER_SELECTED);
			
			gui.Label(427,Runner_Selected_plate_y-10-4,150,30, "NON STRIKER", 21, Color.white, TextAnchor.MiddleCenter);

			for (int i = 0; i < PlayerTeam.Count; ++i)
			{
				gui.DrawTexture(68, y + 22 - 32 + i*30, 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);
				gui.Label(84, 2 + y - 18 + i * 30, 296, 43, PlayerTeam[i].Name + " (" + PlayerTeam[i].BatsmanTypeLabel + ")", 24, myDefaultColor);
				
				// selectOpener decides which role a tap sets: when true, tapping an available row
				// that is not the non-striker makes it striker and sets selectOpener false;
				// otherwise tapping an available row that is not the striker makes it non-striker
				// and sets it true. The index checks keep one player from holding both roles, and
				// && skips the button call when a check fails.
				if(selectOpener && PlayerTeam[i].isAvailable == true &&(RunnerIndex != i)
					&& gui.Button(70, y - 10 + i * 30-2, 812, 27, string.Empty, GUIStyle.none))
				{
					BatsMan_Selected_plate_y = y + i*30;
					BatsManIndex = i;
					selectOpener = false;
				}
				else 
				if(PlayerTeam[i].isAvailable == true &&(BatsManIndex != i)
					&& gui.Button(70, y - 10 + i * 30-2, 812, 27, string.Empty, GUIStyle.none))
				{
					Runner_Selected_plate_y = y + i*30;
					RunnerIndex = i;
					selectOpener = true;
				}
				gui.Label(707, 3+y -18 + i * 30 - 2, 221, 43, "0", 24, myDefaultColor);
				gui.Label(821, 3+y -18 + i * 30 - 2, 221, 43, "0", 24, myDefaultColor);
			}
		}
		// These totals read InGamecontroller.SharedInstance with no null check, so it must exist
		// whenever this screen is drawn.
		gui.Label(120, 484, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 30, Color.white);
		gui.Label(423, 484, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt, 30, Color.white);
		gui.Label(733, 484, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 30, Color.white);
		
		if(isbackkey == false)
		if(gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty))
		{
			selectBatsman = true;
			Debug.Log("player Batting");
			
			if(PlayerPrefs.GetInt("isPlayerBatting")==1)
			{
				
				BatsmanScript.SharedInstance.setBatsManDetailsObject();
				// When showpowerups is set after PowerUpLogic, the power-up panel is shown and the
				// state change below is skipped.
				PowerUpLogic();
				if(showpowerups)
				{
					ShowPowerUpPanel();
				}
			}
			stopAllCoroutine = false;
			StopAllCoroutines();
			// When the opponent bats, showpowerups is not recomputed here, so whatever value it
			// already holds decides whether the game moves on.
			if(!showpowerups)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BATSMAN_ENTERING_GROUND);
				GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
			}
		}
		if(isbackkey == true)
		{
			BackKey_PopUp();
		}
	}
	
	
	
	#endregion

	/// <summary>
	/// Shows a two-second toast saying back does not work here, then clears both back-key flags so
	/// one press raises the toast only once.
	/// </summary>
	public void BackKey_PopUp()
	{
		UnityAndroidExtras.instance.makeToast("Back key will not work on this screen",2);
		isbackkey = false;
		gui.isBackKeyPressed = false;
	}
}
