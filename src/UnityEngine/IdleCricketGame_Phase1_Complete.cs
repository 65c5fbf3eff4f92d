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
        NONE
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
        GACHA_REEL, GACHA_SIX, GACHA_BGMUSIC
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
        STUMPING_RIGHT_1, STUMPING_RIGHT_2, STUMPING_RIGHT_3, NORMAL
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
}
