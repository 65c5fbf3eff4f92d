/*
 * Draws three immediate-mode GUI screens for the game manager: the tournament match setup, the
 * pause menu and the scoreboard. Each call redraws the whole screen from shared fields and reacts
 * to button clicks. Clicks change state such as OverIndex, DifficultyIndex or battingScoreBoard,
 * or move GameStates to another screen. The setup screen writes the chosen match settings to
 * PlayerPrefs before switching to the in-game state. The scoreboard copies both teams on its first
 * draw and keeps that copy until its back action clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{

	private void Tour_Teams_Match ()
	{

		Color currentGUIColor = GUI.color;
		// GUI.color is global, so alpha is lowered only for the background and restored to 1
		// straight after; without the restore every later texture on this screen would draw half
		// transparent.
		currentGUIColor.a = 0.5f;
		GUI.color = currentGUIColor;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);		
		currentGUIColor.a = 1.0f;
		GUI.color = currentGUIColor;


		gui.DrawTexture (41, 109, 572, 402, IMAGE_TYPE.TEX_TOURNAMENT_MATCHES_BG);
		gui.DrawTexture (620, 109, 302, 402, IMAGE_TYPE.TEX_SELECT_TEAM_OTHERSELCTION_BG);

		// Round indices 0 to 2 show the group title, 3 shows the semifinal title and anything
		// higher shows the final title, so index 4 draws the final banner.
		if (playerTournamentRoundIndex < 3) {
			gui.DrawTexture (0, 10, 388, 56, IMAGE_TYPE.TEX_GROUP_MATCH_TEXT);
		} else if (playerTournamentRoundIndex == 3) {
			gui.DrawTexture (0, 10, 328, 56, IMAGE_TYPE.TEX_SEMIFINAL_MATCH_TEXT);
		} else {
			gui.DrawTexture (0, 10, 194, 56, IMAGE_TYPE.TEX_FINAL_MATCH_TEXT);
		}

		// The flag texture is picked by offsetting the enum from TEX_TEAM_ZIMBABWE by the team
		// index, which relies on the team textures being consecutive enum members in team order.
		gui.DrawTexture (72, 210, 209, 237, (IMAGE_TYPE.TEX_TEAM_ZIMBABWE + TournamentplayerTeamIndex));
		gui.DrawTexture (370, 210, 209, 237, (IMAGE_TYPE.TEX_TEAM_ZIMBABWE + TournamentOppenentTeamIndex));

		// The group clips drawing to a 221 by 69 window, and the ground-name strip is shifted up
		// 69 pixels per index, so TourGroundIndex 1 draws the strip at y -69 and only its second
		// band shows.
		gui.BeginGroup (665, 165, 221, 69, string.Empty);
		gui.DrawTexture (0, -(69 * TourGroundIndex), 221, 209, IMAGE_TYPE.TEX_GROUND_NAMES);
		gui.EndGroup ();


		// These buttons have no style or text and serve only as hit areas; the switch below draws
		// the visible images, with the selected over count shown as ACTIVE. OverIndex is later
		// used to index both overs and OversLimit, so those arrays need at least four entries.
		if (gui.Button (628, 308, 66, 67, string.Empty, GUIStyle.none)) {
			OverIndex = 0;
		}
		if (gui.Button (701, 308, 66, 67, string.Empty, GUIStyle.none)) {
			OverIndex = 1;
		}
		if (gui.Button (774, 308, 66, 67, string.Empty, GUIStyle.none)) {
			OverIndex = 2;
		}
		if (gui.Button (847, 308, 66, 67, string.Empty, GUIStyle.none)) {
			OverIndex = 3;
		}
		// If OverIndex is ever outside 0 to 3, no case matches and none of the over buttons gets
		// an image.
		switch (OverIndex) {
		case 0: 
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_ACTIVE);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);
			break;
		case 1:
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_ACTIVE);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);		
			break;
		case 2:
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_ACTIVE);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_NORMAL);		
			break;
		case 3:
			gui.DrawTexture (628, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_3_NORMAL);
			gui.DrawTexture (701, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_5_NORMAL);
			gui.DrawTexture (774, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_10_NORMAL);
			gui.DrawTexture (847, 308, 66, 67, IMAGE_TYPE.BTN_OVERS_20_ACTIVE);
			break;
		}
	

		// Difficulty uses the same pattern of invisible hit areas followed by a switch that draws
		// the selected option as ACTIVE; DifficultyIndex also indexes the Difficulty names sent to
		// analytics.
		if (gui.Button (627, 437, 93, 57, string.Empty, GUIStyle.none)) {
			DifficultyIndex = 0;
		}
		if (gui.Button (724, 437, 93, 57, string.Empty, GUIStyle.none)) {
			DifficultyIndex = 1;
		}
		if (gui.Button (822, 437, 93, 57, string.Empty, GUIStyle.none)) {
			DifficultyIndex = 2;
		}
		switch (DifficultyIndex) {
		case 0: 
			gui.DrawTexture (627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_ACTIVE);
			gui.DrawTexture (724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
			gui.DrawTexture (822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
		case 1:
			gui.DrawTexture (627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
			gui.DrawTexture (724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_ACTIVE);
			gui.DrawTexture (822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_NORMAL);
			break;
		case 2:
			gui.DrawTexture (627, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_EASY_NORMAL);
			gui.DrawTexture (724, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_MEDIUM_NORMAL);
			gui.DrawTexture (822, 437, 93, 57, IMAGE_TYPE.BTN_OVERS_HARD_ACTIVE);
			break;
		}

		// The popup is drawn after the rest of the screen so it appears on top.
		if (Tournament_PopUp_Flag == true) {
			Tournament_PopUp ();
		}

		// The hardware back key is treated like the back button, and the flag is cleared so one
		// press acts only once. Before the semifinal the player returns to the group points table;
		// later rounds go to the main menu and reload its scene.
		if (gui.Button (5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed == true) {
			gui.isBackKeyPressed = false;
			isbackkey = false;
			isPlayingTournament = false;
			setTournamentParameters ();
			if (GameManager.SharedInstance.playerTournamentRoundIndex < 3) {
				GameStates.SetCurrent_State_TO (GAME_STATE.GROUP_POINTS_TABLE);
			} else {				
				GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
				Application.LoadLevel ("MainMenu");
			}
		}
		// Continue copies the tournament teams into the regular match fields and rebuilds both
		// team infos, so the match uses the tournament pairing and not any earlier quick-match
		// choice.
		if (gui.Button (872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE)) {

			isPlayingTournament = true;

			// Tournament matches are always bat-and-bowl, so the other two mode flags are reset to
			// 0 in PlayerPrefs.
			PlayerPrefs.SetInt ("isBattingOnly", 0);
			PlayerPrefs.SetInt ("isBowlingOnly", 0);
			PlayerPrefs.SetInt ("isBattingBowling", 1);
			playerTeamIndex = TournamentplayerTeamIndex;
			opponentTeamIndex = TournamentOppenentTeamIndex;
			PlayerTeam = GetTeamInfo (playerTeamIndex);
			OpponentTeam = GetTeamInfo (opponentTeamIndex);
			setTournamentParameters ();
			// The persisted over count and OverLimit come from two parallel arrays indexed by the
			// same OverIndex, so the two arrays must stay aligned.
			PlayerPrefs.SetInt ("TotalOversToPlay", overs [OverIndex]);
			OverLimit = OversLimit [OverIndex];				
			PlayerPrefs.SetInt ("DifficultyIndex", DifficultyIndex);
			PlayerPrefs.SetInt ("ShowTournamentTeamSelectScreen", 1);
			PlayerPrefs.SetInt ("isBattingBowling", 1);
			Store.SharedInstance.Lock (STORE.JUMP_TO_SEMIFINAL);

			GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
			LoadLevel ("InGame");

			// The analytics event is sent after the state change, with the team names, ground,
			// over count and difficulty text as string fields.
			RGAnalyticsManager.SendEvent ("Match_Start", "tournament", "Bat_n_Bowl", string.Empty, TEAMS [TournamentplayerTeamIndex].ToString (), 
				TEAMS [TournamentOppenentTeamIndex].ToString (), Ground_indian [GroundIndex].ToString (), overs [OverIndex].ToString (), Difficulty [DifficultyIndex], string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);

		}
	}

	private void OtherSelectionTour ()
	{


	}

	//---------------------------PAUSE_MENU---------------
	private void PauseMenu ()
	{
		// A time scale of 0 freezes all time-based gameplay while the menu is open; only the
		// resume path sets it back to 1.
		Time.timeScale = 0;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture (0, 10, 405, 56, IMAGE_TYPE.TEX_PAUSE_TEXT);
		gui.DrawTexture (188, 90, 584, 473, IMAGE_TYPE.TEX_PAUSE_BG_POP_UP);

		// Without the achievements row the buttons are pushed down 35 pixels to stay centred. With
		// m_CarrierBuild the achievements row is added and margin pushes the lower buttons down
		// 70, so Store sits at y 400 instead of 365.
		int diffH = 35;

		if (m_CarrierBuild == true) {
			diffH = 0;
		}

		// Resume also answers the back key. It restores time, returns to the in-game state and
		// restarts the crowd sound.
		if (gui.Button (307, 120 + diffH, 348, 60, IMAGE_TYPE.BTN_PAUSE_RESUME_NORMAL, IMAGE_TYPE.BTN_PAUSE_RESUME_ACTIVE) || gui.isBackKeyPressed == true) {
			gui.isBackKeyPressed = false;
			isbackkey = false;
			if (Time.timeScale == 0) {
				Time.timeScale = 1;
			}
			GameStates.SetCurrent_State_TO (GAME_STATE.INGAME);
			MySound.playSound (SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform, true);
		}
		if (gui.Button (307, 190 + diffH, 348, 60, IMAGE_TYPE.BTN_PAUSE_HELP_NORMAL, IMAGE_TYPE.BTN_PAUSE_HELP_ACTIVE)) {
			GameStates.SetCurrent_State_TO (GAME_STATE.HELP);
		}
		if (gui.Button (307, 260 + diffH, 348, 60, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_NORMAL, IMAGE_TYPE.BTN_PAUSE_SCOREBOARD_ACTIVE)) {
			GameStates.SetCurrent_State_TO (GAME_STATE.SCORE_BOARD);
		}

		float margin = 0;

		if (m_CarrierBuild == true) {
			margin = 70;
			if (gui.Button (307, 330 + diffH, 348, 60, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_NORMAL, IMAGE_TYPE.BTN_PAUSE_ACHIEVEMENTS_ACTIVE)) {
				Achievement_Batting_Tab = true;
				GameStates.SetCurrent_State_TO (GAME_STATE.ACHIEVEMENTS);
			}
		}

		if (gui.Button (307, 330 + diffH + margin, 348, 60, IMAGE_TYPE.BTN_PAUSE_STORE_NORMAL, IMAGE_TYPE.BTN_PAUSE_STORE_ACTIVE)) {
			Store_Batting_Tab = true;

			store_popup_success = false;

			GameStates.SetCurrent_State_TO (GAME_STATE.STORE);
		}
		if (gui.Button (307, 400 + diffH + margin, 348, 60, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_NORMAL, IMAGE_TYPE.BTN_PAUSE_MAIN_MENU_ACTIVE)) {
			GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_TO_MAIN_MENU);
		}
		// ToggleButton returns the new on or off value, and that value is passed straight to
		// setSoundMode on every call.
		MySound.SharedInstance.setSoundMode (gui.ToggleButton (885, 10, 71, 72, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON));
	}

	//---------------------------|END OF PAUSE_MENU---------------

	//-------------------------SCOREBOARD_START--------------
	private void ScoreBoard ()
	{
		// Each team array is filled only while it is null and is cleared again by the back action
		// below. The scoreboard therefore shows the figures as they were when it was opened. The
		// copy needs a team that fits 11 slots, and the row loops read all 11.
		if (TempBattingTeam == null) {
			TempBattingTeam = new Player_Details[11];
			if (InGamecontroller.SharedInstance.isPlayerBatting)
				PlayerTeam.CopyTo (TempBattingTeam);
			else
				OpponentTeam.CopyTo (TempBattingTeam);
		}
		if (TempBowlingTeam == null) {
			TempBowlingTeam = new Player_Details[11];
			if (!InGamecontroller.SharedInstance.isPlayerBatting)
				PlayerTeam.CopyTo (TempBowlingTeam);
			else
				OpponentTeam.CopyTo (TempBowlingTeam);
		}
		// Team name indices follow isPlayerBatting, the same flag that chose which team was copied
		// into each array.
		int battingTeamIndex = InGamecontroller.SharedInstance.isPlayerBatting ? playerTeamIndex : opponentTeamIndex;
		int bowlingTeamIndex = InGamecontroller.SharedInstance.isPlayerBatting ? opponentTeamIndex : playerTeamIndex;
		gui.DrawTexture (0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);		
		gui.DrawTexture (329, 23, 301, 31, IMAGE_TYPE.TEX_SCOREBOARD_TEXT);
		gui.DrawTexture (56, 87, 848, 429, IMAGE_TYPE.TEX_SCOREBOARD_BG_NEW);
		// battingScoreBoard selects the batting or bowling table, and the button in the bottom
		// corner of each view switches to the other one.
		if (battingScoreBoard) {						
			gui.Label (32, 88, 300, 30, string.Empty + TEAMS [battingTeamIndex], 25, Color.white, TextAnchor.MiddleCenter);
			gui.DrawTexture (765, 95, 118, 20, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_TEXT);					

			gui.Label (83, 117, 181, 45, "PLAYER", 21, myDefaultColor);
			gui.Label (685, 117, 181, 45, "RUNS", 21, myDefaultColor);
			gui.Label (799, 117, 181, 45, "BALLS", 21, myDefaultColor);
			// Rows are 30 pixels apart starting at y, and the text sits 7 pixels above each
			// stripe, so row 3 has its stripe at y+90 and its text at y+83.
			for (int i = 0; i < 11; i++) {
				gui.DrawTexture (67, y + (i * 30), 828, 29, IMAGE_TYPE.TEX_SCOREBOARD_BATTING_LINES);

				gui.Label (83, y + (-9) + (i * 30) + 2, 246, 43, string.Empty + TempBattingTeam [i].Name, 24, myDefaultColor);				
				gui.Label (419, y + (-9) + (i * 30) + 2, 221, 43, string.Empty + TempBattingTeam [i].outStatus, 24, myDefaultColor);				
				gui.Label (714, y + (-9) + (i * 30) + 2, 221, 43, string.Empty + TempBattingTeam [i].BatsmanRuns, 24, myDefaultColor);					
				gui.Label (834, y + (-9) + (i * 30) + 2, 221, 43, string.Empty + TempBattingTeam [i].BallsPlayed, 24, myDefaultColor);				
			}
			if (gui.Button (765, 572, 164, 55, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_NORMAL, IMAGE_TYPE.BTN_ACHIEVEMENT_BOWLING_ACTIVE)) {
				battingScoreBoard = false;
			}
		} else {
			gui.Label (32, 88, 300, 30, string.Empty + TEAMS [bowlingTeamIndex], 25, Color.white, TextAnchor.MiddleCenter);
			gui.DrawTexture (765, 95, 118, 20, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_TEXT);		


			gui.Label (83, 117, 181, 45, "PLAYER", 21, myDefaultColor);
			gui.Label (481, 117, 181, 45, "O", 21, myDefaultColor);
			gui.Label (599, 117, 181, 45, "M", 21, myDefaultColor);
			gui.Label (716, 117, 181, 45, "R", 21, myDefaultColor);
			gui.Label (829, 117, 181, 45, "W", 21, myDefaultColor);

			// The bowling rows use the same 30-pixel spacing; -16 plus 9 gives the same 7-pixel
			// text offset as the batting rows.
			for (int i = 0; i < 11; i++) {
				gui.DrawTexture (67, y + (i * 30), 828, 29, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_LINES);

				gui.Label (82, y + (-16) + (i * 30) + 9, 246, 43, string.Empty + TempBowlingTeam [i].Name, 24, myDefaultColor);				
				// Overs are shown as whole overs plus a tenth per legal ball, so 3 overs and 4
				// balls display as 3.4.
				gui.Label (483, y + (-16) + (i * 30) + 9, 121, 43, string.Empty + (TempBowlingTeam [i].OverCount + (TempBowlingTeam [i].goodBallsThrown * 0.1f)), 24, myDefaultColor);					
				gui.Label (601, y + (-16) + (i * 30) + 9, 121, 43, string.Empty + TempBowlingTeam [i].Maidens, 24, myDefaultColor);				
				gui.Label (717, y + (-16) + (i * 30) + 9, 221, 43, string.Empty + TempBowlingTeam [i].BowlerRuns, 24, myDefaultColor);				
				gui.Label (832, y + (-16) + (i * 30) + 9, 221, 43, string.Empty + TempBowlingTeam [i].Wickets, 24, myDefaultColor);
			}
			if (gui.Button (765, 572, 164, 55, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_NORMAL, IMAGE_TYPE.BTN_ACHIEVEMENT_BATTING_ACTIVE)) {
				battingScoreBoard = true;
			}
		}

		// The back action nulls both arrays, so the next visit copies fresh team figures, and then
		// returns to the pause menu.
		if (gui.Button (5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE) || gui.isBackKeyPressed == true) {
			gui.isBackKeyPressed = false;
			isbackkey = false;
			TempBattingTeam = null;
			TempBowlingTeam = null;
			GameStates.SetCurrent_State_TO (GAME_STATE.PAUSE_MENU);
		}
		gui.Label (95, 476, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 20, Color.white);
		// Overs show as done.balls followed by the match total in brackets, for example 4.2(10).
		gui.Label (487, 476, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt + "(" + InGamecontroller.SharedInstance.TotalOversToPlay + ")", 20, Color.white);
		// The large label shows the current match total as runs/wickets, for example 57/3.
		gui.Label (746, 471, 400, 100, string.Empty + InGamecontroller.SharedInstance.CurrentMatchRuns + "/" + InGamecontroller.SharedInstance.WicketCount, 28, Color.white);

	}
//-------------------------SCOREBOARD_END--------------
}
