/*
 * Routes in-game overlay effects: DisplayEffect stops everything for NONE, makes the duck
 * animation the current state, or passes any other effect to EffectHandler. The state is a
 * delegate that each EffectsGUI call runs, so the duck is only drawn while EffectsGUI keeps being
 * called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Effects : MonoBehaviour
{
    public Vector2 size = new Vector2();
    private Vector2 offset = new Vector2();
    private int rowCount = 5;
    private int colCount = 5;
    private int framePerSeconds = 65;


    public EFFECTS currentEffect;
    public bool showEffect;
    CurrentState _currentEffect;
    bool showDelayedEffect;

    #region Duck Anim

    int totalcell;
    float width;
    float height;
    int index;
    float waitTime;
    float duck_X;
    #endregion
    private static Effects _instance = null;
    void Start()
    {

    }
    public static Effects SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Effects)) as Effects;
            }
            return _instance;
        }
    }


   
    

    public void EffectsGUI()
    {

        if (_currentEffect != null)
            _currentEffect();

    }

    public void DisplayEffectAfter(EFFECTS effect, float sec)
    {
        // NONE clears this flag and stops coroutines, so a pending delayed effect is cancelled.
        showDelayedEffect = true;
        StartCoroutine(EffectWait(effect, sec));
    }

    IEnumerator EffectWait(EFFECTS effect, float sec)
    {
        yield return new WaitForSeconds(sec);
        if (showDelayedEffect)
        {
            DisplayEffect(effect);
        }


    }

    public void DisplayEffect(EFFECTS effect)
    {
        currentEffect = effect;
        showEffect = true;

        switch (currentEffect)
        {
            case EFFECTS.NONE:
                showEffect = false;

                EffectHandler.SharedInstance.resetEffectVariables();

                MySound.StopSound(SOUND_CLIP.INGAME_CROWD_MUSIC, InGamecontroller.SharedInstance.transform);
                MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, BowlerScript.SharedInstance.transform);
                MySound.StopSound(SOUND_CLIP.CROWD_MEDIUM, Umpire.SharedInstance.transform);
                showDelayedEffect = false;
                StopAllCoroutines();



                break;


            case EFFECTS.DUCK_ANIMATION:

                _currentEffect = duckAnimation;
                // The frame size is in pixels, the duck sheet split over a 5 by 5 grid; duck_X and
                // waitTime restart so the walk begins at the left edge on frame 0.
                totalcell = (rowCount * colCount);
                width = Images.getTexture(IMAGE_TYPE.TEX_DUCK_SPRITE).width;
                height = Images.getTexture(IMAGE_TYPE.TEX_DUCK_SPRITE).height;
                size = new Vector2(width / colCount, height / rowCount);
                duck_X = 0;
                waitTime = 0;
                break;

            default:
                showEffect = false;
                EffectHandler.SharedInstance.StartEffect(currentEffect);

                break;


        }

    }
    private delegate void CurrentState();

    private void duckAnimation()
    {
        // Movement and timing advance per call, not by elapsed time: 2 pixels and 0.01 of waitTime
        // each call.
        duck_X += 2;

        waitTime = waitTime + 0.01f;
        // At 65 frames per waitTime unit over 25 cells, after 10 calls waitTime is 0.1, giving
        // cell 6, column 1 and row 1, so the sheet shifts one frame left and up.
        index = ((int)(waitTime * framePerSeconds) % (rowCount * colCount));
        index = index % totalcell;
        offset.x = -(index % colCount) * size.x;
        offset.y = -(index / colCount) * size.y;

        // The group is one frame in size, so the sheet drawn at a negative offset is clipped to
        // the chosen cell.
        gui.BeginGroup(duck_X, 532, size.x, size.y, string.Empty);

        gui.DrawTexture(offset.x, offset.y, 825, 500, IMAGE_TYPE.TEX_DUCK_SPRITE);

        gui.EndGroup();

        // The walk ends after the duck crosses the screen while the batsman is still leaving; any
        // other state ends it at once without the follow-up.
        if (duck_X >= Screen.width && InGamecontroller.SharedInstance.currentState == INGAME_STATES.BATSMAN_EXIT_GROUND)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.BATSMAN_SELECT_SCREEN);

            // Match status is checked after an over change, all overs or ten wickets, or when the
            // chasing side has reached the target.
            if (GameManager.SharedInstance.OverChange || InGamecontroller.SharedInstance.NoOfOversDone >= InGamecontroller.SharedInstance.TotalOversToPlay || InGamecontroller.SharedInstance.WicketCount >= 10 || (InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns))
            {
                if ((InGamecontroller.SharedInstance.inningChange && InGamecontroller.SharedInstance.CurrentMatchRuns >= InGamecontroller.SharedInstance.TargetRuns))
                {

                    InGamecontroller.SharedInstance.MatchEnd = false;
                }
                InGamecontroller.SharedInstance.CheckGameStatus();
            }
            DisplayEffect(EFFECTS.NONE);
        }
        else
            if (InGamecontroller.SharedInstance.currentState != INGAME_STATES.BATSMAN_EXIT_GROUND)
            DisplayEffect(EFFECTS.NONE);

    }
}
