using UnityEngine;
using UnityEngine.UI;

// ════════════════════════════════════════════════════════════════════════════════
// ENUMS - All game enumerations
// ════════════════════════════════════════════════════════════════════════════════

namespace UnityEngine
{
    /// <summary>
    /// Members take implicit ints from 0 in order, so inserting or reordering one renumbers every
    /// later member and breaks any stored or serialized values.
    /// </summary>
    public enum INGAME_STATES
    {
        SHOW_ENTIRE_GROUND_VIEW,
        SHOW_PITCH,
        TOSS_SCREEN,
        TOSS_RESULT,
        SET_GAMEPLAY,
        SET_BALL_CURSOR,
        SET_BOWLING_SPEED,
        SET_SPIN_DIR,
        READY_TO_PLAY,
        START_BOWLING,
        UMPIRE_DECISION,
        BATSMAN_DISSAPOINTMENT_STATE,
        BATSMAN_EXIT_GROUND,
        BATSMAN_ENTERING_GROUND,
        TARGET_SCREEN,
        BOWLER_RETURN_BACK,
        SHOW_CHEERS_GIRLS,
        BOWLER_SELECT_SCREEN,
        BATSMAN_SELECT_SCREEN,
        START_BATSMAN_SELECT_SCREEN,
        INNING_END,
        MATCH_END,
        TUTORIAL_BATTING,
        TUTORIAL_BOWLING,
        /// <summary>
        /// NONE sits last here but first in TUTORIAL, so a default-initialized INGAME_STATES field
        /// starts at SHOW_ENTIRE_GROUND_VIEW, not NONE.
        /// </summary>
        NONE,
        // Older names of the after-out states, kept on the states that handle them.
        BATSMAN_OUTSIDE_MIDDLE_STATE = BATSMAN_DISSAPOINTMENT_STATE,
        SPAWN_BATSMAN = BATSMAN_DISSAPOINTMENT_STATE,
        ADJUST_SPAWN_BATSMAN = BATSMAN_DISSAPOINTMENT_STATE
    }

    /// <summary>
    /// A default-initialized field reads EARLY, not NONE, because EARLY is the zero value.
    /// </summary>
    public enum SHOT_ACCURACY { EARLY, PERFECT, LATE, NONE }
    
    public enum SOUND_CLIP
    {
        BUTTON_CLICK, BALL_HIT, CHEER_GIRLS, CROWD_HIGH, CROWD_MEDIUM,
        INGAME_CROWD_MUSIC, UMPIRE_FOUR, UMPIRE_OUT, UMPIRE_SIX, MAIN_MENU,
        COMMENTARY_INTRO, COMMENTARY_FOUR_ONE, COMMENTARY_FOUR_TWO, COMMENTARY_FOUR_THREE,
        COMMENTARY_FOUR_FOUR, COMMENTARY_SIX_ONE, COMMENTARY_SIX_TWO, COMMENTARY_SIX_THREE,
        COMMENTARY_SIX_FOUR, COMMENTARY_CATCHOUT, COMMENTARY_OUT_ONE, COMMENTARY_OUT_TWO,
        COMMENTARY_UMPIRE_OUT_1, COMMENTARY_UMPIRE_OUT_2, GACHA_FOUR, GACHA_OUT,
        GACHA_REEL, GACHA_SIX, GACHA_BGMUSIC,
        // Older names of the same clips.
        BOWLED = COMMENTARY_OUT_ONE,
        SFX_CRICKET_COMMENCARY_CATCHING_HITTAMAN_OUT_1 = COMMENTARY_UMPIRE_OUT_1,
        SFX_CRICKET_COMMENCARY_CATCHING_HITTAMAN_OUT_2 = COMMENTARY_UMPIRE_OUT_2
    }

    public enum STORE
    {
        SPRING_BAT, VAMPIRE_BATSMAN, BAT_MAD_UMPIRE, JUMP_TO_SEMIFINAL,
        SPEED_BALL, FIRE_BALL, BALL_MAD_UMPIRE
    }
    
