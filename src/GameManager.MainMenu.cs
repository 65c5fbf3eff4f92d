/*
 * Immediate-mode GUI screens for the game's state machine: the main menu, the spin-to-win ball
 * purchase, the insufficient-coins popup and the daily bonus. Each method draws its whole screen
 * every time it is called and acts on any click reported during that call, usually by switching
 * GameStates to another screen. They share GameManager fields: video_popup_success blocks most
 * buttons while the video-reward popup is shown, and the coin balance is held both in
 * TotalCoinsEarned and in PlayerPrefs. Spin_To_Win spends coins and loads the mini-game scene,
 * sending the player to InsufficientCoinsPopUp when the balance is too low.
 */
using UnityEngine;

public partial class GameManager : MonoBehaviour
{

    #region Game Main Menu Logic Starts

    
    private void MainMenu()
    {
        
        MySound.playSound(SOUND_CLIP.MAIN_MENU,Camera.main.transform,true);
        // Clears the loading flag that Spin_To_Win sets just before it loads the mini-game scene.
        isLoading = false;
                // GUI.color is global GUI state, so the alpha is halved only for the background
                // and set back to 1 at once; without the reset every later texture and label would
                // draw half transparent.
                Color col = GUI.color;
                col.a = 0.5f;
                GUI.color = col;
         
        gui.DrawTexture(0, 0, 960, 640,IMAGE_TYPE.TEX_COMMON_BG);

        col.a = 1.0f;
        GUI.color = col;

        // The character panel's left edge and width depend on the real screen width: 80+246 for
        // 1024 and up, 74+253 for 800 to 1023, and 65+271 below 800. The Screen.width < 1024 test
        // is already implied by the first branch failing.
        if (Screen.width >= 1024)
        {
            gui.DrawTexture(80, 67, 246, 574, IMAGE_TYPE.TEX_MENU_CHARACTER_BG);
        }
        else if(Screen.width < 1024 && Screen.width >= 800)
        {
            gui.DrawTexture(74, 67, 253, 574, IMAGE_TYPE.TEX_MENU_CHARACTER_BG);
        }
        else
        {
            gui.DrawTexture(65, 67, 271, 574, IMAGE_TYPE.TEX_MENU_CHARACTER_BG);
        }

        gui.DrawTexture(0, 409, 729, 261, IMAGE_TYPE.TEX_MENU_CHARACTER_EFFECT);

        gui.DrawTexture(713, 10, 247, 61, IMAGE_TYPE.TEX_STORE_COINS_HUD);

        // The balance comes from PlayerPrefs on every pass, not from the TotalCoinsEarned field; a
        // missing key shows 0.
        gui.Label(788, -02, 225, 75, "" + PlayerPrefs.GetInt("TotalCoinsEarned"), 34, Color.white, TextAnchor.MiddleLeft);

        // With video_popup_success tested first, Quick Match and Store are not drawn at all while
        // the popup is up. The buttons further down test the flag after gui.Button, so they are
        // still drawn but their clicks are ignored.
        if (!video_popup_success && gui.Button(335, 128, 292, 214, IMAGE_TYPE.BTN_QUICK_MATCH_NORMAL, IMAGE_TYPE.BTN_QUICK_MATCH_ACTIVE,false))
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM);
            isPlayingTournament = false;
            RGAnalyticsManager.SendEvent("Home_Menu", "Quick_Match", "", "", "", "", "", "", "", "", "", "", "", "");
            PlayerPrefs.SetInt("TotalQuickMatch", PlayerPrefs.GetInt("TotalQuickMatch") + 1);
        }


        if (!video_popup_success && gui.Button(335, 345, 292, 135, IMAGE_TYPE.BTN_STORE_NORMAL, IMAGE_TYPE.BTN_STORE_ACTIVE, false))
        {
            // Resets the store's result-popup flags so the store opens on the batting tab with no
            // popup left over from an earlier purchase.
            Store_Batting_Tab = true;
            store_popup_success = false;
            store_popup_Not_Succesfull = false;
            store_popup_insufficient_coins = false;

            GameStates.SetCurrent_State_TO(GAME_STATE.STORE);
            RGAnalyticsManager.SendEvent("Home_Menu", "Store", "", "", "", "", "", "", "", "", "", "", "", "");
        }

        // A ShowTournamentTeamSelectScreen value of 0, including a missing key, starts a new
        // tournament at team selection. Any other value resumes the saved tournament.
        if (gui.Button(632, 128, 296, 351, IMAGE_TYPE.BTN_TOURNAMENT_NORMAL, IMAGE_TYPE.BTN_TOURNAMENT_ACTIVE,false) && !video_popup_success)
        {
            isPlayingTournament = true;
            RGAnalyticsManager.SendEvent("Home_Menu", "Tournament", "", "", "", "", "", "", "", "", "", "", "", "");
            m_MatchResultEvent = true;
            if (PlayerPrefs.GetInt("ShowTournamentTeamSelectScreen") == 0)
            {
                Tournament_PopUp_Flag = false;
                GameStates.SetCurrent_State_TO(GAME_STATE.SELECT_TEAM_TOUR);
            }
            else
            {
                // The semi-final jump is applied before setTournamentParameters, so the parameters
                // are set up from the round it leaves behind.
                if (Store.SharedInstance.isUnLock(STORE.JUMP_TO_SEMIFINAL))
                {
                    setJumpToSemiFinal_From_Menu();
                }

                setTournamentParameters();
                Tournament_PopUp_Flag = true;
                // Round indexes 0 to 2 open the group points table, and 3 and above open the
                // knockout match screen; for example, index 2 shows the table.
                if (SharedInstance.playerTournamentRoundIndex < 3)
                {

                    GameStates.SetCurrent_State_TO(GAME_STATE.GROUP_POINTS_TABLE);

                }
                else
                {
                    GameStates.SetCurrent_State_TO(GAME_STATE.TOUR_TEAMS_MATCH);
                }
            }
        }

        // m_CarrierBuild is tested first, so in carrier builds this button is neither drawn nor
        // clickable.
        if (!m_CarrierBuild && gui.Button(335, 480, 449, 76, IMAGE_TYPE.BTN_MORE_GAMES_NORMAL, IMAGE_TYPE.BTN_MORE_GAMES_ACTIVE, false) && !video_popup_success)
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");

        }
        
        // pulse ping-pongs between 0 and 0.12, taking 0.48 s each way. The bonus button therefore
        // pulses between 77x95 and about 86x106, for example 77 * 1.12 = 86.24.
        float pulse = Mathf.PingPong(Time.time * 0.25f, 0.12f);

        // Only the width and height pulse; the top-left corner stays at (7, 493), so the button
        // grows to the right and downward.
        if (gui.Button(7, 493, 77 * (1 + pulse), 95 * (1 + pulse), IMAGE_TYPE.BTN_BONUSGAME_NORMAL, IMAGE_TYPE.BTN_BONUSGAME_ACTIVE,false) && !video_popup_success)
        {
            RGAnalyticsManager.SendEvent("Home_Menu", "spin&win", "", "", "", "", "", "", "", "", "", "", "", "");
            GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
        }


        
        
        // The Free Coins button is drawn only when a video is available, because IsVideoAvailable
        // is tested before gui.Button. The ad type must also not be NONE for a click to count.
        if (IsVideoAvailable && gui.Button(430, 10, 261, 61, IMAGE_TYPE.BTN_FREE_COINS_NORMAL, IMAGE_TYPE.BTN_FREE_COINS_ACTIVE,false) && !video_popup_success
            && m_CurrentAdtype != AdType.NONE)
        {

            FreeCoinsTap = true;
            VMaxManager.ShowAd(VMaxManager.AdType.VIDEO);
        }


        // The toggle's state goes to setSoundMode on every pass. It is not gated by
        // video_popup_success, so sound can be switched even while the popup is showing.
        MySound.SharedInstance.setSoundMode(gui.ToggleButton(10, 5, 57, 57, IMAGE_TYPE.BTN_SOUND_OFF, IMAGE_TYPE.BTN_SOUND_ON, MySound.SharedInstance.soundON));


        if (gui.Button(10, 70, 58, 58, IMAGE_TYPE.BTN_ABOUT_US_NORMAL, IMAGE_TYPE.BTN_ABOUT_US_ACTIVE,false) && !video_popup_success)
        {

            RGAnalyticsManager.SendEvent("Home_Menu", "info", "", "", "", "", "", "", "", "", "", "", "", "");
            GameStates.SetCurrent_State_TO(GAME_STATE.ABOUT_US);
        }

        if (gui.Button(10, 135, 58, 57, IMAGE_TYPE.BTN_HELP_NORMAL, IMAGE_TYPE.BTN_HELP_ACTIVE,false) && !video_popup_success)
        {
            RGAnalyticsManager.SendEvent("Home_Menu", "Questions", "", "", "", "", "", "", "", "", "", "", "", "");
            GameStates.SetCurrent_State_TO(GAME_STATE.HELP);
        }

        if (gui.Button(10, 200, 58, 58, IMAGE_TYPE.BTN_FB_NORMAL, IMAGE_TYPE.BTN_FB_ACTIVE,false) && !video_popup_success)
        {
            RGAnalyticsManager.SendEvent("Home_Menu", "Facebook", "", "", "", "", "", "", "", "", "", "", "", "");
            Application.OpenURL("http://cricketgame.example/fb.php");
        }

        // Carrier builds leave out the team-app button at y 265, so the achievements button moves
        // up 65 into that slot: 330 - 65 = 265. In other builds ypos is 0 and it stays at 330.
        float ypos = 65;

        if (!m_CarrierBuild)
        {
            ypos = 0;

            if (gui.Button(10, 265, 58, 58, IMAGE_TYPE.BTN_MENU_GUJRATLOINS_NORMAL, IMAGE_TYPE.BTN_MENU_GUJRATLOINS_ACTIVE,false) && !video_popup_success)
            {

                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.teamapp");
            }
        }

        if (gui.Button(10, 330 - ypos, 72, 72, IMAGE_TYPE.BTN_MENU_ACHIEVEMENT_NORMAL, IMAGE_TYPE.BTN_MENU_ACHIEVEMENT_ACTIVE,false) && !video_popup_success)
        {
            RGAnalyticsManager.SendEvent("Home_Menu", "Achievements", "", "", "", "", "", "", "", "", "", "", "", "");
            // Carrier builds open the in-game achievements screen with no network check. Other
            // builds need connectivity, then a GPGS login. When not logged in,
            // GoToAchievemnentPage is registered as the login success handler so the page opens
            // after Login completes; the assignment replaces any handler already set.
            if (m_CarrierBuild)
            {
                Achievement_Batting_Tab = true;
                GameStates.SetCurrent_State_TO(GAME_STATE.ACHIEVEMENTS);
            }
            else if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Debug.Log("### No Internet");
                GameStates.SetCurrent_State_TO(GAME_STATE.POPUP_NO_INTERNET);
            }
            else
            {
                Debug.Log("### Internet");
                if (Achievement.SharedInstance.IsGPGSLoggedIn())
                {
                    Debug.Log("### Achievement");
                    GoToAchievemnentPage();
                }
                else
                {
                    Debug.Log("### Do Login");
                    Achievement.SharedInstance.Loginsuccesshandler = null;
                    Achievement.SharedInstance.Loginsuccesshandler = GoToAchievemnentPage;
                    Achievement.SharedInstance.Login();
                }
            }
        }

        // The popup is drawn after every menu control so that it appears on top of them.
        if (video_popup_success)
        {
            
            PopUp_Video_Success();
        }
    }

    #endregion
    #region Spin_To_win_Region_Starts
    /// <summary>
    /// Lets the player choose one of the rows, each pairing a coin cost with a ball count and a
    /// reward rate, then spend the coins and load the mini-game scene. Row i is drawn at y = 52*i +
    /// 206, with its labels 5 px higher, so row 0 sits at 206 and row 5 at 466. Continue is
    /// disabled until a row is ticked. The purchase is refused when TotalCoinsEarned is below that
    /// row's DeductCoins entry.
    /// </summary>
    public void Spin_To_Win()
    {
        isgatchGame = true;
        Color col = GUI.color;
        col.a = 0.5f;
        GUI.color = col;

        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        col.a = 1.0f;
        GUI.color = col;

        gui.DrawTexture(0, 10, 304, 57, IMAGE_TYPE.TEX_SPIN_TO_WIN_TEXT);

        gui.DrawTexture(75, 118, 812, 421, IMAGE_TYPE.TEX_SPINTOWIN_BG_1);

        gui.DrawTexture(330, 155, 33, 33, IMAGE_TYPE.TEX_SPINTOWIN_COINS);
        gui.Label(220, 155, 102, 32, "COINS", 30, mySpinToWinColor, TextAnchor.MiddleCenter);

        gui.DrawTexture(520, 155, 39, 39, IMAGE_TYPE.TEX_SPINTOWIN_BALLS);
        gui.Label(410, 155, 102, 32, "BALLS", 30, mySpinToWinColor, TextAnchor.MiddleCenter);

        gui.DrawTexture(755, 155, 37, 39, IMAGE_TYPE.TEX_SPINTOWIN_REWARDS);
        gui.Label(590, 155, 162, 32, "REWARDS", 30, mySpinToWinColor, TextAnchor.MiddleCenter);

        for (int i = 0; i < buttonList.Length; i++)
        {
            toggleBtn = buttonList[i];

            gui.Label(240, ((52 * i) + 248 - 42) - 5, 110, 45, "" + DeductCoins[i], 28, Color.white);
            gui.Label(433, ((52 * i) + 248 - 42) - 5, 110, 45, "" + ballCount[i], 28, Color.white);
            gui.Label(571, ((52 * i) + 248 - 42) - 5, 260, 45, "Runs x " + rewardList[i] + " Coins", 28, Color.white);
            gui.DrawTexture(155, (52 * i) + 248 - 42, 34, 34, IMAGE_TYPE.TEX_SPINTOWIN_CHECKBOX_BG);

            // The toggle uses the button's own position rect directly, not the gui helper's
            // coordinates. Clicking a row that is already ticked unticks it and leaves no row
            // selected.
            toggleBtn.isSelected = GUI.Toggle(toggleBtn.position, toggleBtn.isSelected, "", GUIStyle.none);
            // For a ticked row, currentValue is parsed as the ball count, and every other row is
            // cleared so the choice works like a radio group. int.Parse throws if currentValue is
            // not a whole number.
            if (toggleBtn.isSelected)
            {
                gui.DrawTexture(155, (52 * i) + 248 - 42, 34, 34, IMAGE_TYPE.TEX_SPINTOWIN_TICK_SIGN);
                purchasedBalls = int.Parse(toggleBtn.currentValue);
                currentIndex = i;
                resetOtherButtons(currentIndex);
            }


        }

        // Only the first six rows are checked to decide whether Continue may be used.
        if (buttonList[0].isSelected || buttonList[1].isSelected || buttonList[2].isSelected || buttonList[3].isSelected ||
            buttonList[4].isSelected || buttonList[5].isSelected)
        {
            isAllowContinue = true;
        }
        else
        {
            isAllowContinue = false;
        }

        if (gui.Button(5, 551, 86, 87, IMAGE_TYPE.BTN_BACK_NORMAL, IMAGE_TYPE.BTN_BACK_ACTIVE,false) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            SharedInstance.isbackkey = false;
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

        // GUI.enabled = false makes Unity's IMGUI draw Continue as disabled and ignore clicks on
        // it, so currentIndex is never used without a ticked row. It is set back to true at the
        // end so the popup drawn afterwards still responds.
        GUI.enabled = isAllowContinue;
       


        if (gui.Button(872, 551, 84, 86, IMAGE_TYPE.BTN_CONTINUE_NORMAL, IMAGE_TYPE.BTN_CONTINUE_ACTIVE,false))
        {
            // A balance equal to the cost is enough. For example, a balance of 500 and a cost of
            // 300 leaves 200, which is saved to PlayerPrefs before the scene loads.
            if ((TotalCoinsEarned >= DeductCoins[currentIndex]))
            {
                gui.isBackKeyPressed = false;
                isbackkey = false;
                TotalCoinsEarned -= DeductCoins[currentIndex];
                PlayerPrefs.SetInt("TotalCoinsEarned", TotalCoinsEarned);
                PlayerPrefs.SetInt("totalBalls", purchasedBalls);
                // The NONE state draws nothing, so no menu shows while the mini-game scene loads;
                // the ball count has already been saved under totalBalls.
                GameStates.SetCurrent_State_TO(GAME_STATE.NONE);
                isLoading = true;
                // The analytics event records the amount spent and the balance left after the
                // deduction.
                RGAnalyticsManager.SendEvent("Spin&Win", "Currency_Spent", "", "", "", "", "", "", "", "", "sink", "1",
                    DeductCoins[currentIndex].ToString(), TotalCoinsEarned.ToString());
                Application.LoadLevel("MINI_GAME_GECHA");
            }
            else
            {
                // The popup's close button returns to GameStates.previousState.
                GameStates.SetCurrent_State_TO(GAME_STATE.INSUFFICIENT_COINS_POPUP);
            }
        }


        GUI.enabled = true;


        if (video_popup_success)
        {
          PopUp_Video_Success();
        }
        


    }


    /// <summary>
    /// Clears every row except ignoreThisNumber. An index matching no row clears all of them.
    /// </summary>
    void resetOtherButtons(int ignoreThisNumber)
    {
        for (int i = 0; i < buttonList.Length; i++)
        {
            if (i != ignoreThisNumber)
                buttonList[i].isSelected = false;
        }
    }
#endregion

#region None Region Starts
    /// <summary>
    /// Handler for the NONE state. It draws nothing, which leaves the screen empty while
    /// Spin_To_Win loads its scene.
    /// </summary>
    void None()
    {

    }
    #endregion

    #region Insufficient Coins Region Starts
    /// <summary>
    /// Popup shown when a purchase costs more than the balance. Close or the back key returns to
    /// GameStates.previousState. Continue tries to play a video ad when the ad type is VMAX and
    /// goes back to the spin-to-win screen. Both buttons play the click sound.
    /// </summary>
    public void InsufficientCoinsPopUp()
    {
		Color col = GUI.color;
		col.a = 0.5f;
		GUI.color = col;
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

		col.a = 1.0f;
		GUI.color = col;

		gui.DrawTexture(72, 88, 812, 421, IMAGE_TYPE.TEX_SPINTOWIN_BG_1);

		gui.DrawTexture(165, 132, 638, 57, IMAGE_TYPE.TEX_POPUP_INSUFFICIENT_COINS_TEXT);
		gui.DrawTexture(168, 235, 617, 36, IMAGE_TYPE.TEX_POPUP_INSUFFICIENT_COINS_DESCRIPTION);

		if (gui.Button(820, 90, 60, 58, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CLOSE_NORMAL, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CLOSE_ACTIVE,false) || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			isbackkey = false;
			GameStates.SetCurrent_State_TO(GameStates.previousState);
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
		}

		// FreeCoinsTap is set on every Continue click, whatever the ad type. Only VMAX goes on to
		// the connectivity and video checks, and a toast reports no connection or no video.
		if (gui.Button(360, 392, 232, 64, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_NORMAL, IMAGE_TYPE.BTN_POPUP_INSUFFICIENT_COINS_CONTINUE_ACTIVE,false))
		{
			Debug.Log("Show Video");
			FreeCoinsTap = true;

			if (m_CurrentAdtype == AdType.VMAX)
			{
				if (Application.internetReachability == NetworkReachability.NotReachable)
				{
				    UnityAndroidExtras.instance.makeToast("No Internet Connection", 1);
				}
				else if (IsVideoAvailable)
				{
					RGAnalyticsManager.SendEvent("Spin&Win", "Watch_Video", "", "", "", "", "", "", "", "", "source", "1", "1000", PlayerPrefs.GetInt("TotalCoinsEarned").ToString());
					VMaxManager.ShowAd(VMaxManager.AdType.VIDEO);
					gui.isBackKeyPressed = false;
					isbackkey = false;
					GameStates.SetCurrent_State_TO(GAME_STATE.SPIN_TO_WIN);
				}
                else
			    {
                    UnityAndroidExtras.instance.makeToast("Video is not available", 1);
                }
				Debug.Log("Show Video back ");
			}
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
		}
    }

    #endregion


    /// <summary>
    /// Shows seven daily-reward cards and highlights the one at PlayerPrefs index TempCurrentDate.
    /// Claiming credits that day's coins, records the claim, wraps the index after the last day and
    /// saves a timer end timestamp. The back-key flag on gui is cleared at the start of each pass,
    /// but isbackkey still opens the back-key popup at the end.
    /// </summary>
    public void DailyBonus()
    {
        gui.isBackKeyPressed = false;
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);

        gui.DrawTexture(126, 115, 679, 345, IMAGE_TYPE.TEX_DAILY_BONUS_BG);

        // Card i sits at x = 138 + 95*i, so the seventh card (i = 6) starts at 708.
        for (int i = 0; i < 7; i++)
        {
            gui.DrawTexture(138 + (i * 95), 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_NORMAL);
            gui.DrawTexture(138 + (i * 95), 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_NORMAL);

            gui.Label(155 + (i * 95), 183, 50, 23, "" + Days[i], 16, Color.white, TextAnchor.MiddleCenter);
            gui.Label(143 + (i * 95), 318, 70, 30, "" + DailyCoins[i], 26, Color.white, TextAnchor.MiddleCenter);
            gui.Label(143 + (i * 95), 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);            
        }

        // Each case redraws card n at x = 138 + 95*n with the active textures, then redraws its
        // labels above them. For example, case 3 draws at 423. An index outside 0 to 6, such as
        // the -1 written after the last day, matches no case and highlights no card.
        switch (PlayerPrefs.GetInt("TempCurrentDate"))
        {
            case 0:
                gui.DrawTexture(138, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(138, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);

                gui.Label(145, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);

                gui.Label(155, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(143, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(143, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 1:
                gui.DrawTexture(233, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(233, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);

                gui.Label(240, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);
                
                gui.Label(250, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(238, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(238, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 2:
                gui.DrawTexture(328, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(328, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                
                gui.Label(335, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);
                
                gui.Label(345, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(333, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(333, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 3:
                gui.DrawTexture(423, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(423, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                
                gui.Label(430, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);
                
                gui.Label(440, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(428, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(428, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 4:
                gui.DrawTexture(518, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(518, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                
                gui.Label(525, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);
                
                gui.Label(535, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(523, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(523, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 5:
                gui.DrawTexture(613, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(613, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                
                gui.Label(620, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);
                
                gui.Label(630, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(618, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(618, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;

            case 6:
                gui.DrawTexture(708, 185, 86, 186, IMAGE_TYPE.TEX_DAILY_BONUS_ACTIVE);
                gui.DrawTexture(708, 210, 43, 41, IMAGE_TYPE.TEX_DAILY_BONUS_STAMP_BONUS_ACTIVE);
                
                gui.Label(715, 298, 70, 24, "TODAY", 15, Color.black, TextAnchor.MiddleCenter);
                
                gui.Label(725, 183, 50, 23, "" + Days[PlayerPrefs.GetInt("TempCurrentDate")], 16, Color.white, TextAnchor.MiddleCenter);
                gui.Label(713, 318, 70, 30, "" + DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")], 26, Color.white, TextAnchor.MiddleCenter);
                gui.Label(713, 343, 75, 27, "Coins", 20, Color.white, TextAnchor.MiddleCenter);
                break;
        }


        gui.Label(210, 390, 450, 38, "PLAY EVERYDAY TO EARN BONUS COINS", 20, Color.black, TextAnchor.MiddleCenter);

        #region Daily Bonus Claim Code
        if (gui.Button(652, 387, 94, 51, IMAGE_TYPE.BTN_DAILY_BONUS_CLAIM_NORMAL, IMAGE_TYPE.BTN_DAILY_BONUS_CLAIM_ACTIVE,false))
        {

            Debug.Log("Daily Bonus Code");
            gui.isBackKeyPressed = false;
            isbackkey = false;
            // The claim sets BonusClaimed to 1 and GameFirstStart to 2, then credits that day's
            // DailyCoins entry. The analytics event goes out after the credit and includes the
            // amount and the balance stored under TotalCoinsEarned.
            PlayerPrefs.SetInt("BonusClaimed", 1);
			PlayerPrefs.SetInt("GameFirstStart", 2);
            updateTotalcoinsEarned(DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")]);
            RGAnalyticsManager.SendEvent("Daily_Bonus", "dailybonus", PlayerPrefs.GetInt("TempCurrentDate").ToString(),
                "", "", "", "", "", "", "", "Source", "1", DailyCoins[PlayerPrefs.GetInt("TempCurrentDate")].ToString(), PlayerPrefs.GetInt("TotalCoinsEarned").ToString());
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
			
			isBonusAvailable=true;
			// After the seventh day (index 6) the index is set to -1, one before the first card.
			if(PlayerPrefs.GetInt("TempCurrentDate")==6)//reset last enddate
			{
				PlayerPrefs.SetInt("TempCurrentDate", -1);
			}
			

            // The end timestamp is UnbiasedTime's current time plus timerValue seconds. It is
            // saved under the key unbiasedTimer.
            unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(timerValue);
            WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
            
        }
        #endregion

        // The back-key popup is drawn last so it appears above the bonus cards.
        if (isbackkey)
        {
            BackKey_PopUp();
        }
    }
}
