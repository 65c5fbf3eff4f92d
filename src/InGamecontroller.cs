/*
 * Runs one cricket match scene as a state machine. setCurrentInGameStateTo records an
 * INGAME_STATES value, does that state's one-time setup and stores a handler in _currentState.
 * UpdateState calls that handler each time it runs, then draws the HUD, banners, effects and
 * tutorial. Ball-by-ball bookkeeping goes through setOverDetails, which recounts the current over
 * from BallsTypeList, closes the over at the sixth legal ball and calls CheckGameStatus; that ends
 * the innings or hands off to CheckGameDecision, which settles the result and copies it into
 * GameManager. Match mode, side, overs, difficulty, tutorial flags and wicket totals go through
 * PlayerPrefs, and other scene objects are reached through their SharedInstance singletons.
 */
using UnityEngine;
using System.Collections;

public class InGamecontroller : MonoBehaviour {

	#region Variables

	/// <summary>
	/// Set only through setCurrentInGameStateTo. setOverDetails reads it to hold back over
	/// completion during BOWLER_RETURN_BACK and to skip CheckGameStatus once INNING_END has been
	/// entered.
	/// </summary>
	public INGAME_STATES currentState;
	/// <summary>
	/// Per-call handler for currentState, invoked by UpdateState; it is null for NONE and
	/// UMPIRE_DECISION, so no state logic runs then.
	/// </summary>
	public CurrentState _currentState;
	/// <summary>
	/// Loaded from PlayerPrefs in Init and in the toss handlers, and flipped by
	/// SetInningEndVariables. It selects batting or bowling achievements, HUD controls, team kits
	/// and which batsman model is active.
	/// </summary>
	public bool isPlayerBatting;

	/// <summary>
	/// Cleared on SHOW_PITCH and UMPIRE_DECISION; readyToPlay shows the take-run and cancel-run
	/// buttons only while it is true.
	/// </summary>
	public bool takeRunDecision;
	/// <summary>
	/// Loft toggle driven by the HUD button; it is reset on SHOW_PITCH and SET_GAMEPLAY, so each
	/// delivery starts with it off.
	/// </summary>
	public bool isLaftShot;
	/// <summary>
	/// Mode flags read in Start. CheckGameStatus treats isBattingBowling as a two-innings match and
	/// either single mode as one innings played against TargetRuns.
	/// </summary>
	public bool isBowlingOnly;
	public bool isBattingOnly;
	public bool isBattingBowling;
	/// <summary>
	/// Cleared at the next SHOW_PITCH only when isResetFreeHitFlag is set.
	/// </summary>
	public bool isFreeHit;
	public bool isResetFreeHitFlag;	//	for delayed assigning false for free hit flag

	/// <summary>
	/// Shows the bowler side toggle; SET_GAMEPLAY sets it when the player bowls, and START_BOWLING
	/// clears it.
	/// </summary>
	public bool showSideSelectionBtn;
	/// <summary>
	/// For an AI bowler it is drawn at random (left side in 81 of 100 deliveries); a bowling player
	/// chooses it with the HUD toggle. SetInningEndVariables sets it back to true.
	/// </summary>
	public bool isLeftSideBowler = true;

	/// <summary>
	/// Enables the fielding arrows in DisplayHUD. It turns on at SHOW_PITCH and off once spin
	/// direction is set or bowling starts, so the field is fixed before the delivery.
	/// </summary>
	private bool isEnableFieldingSelection;

	public Transform playerBatsMan_RH;
	public Transform OpponentBatsMan_RH;
	public Transform[] RunPositons;

	public AnimationClip[] BatsmanAnimationClips;

	/// <summary>
	/// Shared team materials. setTeamTextures swaps their textures when sides or innings change, so
	/// every model using a material picks up the new kit at once.
	/// </summary>
	public Material playerMaterial;
	public Material playerPropsMaterial;
	public Material opponentMaterial;
	public Material opponentPropsMaterial;
	public Material RunnerMaterial;
	public Material RunnerPropsMaterial;
	public Material fielderMaterial;
	public Material FielderPropsMaterial;

	public Transform stumps;
	public Transform ExitPosition;
	public Transform BatsManEnterPosition;
	public Transform RunnerEnterPosition;

	/// <summary>
	/// Toss props created in TOSS_SCREEN, stopped in TOSS_RESULT and destroyed on
	/// START_BATSMAN_SELECT_SCREEN.
	/// </summary>
	private GameObject TossUmpireObject;
	private GameObject TossPlayerCaptain;
	private GameObject TossOpponentCaptain;

	/// <summary>
	/// Filled by loadFieldingPositions with 20 scene objects. The first 10 hold the layouts used
	/// for a left-handed batsman and the last 10 those for the other hand; each child of an entry
	/// is one fielder's spot.
	/// </summary>
	public Transform[] FieldingPositions;
	/// <summary>
	/// Labels shown for FieldingIndex. The HUD only indexes the first 10, and the second 10 repeat
	/// them.
	/// </summary>
	private string[] FieldingType = new string[] {"Normal 1","Normal 2","Normal 3","Attacking 1","Attacking 2","Attacking 3","Attacking 4","Defensive 1",
		"Defensive 2","Defensive 3","Normal 1","Normal 2","Normal 3","Attacking 1","Attacking 2","Attacking 3","Attacking 4","Defensive 1","Defensive 2","Defensive 3"};
	/// <summary>
	/// Short team labels for the scoreboard, indexed by playerTeamIndex or opponentTeamIndex.
	/// </summary>
	private string[] CountryNames = new string[] {"GL","PT","TD","PXIT","KR","MUM","BT","HT"};

	/// <summary>
	/// True while the matching PlayerPrefs key is still 0, which GetInt also returns for a key
	/// never set. The tutorial states store -1, so each tutorial appears once.
	/// </summary>
	public bool showBowlingTutorial;
	public bool showBattingtutorial;
	public bool showPlayerSelectScreenAtStart;

	//for powerups
	public bool use_Power_SpringBat;
	/// <summary>
	/// Power-up flags set by enableStorePower from the store's unlock state. resetPowerUps clears
	/// them at SHOW_PITCH and at the innings change, so a power used in one delivery ends when the
	/// next one is set up.
	/// </summary>
	public bool use_Power_VampireBatsMan;
	public bool use_Power_BatMadUmpire;
	public bool use_Power_JumpToSemiFinal;
	public bool use_Power_FireBall;
	public bool use_Power_SpeedBall;
	public bool use_Power_BallMadUmpire;

	/// <summary>
	/// Read from PlayerPrefs in Init. Over completion, required run rate and the end-of-innings
	/// checks all compare against it.
	/// </summary>
	public int TotalOversToPlay;
	public int NoOfBallsThrown;		//for Batting
	public int goodBallCnt;			//for Bowling
	/// <summary>
	/// Completed overs this innings; only setOverDetails advances it, at the sixth legal ball.
	/// </summary>
	public int NoOfOversDone;
	public int TotalGameExtras;
	public int OverExtras;
	/// <summary>
	/// Ten wickets end an innings in CheckGameStatus and stop bowler selection in setOverDetails.
	/// </summary>
	public int WicketCount;

	/// <summary>
	/// Set at random in TARGET_SCREEN for single modes, or to the first-innings runs plus one by
	/// SetInningEndVariables.
	/// </summary>
	public int TargetRuns;
	/// <summary>
	/// Wickets counted toward the three- and four-wicket bowling achievements; checkForAchievement
	/// resets each one after it unlocks.
	/// </summary>
	public int THE_DESOLATOR_overWicketCount;
	public int THE_WRECKING_BALL_overWicketCount;
	/// <summary>
	/// Number of complete three-wicket streaks at the end of WicketSequenceList. checkForHatrick
	/// sets it, and every completed over zeroes it.
	/// </summary>
	public int HatrickCount;
	public int TournamentWicketCount;
	public int TotalWicketCount;
	/// <summary>
	/// Consecutive maiden overs bowled by the player. Any over that adds runs resets it, and the
	/// first, second and third in a row each unlock a different achievement.
	/// </summary>
	public int HatrickMaidenOvers;

	/// <summary>
	/// Runs per six legal balls, recomputed at the end of setOverDetails and used to pick the coin
	/// reward.
	/// </summary>
	public float RunRate;
	public int PlayerTeamRuns;
	public int OpponentTeamRuns;
	public int CurrentMatchRuns;

	/// <summary>
	/// Team score when the current over began; setOverDetails compares it with CurrentMatchRuns to
	/// find maidens and the bowler's runs.
	/// </summary>
	public int RunsAtStartOfOver;
	/// <summary>
	/// Score markers that checkForAchievement subtracts from CurrentMatchRuns for the 20-run and
	/// 30-run batting achievements.
	/// </summary>
	public int Achievement_RunsAtStartOfOver_20;
	public int Achievement_RunsAtStartOfOver_30;

	/// <summary>
	/// Boundary counters for batting achievements. Each is reset when its achievement unlocks, and
	/// all are zeroed at game start and at the innings change.
	/// </summary>
	public int sixHitCount_POWER_HITTER;
	public int sixHitCount_ThunderBlade;
	public int fourHitCount_BOUNDARY_BLASTER;
	public int fourHitCount_SERIAL_HITTER;

	/// <summary>
	/// One-shot guards for the fast-scoring achievements. They are set true at game start and for
	/// each innings, and cleared once unlocked so UnLock isn't repeated.
	/// </summary>
	public bool Check_RAISE_TO_BAT;
	public bool Check_QUICK_HITTER;
	public bool Check_RUN_MACHINE;
	public bool Check_MASTER_BLASTER;

	/// <summary>
	/// One-shot guards for the one- and two-hat-trick achievements, cleared once each unlocks.
	/// </summary>
	public bool Check_BATSMEN_DILEMMA;
	public bool Check_BATSMEN_NIGHTMARE;

	/// <summary>
	/// One-shot guards for the 20-run and 30-run span achievements, cleared after unlocking.
	/// </summary>
	public bool Check_BALL_BLASTER;
	public bool Check_GOLDEN_OVER_BAT;

	/// <summary>
	/// Working values for CalculateRequiredRunRate; DisplayHUD also recomputes ballsRemaining for
	/// its chase line.
	/// </summary>
	private int runsRequireToWin;
	private int ballsRemaining;
	private float ReqRunRate;


	/// <summary>
	/// True once SetInningEndVariables has run, which marks the chase innings of a two-innings
	/// match.
	/// </summary>
	public bool inningChange;
	/// <summary>
	/// Lets CheckGameDecision settle the result only once. The exit handlers clear it when a chase
	/// has reached its target, so the decision can run again.
	/// </summary>
	public bool MatchEnd;
	/// <summary>
	/// Set by calculateCoinsEarned, which runs only on a win; the value is then passed to
	/// GameManager.
	/// </summary>
	public int CurrentCoinsEarned;

	public bool isPlayerTeamWin;
	public bool isMatchDraw;

