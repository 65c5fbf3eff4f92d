/*
 * Draws four immediate-mode match screens: bowler selection, the end-of-innings summary, the quit
 * confirmation and the match result. Each method redraws its whole screen on every call and acts
 * on button presses in the same pass. Work that must happen only once per visit is guarded by
 * shared fields: selectBowler for the default bowler pick, and null checks on the sorted score
 * lists that InningsEnd builds. These fields are reset when the screen is left. Screens hand off
 * through GameStates.SetCurrent_State_TO or a scene load. Match side and tournament progress are
 * read from and written to PlayerPrefs keys ("isPlayerBatting", "playerTournamentRoundIndex",
 * "playerTournamentWinCount").
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Ad networks that m_CurrentAdtype can name; at innings end and match end in this file, only
    /// ADMOB and VMAX lead to an ad call.
    /// </summary>
    public enum AdType
    {
        NONE,
        VUNGLE,
        ADMOB,
        VMAX,
        ADMOFI
    }

    /// <summary>
    /// When the player's side is bowling, the player picks the next bowler from the fielding side.
    /// Otherwise an opponent bowler is chosen at random and the game is scheduled to move on by
    /// itself. The shared scoreboard footer and the Continue and back-key handling follow both
    /// branches.
    /// </summary>
    private void BowlerSelectScreen()
    {

        // Clearing this flag on every draw keeps a back press recorded by gui from reaching this
        // screen's buttons; back handling here goes through isbackkey and BackKey_PopUp.
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0, 17, 324, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
        gui.DrawTexture(65, 90, 825, 468, IMAGE_TYPE.TEX_SCOREBOARD_BG);
        gui.DrawTexture(0, 90, 960, 42, IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
        gui.DrawTexture(70, 475, 817, 72, IMAGE_TYPE.TEX_SCOREBOARD_BOTTOM_BG);
        // A value of 0 means the player's team is fielding; PlayerPrefs.GetInt returns 0 for a
        // missing key, so that case counts as player bowling too.
        if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
        {
            // Runs once per visit: it chooses a default bowler and then clears the flag, so later
            // frames only draw. Continue sets it back to true.
            if (selectBowler)
            {
                ArrayList bowlers = new ArrayList();
                // Player_Available is set to null at the end of this block, so each pick builds it
                // fresh from the current availability flags.
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                // bowlers holds every team member who has a bowling type, in team order, which is
                // the same order the rows are drawn in. Player_Available is the subset that may
                // bowl now.
                for (int i = 0; i < PlayerTeam.Count; i++)
                {
                    if (PlayerTeam[i].isBowlerAvailable && PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Player_Available.Add(PlayerTeam[i]);
                    }
                    if (PlayerTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        bowlers.Add(PlayerTeam[i]);
                    }
                }
                // The position in bowlers equals the drawn row index, because rows are only drawn
                // for members with a bowling type. If the first available bowler is the third
                // bowler listed, the index is 2 and the plate sits at y + 60.
                BowlerIndex = bowlers.IndexOf(Player_Available[0]);
                Bowler_Selected_plate_y = y + (BowlerIndex * 30);
                // BowlerIndex is first a row position, used only for the plate height, and is then
                // overwritten with that member's PlayerId. From here on it holds an id, not a row.
                BowlerIndex = ((Player_Details)bowlers[BowlerIndex]).PlayerId;
                // Dropping the list keeps stale availability from leaking into the next over's
                // selection.
                Player_Available.Clear();
                Player_Available = null;
                selectBowler = false;
            }
            if (Screen.width == 2048)
            {
                gui.DrawTexture(2, 12, 73, 67, IMAGE_TYPE.TEX_BASE_FLAG_HD + playerTeamIndex);
            }
            else
            {
                gui.DrawTexture(2, 12, 73, 67, IMAGE_TYPE.TEX_BASE_FLAG_HD + playerTeamIndex);
            }
            // The group clips a 214x24 window over a tall strip of country names. Shifting the
            // strip up by 24 per team index shows one name: index 3 draws at -72, so the fourth
            // 24-pixel band shows through.
            gui.BeginGroup(97, 37, 214, 24, string.Empty);
            gui.DrawTexture(0, -24 * playerTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
            gui.EndGroup();
            // IMGUI paints in call order, so the highlight plate drawn here sits under the row
            // labels drawn after it.
            gui.DrawTexture(68, Bowler_Selected_plate_y - 10, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            int j = 0;
            int drawIndex = 0;
            for (; j < PlayerTeam.Count;)
            {
                // Background lines use j and count every team member, while text rows use
                // drawIndex and count only members with a bowling type. If the second member
                // cannot bowl, the third member's text goes into row 1.
                gui.DrawTexture(68, y + -10 + (j * 30), 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_LINES);
                if (PlayerTeam[j].BowlerBowlingType != BOWLER_TYPE.NONE)
                {

                    // For row 0 the text sits at y - 18, eight pixels above the plate and line
                    // offset of y - 10.
                    gui.Label(84, y - 9 + (drawIndex * 30) - 2 - 7, 311, 43, PlayerTeam[j].Name + "  (" + PlayerTeam[j].BowlerBowlingTypeLabel + ")", 24, myDefaultColor);
                    gui.Label(478, y - 9 + (drawIndex * 30) - 2 - 7, 246, 43, string.Empty + PlayerTeam[j].OverCount, 24, myDefaultColor);
                    gui.Label(594, y - 9 + (drawIndex * 30) - 2 - 7, 246, 43, string.Empty + PlayerTeam[j].Maidens, 24, myDefaultColor);
                    gui.Label(709, y - 9 + (drawIndex * 30) - 2 - 7, 246, 43, string.Empty + PlayerTeam[j].BowlerRuns, 24, myDefaultColor);
                    gui.Label(823, y - 9 + (drawIndex * 30) - 2 - 7, 246, 43, string.Empty + PlayerTeam[j].Wickets, 24, myDefaultColor);

                    // An invisible full-width button over the row. A click moves the plate and
                    // stores the member's PlayerId only if that bowler is available now.
                    if (gui.Button(68, y + (drawIndex * 30) - 2 - 7, 812, 27, "", GUIStyle.none)
                        && PlayerTeam[j].isBowlerAvailable && PlayerTeam[j].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Bowler_Selected_plate_y = y + (drawIndex * 30);
                        BowlerIndex = PlayerTeam[j].PlayerId;
                    }
                    else if ((!PlayerTeam[j].isBowlerAvailable || PlayerTeam[j].BowlerBowlingType == BOWLER_TYPE.NONE))
                    {
                        gui.DrawTexture(68, y - 9 + (drawIndex * 30), 813, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    }
                    drawIndex++;
                }
                j++;
            }
            gui.Label(85, 91, 228, 65, "SELECT BOWLER", 20, Color.white);
            gui.Label(454, 91, 228, 65, "OVERS", 20, Color.white);
            gui.Label(558, 91, 228, 65, "MAIDENS", 20, Color.white);
            gui.Label(690, 91, 228, 65, "RUNS", 20, Color.white);
            gui.Label(796, 91, 228, 65, "WICKET", 20, Color.white);
        }
        else
        {
            // Opponent branch: the computer bowls, so the pick is made here with no player input.
            if (selectBowler)
            {
                ArrayList bowlers = new ArrayList();
                if (Player_Available == null)
                {
                    Player_Available = new ArrayList();
                }
                for (int i = 0; i < OpponentTeam.Count; i++)
                {
                    if (OpponentTeam[i].isBowlerAvailable && OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        Player_Available.Add(OpponentTeam[i]);
                    }
                    if (OpponentTeam[i].BowlerBowlingType != BOWLER_TYPE.NONE)
                    {
                        bowlers.Add(OpponentTeam[i]);
                    }
                }
                // Random.Range with integer arguments excludes the upper bound, so with 3
                // available bowlers the pick is 0, 1 or 2 in Player_Available. It is then mapped
                // to its row in bowlers.
                BowlerIndex = bowlers.IndexOf(Player_Available[UnityEngine.Random.Range(0, Player_Available.Count)]);
                // This -2, together with the -4 at the plate draw below, puts the opponent plate
                // at y - 6 + 30 per row, against y - 10 in the player branch.
                Bowler_Selected_plate_y = y + (BowlerIndex * 30) - 2;
                BowlerIndex = ((Player_Details)bowlers[BowlerIndex]).PlayerId;
                // Called once BowlerIndex already holds the chosen PlayerId; in the player branch
                // the same call waits for Continue.
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
                Player_Available.Clear();
                Player_Available = null;
                // Moves the game to INGAME with an argument of 4, so this branch advances without
                // Continue being pressed.
                setGameStateAfter(GAME_STATE.INGAME, 4);
                selectBowler = false;
            }


            if (Screen.width == 2048)
            {
                gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_BASE_FLAG_HD + opponentTeamIndex);
            }
            else
            {
                gui.DrawTexture(2, 12, 88, 67, IMAGE_TYPE.TEX_BASE_FLAG_HD + opponentTeamIndex);
            }
            gui.BeginGroup(97, 37, 214, 24, string.Empty);
            gui.DrawTexture(0, -24 * opponentTeamIndex, 214, 192, IMAGE_TYPE.TEX_COUNTRY_NAME_LEFT_ALLIGN);
            gui.EndGroup();

            gui.DrawTexture(68, Bowler_Selected_plate_y - 4, 812, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_SELECTED);
            int j = 0;
            int drawIndex = 0;
            for (; j < OpponentTeam.Count;)
            {
                gui.DrawTexture(68, y + -10 + (j * 30), 817, 29, IMAGE_TYPE.TEX_SCOREBOARD_BOWLING_LINES);
                if (OpponentTeam[j].BowlerBowlingType != BOWLER_TYPE.NONE)
                {

                    // The opponent rows have no click buttons, so this list is display-only; the
                    // +3 shifts the text to match the lower plate.
                    gui.Label(84, y - 9 + (drawIndex * 30) - 2 - 7 + 3, 311, 43, OpponentTeam[j].Name + "  (" + OpponentTeam[j].BowlerBowlingTypeLabel + ")", 24, myDefaultColor);
                    gui.Label(478, y - 9 + (drawIndex * 30) - 2 - 7 + 3, 246, 43, string.Empty + OpponentTeam[j].OverCount, 24, myDefaultColor);
                    gui.Label(594, y - 9 + (drawIndex * 30) - 2 - 7 + 3, 246, 43, string.Empty + OpponentTeam[j].Maidens, 24, myDefaultColor);
                    gui.Label(709, y - 9 + (drawIndex * 30) - 2 - 7 + 3, 246, 43, string.Empty + OpponentTeam[j].BowlerRuns, 24, myDefaultColor);
                    gui.Label(823, y - 9 + (drawIndex * 30) - 2 - 7 + 3, 246, 43, string.Empty + OpponentTeam[j].Wickets, 24, myDefaultColor);
                    if ((!OpponentTeam[j].isBowlerAvailable || OpponentTeam[j].BowlerBowlingType == BOWLER_TYPE.NONE))
                    {
                        gui.DrawTexture(68, y - 9 + (drawIndex * 30), 813, 27, IMAGE_TYPE.TEX_SCOREBOARD_PLAYER_NOT_AVAILABLE);
                    }
                    drawIndex++;
                }
                j++;
            }

            gui.Label(454, 91, 228, 65, "OVERS", 20, Color.white);
            gui.Label(558, 91, 228, 65, "MAIDENS", 20, Color.white);
            gui.Label(690, 91, 228, 65, "RUNS", 20, Color.white);
            gui.Label(796, 91, 228, 65, "WICKET", 20, Color.white);


        }
        // Without an in-game controller the footer shows its captions with no values and at a
        // smaller size.
        if (InGamecontroller.SharedInstance != null)
        {
            gui.Label(120, 484, 400, 100, "EXTRAS : " + InGamecontroller.SharedInstance.TotalGameExtras, 30, Color.white);
            // Overs are shown as completed overs, a dot, then legal balls: 4 overs and 3 good
            // balls shows "4.3".
            gui.Label(423, 484, 400, 100, "OVERS : " + InGamecontroller.SharedInstance.NoOfOversDone + "."
            + InGamecontroller.SharedInstance.goodBallCnt, 30, Color.white);
            gui.Label(733, 484, 400, 100, "RUNS : " + InGamecontroller.SharedInstance.CurrentMatchRuns, 30, Color.white);
        }
        else
        {
            gui.Label(120, 484, 400, 100, "EXTRAS : ", 20, Color.white);
            gui.Label(423, 484, 400, 100, "OVERS : ", 20, Color.white);
            gui.Label(733, 484, 400, 100, "RUNS : ", 20, Color.white);
        }
        gui.DrawTexture(326, 17, 195, 57, IMAGE_TYPE.TEX_BOWLING_TEXT);

        // Continue is ignored while the back-key popup is open.
        if (!isbackkey && gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty))
        {
            // Re-arms the one-time default pick for the next visit to this screen.
            selectBowler = true;
            // The player's pick bowls the coming over.
            if (PlayerPrefs.GetInt("isPlayerBatting") == 0)
            {
                BowlerScript.SharedInstance.SetBowlerDetailsObject();
            }
            // The power-up check runs only when the player is bowling and no over has been
            // completed yet, that is, before the first ball of the innings.
            if (PlayerPrefs.GetInt("isPlayerBatting") == 0 && InGamecontroller.SharedInstance.NoOfOversDone == 0)
            {
                Debug.Log("Player Bowling");
                PowerUpLogic();
                if (showpowerups)
                {
                    ShowPowerUpPanel();
                }
            }
            stopAllCoroutine = false;
            // StopAllCoroutines stops every coroutine started on this MonoBehaviour, including any
            // still running from earlier screens.
            StopAllCoroutines();
            // When showpowerups is true the game state is left as it is here, and the power-up
            // panel drawn above stays in front.
            if (!showpowerups )
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.INGAME);
				// The top-level state changes first, then the in-game sub-state starts at
				// SHOW_PITCH.
				InGamecontroller.SharedInstance.setCurrentInGameStateTo( INGAME_STATES.SHOW_PITCH );
            }
        }
        if (isbackkey)
        {
            BackKey_PopUp();
        }
    }

    /// <summary>
    /// Shows the batting side's total, run rate, top three batters and top three bowlers, then the
    /// target for the side batting next. Continue or back shows an interstitial, drops the cached
    /// lists and calls SetInningEndVariables.
    /// </summary>
    private void InningsEnd()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(0, 21, 347, 93, IMAGE_TYPE.TEX_ENDINNINGS_TOP_BAR);
        gui.DrawTexture(0, 114, 960, 424, IMAGE_TYPE.TEX_SCOREBOARD_BG);
        gui.DrawTexture(0, 114, 960, 42, IMAGE_TYPE.TEX_SCOREBOARD_HEADER_BG);
        gui.DrawTexture(14, 39, 88, 67, IMAGE_TYPE.TEX_BASE_FLAG_HD + playerTeamIndex);
        gui.Label(146, 43, 50, 62, "vs", 30, Color.white);
        gui.DrawTexture(213, 40, 88, 67, IMAGE_TYPE.TEX_BASE_FLAG_HD + opponentTeamIndex);
        gui.Label(350, 110, 253, 112, "END OF INNINGS", 29, Color.white);
        gui.DrawTexture(0, 166, 604, 57, IMAGE_TYPE.TEX_SCOREBOARD_TEAM_BG);
        gui.Label(30, 174, 570, 74, InGamecontroller.SharedInstance.TotalOversToPlay +
                                    " Overs Match At Lion's Den - Rajkot Stadium", 23, Color.white);
        // A value of 1 means the player's team has just batted, so its name goes on the score
        // line.
        if (PlayerPrefs.GetInt("isPlayerBatting") == 1)
        {
            gui.Label(86, 241, 650, 35, "  " + TEAMS[playerTeamIndex] + "  " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/"
                      + InGamecontroller.SharedInstance.WicketCount + " of  "
                      + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt
                      + "  overs", 22, myDefaultColor);

        }
        else
        {
            gui.Label(86, 241, 650, 35, "  " + TEAMS[opponentTeamIndex] + "  " + InGamecontroller.SharedInstance.CurrentMatchRuns + "/"
                      + InGamecontroller.SharedInstance.WicketCount + " of  "
                      + InGamecontroller.SharedInstance.NoOfOversDone + "." + InGamecontroller.SharedInstance.goodBallCnt
                      + "  overs", 22, myDefaultColor);

        }
        // The run rate divides by the overs bowled, so 150 runs all out in 15 overs shows 10.0.
        // Float division by zero gives Infinity or NaN, not an exception.
        gui.Label(100, 286, 400, 35, "R/R :  " + (InGamecontroller.SharedInstance.CurrentMatchRuns /
                                                  (InGamecontroller.SharedInstance.NoOfOversDone + InGamecontroller.SharedInstance.goodBallCnt / 6f)).ToString("f1"), 18, myDefaultColor);
        gui.Label(363, 298, 100, 35, "R(B)", 18, myDefaultColor);
        gui.Label(762, 289, 100, 35, "W", 18, myDefaultColor);
        // Coordinates inside the group are relative to (101, 326). The strips sit at 0, 34 and 69,
        // while the labels below sit at 0, 33 and 66.
        gui.BeginGroup(101, 326, 750, 220, " ");
        gui.DrawTexture(0, 0, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
        gui.DrawTexture(0, 34, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
        gui.DrawTexture(0, 69, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
        gui.DrawTexture(390, 0, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
        gui.DrawTexture(390, 34, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
        gui.DrawTexture(390, 69, 344, 29, IMAGE_TYPE.TEX_ENDINNGS_PLAYER_STRIP);
        // The two sorted lists are built on the first frame of this screen and reused on later
        // frames until Continue sets them back to null.
        if (playerSortedBattingTeamList == null && playerSortedBowlingTeamList == null)
        {
            playerSortedBattingTeamList = new List<Player_Details>();
            playerSortedBowlingTeamList = new List<Player_Details>();
            // The batting list holds the whole side that just batted: the opponent when the player
            // was fielding.
            foreach (Player_Details player in (PlayerPrefs.GetInt("isPlayerBatting") == 0) ? OpponentTeam : PlayerTeam)
            {
                playerSortedBattingTeamList.Add(player);
            }
            // The bowling list takes only fielders with a bowling type, from the side opposite the
            // batting list.
            foreach (Player_Details player in (PlayerPrefs.GetInt("isPlayerBatting") == 1) ? OpponentTeam : PlayerTeam)
            {
                if (player.BowlerBowlingType != BOWLER_TYPE.NONE)
                {
                    playerSortedBowlingTeamList.Add(player);
                }
            }
            playerSortedBattingTeamList.Sort(Player_Details.CompareByRuns);
            playerSortedBowlingTeamList.Sort(Player_Details.CompareByWickets);
        }
        // Both limits apply, so a list shorter than three fills fewer rows and is never indexed
        // past its end.
        for (int i = 0; i < 3 && i < playerSortedBattingTeamList.Count; i++)
        {
            gui.Label(18, 33 * i, 200, 35, string.Empty + playerSortedBattingTeamList[i].Name, 18, myDefaultColor);
            gui.Label(265, 33 * i, 150, 35, string.Empty + playerSortedBattingTeamList[i].BatsmanRuns + "(" +
                      playerSortedBattingTeamList[i].BallsPlayed + ")", 18, myDefaultColor);
        }
        for (int i = 0; i < 3 && i < playerSortedBowlingTeamList.Count; i++)
        {
            gui.Label(415, 33 * i, 200, 35, string.Empty + playerSortedBowlingTeamList[i].Name, 18, myDefaultColor);
            gui.Label(665, 33 * i, 150, 35, string.Empty + playerSortedBowlingTeamList[i].Wickets, 18, myDefaultColor);
        }
        gui.EndGroup();
        // The named team is the one chasing: the player's team when the player was fielding. The
        // target is one more than the score, so 150 shows "Need 151".
        gui.Label(102, 442, 400, 35, string.Empty + TEAMS[(PlayerPrefs.GetInt("isPlayerBatting") == 0) ? playerTeamIndex : opponentTeamIndex]
                  + " Need " + (InGamecontroller.SharedInstance.CurrentMatchRuns + 1) + " Runs to Win", 20, myDefaultColor);

        // The required rate spreads the target over the full match length: 151 runs over 10 overs
        // shows 15.1.
        gui.Label(101, 477, 400, 35, "Required R/R : " + ((float)(InGamecontroller.SharedInstance.CurrentMatchRuns + 1) /
                                       InGamecontroller.SharedInstance.TotalOversToPlay).ToString("f1"), 18, myDefaultColor);
        // The back-key flag also advances this screen, and both back flags are cleared before
        // anything else.
        if (gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
        {

            gui.isBackKeyPressed = false;
            isbackkey = false;
            // The ad call comes before the innings state is reset below.
            if (m_CurrentAdtype == AdType.ADMOB)
            {
                AdmobManager.ShowInterstitialForAds(AdmobManager.EventPosition.MATCH_INING_END);
            }
            else if (  m_CurrentAdtype == AdType.ADMOFI)
            {

            }
            else if (m_CurrentAdtype == AdType.VMAX)
                VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL);
            // Setting the lists to null makes the guard above rebuild them from fresh figures
            // after the next innings.
            playerSortedBattingTeamList.Clear();
            playerSortedBowlingTeamList.Clear();
            playerSortedBattingTeamList = null;
            playerSortedBowlingTeamList = null;
            InGamecontroller.SharedInstance.SetInningEndVariables();
        }
    }

    /// <summary>
    /// Quit confirmation. Yes unpauses and loads the "MainMenu" scene; No or back returns to
    /// GameStates.previousState.
    /// </summary>
    private void Pause_Main_Menu()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        gui.DrawTexture(206, 119, 547, 423, IMAGE_TYPE.TEX_COMMON_FRAME_BG);
        gui.DrawTexture(0, 33, 405, 56, IMAGE_TYPE.TEX_QUITGAME_TEXT);
        if (isPlayingTournament)
        {
            gui.Label(270, 199, 423, 250, "Your game progression will be lost. Do you want to quit the game?", 36, Color.black, TextAnchor.UpperCenter);
        }
        else
        {
            gui.Label(245, 225, 479, 250, "Do you want to return to Main Menu ?", 36, Color.black, TextAnchor.UpperCenter);
        }
        if (gui.Button(323, 427, 124, 55, IMAGE_TYPE.BTN_YES_NORMAL, IMAGE_TYPE.BTN_YES_ACTIVE, false, null, string.Empty))
        {
            // Time.timeScale is global and persists across scene loads, so a paused game would
            // keep the menu frozen if it were not reset to 1.
            if (Time.timeScale == 0)
            {
                Time.timeScale = 1;
            }
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            Application.LoadLevel("MainMenu");
        }

        // The back key counts as No, so pressing back on this prompt resumes rather than quits.
        if (gui.Button(514, 427, 124, 55, IMAGE_TYPE.BTN_NO_NORMAL, IMAGE_TYPE.BTN_NO_ACTIVE, false, null, string.Empty) || gui.isBackKeyPressed)
        {
            GameStates.SetCurrent_State_TO(GameStates.previousState);
            gui.isBackKeyPressed = false;
            isbackkey = false;
        }
    }

    /// <summary>
    /// Match result screen: it draws the tie, lose or win art, then the margin, then coin totals.
    /// Skip moves on to tournament progression or the main menu.
    /// </summary>
    private void GameDecision()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
        // A tie draws its art and registers no result event.
        if (isMatchDraw)
        {
            gui.DrawTexture(94, 130, 744, 404, IMAGE_TYPE.TEX_MATCH_TIE);
        }
        else if (isPlayerTeamWin == false)
        {
            // RegisterMatchResultEvent gets (is tournament, player won). It runs on every draw of
            // this screen, not once per match.
            if(isPlayingTournament)
            {
                RegisterMatchResultEvent(true,false);
            }else
            {
                RegisterMatchResultEvent(false,false);
            }
            gui.DrawTexture(94, 130, 744, 404, IMAGE_TYPE.TEX_LOSE);
        }
        else
        {
            if(isPlayingTournament)
            {
                RegisterMatchResultEvent(true,true);
            }
            else
            {
                RegisterMatchResultEvent(false,true);
            }
            gui.DrawTexture(94, 130, 744, 404, IMAGE_TYPE.TEX_WIN);
        }
        // The margin is only drawn when there is no tie, and in a tournament only while the round
        // index is below 4.
        if (!isMatchDraw && !isPlayingTournament)
        {
            if (isPlayerTeamWin)
            {
                // A batting win is a chase, so the margin is wickets in hand: 3 down gives "By 7
                // Wickets". A win while defending is a runs margin: target 181 against 160 scored
                // gives 20.
                if (isPlayerBatting)
                {

                    gui.Label(325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
                else
                {
                    gui.Label(325, 555, 300, 55, "... By " + (TargetRuns - 1 - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
            }
            else
            {
                // A loss while fielding means the opponent chased, so the margin is their wickets
                // in hand; a loss while batting is the runs short of the target minus one.
                if (!isPlayerBatting)
                {
                    gui.Label(325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
                else
                {
                    gui.Label(325, 555, 300, 55, "... BY " + (TargetRuns - 1 - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
            }
        }
        else if (isPlayingTournament == true && playerTournamentRoundIndex < 4 && !isMatchDraw)
        {
            if (isPlayerTeamWin)
            {
                if (isPlayerBatting)
                {
                    gui.Label(325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
                else
                {
                    gui.Label(325, 555, 300, 55, "... By " + (TargetRuns - 1 - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
            }
            else
            {
                if (!isPlayerBatting)
                {
                    gui.Label(325, 555, 300, 55, "... By " + (10 - WicketCount) + " Wickets", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
                else
                {
                    gui.Label(325, 555, 300, 55, "... BY " + (TargetRuns - 1 - CurrentMatchRuns) + " Runs", 30, myDefaultColor, TextAnchor.LowerCenter);
                }
            }
        }

        string wintext = string.Empty;
        if (!isMatchDraw && !isPlayingTournament)
        {
            if (isPlayerTeamWin)
            {
                if (isPlayerBatting)
                {
                    wintext = "I won by playing " + Teams_lowerCase[playerTeamIndex] +
                              " team and defeated " + Teams_lowerCase[opponentTeamIndex] +
                              " by " + (10 - WicketCount) + " wickets.";
                }
                else
                {
                    wintext = "I won by playing " + Teams_lowerCase[playerTeamIndex] +
                              " team and defeated " + Teams_lowerCase[opponentTeamIndex] +
                              " by " + (TargetRuns - 1 - CurrentMatchRuns) + " runs.";
                }
            }
            else
            {
                if (!isPlayerBatting)
                {

                    wintext = "I lost by playing " + Teams_lowerCase[playerTeamIndex] + " team and  " + Teams_lowerCase[opponentTeamIndex] +
                              " Won by " + (10 - WicketCount) + " wickets.";
                }
                else
                {
                    wintext = "I lost by playing " + Teams_lowerCase[playerTeamIndex] + " team and  " + Teams_lowerCase[opponentTeamIndex] +
                              " Won by " + (TargetRuns - 1 - CurrentMatchRuns) + " runs.";
                }
            }
        }
        else if (isPlayingTournament && !isMatchDraw)
        {
            if (isPlayerTeamWin)
            {
                if (isPlayerBatting)
                {
                    wintext = "I won by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and defeated " +
                              Teams_lowerCase[TournamentOppenentTeamIndex] + " by " + (10 - WicketCount) + " wickets.";
                }
                else
                {
                    wintext = "I won by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and defeated " +
                              Teams_lowerCase[TournamentOppenentTeamIndex] + " by " + (TargetRuns - 1 - CurrentMatchRuns) + " runs.";
                }
            }
            else
            {
                if (!isPlayerBatting)
                {
                    wintext = "I lost by playing " + Teams_lowerCase[TournamentplayerTeamIndex] + " team and  " +
                              Teams_lowerCase[TournamentOppenentTeamIndex] + " Won by " + (10 - WicketCount) + " wickets.";
                }
                else
                {
                    wintext = "I lost by playing " + Teams_lowerCase[TournamentplayerTeamIndex] +
                              " team and  " + Teams_lowerCase[TournamentOppenentTeamIndex] + " Won by " +
                              (TargetRuns - 1 - CurrentMatchRuns) + " runs.";
                }
            }
        }
        // Coin totals are shown on every result, ties included.
        gui.Label(60, 22, 350, 75, "TOTAL COINS : " + TotalCoinsEarned, 20, myDefaultColor);
        gui.Label(695, 22, 350, 75, "COINS EARNED : " + CurrentCoinsEarned, 20, myDefaultColor);

        // Skip is hidden while the tournament-lose popup or the back-key popup is up, so neither
        // can be bypassed.
        if (!TournamentLoseFlag && !isbackkey && gui.Button(5, 545, 91, 89, IMAGE_TYPE.BTN_SKIP_NORMAL, IMAGE_TYPE.BTN_SKIP_NORMAL, false, null, string.Empty))
        {

            // Tournament progression only happens in the mode with both batting and bowling; the
            // batting-only and bowling-only modes always go back to the menu.
            if (isBattingBowling)
            {
                if (isPlayingTournament)
                {
                    // With the unlock owned and round index at most 2, the jump sets round 2 and 3
                    // wins. The chain below then sees wins >= 2 at round 2, moves to round 3 and
                    // opens TOUR_TEAMS_MATCH. The win count is not incremented on this path.
                    if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL) && playerTournamentRoundIndex <= 2)
                    {
                        setJumpToSemiFinal_from_MatchEnd();
                    }
                    else if (isPlayerTeamWin)
                    {
                        updateTournamentWinCount();
                    }

                    // Round indices 0 and 1 lead to the group points table. Round 2 needs at least
                    // two stored wins, round 3 needs a win, and 4 or more ends and resets the
                    // tournament. Anything else, such as round 2 with one win, raises the lose
                    // flag.
                    if (playerTournamentRoundIndex < 2)
                    {
                        setGroupTablePoints();
                        updateTournamentRoundIndex();
                        setTournamentParameters();
                        GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);
                    }
                    else if (playerTournamentWinCount >= 2
                             && playerTournamentRoundIndex == 2)
                    {
                        // updateTournamentRoundIndex increments the stored value, not the
                        // in-memory field, so the two stay in step only if PlayerPrefs already
                        // matched.
                        updateTournamentRoundIndex();
                        setTournamentParameters();
                        GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                    }
                    else if (isPlayerTeamWin
                             && playerTournamentRoundIndex == 3)
                    {
                        updateTournamentRoundIndex();
                        setTournamentParameters();
                        GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                    }
                    else if (playerTournamentRoundIndex >= 4)
                    {
                        // The lose flag is cleared before the reset, so no popup follows the
                        // tournament's end.
                        TournamentLoseFlag = false;
                        resetTournament();
                        GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                        Application.LoadLevel("MainMenu");
                    }
                    else
                    {
                        // The flag keeps Tournament_Lose_PopUp drawn on following frames and keeps
                        // Skip hidden.
                        TournamentLoseFlag = true;
                    }
                }
                else
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                    Application.LoadLevel("MainMenu");
                }
            }
            else if (isBattingOnly || isBowlingOnly)
            {
                GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
                Application.LoadLevel("MainMenu");
            }


            // The interstitial choice runs after the navigation calls above, on the same press.
            if (m_CurrentAdtype == AdType.ADMOB)
            {
                AdmobManager.ShowInterstitialForAds(AdmobManager.EventPosition.MATCH_INING_END);
            }
            else 
			if (  m_CurrentAdtype == AdType.ADMOFI )
            {

            }
            else if (m_CurrentAdtype == AdType.VMAX)
                VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL);

        }
        // Both popups are drawn last so they sit over the rest of the result screen.
        if (TournamentLoseFlag)
        {
            Tournament_Lose_PopUp();
        }
        if (isbackkey)
        {
            BackKey_PopUp();
        }
    }

    /// <summary>
    /// Reads the stored round, adds one and writes it back: a stored 1 becomes 2 in both the field
    /// and PlayerPrefs, and a missing key becomes 1.
    /// </summary>
    void updateTournamentRoundIndex()
    {
        playerTournamentRoundIndex = PlayerPrefs.GetInt("playerTournamentRoundIndex");
        playerTournamentRoundIndex++;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
    }

    /// <summary>
    /// Same read-increment-write as the round index, applied to the stored win count.
    /// </summary>
    void updateTournamentWinCount()
    {
        playerTournamentWinCount = PlayerPrefs.GetInt("playerTournamentWinCount");
        playerTournamentWinCount++;
        PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);
    }

    /// <summary>
    /// Round 2 is set instead of 3 because the result screen's progression chain runs straight
    /// after this and advances the round. Locking JUMP_TO_SEMIFINAL makes the unlock usable once.
    /// </summary>
    void setJumpToSemiFinal_from_MatchEnd()
    {
        PlayerPrefs.SetInt("ShowTournamentTeamSelectScreen", 1);
        playerTournamentWinCount = 3;
        PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);

        playerTournamentRoundIndex = 2;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);

        Store.SharedInstance.Lock(STORE.JUMP_TO_SEMIFINAL);
    }

    /// <summary>
    /// Sets round 3 directly, because no progression step follows this call. Unlike the match-end
    /// version, it neither locks the store item nor sets ShowTournamentTeamSelectScreen.
    /// </summary>
    void setJumpToSemiFinal_From_Menu()
    {
        playerTournamentWinCount = 3;
        PlayerPrefs.SetInt("playerTournamentWinCount", playerTournamentWinCount);

        playerTournamentRoundIndex = 3;
        PlayerPrefs.SetInt("playerTournamentRoundIndex", playerTournamentRoundIndex);
    }
}