    public enum STUMPS_ANIMATION
    {
        FAST_BALL_1, FAST_BALL_2, SPIN_BALL_1, SPIN_BALL_2,
        STUMPING_LEFT_1, STUMPING_LEFT_2, STUMPING_LEFT_3,
        STUMPING_RIGHT_1, STUMPING_RIGHT_2, STUMPING_RIGHT_3, NORMAL,
        // Older positional names: 1 and 2 are the fast-ball breaks, 3 and 4 the spin ones.
        STUMPS_ANIMATION1 = FAST_BALL_1, STUMPS_ANIMATION3 = SPIN_BALL_1, STUMPS_ANIMATION4 = SPIN_BALL_2
    }

    /// <summary>
    /// Rounds are declared in play order, so comparing or incrementing values follows tournament
    /// progression.
    /// </summary>
    public enum TOURNAMENT { KNOCK_OUT_ROUND1, KNOCK_OUT_ROUND2, KNOCK_OUT_ROUND3, SEMI_FINAL, FINAL }
    
    public enum TUTORIAL
    {
        NONE, TAP_TO_CONTINUE, BALL_CURSOR, BOWLING_SPEED, BOWLING_DIRECTION,
        BOWLING_SIDE_CHANGE, FIELD_POSITION_LEFT, FIELD_POSITION_RIGHT,
        BATTING_LEFT_ARROW, BATTING_RIGHT_ARROW, BATTING_LOFT, BATTING_SWIPE_CONTROL
    }
    
    /// <summary>
    /// IDLE is the zero value, so a default-initialized field reads IDLE.
    /// </summary>
    public enum UMPIRE_DECISION { IDLE, SIX, OUT, NO_BALL, WIDE, BYE, FOUR, NODDING, LEG_BYE, THIRD_UMPIRE, POWER_PLAY, FREE_HIT }
    
    public enum WICKET_KEEPER_STATES
    {
        IDLE, CATCH_RIGHT, CATCH_LEFT, DIVE_RIGHT, DIVE_LEFT, STUMP_RIGHT,
        STUMP_LEFT, PICK_THROWBALL, GET_READY, APPEAL, SIT_TO_STAND, RUN_TOWARDS_STUMP, CATCH_JUMP
    }

    /// <summary>
    /// Screens drawn by GameManager; GameStates maps each to its draw method.
    /// </summary>
    public enum GAME_STATE
    {
        NONE, LOADING, SOUND_ONOFF, SPLASH_SCREEN, MAIN_MENU, DAILY_BONUS, SELECT_TEAM, OTHER_SELECTION,
        PLAY_MODE, GAMECENTER, ABOUT_US, HELP, INGAME, PAUSE_MENU, PAUSE_TO_MAIN_MENU, SCORE_BOARD,
        STORE, ACHIEVEMENTS, POPUP_CONFIRMATION, POPUP_SUCCESS, POPUP_NO_INTERNET, SELECT_TEAM_TOUR,
        GROUP_POINTS_TABLE, OTHER_SELECTIONTOUR, TOUR_TEAMS_MATCH, INNINGS_END, GAME_DECISION,
        START_BATSMAN_SELECT_SCREEN, BATSMAN_SELECT_SCREEN, BOWLER_SELECT_SCREEN, VS_SCREEN,
        FEILDING_SCREEN, SPIN_TO_WIN, INSUFFICIENT_COINS_POPUP
    }

    /// <summary>
    /// Values 0-10 are the shots: they name the "Collider - SHOT" objects and index
    /// InGamecontroller.BatsmanAnimationClips, whose follow-through clips sit 19 places after
    /// each shot (19-29). The other states index their clips from 11 and, past the
    /// follow-throughs, from 30.
    /// </summary>
    public enum BATSMAN_STATES
    {
        BYE_AREA, LEG_GLANCE, HOOK, PULL, BIG_SHOT, ON_DRIVE, STRAIGHT_DRIVE, OFF_DRIVE,
        COVER_DRIVE, SQUARE_CUT, LATE_CUT,
        IDLE_STAND, IDLE_TAP, IDLE_STAND_TO_TAP, RUN, RUNNER_STAND, RUNNER_RUNUP, CANCEL_RUN, SKIP_SHOT,
        CREASE_BAT = 30, DISSAPOINTMENT, EXIT_GROUND, BATSMAN_ENTER_GROUND_TYPE_1,
        BATSMAN_ENTER_GROUND_TYPE_2, NONE
    }