	/// <summary>
	/// One BALL_TYPE entry per delivery in the current over. setOverDetails rebuilds goodBallCnt
	/// and OverExtras from it and clears it when the over completes.
	/// </summary>
	public ArrayList BallsTypeList = new ArrayList();
	public ArrayList WicketSequenceList = new ArrayList();	//1=hat Trick same bowler take wicket, 0=hatrick stop batman take own wicket

	/// <summary>
	/// When set, a pending setCurrentInGameStateAfterDelay skips its transition;
	/// setCurrentInGameStateAfter sets it back to false.
	/// </summary>
	public bool stopCoroutine;

	/// <summary>
	/// Index of the fielder currently sent after the ball, -1 when none; resetPlayers returns it to
	/// -1 for each delivery.
	/// </summary>
	private int FielderIndexPrev = - 1;
	public Fielder[] Fielders;
	/// <summary>
	/// Chosen field layout, 0 to 9, changed by the HUD arrows and used by spawnFielders.
	/// </summary>
	public int FieldingIndex;

	/// <summary>
	/// Turns on DisplayHUD and the shot accuracy camera. It is set true at SHOW_PITCH and false for
	/// cut-scenes, tutorials, the ground view and the innings change.
	/// </summary>
	public bool isDisplayHud;

	public int tempw;
	public int tempx;
	public int tempy;
	public int temph;

	public bool showRunRate;
	public bool showLaftButton;
	/// <summary>
	/// Vertical slide of the run rate plate; movedownRunRate animates it from 0 to just past
	/// runrateplatemovement and back.
	/// </summary>
	public float runRateOffset;
	public float runrateplatemovement = 32f;
	/// <summary>
	/// A store power button takes effect only while this is true, and using one clears it.
	/// </summary>
	public bool isSelectPowerUp;
	public int x;
	public int y;
	/// <summary>
	/// When true and the player is bowling, readyToPlay starts the AI batsman running once he is
	/// inside the crease at its end line.
	/// </summary>
	public bool AIRunDecision;
	/// <summary>
	/// Swaps the take-run and cancel-run buttons in readyToPlay, so only one of the two shows at a
	/// time.
	/// </summary>
	public bool toggleRunButton = true;

	#endregion Variables

	#region background Delegates 

	/// <summary>
	/// Parameterless handler type for the per-state logic that UpdateState calls.
	/// </summary>
	public delegate void CurrentState();

	#endregion