    /// <summary>
    /// IDLE to BODY_SETTLEMENT_1 index the fast bowler's clips 0-4 and, plus 5, the spinner's
    /// 5-9; WALKCYCLE is 10 (15 for spin), 11-14 are the run-up clips and BOWLER_RETURN_BACK 16.
    /// </summary>
    public enum BOWLER_STATES
    {
        IDLE, IDLE_TO_RUN_POSE, RUNCYCLE, THROWBALL, BODY_SETTLEMENT_1,
        WALKCYCLE = 10, BOWLER_RETURN_BACK = 16, FIELDER
    }

    /// <summary>
    /// The order is the order of each fielder's clip array.
    /// </summary>
    public enum FIELDER_STATES
    {
        IDLE, MOVE_TOWARDS_BALL, PICK_AND_THROW_TOWARD_WICKET_KEEPER, PICK_AND_THROW_TOWARD_WICKET_KEEPER_NEAR,
        WALK, CATCH_MID, CATCH_JUMP, CATCH_BOWLER, APPEAL
    }

    public enum CAMERA_TYPES
    {
        SHOW_ENTIRE_GROUND_VIEW, TOSS_CAMERA, BOWLER_RETURN_BACK, SHOW_PITCH, FOLLOW_BOWLER,
        SMOOTH_LOOK_AT_BALL, JUST_LOOK_AT_BALL, SMOOTH_FOLLOW_BALL, SWITCH_TO_NEAREST_STADIUM_CAMERA,
        SHOW_UMPIRE_DECISION, STEADY, WK_STUMPING_CAMERA, DISSAPOINTMENT_Camera, EXIT_GROUND_CAMERA,
        BATSMAN_ENTRING_GROUND_CAMERA, SHOW_CHEERS_GIRLS
    }

    /// <summary>
    /// EFFECT_1_RUN to EFFECT_WIDE follow the order of their textures, TEX_EFFECT_1_RUN onwards,
    /// which are found as TEX_EFFECT_HIT_BACKGROUND + (int)effect.
    /// </summary>
    public enum EFFECTS
    {
        NONE, EFFECT_1_RUN, EFFECT_2_RUNS, EFFECT_3_RUNS, EFFECT_4_RUNS, EFFECT_6_RUNS, EFFECT_50_RUNS,
        EFFECT_100_RUNS, EFFECT_FREE_HITS, EFFECT_NO_BALL, EFFECT_NOT_OUT, EFFECT_OUT, EFFECT_POWER_PLAY,
        EFFECT_RUN_OUT, EFFECT_WIDE, DUCK_ANIMATION
    }

    public enum BANNERS
    {
        NONE, BANNER_OPENING_BATSMEN, BANNER_BATSMAN_DETAILS, BANNER_BOWLER_TO_BATSMAN_DETAILS,
        BANNER_BOWLER_DETAILS, BANNER_UMPIRE_DETAILS
    }

    /// <summary>
    /// The three bowling types index BallScript's speed, bounce and spin arrays.
    /// </summary>
    public enum BOWLER_TYPE { FAST_BOWLER, MEDIUM_FAST_BOWLER, SPIN_BOWLER, NONE }

    public enum BALL_TYPE { GOOD_BALL, NO_BALL, WIDE_BALL }

    /// <summary>
    /// 0 to 4, fullest to shortest: BallScript divides by 5 - value, so a bigger value bounces
    /// steeper, and BatsmanScript reads 0 as no length set.
    /// </summary>
    public enum BALL_LENGTH_TYPES { YORKER, FULL_PITCHED, GOOD_LENGTH, SHORT_PITCHED, BOUNCER }

    /// <summary>
    /// The order is the order of GameManager.AchievementIcons: batting 0-12, bowling 13-25.
    /// </summary>
    public enum ACHIEVEMENTS
    {
        RAISE_TO_BAT, QUICK_HITTER, RUN_MACHINE, MASTER_BLASTER, LITTLE_MASTER, BLADE_MASTER,
        GOD_OF_CRICKET, BOUNDARY_BLASTER, SERIAL_HITTER, POWER_HITTER, THUNDER_BLADE, BALL_BLASTER,
        GOLDEN_OVER_BAT,
        RAISE_TO_BALL, GOLDEN_OVER_BALL, THE_BOWL_NATOR, DOT_KING, THE_DESOLATOR, THE_WRECKING_BALL,
        BATSMEN_DILEMMA, BATSMEN_NIGHTMARE, MASTER_OF_THE_BALL, WICKET_SLAYER, WICKET_MASTER,
        THE_GOLDEN_HAND, NUKER
    }
}