	#region Static Instance
	private static InGamecontroller _instance = null;
	/// <summary>
	/// Finds the scene's controller on first use and caches it. Several transitions set _instance
	/// to null, so the next access searches the scene again.
	/// </summary>
	public static InGamecontroller SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(InGamecontroller)) as InGamecontroller;
			}
			return _instance;
		}
	}
	#endregion Static Instance

	#region UnityInbuilts
	/// <summary>
	/// Reads the match mode from PlayerPrefs, builds the stadium chosen by GroundIndex, collects
	/// the fielding layouts and fielders, and enters the ground view. The layout and fielder
	/// lookups run after Instantiate, so objects created with the stadium can be found.
	/// </summary>
	void Start () {
		// Forces SharedInstance to search the scene again instead of keeping an earlier reference.
		_instance = null;

		isBowlingOnly = PlayerPrefs.GetInt("isBowlingOnly")==0? false : true;
		isBattingOnly = PlayerPrefs.GetInt("isBattingOnly")==0? false : true;
		isBattingBowling = PlayerPrefs.GetInt("isBattingBowling")==0? false : true;
		isDisplayHud = false;
		Instantiate(Resources.Load("Prefabs/Stadium/"+GameManager.SharedInstance.GROUND[PlayerPrefs.GetInt("GroundIndex")])as GameObject);
		NoOfBallsThrown = 0;
		loadFieldingPositions();
		loadFielderScripts();


		showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
		showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
		setCurrentInGameStateTo(INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW);
		if(GameManager.SharedInstance.isPlayingTournament){
			TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
		}
		TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");
		GameManager.SharedInstance.isLoading = false;
		// Clears score and counters and pushes the starting mode and result fields into
		// GameManager.
		resetGamestartVariables();
		MatchEnd = false;
		
		showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
		showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
	}

	/// <summary>
	/// Resets per-match counters and clears the over lists. It drops the bowler and batsman objects
	/// so new ones are chosen, and copies the mode and result flags into GameManager so later
	/// screens start from this state.
	/// </summary>
	public void resetGamestartVariables(){
		BowlerScript.SharedInstance.BowlerObject = null;
		BatsmanScript.SharedInstance.BatsmanObject = null;
		BatsmanScript.SharedInstance.RunnerObject = null;
		BatsmanScript.SharedInstance.isBatsManOut = false;
	

		NoOfOversDone = 0;
		TotalGameExtras = 0;
		WicketCount=0;
		RunRate=0;
		NoOfBallsThrown = 0;
		goodBallCnt = 0;
		OverExtras = 0;

		Check_RAISE_TO_BAT = true;
		Check_QUICK_HITTER = true;
		Check_RUN_MACHINE = true;
		Check_MASTER_BLASTER = true;

		THE_DESOLATOR_overWicketCount = 0;
		THE_WRECKING_BALL_overWicketCount = 0;
		sixHitCount_POWER_HITTER = 0;
		sixHitCount_ThunderBlade = 0;
		fourHitCount_BOUNDARY_BLASTER = 0;
		fourHitCount_SERIAL_HITTER = 0;
		HatrickCount = 0;

		TargetRuns = 0;
		CurrentMatchRuns = 0;
		BallsTypeList.Clear();
		WicketSequenceList.Clear();

		GameManager.SharedInstance.isMatchDraw = isMatchDraw;
		GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
		GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;		
		GameManager.SharedInstance.isBattingOnly = isBattingOnly;
		GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
		GameManager.SharedInstance.isBattingBowling = isBattingBowling;		
		GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
		GameManager.SharedInstance.TargetRuns = TargetRuns;

		//for new play
		showPlayerSelectScreenAtStart = true;
	}

	/// <summary>
	/// Looks up 20 layout objects named Fielding - Type1 to Fielding - Type20. Each name must exist
	/// in the scene, because Find returns null for a missing name and reading .transform then
	/// fails.
	/// </summary>
	private void loadFieldingPositions(){
		FieldingPositions = new Transform[20];
		for(int i=0; i<FieldingPositions.Length; i++){
			FieldingPositions[i] = GameObject.Find("Fielding - Type"+(i+1)).transform;
		}
	}

	/// <summary>
	/// Collects every object tagged Fielder_Body and resets the chosen layout to the first one.
	/// Unity does not guarantee the order of the returned objects, so Fielders indices mean nothing
	/// beyond this scene load.
	/// </summary>
	private void loadFielderScripts(){
		GameObject[] fielderObjects = GameObject.FindGameObjectsWithTag("Fielder_Body");

		FieldingIndex = 0;
		Fielders = new Fielder[fielderObjects.Length];
		for(int i=0;i< fielderObjects.Length; i++){
			// GetComponent gives null for an object without a Fielder, and the loops over Fielders
			// skip null entries.
			Fielders[i] = fielderObjects[i].transform.GetComponent<Fielder>();
		}
	}
	
	#endregion UnityInbuilts
	
	#region Helper Methods

	/// <summary>
	/// Refreshes the batting side and over count from PlayerPrefs. setTeamTextures calls it first,
	/// so the kit choice follows the saved side.
	/// </summary>
	private void Init(){
		isPlayerBatting = PlayerPrefs.GetInt("isPlayerBatting")==0? false : true;
		TotalOversToPlay = PlayerPrefs.GetInt("TotalOversToPlay");
	}

	/// <summary>
	/// Loads both teams' body and prop textures by TEAMS name, then dresses fielders in the bowling
	/// side's kit and runners in the batting side's. For example, when the player bats, fielders
	/// get the opponent textures and runners get the player's.
	/// </summary>
	private void setTeamTextures(){
		Init();
		// set player Texture
		playerMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Team/"+GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex]) as Texture2D;
		playerPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Props/"+GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.playerTeamIndex])as Texture2D;

		// set opponent Texture
		opponentMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Team/"+GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex])as Texture2D;
		opponentPropsMaterial.mainTexture = Resources.Load("TEXTURES/CricketTeamTextures/Props/"+GameManager.SharedInstance.TEAMS[GameManager.SharedInstance.opponentTeamIndex])as Texture2D;

		fielderMaterial.mainTexture = isPlayerBatting? opponentMaterial.mainTexture: playerMaterial.mainTexture;
		FielderPropsMaterial.mainTexture = isPlayerBatting? opponentPropsMaterial.mainTexture: playerPropsMaterial.mainTexture;

		RunnerMaterial.mainTexture = isPlayerBatting? playerMaterial.mainTexture: opponentMaterial.mainTexture;
		RunnerPropsMaterial.mainTexture = isPlayerBatting? playerPropsMaterial.mainTexture: opponentPropsMaterial.mainTexture;
	}
	
	/// <summary>
	/// Rebuilds this over's tallies from BallsTypeList: no-balls and wides add to OverExtras, and
	/// every other entry adds to goodBallCnt. On the sixth legal ball, unless the bowler is
	/// returning, it closes the over: it clears the lists, records maidens, counts the bowler's
	/// over, may show an ad, then opens bowler selection or leaves the innings end to
	/// CheckGameStatus. A completed over empties the list, so a repeat call sees an empty over and
	/// cannot count it twice.
	/// </summary>
	private void setOverDetails(){
		OverExtras = 0;
		goodBallCnt = 0;

		// Runs before the tallies are rebuilt, so it still sees the previous counts; for that
		// reason checkForAchievement counts legal balls from BallsTypeList itself.
		checkForAchievement();//Bowler_Achievement

		// The bowler's total is what he had at the start of the over plus the runs since. For
		// example, 12 before the over, with the score going from 40 to 47, gives 19.
		BowlerScript.SharedInstance.BowlerObject.BowlerRuns = BowlerScript.SharedInstance.bowlerRunsAtStartOfOver + (CurrentMatchRuns - RunsAtStartOfOver);

		for(int i=0;i<BallsTypeList.Count;i++){
			if(BallsTypeList[i].Equals(BALL_TYPE.NO_BALL) || BallsTypeList[i].Equals(BALL_TYPE.WIDE_BALL)){
				OverExtras++;
			}else{
				goodBallCnt++;
				BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = goodBallCnt;
				// The state check keeps the over open while BOWLER_RETURN_BACK is current. That
				// transition moves to SHOW_PITCH first, and the call made there closes the over.
				if(goodBallCnt == 6 && currentState != INGAME_STATES.BOWLER_RETURN_BACK){
					NoOfOversDone++;
					BallsTypeList.Clear();
					WicketSequenceList.Clear();
					NoOfBallsThrown = 0;
					goodBallCnt=0;
					GameManager.SharedInstance.OverChange = true;

					// GameManager.m_CurrentAdtype picks the ad network; any other value shows
					// nothing.
					if(GameManager.m_CurrentAdtype == GameManager.AdType.ADMOB){
						AdmobManager.ShowInterstitialForAds(AdmobManager.EventPosition.OVEREND);
					}else if(GameManager.m_CurrentAdtype == GameManager.AdType.ADMOFI){
						AdmofiManager.ShowInterstitialForAds (AdmofiManager.EventPosition.OVEREND);
					}else if(GameManager.m_CurrentAdtype==GameManager.AdType.VMAX){
						VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL);
					}
					
					// An unchanged team score means the over added no runs, which counts as a
					// maiden for the bowler.
					if(RunsAtStartOfOver == CurrentMatchRuns){
						BowlerScript.SharedInstance.BowlerObject.Maidens++;

						// Maiden-streak achievements apply only when the player bowls.
						// GOLDEN_OVER_BALL also needs a hat-trick, read here before HatrickCount
						// is zeroed below.
						if(!isPlayerBatting){
							HatrickMaidenOvers++;
							if(HatrickMaidenOvers==1){
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BALL);
								if(HatrickCount>=1){
									Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BALL);
								}
							}
							if(HatrickMaidenOvers==2){
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_BOWL_NATOR);
							}
							if(HatrickMaidenOvers==3){
								Achievement.SharedInstance.UnLock(ACHIEVEMENTS.DOT_KING);
							}
						}
					}else{
						HatrickMaidenOvers = 0;
					}
					HatrickCount = 0;

					BowlerScript.SharedInstance.BowlerObject.goodBallsThrown = 0;
					BowlerScript.SharedInstance.BowlerObject.OverCount ++;
					// Reaching GameManager.OverLimit makes the bowler unavailable; with a limit of
					// 2, he is blocked after his second over.
					if(BowlerScript.SharedInstance.BowlerObject.OverCount == GameManager.SharedInstance.OverLimit){
						BowlerScript.SharedInstance.BowlerObject.isBowlerAvailable = false;
					}

					// The batsmen change ends when the over is complete.
					BatsmanScript.SharedInstance.isStrikeChanged = true;

					// Bowler selection opens only if the innings continues and the batsman is not
					// out. GameManager coroutines are stopped first, so a delayed transition can't
					// replace the selection screen.
					if(NoOfOversDone<TotalOversToPlay && WicketCount< 10 && !BatsmanScript.SharedInstance.isBatsManOut){
						GameManager.SharedInstance.selectBowler = true;
						GameManager.SharedInstance.stopAllCoroutine = true;
        				GameManager.SharedInstance.StopAllCoroutines();
						GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
						setCurrentInGameStateTo(INGAME_STATES.BOWLER_SELECT_SCREEN);
					}

					// Skipped once INNING_END has been entered, so the innings end isn't processed
					// twice.
					if(currentState != INGAME_STATES.INNING_END){
						CheckGameStatus();
					}
				}
			}
		}

		// Shows an interstitial ad when the striker's runs are exactly 50 or 100.
		if(BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 50 || BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 100){
			
			if(GameManager.m_CurrentAdtype == GameManager.AdType.ADMOB){
				AdmobManager.ShowInterstitialForAds(AdmobManager.EventPosition.HALF_CENTURY);
			}else if(GameManager.m_CurrentAdtype==GameManager.AdType.VMAX){
				VMaxManager.ShowAd(VMaxManager.AdType.INTERSTIAL);
			}
		}
		// Run rate is computed only when legal balls have been bowled in this over. At an over
		// boundary goodBallCnt is 0, so RunRate keeps its last value. For example, 2 overs and 3
		// balls with 30 runs gives 30/15*6 = 12.
		if(goodBallCnt>0){
			float TotalBallsBowled = (6*NoOfOversDone)+goodBallCnt;
			RunRate = (CurrentMatchRuns/TotalBallsBowled)*6;	//runs per ball * 6 -> runs per over
		}
	}

	/// <summary>
	/// Counts the run of 1 entries at the end of WicketSequenceList, because any other value resets
	/// the count. For example, [1,0,1,1,1] ends with three and gives one hat-trick, while six 1
	/// entries in a row give two.
	/// </summary>
	private void checkForHatrick(){
		int wktCount=0;
		foreach(int wkt in WicketSequenceList){
			if(wkt == 1){
				wktCount++;
			}else{
				wktCount = 0;
			}
		}
		HatrickCount = wktCount/3;		//no of sets of wickets taken in a row
	}

	/// <summary>
	/// Adds one wicket to the saved tournament total, only during a tournament while the player
	/// bowls. It reads PlayerPrefs first, so the count starts from the saved value.
	/// </summary>
	public void updateTournamentWicketCount(){
		if(GameManager.SharedInstance.isPlayingTournament && !isPlayerBatting){
			TournamentWicketCount = PlayerPrefs.GetInt("TournamentWicketCount");
			TournamentWicketCount ++;
			PlayerPrefs.SetInt("TournamentWicketCount",TournamentWicketCount);
		}
	}

	/// <summary>
	/// Does the same read, increment and save for the career wicket total, whenever the player
	/// bowls.
	/// </summary>
	public void updateTotalWicketCount(){
		if(!isPlayerBatting){
			TotalWicketCount = PlayerPrefs.GetInt("TotalWicketCount");
			TotalWicketCount ++;
			PlayerPrefs.SetInt("TotalWicketCount",TotalWicketCount);			
		}
	}
	
	/// <summary>
	/// Unlocks achievements from the counters gathered during play. Batting thresholds use
	/// boundaries, runs within a span and legal balls faced; bowling thresholds use wickets per
	/// over, hat-tricks and saved wicket totals. Repeatable counters are reset after unlocking, and
	/// one-time achievements are guarded by Check_ flags or isUnLock.
	/// </summary>
	private void checkForAchievement(){
		if(isPlayerBatting){//BATTING
			//4
			if(fourHitCount_BOUNDARY_BLASTER >= 3){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BOUNDARY_BLASTER);
				fourHitCount_BOUNDARY_BLASTER = 0;
			}
			if(fourHitCount_SERIAL_HITTER>=6){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.SERIAL_HITTER);
				fourHitCount_SERIAL_HITTER = 0;
			}

			//6
			if(sixHitCount_POWER_HITTER >= 3){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.POWER_HITTER);
				sixHitCount_POWER_HITTER=0;
			}
			if(sixHitCount_ThunderBlade >= 6){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THUNDER_BLADE);
				sixHitCount_ThunderBlade=0;
			}

			//img25
			if(Check_BALL_BLASTER && CurrentMatchRuns-Achievement_RunsAtStartOfOver_20 >= 20){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BALL_BLASTER);
				Check_BALL_BLASTER = false;
			}

			//img32
			if(Check_GOLDEN_OVER_BAT && CurrentMatchRuns-Achievement_RunsAtStartOfOver_30 >= 30){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOLDEN_OVER_BAT);
				Check_GOLDEN_OVER_BAT=false;
			}

			// Legal balls faced so far this innings. For example, 1 over and 4 balls gives 10.
			// goodBallCnt is rebuilt after this check, so this over's balls are counted here.
			int currBallsBowled = NoOfOversDone*6;
			foreach(object ball in BallsTypeList)
				if(ball.Equals(BALL_TYPE.GOOD_BALL)) currBallsBowled++;
			//RAISE_TO_BAT
			if(Check_RAISE_TO_BAT && currBallsBowled<=10 && CurrentMatchRuns>=50){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RAISE_TO_BAT);
				Check_RAISE_TO_BAT = false;
			}
			
			//QUICK_HITTER
			if(Check_QUICK_HITTER && currBallsBowled<=20 && CurrentMatchRuns>=50){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.QUICK_HITTER);	
				Check_QUICK_HITTER = false;
			}
			
			//RUN_MACHINE
			if(Check_RUN_MACHINE && currBallsBowled<=40  && CurrentMatchRuns>=100){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.RUN_MACHINE);	
				Check_RUN_MACHINE = false;
			}
			
			//MASTER_BLASTER
			if(isPlayerBatting && Check_MASTER_BLASTER && currBallsBowled<=25 && CurrentMatchRuns>=100){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_BLASTER);	
				Check_MASTER_BLASTER = false;
			}
			
			//LITTLE_MASTER
			if(CurrentMatchRuns>=500){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.LITTLE_MASTER);
			}
			//BLADE_MASTER
			if(CurrentMatchRuns>=2000){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BLADE_MASTER);
			}

			// GOD_OF_CRICKET needs all four listed batting achievements unlocked, including any
			// unlocked just above in this call.
			if(Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THUNDER_BLADE) && Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.RAISE_TO_BAT)
				&& Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_BLASTER)
				&&Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.BLADE_MASTER)	){
					Achievement.SharedInstance.UnLock(ACHIEVEMENTS.GOD_OF_CRICKET);
				}

		}else{//BOWLING
			//Bowling Acheivements
			//THE_DESOLATOR
			if(THE_DESOLATOR_overWicketCount >= 3){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_DESOLATOR);
				THE_DESOLATOR_overWicketCount = 0;
			}
			
			//THE_WRECKING_BALL
			if(THE_WRECKING_BALL_overWicketCount >= 4){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_WRECKING_BALL);
				THE_WRECKING_BALL_overWicketCount = 0;
			}
			
			//HatrickCount - BATSMEN_DILEMMA, BATSMEN_NIGHTMARE
			checkForHatrick();
			if(HatrickCount == 1 && Check_BATSMEN_DILEMMA){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_DILEMMA);
				Check_BATSMEN_DILEMMA = false;
			}
			if(HatrickCount==2 && Check_BATSMEN_NIGHTMARE){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.BATSMEN_NIGHTMARE);
				Check_BATSMEN_NIGHTMARE = false;
			}
			
			//TournamentWicketCount - MASTER_OF_THE_BALL
			if(TournamentWicketCount >= 70 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL)){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.MASTER_OF_THE_BALL);
			}
			
			//TotalWicketCount - WICKET_SLAYER  WICKET_MASTER   THE_GOLDEN_HAND
			if(TotalWicketCount>=100 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_SLAYER)){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_SLAYER);	
			}
			if(TotalWicketCount>=200 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.WICKET_MASTER)){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.WICKET_MASTER);	
			}
			if(TotalWicketCount>=500 && !Achievement.SharedInstance.isUnLock(ACHIEVEMENTS.THE_GOLDEN_HAND)){
				Achievement.SharedInstance.UnLock(ACHIEVEMENTS.THE_GOLDEN_HAND);	
			}
		}
	}
	
	/// <summary>
	/// Required rate is the runs still needed per six balls left, updated only in a chase (second
	/// innings with the player batting, or batting-only). For example, target 60, score 30, and 3.2
	/// of 5 overs done leaves 10 balls, giving 30/10*6 = 18. With no balls left, ReqRunRate keeps
	/// its previous value.
	/// </summary>
	public void CalculateRequiredRunRate(){
		runsRequireToWin = (TargetRuns-CurrentMatchRuns);
		ballsRemaining = (TotalOversToPlay-NoOfOversDone)*6 - goodBallCnt;
		if((ballsRemaining != 0 && inningChange && isPlayerBatting) || (ballsRemaining != 0 && isBattingOnly)){
			ReqRunRate = ((float)runsRequireToWin/ballsRemaining)*6;
		}
	}

	/// <summary>
	/// Switches sides for the second innings. It flips and saves the batting flag, clears power-ups
	/// and counters, and sets the target one above the first-innings score (45 runs gives 46). It
	/// then re-dresses and reactivates the players and opens batsman selection.
	/// </summary>
	public void SetInningEndVariables(){
		inningChange = true;
		isPlayerBatting = !isPlayerBatting;
		PlayerPrefs.SetInt("isPlayerBatting",isPlayerBatting? 1:0);

		resetPowerUps();
		BatsmanScript.SharedInstance.isBatsManOut = false;

		NoOfOversDone = 0;
		TotalGameExtras = 0;
		WicketCount=0;
		RunRate=0;
		NoOfBallsThrown = 0;
		goodBallCnt = 0;
		OverExtras = 0;

		THE_DESOLATOR_overWicketCount = 0;
		THE_WRECKING_BALL_overWicketCount = 0;
		sixHitCount_POWER_HITTER = 0;
		sixHitCount_ThunderBlade = 0;
		fourHitCount_BOUNDARY_BLASTER = 0;
		fourHitCount_SERIAL_HITTER = 0;
		HatrickCount = 0;

		// The target must be read from CurrentMatchRuns before that value is zeroed below.
		TargetRuns=CurrentMatchRuns+1;
		BallsTypeList.Clear();
		WicketSequenceList.Clear();
		CurrentMatchRuns = 0;

		isLeftSideBowler = true;
		// Kits and batsman models follow the flipped isPlayerBatting, which Init rereads from the
		// value just saved.
		setTeamTextures();
		ActivateBatsMen();

		Check_RAISE_TO_BAT = true;
		Check_QUICK_HITTER = true;
		Check_RUN_MACHINE = true;
		Check_MASTER_BLASTER = true;
		isDisplayHud = false;

		GameManager.SharedInstance.selectBatsman = true;
		setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
	}

	/// <summary>
	/// Decides whether play continues. In a two-innings match the first innings ends when all overs
	/// are bowled or ten wickets fall, moving to INNING_END. The chase, and both single modes, also
	/// end when the target is reached, going to CheckGameDecision. NUKER unlocks when the player
	/// bowls the side out for 10 to 20 runs.
	/// </summary>
	public void CheckGameStatus(){
		if(!isPlayerBatting && CurrentMatchRuns>=10 && CurrentMatchRuns<=20 && WicketCount>=10){
			Achievement.SharedInstance.UnLock(ACHIEVEMENTS.NUKER);
		}

		if(isBattingBowling){
			if(!inningChange){				
				if(NoOfOversDone==TotalOversToPlay || WicketCount>=10){
					Debug.Log("Call States");
					Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
					GameStates.SetCurrent_State_TO(GAME_STATE.INNINGS_END);
					setCurrentInGameStateTo(INGAME_STATES.INNING_END);
				}
			}else if(inningChange){
				if(NoOfOversDone==TotalOversToPlay || WicketCount>=10 || CurrentMatchRuns>=TargetRuns){
					CheckGameDecision();
				}
			}
		}else if(isBattingOnly || isBowlingOnly){
			if(NoOfOversDone==TotalOversToPlay || WicketCount>=10 || CurrentMatchRuns>=TargetRuns){
				CheckGameDecision();
			}
		}
	}

	/// <summary>
	/// Picks the coin reward from a table with three tiers per difficulty: index DifficultyIndex*3
	/// plus 0, 1 or 2, for a run rate up to 5, up to 10, or above 10. For example, difficulty 1
	/// with rate 7.5 picks index 4, which is 300 coins. DifficultyIndex must stay within 0 to 2 for
	/// the nine entries.
	/// </summary>
	private void calculateCoinsEarned(){
		int[] coinRewards = {150,175,200,250,300,350,400,450,500};
		if(RunRate <=5 ){
			CurrentCoinsEarned = coinRewards[PlayerPrefs.GetInt("DifficultyIndex")*3];
		}else if(RunRate >5 && RunRate <=10 ){
			CurrentCoinsEarned = coinRewards[PlayerPrefs.GetInt("DifficultyIndex")*3+1];
		}else if(RunRate>10){
			CurrentCoinsEarned = coinRewards[PlayerPrefs.GetInt("DifficultyIndex")*3+2];
		}
		// The result screen shows CurrentCoinsEarned as the coins earned.
		GameManager.SharedInstance.updateTotalcoinsEarned(CurrentCoinsEarned);
	}
	
	/// <summary>
	/// Settles the result once per match. When batting, reaching the target is a win, and falling
	/// short with overs or wickets used up is a loss; when bowling, keeping the opponent below the
	/// target to the end is a win. A score one short of the target is then marked a draw over
	/// either outcome, for example 45 scored against a target of 46. Coins are paid only for a win,
	/// crowd sounds stop, and the result is copied to GameManager before MATCH_END.
	/// </summary>
	public void CheckGameDecision(){
		if(!MatchEnd){
			MatchEnd=true;
			
			if(isPlayerBatting){
				if(CurrentMatchRuns >= TargetRuns && NoOfOversDone <= TotalOversToPlay && WicketCount <= 10){
					isPlayerTeamWin=true;
				}
			}else{
				if(CurrentMatchRuns < TargetRuns){
					if(NoOfOversDone == TotalOversToPlay || WicketCount>=10){
						isPlayerTeamWin=true;
					}
				}
			}
			
			if(isPlayerBatting){
				if(CurrentMatchRuns < TargetRuns){
					if(NoOfOversDone >= TotalOversToPlay || WicketCount>=10){
						isPlayerTeamWin=false;
					}
				}
			}
			
			if(CurrentMatchRuns == TargetRuns-1){
				isMatchDraw = true;
				isPlayerTeamWin = false;
			}else{
				isMatchDraw = false;
			}

			if(isPlayerTeamWin){
				calculateCoinsEarned();
			}
			
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,CheerGirls.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);

			GameManager.SharedInstance.isMatchDraw = isMatchDraw;
			GameManager.SharedInstance.isPlayerTeamWin = isPlayerTeamWin;
			GameManager.SharedInstance.isPlayerBatting = isPlayerBatting;		
			GameManager.SharedInstance.isBattingOnly = isBattingOnly;
			GameManager.SharedInstance.isBowlingOnly = isBowlingOnly;
			GameManager.SharedInstance.isBattingBowling = isBattingBowling;		
			GameManager.SharedInstance.CurrentMatchRuns = CurrentMatchRuns;
			GameManager.SharedInstance.TargetRuns = TargetRuns;
			GameManager.SharedInstance.WicketCount = WicketCount;
			GameManager.SharedInstance.CurrentCoinsEarned = CurrentCoinsEarned;
			GameManager.SharedInstance.m_MatchResultEvent = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.GAME_DECISION);
			setCurrentInGameStateTo(INGAME_STATES.MATCH_END);
		}
	}
	
	/// <summary>
	/// Schedules a transition after sec seconds. Clearing stopCoroutine first lets it fire unless a
	/// later transition sets the flag or StopAllCoroutines cancels it.
	/// </summary>
	public void setCurrentInGameStateAfter(INGAME_STATES state, float sec){
		stopCoroutine = false;
		StartCoroutine(setCurrentInGameStateAfterDelay(state,sec));
	}
	
	IEnumerator setCurrentInGameStateAfterDelay(INGAME_STATES state, float sec){
		yield return new WaitForSeconds(sec);
		if(!stopCoroutine){
			setCurrentInGameStateTo(state);
		}
	}

	/**
	 * Activate Nearset fielder and Disable old fielder 
	 */
	public void ActivateNearFielder(){
		// Scans fielders that are not bowling for the one closest to the ball, and changes
		// activation only when that choice changes, so the current chaser isn't reset on every
		// call. At least one such fielder is needed for the new index to be valid.
		float minDist = Mathf.Infinity;
		int fielderIndex=-1;
		for(int i=0;i<Fielders.Length; i++){
			if(Fielders[i] != null && Fielders[i].Bowler == null){
				float currDist = Vector3.Distance(Fielders[i].transform.position,BallScript.SharedInstance.transform.position);
				if(currDist < minDist){
					minDist = currDist;
					fielderIndex = i;
				}
			}
		}
		if(FielderIndexPrev != fielderIndex){
			if(FielderIndexPrev != -1)Fielders[FielderIndexPrev].activate = false;
			FielderIndexPrev = fielderIndex;
			Fielders[fielderIndex].activate = true;
		}
	}
	
	/**
	 *  Spawn or position All Fielders before the Ball hits the Bat
	 */
	public void spawnFielders(){
		// Each fielder without a Bowler takes the next child of the chosen layout. For example,
		// FieldingIndex 3 uses entry 3 for a left-handed batsman and entry 13 otherwise. The
		// layout must have as many children as there are such fielders.
		int sectionIndex = 0;
		for(int i=0; i< Fielders.Length; i++){
			if(Fielders[i] != null){	//Time Fielder will not be spawned
				if(Fielders[i].Bowler == null)
					Fielders[i].IdlePosition = FieldingPositions [ BatsmanScript.SharedInstance.batsManType == BATSMAN_TYPE.LH_BATSMAN ? FieldingIndex : FieldingIndex + (FieldingPositions.Length / 2)].GetChild(sectionIndex++).position;
				// StartFielder runs for every non-null fielder, including the one with a Bowler,
				// which keeps its current IdlePosition.
				Fielders[i].StartFielder();
			}
		}
	}

	public void OffFielderColliders(){
	}

	/// <summary>
	/// Turns off each fielder's CharacterController, so every Fielder object must carry one.
	/// </summary>
	public void OffFielderCharacterController(){
		for(int i=0; i< Fielders.Length; i++){
			if(Fielders[i] != null)
				Fielders[i].transform.GetComponent<CharacterController>().enabled = false;
		}
	}

	/// <summary>
	/// Resets all players for a new delivery in a fixed order: runner and bowler, then fielders,
	/// then batsman, wicket keeper, umpire and stumps. fieldingActivated and FielderIndexPrev are
	/// cleared so no fielder is still chasing the ball.
	/// </summary>
	private void resetPlayers(){
		if(Runner.SharedInstance != null)
			Runner.SharedInstance.StartRunner();
		if(BowlerScript.SharedInstance != null)
			BowlerScript.SharedInstance.StartBowler();
		
		Fielder.fieldingActivated = false;
		FielderIndexPrev = -1;
		spawnFielders();	//Before Batsman Will take position before Ball hits His Bat
		if(BatsmanScript.SharedInstance != null)
			BatsmanScript.SharedInstance.StartBatsMan();

		if(WicketKeeper.SharedInstance != null)
			WicketKeeper.SharedInstance.StartWicketKeeper();

		Umpire.SharedInstance.UmpireStart();
		Stumps.SharedInstance.play(STUMPS_ANIMATION.NORMAL);
	}
	
	/// <summary>
	/// Only one right-handed batsman model is active: the player's when the player bats, the
	/// opponent's otherwise. Players are reset after the swap.
	/// </summary>
	private void ActivateBatsMen(){
		if(isPlayerBatting){
			playerBatsMan_RH.gameObject.SetActive(true);
			OpponentBatsMan_RH.gameObject.SetActive(false);
			
		}else{
			playerBatsMan_RH.gameObject.SetActive(false);
			OpponentBatsMan_RH.gameObject.SetActive(true);
		}
		resetPlayers();
	}

	/// <summary>
	/// Clears the six store power flags so none carries into the next delivery or innings.
	/// </summary>
	private void resetPowerUps(){
		if(use_Power_BatMadUmpire){
			use_Power_BatMadUmpire = false;
		}
		if(use_Power_VampireBatsMan){
			use_Power_VampireBatsMan = false;
		}
		if(use_Power_SpringBat){
			use_Power_SpringBat = false;
		}
		if(use_Power_BallMadUmpire){
			use_Power_BallMadUmpire = false;
		}
		if(use_Power_FireBall){
			use_Power_FireBall = false;
		}
		if(use_Power_SpeedBall){
			use_Power_SpeedBall = false;
		}
	}

	#endregion Helper Methods
	#region States
	/// <summary>
	/// Central transition: stores the state, runs its one-time setup and picks the handler that
	/// UpdateState will call. Several cases call this method again, so after a nested call
	/// currentState and _currentState reflect the inner state.
	/// </summary>
	public void setCurrentInGameStateTo(INGAME_STATES state){
		currentState = state;
		switch(currentState){
		case INGAME_STATES.NONE:
			_currentState = null;
			break;
		case INGAME_STATES.SHOW_ENTIRE_GROUND_VIEW:
			_currentState = showEntireGroundView;
			// Cleared so the next SharedInstance access searches the scene again.
			_instance = null;
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_ENTIRE_GROUND_VIEW);
			isDisplayHud = false;
			break;
		case INGAME_STATES.TOSS_SCREEN:
			// Moves the stadium aside for the toss scene; BATSMAN_ENTERING_GROUND puts it back at
			// the origin.
			GameObject.FindGameObjectWithTag("Stadium").transform.position = new Vector3(-704.0104f,0,0);
			TossUmpireObject = Instantiate(Resources.Load("Toss/Toss - Umpire")as GameObject)as GameObject;
			TossPlayerCaptain = Instantiate(Resources.Load("Toss/Toss - Player_Captain")as GameObject)as GameObject;
			TossOpponentCaptain = Instantiate(Resources.Load("Toss/Toss -Opponent_Captain")as GameObject)as GameObject;
			setTeamTextures();
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.TOSS_CAMERA);
			_currentState = TossScreen;
			break;
		case INGAME_STATES.TOSS_RESULT:
			_currentState = TossResult;
			TossUmpireObject.GetComponent<Animation>().Stop();
			TossPlayerCaptain.GetComponent<Animation>().Stop();
			TossOpponentCaptain.GetComponent<Animation>().Stop();
			// Random.Range with ints excludes 100, so the player wins the toss in 60 of 100 draws.
			// When the opponent wins, it chooses to bowl in 40 of 100 draws, which makes the
			// player bat.
			if(Random.Range(0,100)<60){
				playerWinToss = true;
			}else{
				playerWinToss = false;
				if(Random.Range(0,100)<40){
					opponentSelectToBat = false;
					PlayerPrefs.SetInt("isPlayerBatting",1);
				}else{
					opponentSelectToBat = true;
					PlayerPrefs.SetInt("isPlayerBatting",0);
				}
			}
			isPlayerBatting = PlayerPrefs.GetInt("isPlayerBatting")==0? false : true;
			// When the opponent won, the choice is already made, so batsman selection follows
			// after 4 seconds. When the player won, TossResult waits for a button.
			if(!playerWinToss){
				GameManager.SharedInstance.selectBatsman = true;
				showPlayerSelectScreenAtStart = true;
				setCurrentInGameStateAfter(INGAME_STATES.START_BATSMAN_SELECT_SCREEN,4.0f);
			}
			break;
		case INGAME_STATES.TARGET_SCREEN:
			_currentState = TargetScreeen;
			// Each difficulty has two run-rate bounds, and 1 is added to the upper one. For
			// example, difficulty 1 gives 7.4 to 9.5, and over 5 overs that makes a target of 37
			// to 47 after truncation. DifficultyIndex must be 0 to 2.
			float[] difficultyRates =new float[] {5.8f, 6.8f, 7.4f, 8.5f, 8.8f, 10.0f};
			float minRate = difficultyRates[PlayerPrefs.GetInt("DifficultyIndex")*2];
			float maxRate = difficultyRates[PlayerPrefs.GetInt("DifficultyIndex")*2+1] + 1;
			TargetRuns=(int)(Random.Range(minRate,maxRate)*PlayerPrefs.GetInt("TotalOversToPlay"));
			break;
		case INGAME_STATES.START_BATSMAN_SELECT_SCREEN:
			_currentState = startBatsMenSelectScreen;
			Destroy(TossUmpireObject);
			Destroy(TossPlayerCaptain);
			Destroy(TossOpponentCaptain);
			
			GameManager.SharedInstance.selectBatsman = true;
			showPlayerSelectScreenAtStart = true;
			GameStates.SetCurrent_State_TO(GAME_STATE.START_BATSMAN_SELECT_SCREEN);
			break;
		case INGAME_STATES.BOWLER_RETURN_BACK:
			_currentState = bowlerReturnBack;
			// Marks the batsman home and respawns the fielders before handing on to SHOW_PITCH.
			BatsmanScript.SharedInstance.insideCrease=true;
			spawnFielders();

			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			stopCoroutine=true;
			StopAllCoroutines();
			// SHOW_PITCH runs its own setOverDetails and player reset. The over cannot close
			// twice, because closing clears BallsTypeList and the call below then sees an empty
			// over.
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			if(BowlerScript.SharedInstance.BowlerObject != null){
				setOverDetails();
			}
			if(Runner.SharedInstance != null)
				Runner.SharedInstance.StartRunner();
			if(BatsmanScript.SharedInstance != null)
				BatsmanScript.SharedInstance.StartBatsMan();
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			break;
		case INGAME_STATES.TUTORIAL_BATTING:
			_currentState = battingTutorial;
			// Storing -1 makes the ==0 test false, so this tutorial is not shown again.
			PlayerPrefs.SetInt("showBattingtutorial",-1);
			showBattingtutorial = PlayerPrefs.GetInt("showBattingtutorial")==0? true : false;
			isDisplayHud = false;
			StopAllCoroutines();
			// The ball cursor marker is hidden for the batting tutorial and shown for the bowling
			// one.
			BallScript.SharedInstance.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = false;
			break;
		case INGAME_STATES.TUTORIAL_BOWLING:
			_currentState = bowlingTutorial;
			PlayerPrefs.SetInt("showBowlingTutorial",-1);
			showBowlingTutorial = PlayerPrefs.GetInt("showBowlingTutorial")==0? true : false;
			isDisplayHud = false;
			StopAllCoroutines();
			BallScript.SharedInstance.BallCursor.GetChild(0).GetComponent<Renderer>().enabled = true;
			break;
		case INGAME_STATES.SHOW_PITCH:
			_currentState = showPitch;
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_PITCH);

			// Each delivery gets fresh stumps: the object found by that name is replaced with a
			// new copy of the stumps prefab. DestroyImmediate removes it at once instead of at the
			// end of the frame.
			DestroyImmediate (GameObject.Find ("Stumps_Batsman(Clone)"));
			Instantiate (stumps);
			
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			showLaftButton = true;
			isLaftShot=false;
			isDisplayHud = true;
			isEnableFieldingSelection = true;
			takeRunDecision = false;
			BallScript.SharedInstance.BallCursor.transform.position = Vector3.zero;
			// Ball variables are reset only if the ball hasn't been released and useTranslate is
			// -1.
			if(BallScript.SharedInstance != null && BowlerScript.SharedInstance != null && !BowlerScript.SharedInstance.releaseBall && BallScript.SharedInstance.useTranslate==-1){
				BallScript.SharedInstance.resetBallVariables();
			}
			
			// A free hit stays in force for the next delivery unless isResetFreeHitFlag asks to
			// end it here.
			if(isResetFreeHitFlag)isFreeHit =false;
			
			if(BowlerScript.SharedInstance.BowlerObject != null){
				setOverDetails();
			}
			// Players are reset after the over tally, and then CheckGameStatus may end the innings
			// or the match.
			resetPlayers();
			
			CheckGameStatus();
			resetPowerUps();
			
			//start playing crowd Music
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			
			// Tutorials not yet seen are opened from here. The tutorial states clear their flag,
			// so coming back to SHOW_PITCH doesn't redirect again.
			if(showBowlingTutorial && !isPlayerBatting){
				setCurrentInGameStateTo(INGAME_STATES.TUTORIAL_BOWLING);
			}else if(showBattingtutorial && isPlayerBatting){
				setCurrentInGameStateTo(INGAME_STATES.TUTORIAL_BATTING);
			}
			break;
		case INGAME_STATES.SET_GAMEPLAY:
			_currentState = setGamePlay;
			isLaftShot = false;	
			if(isPlayerBatting){
				showSideSelectionBtn = false;
				// Int range 0 to 99 with <= 80 gives the left side in 81 of 100 deliveries.
				isLeftSideBowler = Random.Range(0,100) <= 80? true: false;
				Runner.SharedInstance.spawnRunner();
			}else{
				showSideSelectionBtn = true;
			}

			break;
		case INGAME_STATES.READY_TO_PLAY:
			_currentState = readyToPlay;
			break;
		case INGAME_STATES.SET_BALL_CURSOR:
			_currentState = setBallCursor;
			break;
		case INGAME_STATES.SET_BOWLING_SPEED:
			_currentState = setBowlingSpeed;
			break;
		case INGAME_STATES.SET_SPIN_DIR:
			_currentState = setSpinDirection;
			isEnableFieldingSelection = false;
			break;
		case INGAME_STATES.START_BOWLING:
			_currentState = startBowling;
			if(BowlerScript.SharedInstance != null){
				BowlerScript.SharedInstance.setCurrentStateTo(BOWLER_STATES.IDLE_TO_RUN_POSE);
			}
			isEnableFieldingSelection = false;
			
			showSideSelectionBtn = false;
			// Each delivery appends 0; checkForHatrick ends a streak at any entry that isn't 1.
			SharedInstance.WicketSequenceList.Add(0);
			break;
		case INGAME_STATES.UMPIRE_DECISION:
			_currentState = null;
			takeRunDecision = false;
			break;
		case INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE:
			_currentState = dissapointMent;
			resetPlayers();
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.DISSAPOINTMENT);
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.DISSAPOINTMENT_Camera);
			isDisplayHud = false;
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			break;
		case INGAME_STATES.BATSMAN_EXIT_GROUND:
			_currentState = ExitGround;
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.EXIT_GROUND);	//setCurrentCameraTypeTo exitcam
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.EXIT_GROUND_CAMERA);
			isDisplayHud = false;
			Banners.SharedInstance.DisplayBanner(BANNERS.BANNER_BATSMAN_DETAILS);
			
			// The over tally is updated for the dismissal ball before the end checks below.
			if(BowlerScript.SharedInstance.BowlerObject != null){
				setOverDetails();
			}
			
			//Display out video
			if(BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns == 0){
				// A batsman out for 0 gets the duck animation; otherwise batsman selection follows
				// after 5 seconds.
				Effects.SharedInstance.DisplayEffect(EFFECTS.DUCK_ANIMATION);
			}else{
				GameManager.SharedInstance.setGameStateAfter(GAME_STATE.BATSMAN_SELECT_SCREEN, 5.0f);
			}
			
			//CheckGameStatus will also check for (inningChange && CurrentMatchRuns>=TargetRuns)
			if(NoOfOversDone>=TotalOversToPlay || WicketCount>=10 || (inningChange && CurrentMatchRuns>=TargetRuns)){
				//CheckGameStatus() and main Game Decision will check for evry end of every match
				if(inningChange && CurrentMatchRuns>=TargetRuns){
					// Clearing MatchEnd lets CheckGameDecision run again for a chase that has just
					// reached its target.
					MatchEnd=false;
				}
				CheckGameStatus();
			}
			MySound.playSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform,true);
			break;
		case INGAME_STATES.BATSMAN_ENTERING_GROUND:
			_currentState = EnteringGroundState;
			_instance = null;
			// Brings the stadium back from the toss offset.
			GameObject.FindGameObjectWithTag("Stadium").transform.position = Vector3.zero;
			// Batsman and runner data are cleared here. EnteringGroundState and DisplayHUD read
			// their Name and runs, so selection must fill them before those handlers draw.
			BatsmanScript.SharedInstance.BatsmanObject = null;
			BatsmanScript.SharedInstance.RunnerObject = null;

			setTeamTextures();
			ActivateBatsMen();
			
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.BATSMAN_ENTRING_GROUND_CAMERA);
			GameManager.SharedInstance.selectBowler = true;
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			MySound.playCommentary(SOUND_CLIP.COMMENTARY_INTRO,BatsmanScript.SharedInstance.transform,false);
			showPlayerSelectScreenAtStart=false;
			isDisplayHud = false;
			break;
		case INGAME_STATES.SHOW_CHEERS_GIRLS:
			_currentState = showCheerGirls;
			CheerGirls.SharedInstance.StartCheerGirls();
			CameraManager.SharedInstance.setCurrentCameraTypeTo(CAMERA_TYPES.SHOW_CHEERS_GIRLS);
			isDisplayHud = false;
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);
			
			MySound.playSound(SOUND_CLIP.CHEER_GIRLS,SharedInstance.transform,false);
			// The cheer sound is stopped after 8 seconds.
			MySound.StopSoundAfter(SOUND_CLIP.CHEER_GIRLS,SharedInstance.transform, 8);
			break;
		case INGAME_STATES.BOWLER_SELECT_SCREEN:
			_currentState = bowlerSelectScreen;
			break;
		case INGAME_STATES.BATSMAN_SELECT_SCREEN:
			_currentState = batsmanSelectScreen;
			break;
		case INGAME_STATES.INNING_END:
			_currentState = inningEnd;
			// Finishes the over tally, then cancels pending delayed transitions here, in
			// GameManager and in the umpire, so none fires during the innings break.
			if(BowlerScript.SharedInstance.BowlerObject != null){
				setOverDetails();
			}
			stopCoroutine=true;
			StopAllCoroutines();
			GameManager.SharedInstance.stopAllCoroutine = true;
        	GameManager.SharedInstance.StopAllCoroutines();
			
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			Umpire.SharedInstance.setUmpireDecisionTo(UMPIRE_DECISION.IDLE);
			Umpire.SharedInstance.stopCoroutine=true;
			Umpire.SharedInstance.StopAllCoroutines();
			break;
		case INGAME_STATES.MATCH_END:
			_currentState = matchEnd;
			GameManager.SharedInstance.stopAllCoroutine = true;
        	GameManager.SharedInstance.StopAllCoroutines();
			GameManager.SharedInstance.StopCoroutine("StateDelay");
			
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			break;
		}
	}

	/// <summary>
	/// Runs the current state's handler, then the HUD, with the shot accuracy camera on only while
	/// the player bats. It then draws banners, the batsman GUI, effects and the tutorial overlay
	/// when each is active.
	/// </summary>
	public void UpdateState(){
		if(_currentState != null){
			_currentState();
		}
		
		if(isDisplayHud){
			DisplayHUD();
			if(isPlayerBatting){
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled=true;
			}else{
				CameraManager.SharedInstance.ShotAccuracyCamera.enabled=false;
			}
		}else
			CameraManager.SharedInstance.ShotAccuracyCamera.enabled=false;
		
		if(Banners.SharedInstance.showBanner){
			Banners.SharedInstance.BannersGUI();
		}
		
		if(BatsmanScript.SharedInstance !=null){
			BatsmanScript.SharedInstance.BatsManOnGUI();
		}
		
		if(Effects.SharedInstance != null && Effects.SharedInstance.showEffect){
			Effects.SharedInstance.EffectsGUI();
		}

		if(Tutorial.SharedInstance.showTutorial)
			Tutorial.SharedInstance.TutorialGUI();
	}
	
	/// <summary>
	/// Draws the scoreboard for striker and non-striker, the score, overs, a context line and the
	/// bowler's figures, plus the loft, bowler-side and fielding-layout controls. Portraits are
	/// drawn only when the batting team has index 0. Bowler figures are overs plus 0.1 per legal
	/// ball, so 2 overs and 4 balls shows 2.4.
	/// </summary>
	public void DisplayHUD(){
		BallIndicatorScript.SharedInstance.DisplayIndicator();
		if( isPlayerBatting && showLaftButton){
			#region popup
			if(Screen.width > 1024){
				isLaftShot = gui.ToggleButton(18,200, 61, 85, IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
			}else{
				isLaftShot = gui.ToggleButton(18,200, 71, 95, IMAGE_TYPE.BTN_LOFT_NORMAL,IMAGE_TYPE.BTN_LOFT_ACTIVE,isLaftShot);
			}
			#endregion popup
		}
		
		if(!isPlayerBatting && showSideSelectionBtn){
			#region popup
			if(Screen.width > 1024){
				isLeftSideBowler = gui.ToggleButton(18,200, 149, 95 , IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);
			}else{
				isLeftSideBowler = gui.ToggleButton(18,200, 149, 95 , IMAGE_TYPE.BTN_RIGHT_SIDE_ACTIVE,IMAGE_TYPE.BTN_LEFT_SIDE_ACTIVE,isLeftSideBowler);
			}
			#endregion
		}
		
		gui.DrawTexture(0, 495, 960, 147,IMAGE_TYPE.TEX_INGAME_HUD_SCOREBOARD_DETAILS_BG);

		if(GameManager.SharedInstance.playerTeamIndex == 0 && isPlayerBatting ||
		   GameManager.SharedInstance.opponentTeamIndex == 0 && !isPlayerBatting){
			gui.DrawTexture(32,489, 132, 112,IMAGE_TYPE.TEX_GL_PLAYER_1+BatsmanScript.SharedInstance.BatsmanObject.PlayerId);
		}
		gui.Label(160,573,500,45,BatsmanScript.SharedInstance.BatsmanObject.Name,19,Color.white);
		gui.Label(278,573,695,104," " + BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns ,19,Color.white);
		gui.Label(307,576,695,104," " + BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed ,17,Color.white);
		
		if(GameManager.SharedInstance.playerTeamIndex == 0 && isPlayerBatting ||
		   GameManager.SharedInstance.opponentTeamIndex == 0 && !isPlayerBatting){
			gui.DrawTexture(792,489, 132, 112,IMAGE_TYPE.TEX_GL_PLAYER_1+BatsmanScript.SharedInstance.RunnerObject.PlayerId);
		}
		gui.Label(640,573,500,50,BatsmanScript.SharedInstance.RunnerObject.Name,19,Color.white);
		gui.Label(758,573,695,104," " + BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns ,19,Color.white);
		gui.Label(783,576,695,104," " + BatsmanScript.SharedInstance.RunnerObject.BallsPlayed ,17,Color.white);


		gui.Label(355,574,238,65, isPlayerBatting ?  CountryNames[GameManager.SharedInstance.playerTeamIndex]:CountryNames[GameManager.SharedInstance.opponentTeamIndex] ,20,Color.white);
		gui.Label(563,574,238,65, !isPlayerBatting ?  CountryNames[GameManager.SharedInstance.playerTeamIndex]:CountryNames[GameManager.SharedInstance.opponentTeamIndex] ,20,Color.white);
		gui.DrawTexture(551,578,76,27,IMAGE_TYPE.TEX_INGAME_OPPONENT_TEAM_TRANSPARENT);
		// Score shows as runs/wickets, and overs as completed overs and legal balls, for example
		// 3.2.
		gui.Label(362,551,238,65,string.Empty + CurrentMatchRuns+"/"+WicketCount ,38,GameManager.SharedInstance.NewMenuCoinColor,TextAnchor.MiddleCenter);
		gui.Label(362,584,238,65,"Overs  "+ NoOfOversDone+"."+ goodBallCnt ,16,Color.white,TextAnchor.MiddleCenter);
		// Chase modes show runs needed from the balls left, with "ball" for one ball; for example,
		// target 60, 30 scored and 3.2 of 5 overs done gives Need 30 from 10 balls. Otherwise the
		// toss line shows at over boundaries and the run rate shows during an over.
		if((inningChange && isBattingBowling) || isBattingOnly || isBowlingOnly){
			ballsRemaining = (TotalOversToPlay-NoOfOversDone)*6 - goodBallCnt;
			gui.Label(115,605,273,32,"Need "+(TargetRuns-CurrentMatchRuns)+" from "+ ballsRemaining + (ballsRemaining>1 ? " balls" : " ball") ,22,Color.white);
		}else if( goodBallCnt % 6 <=0 ){
			// If the player won the toss, his side's choice is read from isPlayerBatting; if the
			// opponent won, its choice is the reverse of that flag.
			gui.Label(31,605,373,32, (playerWinToss? CountryNames[GameManager.SharedInstance.playerTeamIndex]:CountryNames[GameManager.SharedInstance.opponentTeamIndex])+" won the Toss & elected to "+
			          (playerWinToss? (isPlayerBatting? "Bat" : "Ball") : (!isPlayerBatting? "Bat" : "Ball")) ,22,Color.white);
		}else{
			gui.Label(115,605,273,32,"Current Run Rate  "+RunRate.ToString("f1") ,22,Color.white);
		}

		gui.Label(615,605,273,32, BowlerScript.SharedInstance.BowlerObject.Name+"  "+(BowlerScript.SharedInstance.BowlerObject.OverCount+(BowlerScript.SharedInstance.BowlerObject.goodBallsThrown*0.1f)) ,22,Color.white);

		// The field layout can change only while the player bowls and before spin or bowling is
		// set. The arrows wrap within the first half of FieldingPositions, 0 to 9, and each arrow
		// has an image button plus a larger invisible hit area. Fielders are respawned at once so
		// the new layout shows.
		if(!isPlayerBatting && isEnableFieldingSelection){
			gui.Label(38,115,100,100,FieldingType[FieldingIndex],18,Color.white, TextAnchor.MiddleCenter);
			if(Screen.width > 1024){
				if( gui.Button(0,150,31,27,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE,false,null,string.Empty)||
					gui.Button(0,142,65,55, string.Empty, GUIStyle.none)	){
					FieldingIndex -- ;
					if(FieldingIndex < 0) FieldingIndex = (FieldingPositions.Length/2) -1;
					spawnFielders();	// update the Fielder Position
				}
			}else{
				if( gui.Button(0,150,43,39,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_LEFT_ARROW_ACTIVE,false,null,string.Empty)||
					gui.Button(0,142,65,55, string.Empty, GUIStyle.none)	){
					FieldingIndex -- ;
					if(FieldingIndex < 0) FieldingIndex = (FieldingPositions.Length/2) -1;
					spawnFielders();	// update the Fielder Position
				}
			}
			if(Screen.width > 1024){
				if(gui.Button(145,150,31,27, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE,false,null,string.Empty)||
					gui.Button(130,142,65,55, string.Empty, GUIStyle.none)	){
					FieldingIndex ++;
					if(FieldingIndex >= (FieldingPositions.Length/2)) FieldingIndex = 0;
					spawnFielders();	// update the Fielder Position;
				}
			}else{
				if(gui.Button(145,150,43,39, IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_NORMAL,IMAGE_TYPE.BTN_INGAME_RIGHT_ARROW_ACTIVE,false,null,string.Empty)||
					gui.Button(130,142,65,55, string.Empty, GUIStyle.none)	){
					FieldingIndex ++;
					if(FieldingIndex >= (FieldingPositions.Length/2)) FieldingIndex = 0;
					spawnFielders();	// update the Fielder Position;
				}
			}
		}
		displayStorePowersBtn();
	}
	
	/// <summary>
	/// Draws one button per unlocked store power for the current side, right to left from x 900 in
	/// 55-pixel steps. A press acts only while isSelectPowerUp is set: it enables the power,
	/// removes it from the list and resets the loop bound to the shorter list.
	/// </summary>
	private void displayStorePowersBtn(){
		if(isPlayerBatting){
			for(int i=0, j= Store.SharedInstance.StoreBattingUnLockList.Count; i < j; i++){
				// Button images are laid out as a pair per store item: normal = BTN_SPRING_BAT_NORMAL +
				// id*2, active = the next value.
				int imgInd = (int)Store.SharedInstance.StoreBattingUnLockList[i]*2;
				if(gui.Button(895-i*55+5,96,55,55, IMAGE_TYPE.BTN_SPRING_BAT_NORMAL+imgInd,isSelectPowerUp ?IMAGE_TYPE.BTN_SPRING_BAT_ACTIVE+imgInd:IMAGE_TYPE.BTN_SPRING_BAT_NORMAL+imgInd,false,null,string.Empty)){
					if(isSelectPowerUp){
						isSelectPowerUp = false;
						enableStorePower(Store.SharedInstance.StoreBattingUnLockList[i]);
						Store.SharedInstance.StoreBattingUnLockList.RemoveAt(i);
						j = Store.SharedInstance.StoreBattingUnLockList.Count;
						i=0;
					}
				}
			}
		}else{
			for(int i=0, j= Store.SharedInstance.StoreBowlingUnLockList.Count; i < j; i++){
				int imgInd = (int)Store.SharedInstance.StoreBowlingUnLockList[i]*2;
				if(gui.Button(895-i*55+5,96,55,55, IMAGE_TYPE.BTN_SPRING_BAT_NORMAL+imgInd,isSelectPowerUp ?IMAGE_TYPE.BTN_SPRING_BAT_ACTIVE+imgInd:IMAGE_TYPE.BTN_SPRING_BAT_NORMAL+imgInd,false,null,string.Empty)){
					if(isSelectPowerUp){
						isSelectPowerUp = false;
						enableStorePower(Store.SharedInstance.StoreBowlingUnLockList[i]);
						Store.SharedInstance.StoreBowlingUnLockList.RemoveAt(i);
						j = Store.SharedInstance.StoreBowlingUnLockList.Count;
						i=0;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Turns on the matching power flag when the store reports it unlocked, then locks it in the
	/// store, so each unlock is spent by one use. The vampire batsman power also disables the
	/// runner's collider and CharacterController.
	/// </summary>
	private void enableStorePower(STORE storeId){
		switch(storeId){
		case STORE.VAMPIRE_BATSMAN:
			use_Power_VampireBatsMan = Store.SharedInstance.isUnLock(storeId);
			Runner.SharedInstance.transform.GetComponent<Collider>().enabled = false;
			Runner.SharedInstance.transform.GetComponent<CharacterController>().enabled = false;
			break;
		case STORE.SPRING_BAT:
			use_Power_SpringBat = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.BAT_MAD_UMPIRE:
			use_Power_BatMadUmpire = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.FIRE_BALL:
			use_Power_FireBall = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.SPEED_BALL:
			use_Power_SpeedBall = Store.SharedInstance.isUnLock(storeId);
			break;
		case STORE.BALL_MAD_UMPIRE:
			use_Power_BallMadUmpire = Store.SharedInstance.isUnLock(storeId);
			break;
		}
		Store.SharedInstance.Lock(storeId);
	}

	/// <summary>
	/// Slides the required-rate plate down, holds it for 1.4 seconds and slides it back. The offset
	/// moves 50 units per second, so with the default of 32 each slide takes about 0.64 seconds.
	/// The required rate is refreshed before the plate shows.
	/// </summary>
	public IEnumerator movedownRunRate(){
		showRunRate = true;
		runRateOffset = 0;
		CalculateRequiredRunRate();
		
		while(runRateOffset <= runrateplatemovement){
			yield return new WaitForSeconds(0);
			runRateOffset += Time.deltaTime*50;
		}
		yield return new WaitForSeconds(1.4f);
		
		while(runRateOffset>=0){
			yield return new WaitForSeconds(0);
			runRateOffset -= Time.deltaTime*50;
		}
		showRunRate = false;
		runRateOffset = 0;
	}

	#endregion States
	#region InGame State Methods
	/// <summary>
	/// Skip or back leaves the ground view: a two-innings match goes to the toss, and a single mode
	/// goes to the target screen.
	/// </summary>
	public void showEntireGroundView(){
		if(gui.Button(5,551,148,81,IMAGE_TYPE.BTN_INGAME_SKIP_NORMAL,IMAGE_TYPE.BTN_INGAME_SKIP_ACTIVE,false,null,string.Empty) || gui.isBackKeyPressed){
			if(SharedInstance.isBattingBowling){
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TOSS_SCREEN);
			}else{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.TARGET_SCREEN);
			}
			gui.isBackKeyPressed = false;
			GameManager.SharedInstance.isbackkey = false;
		}
	}

	/// <summary>
	/// Moves to the toss result when the umpire's animation ends or skip is pressed. &amp;&amp;
	/// binds tighter than ||, so the button alone is enough.
	/// </summary>
	private void TossScreen(){
		gui.isBackKeyPressed = false;
		GameManager.SharedInstance.isbackkey = false;
		if(TossUmpireObject != null && !TossUmpireObject.GetComponent<Animation>().isPlaying || gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)){
			setCurrentInGameStateTo(INGAME_STATES.TOSS_RESULT);
		}
	}

	/// <summary>
	/// If the player won, the bat and bowl buttons save the choice and go to batsman selection.
	/// Otherwise the opponent's choice is shown while the transition scheduled in TOSS_RESULT runs.
	/// The buttons are ignored while the back-key popup is up.
	/// </summary>
	private void TossResult(){
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0, 0, 960, 640,IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(206, 119, 547, 423,IMAGE_TYPE.TEX_PAUSE_MENU_BG);
		if(playerWinToss){
			gui.DrawTexture(260, 190, 445,123,IMAGE_TYPE.TEX_TOSS_CONGRATULATIONS);
			if(!GameManager.SharedInstance.isbackkey && gui.Button(252, 365, 197,77,IMAGE_TYPE.BTN_TOSS_BATTING_NORMAL,IMAGE_TYPE.BTN_TOSS_BATTING_ACTIVE,false,null,string.Empty)){
				PlayerPrefs.SetInt("isPlayerBatting",1);
				isPlayerBatting = PlayerPrefs.GetInt("isPlayerBatting")==0? false : true;
				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
			if(!GameManager.SharedInstance.isbackkey && gui.Button(509, 365, 197,77,IMAGE_TYPE.BTN_TOSS_BOWLING_NORMAL,IMAGE_TYPE.BTN_TOSS_BOWLING_ACTIVE,false,null,string.Empty)){
				PlayerPrefs.SetInt("isPlayerBatting",0);
				isPlayerBatting = PlayerPrefs.GetInt("isPlayerBatting")==0? false : true;
				setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			}
		}else{
			gui.DrawTexture(296, 215, 361, 77,IMAGE_TYPE.TEX_TOSS_SCREEN_OPPONENT_WIN);
			if(opponentSelectToBat){
				gui.Label(390,330,261,58,"BATTING",34,GameManager.SharedInstance.myDefaultColor);
			}else{
				gui.Label(390,330,261,58,"BOWLING",34,GameManager.SharedInstance.myDefaultColor);
			}
		}
		if(GameManager.SharedInstance.isbackkey){
			GameManager.SharedInstance.BackKey_PopUp();
		}
	}
	bool playerWinToss;
	bool opponentSelectToBat;
	
	/// <summary>
	/// Shows the random target with the batting side's flag; next or back cancels pending
	/// transitions and moves to batsman selection.
	/// </summary>
	private void TargetScreeen(){
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0,0,960,640, IMAGE_TYPE.TEX_COMMON_BG);
		gui.DrawTexture(153,80,656,482, IMAGE_TYPE.TEX_TARGET_POPUP_BG);
		gui.DrawTexture( 284,168,403,292, IMAGE_TYPE.TEX_TEAM_JALVENOR_FLAG + (PlayerPrefs.GetInt("isPlayerBatting")==1?GameManager.SharedInstance.playerTeamIndex:GameManager.SharedInstance.opponentTeamIndex));
		gui.Label(259,497,450,35,"NEED "+TargetRuns+" RUNS TO WIN",34,GameManager.SharedInstance.myDefaultColor,TextAnchor.MiddleCenter);	//NEED 186 RUNS TO WIN
		if(gui.Button(873,550,85,87,IMAGE_TYPE.BTN_NEXT_NORMAL,IMAGE_TYPE.BTN_NEXT_ACTIVE,false,null,string.Empty)|| gui.isBackKeyPressed){
			#region Popup
			gui.isBackKeyPressed = false;
			GameManager.SharedInstance.isbackkey = false;
			stopCoroutine=true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.START_BATSMAN_SELECT_SCREEN);
			#endregion
		}
	}
	
	private void startBatsMenSelectScreen(){
		
	}
	private void bowlerReturnBack(){
		#region popup
		if(gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)){
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			stopCoroutine=true;
			StopAllCoroutines();
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
		}
		#endregion
	}

	/// <summary>
	/// A press of the first mouse button starts the delivery setup.
	/// </summary>
	public void showPitch(){
		if(Input.GetMouseButtonDown(0)){
			setCurrentInGameStateTo(INGAME_STATES.SET_GAMEPLAY);
		}
	}

	/// <summary>
	/// When the player bats and a run decision is open, shows take-run or cancel-run, as long as
	/// three or fewer runs are being run and the vampire power is off. When the AI bats, it starts
	/// running once AIRunDecision is set and the batsman stands at the crease end line.
	/// </summary>
	public void readyToPlay(){
		if(takeRunDecision && isPlayerBatting && BatsmanScript.SharedInstance.RunningRuns <= 3 && !use_Power_VampireBatsMan){
			#region popup
			if(Screen.width > 1024){
				if(!toggleRunButton && gui.Button(754, 227,131,85,IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL,IMAGE_TYPE.BTN_CANCEL_ACTIVE,false,null,string.Empty)){
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
					toggleRunButton = true;
				}
			}else{
				if(!toggleRunButton && gui.Button(754, 200,141,95,IMAGE_TYPE.BTN_CANCEL_RUN_NORMAL,IMAGE_TYPE.BTN_CANCEL_ACTIVE,false,null,string.Empty)){
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.CANCEL_RUN);
					toggleRunButton = true;
				}
			}
			if(Screen.width > 1024){
				if(toggleRunButton && gui.Button(790, 227,62,85,IMAGE_TYPE.BTN_TAKE_RUN_NORMAL,IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE,false,null,string.Empty)){
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
					toggleRunButton = false;
				}
			}else{
				if(toggleRunButton && gui.Button(790, 200,72,95,IMAGE_TYPE.BTN_TAKE_RUN_NORMAL,IMAGE_TYPE.BTN_TAKE_RUN_ACTIVE,false,null,string.Empty)){
					BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
					toggleRunButton = false;
				}
			}
			#endregion popup
		}else if(AIRunDecision && !isPlayerBatting && BatsmanScript.SharedInstance.insideCrease && BatsmanScript.SharedInstance.isBatsmanAtCreaseEndLine){
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUN);
		}
	}
	
	/// <summary>
	/// Moves straight on to placing the ball cursor.
	/// </summary>
	public void setGamePlay(){
		setCurrentInGameStateTo(INGAME_STATES.SET_BALL_CURSOR);
	}
	public void setBallCursor(){
		BallIndicatorScript.SharedInstance.setBallCursor();
	}
	public void setBowlingSpeed(){
		BallIndicatorScript.SharedInstance.setBowlingSpeed();
	}
	public void setSpinDirection(){
		BallIndicatorScript.SharedInstance.SetSpinDirection();
	}
	public void startBowling(){
	}

	/// <summary>
	/// Draws the entering-ground banner with both batsmen and the team flag. Skip or back stops
	/// GameManager coroutines, sets the runner standing and jumps to bowler selection.
	/// </summary>
	public void EnteringGroundState(){
		gui.setGUIScale();
		GameManager.SharedInstance.isbackkey = false;
		#region Animation UI
		#region Top
		gui.DrawTexture(0, 522, 960,118,IMAGE_TYPE.TEX_INGAME_BATSMAN_ENTER_GROUND_HUD);
		#endregion Top
		#region left
		if(GameManager.SharedInstance.playerTeamIndex == 0 && isPlayerBatting ||
		   GameManager.SharedInstance.opponentTeamIndex == 0 && !isPlayerBatting){
			gui.DrawTexture(90,520, 132, 112,IMAGE_TYPE.TEX_GL_PLAYER_1+GameManager.SharedInstance.BatsManIndex);
		}
		gui.Label(225,597,500,45,BatsmanScript.SharedInstance.BatsmanObject.Name,22,Color.white);
		gui.DrawTexture(436,538, 82,102, IMAGE_TYPE.TEX_TEAM_INGAME_JALVENOR_FLAG_82x102+(isPlayerBatting? GameManager.SharedInstance.playerTeamIndex : GameManager.SharedInstance.opponentTeamIndex));
		
		if(GameManager.SharedInstance.playerTeamIndex == 0 && isPlayerBatting ||
		   GameManager.SharedInstance.opponentTeamIndex == 0 && !isPlayerBatting){
			gui.DrawTexture(732,520, 132, 112,IMAGE_TYPE.TEX_GL_PLAYER_1+GameManager.SharedInstance.RunnerIndex);
		}
		gui.Label(590,597,500,50,BatsmanScript.SharedInstance.RunnerObject.Name,22,Color.white);
		
		#endregion left		
		#region popup
		if(gui.Button(5,591,75,47,IMAGE_TYPE.BTN_INGAME_SKIP_NORMAL,IMAGE_TYPE.BTN_INGAME_SKIP_ACTIVE,false,null,string.Empty)|| gui.isBackKeyPressed){
			gui.isBackKeyPressed = false;
			GameManager.SharedInstance.isbackkey = false;
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			GameManager.SharedInstance.selectBowler = true;
			Runner.SharedInstance.setCurrentStateTo(BATSMAN_STATES.RUNNER_STAND);
			
			GameManager.SharedInstance.stopAllCoroutine = true;
        	GameManager.SharedInstance.StopAllCoroutines();
			
			GameStates.SetCurrent_State_TO(GAME_STATE.BOWLER_SELECT_SCREEN);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,transform);
		}
		#endregion popup
		#endregion Animation UI
	}
	
	/// <summary>
	/// Skip from the exit scene opens batsman selection. If an over just ended, overs or wickets
	/// are used up, or a chase has reached its target, the game status is checked, with MatchEnd
	/// cleared first in the chase case.
	/// </summary>
	private void ExitGround(){
		gui.isBackKeyPressed = false;
		GameManager.SharedInstance.isbackkey = false;

		if(gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)){
			BatsmanScript.SharedInstance.setCurrentStateTo(BATSMAN_STATES.IDLE_STAND);
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);

			GameManager.SharedInstance.selectBatsman = true;
			GameManager.SharedInstance.stopAllCoroutine = true;
        	GameManager.SharedInstance.StopAllCoroutines();
			
			GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);
			
			//CheckGameStatus will also check for (inningChange && CurrentMatchRuns>=TargetRuns)
			if(GameManager.SharedInstance.OverChange || NoOfOversDone>=TotalOversToPlay || WicketCount>=10 || (inningChange && CurrentMatchRuns>=TargetRuns)){
				//CheckGameStatus() and main Game Decision will check for evry end of every match
				if(inningChange && CurrentMatchRuns>=TargetRuns){
					MatchEnd=false;
				}
				CheckGameStatus();
			}
			
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);
		}
	}
	
	/// <summary>
	/// Skip ends the cheer scene and stops its sounds and pending transitions. It then goes to the
	/// out sequence chosen by outStatus when the batsman is out, or back to the bowler otherwise.
	/// </summary>
	private void showCheerGirls(){
		gui.isBackKeyPressed = false;
		GameManager.SharedInstance.isbackkey = false;

		#region popup
		if(gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)){
			stopCoroutine=true;
			StopAllCoroutines();
			MySound.StopSound(SOUND_CLIP.CHEER_GIRLS,CheerGirls.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC,transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,BowlerScript.SharedInstance.transform);
			MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM,Umpire.SharedInstance.transform);

			GameManager.SharedInstance.stopAllCoroutine = true;
        	GameManager.SharedInstance.StopAllCoroutines();
			if(BatsmanScript.SharedInstance.isBatsManOut){
				SharedInstance.setCurrentInGameStateTo( BatsmanScript.SharedInstance.BatsmanObject.outStatus == "Bowled out" ? INGAME_STATES.BATSMAN_OUTSIDE_MIDDLE_STATE : INGAME_STATES.BATSMAN_DISSAPOINTMENT_STATE);
			}else{
				SharedInstance.setCurrentInGameStateTo(INGAME_STATES.BOWLER_RETURN_BACK);
			}
		}
		#endregion
	}
	
	/// <summary>
	/// Skip from the dismissal scene moves on to the batsman leaving the ground.
	/// </summary>
	private void dissapointMent(){
		gui.isBackKeyPressed = false;
		GameManager.SharedInstance.isbackkey = false;
		#region popup
		if(gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)){
			Banners.SharedInstance.DisplayBanner(BANNERS.NONE);
			Effects.SharedInstance.DisplayEffect(EFFECTS.NONE);
			setCurrentInGameStateTo(INGAME_STATES.BATSMAN_EXIT_GROUND);
		}
		#endregion
	}
	
	private void bowlerSelectScreen(){
		
	}
	
	private void batsmanSelectScreen(){
		
	}
	
	private void inningEnd(){
		
	}
	
	private void matchEnd(){
		
	}

	/// <summary>
	/// Full-screen bowling tutorial; skip or back returns to SHOW_PITCH, where the cleared flag
	/// prevents a second redirect.
	/// </summary>
	private void bowlingTutorial(){
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0,0,960,640, IMAGE_TYPE.TEX_TUTORIAL_BOWLING);
		#region popup
		if(gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)||gui.isBackKeyPressed){
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			gui.isBackKeyPressed = false;
			GameManager.SharedInstance.isbackkey = false;
		}
		#endregion popup
	}
	/// <summary>
	/// Batting counterpart of bowlingTutorial, with the same skip and back handling.
	/// </summary>
	private void battingTutorial(){
		gui.isBackKeyPressed = false;
		gui.DrawTexture(0,0,960,640, IMAGE_TYPE.TEX_TUTORIAL_BATTING);
		#region popup
		if(gui.Button(5,551,91,89,IMAGE_TYPE.BTN_SKIP_NORMAL,IMAGE_TYPE.BTN_SKIP_ACTIVE,false,null,string.Empty)||gui.isBackKeyPressed){
			setCurrentInGameStateTo(INGAME_STATES.SHOW_PITCH);
			gui.isBackKeyPressed = false;
			GameManager.SharedInstance.isbackkey = false;
		}
		#endregion popup
	}
	#endregion InGame State Methods
}
