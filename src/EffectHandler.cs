/*
 * Shows a short overlay effect on a separate camera. StartEffect turns on the glow, patch and
 * effect-image renderers and the camera, sizes and textures the effect image for the given EFFECTS
 * value, then starts two timers. While showEffect is set, Update spins the glows and patch and
 * steps the blur sprite sheet while startBlurEffect holds. After 1.4 seconds effectWaittime hides
 * everything again; resetEffectVariables does the same at once and also cancels the timers.
 */
using System.Collections;
using UnityEngine;

public class EffectHandler : MonoBehaviour

{
    public GameObject glowRight;
    public GameObject glowLeft;
    public GameObject EffectType;
    public GameObject Yellow_Patch;
    public GameObject BlurEffect;

    public int Speed = 300;
    public int colCount = 3;
    public int rowCount = 3;
    public int totalCells = 9;
    public int fps = 3;
    public bool startBlurEffect;
    public bool showEffect;
    public Camera effectCamera;
    float Alpha;
   public int rowNumber;
   public int colNumber;

    private static EffectHandler _instance = null;
    /// <summary>
    /// Lazily finds the first EffectHandler in the scene and caches it; while none exists it
    /// returns null and searches again on the next call.
    /// </summary>
    public static EffectHandler SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(EffectHandler)) as EffectHandler;
            }
            return _instance;
        }
    }


    public void StartEffect(EFFECTS effect)
    {


        showEffect = true;
        glowRight.GetComponent<Renderer>().enabled = true;
        glowLeft.GetComponent<Renderer>().enabled = true;
        EffectType.GetComponent<Renderer>().enabled = true;
        Yellow_Patch.GetComponent<Renderer>().enabled = true;
        effectCamera.enabled = true;

        // Only the scale differs per effect; unlisted values get the uniform default scale that
        // both hide paths restore.
        switch (effect)
        {
            case EFFECTS.EFFECT_1_RUN:
                EffectType.transform.localScale = new Vector3(0.875f, 0.68f, 0.68f);
                break;

            case EFFECTS.EFFECT_2_RUNS:
            case EFFECTS.EFFECT_3_RUNS:
                EffectType.transform.localScale = new Vector3(1.125f, 0.685f, 0.685f);
                break;

            case EFFECTS.EFFECT_50_RUNS:
                EffectType.transform.localScale = new Vector3(0.8775f, 0.7025f, 0.7025f);
                break;

            case EFFECTS.EFFECT_4_RUNS:
            case EFFECTS.EFFECT_6_RUNS:
            case EFFECTS.EFFECT_NOT_OUT:
                EffectType.transform.localScale = new Vector3(1f, 0.985f, 0.985f);
                break;
            case EFFECTS.EFFECT_OUT:
                EffectType.transform.localScale = new Vector3(1f, 0.985f, 0.985f);
                break;
            case EFFECTS.EFFECT_100_RUNS:
                EffectType.transform.localScale = new Vector3(0.96f, 0.7f, 0.7f);
                break;

            case EFFECTS.EFFECT_FREE_HITS:
                EffectType.transform.localScale = new Vector3(1.015f, 0.6125f, 0.6125f);
                break;
            case EFFECTS.EFFECT_NO_BALL:
                EffectType.transform.localScale = new Vector3(1.020f, 0.615f, 0.615f);
                break;
            case EFFECTS.EFFECT_POWER_PLAY:
                EffectType.transform.localScale = new Vector3(1.535f, 0.615f, 0.615f);
                break;
            case EFFECTS.EFFECT_RUN_OUT:
                EffectType.transform.localScale = new Vector3(0.88f, 0.6175f, 0.6175f);
                break;
            case EFFECTS.EFFECT_WIDE:
                EffectType.transform.localScale = new Vector3(1.13f, 0.315f, 0.315f);
                break;
            default:
                EffectType.transform.localScale = new Vector3(0.8334972f, 0.8334972f, 0.8334972f);
                break;
            
        }
        // The texture is picked by adding the effect's numeric value to TEX_EFFECT_HIT_BACKGROUND,
        // so the IMAGE_TYPE entries after it must keep the same order as EFFECTS.
        EffectType.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_EFFECT_HIT_BACKGROUND + (int)effect);
        // The four shared textures are loaded only on the first effect; glowRight's texture stands
        // in for all four, since no path here clears them.
        if (glowRight.GetComponent<Renderer>().material.mainTexture == null)
        {
            glowRight.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
            glowLeft.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_ROUND_GLOW_PATCH);
            BlurEffect.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_BLUR_SPRITE);
            Yellow_Patch.GetComponent<Renderer>().material.mainTexture = Images.getTexture(IMAGE_TYPE.TEX_YELLOW_PATCH);
        }
        // An earlier effect's timers are stopped, so they can't hide this one early.
        StopAllCoroutines();
        // Blur stepping starts at once, its renderer is enabled after 0.05 s, and the whole effect
        // hides after 1.4 s.
        StartCoroutine(blurEffectWait(0.05f));
        StartCoroutine(effectWaittime(1.4f));


    }


    // Update is called once per frame
    void Update()
    {
        // Rotation is scaled by deltaTime, so Speed is degrees per second; the glows turn opposite
        // ways and the patch at twice the speed.
        if (showEffect)
        {
            glowRight.transform.Rotate(Vector3.up * Time.deltaTime * Speed);
            glowLeft.transform.Rotate(Vector3.down * Time.deltaTime * Speed);
            Yellow_Patch.transform.Rotate(Vector3.down * Time.deltaTime * Speed*2);
            if (startBlurEffect)
            {
                SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps, BlurEffect.transform);
            }
        }





    }
    IEnumerator blurEffectWait(float sec)
    {
        startBlurEffect = true;
        yield return new WaitForSeconds(sec);
        // SetSpriteAnimation also enables this renderer on every frame it runs, so this line
        // matters only when stepping has already stopped.
        BlurEffect.GetComponent<Renderer>().enabled = true;
    }
    public void resetEffectVariables()
    {
        // Stopping the timers first keeps a pending blurEffectWait or effectWaittime from turning
        // renderers back on or off after the reset.
        StopAllCoroutines();
        showEffect = false;
        glowRight.GetComponent<Renderer>().enabled = false;
        glowLeft.GetComponent<Renderer>().enabled = false;
        EffectType.GetComponent<Renderer>().enabled = false;
        Yellow_Patch.GetComponent<Renderer>().enabled = false;
        BlurEffect.GetComponent<Renderer>().enabled = false;
        effectCamera.enabled = false;
        EffectType.GetComponent<Renderer>().material.mainTexture = null;
        EffectType.transform.localScale = new Vector3(0.8334972f, 0.8334972f, 0.8334972f);
    }

    IEnumerator effectWaittime(float sec)
    {
        yield return new WaitForSeconds(sec);
        showEffect = false;
        glowRight.GetComponent<Renderer>().enabled = false;
        glowLeft.GetComponent<Renderer>().enabled = false;
        EffectType.GetComponent<Renderer>().enabled = false;
        Yellow_Patch.GetComponent<Renderer>().enabled = false;
        BlurEffect.GetComponent<Renderer>().enabled = false;
        effectCamera.enabled = false;
        EffectType.GetComponent<Renderer>().material.mainTexture = null;
        EffectType.transform.localScale = new Vector3(0.8334972f, 0.8334972f, 0.8334972f);


    }

    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps, Transform effectTransform)
    {

        // The cell comes from Time.time, the seconds since the game started, so the first cell
        // shown depends on when the effect begins. With fps 3 and 9 cells the sheet cycles every 3
        // seconds.
        int index = (int)(Time.time * fps);

        index = index % totalCells;

        // Once a cell above 5 is reached, Update stops calling this after the current frame and
        // the blur stays on that cell; if the effect starts while the index is already above 5,
        // stepping ends on its first frame.
        if (index > 5)
        {

            startBlurEffect = false;
        }




        // One cell in UV units, 1/3 by 1/3 on the default grid; colNumber and rowNumber shift the
        // chosen cell by whole cells.
        float sizeX = 1f / colCount;
        float sizeY = 1f / rowCount;
        Vector2 size = new Vector2(sizeX, sizeY);

        int u = index % colCount;
        int v = index / colCount;

        float offsetX = (u + colNumber) * size.x;
        // Rows count from the top while UV y starts at the bottom, hence the flip. Example: index
        // 4 on a 3 by 3 grid with zero shifts gives u 1, v 1 and offset (0.333, 0.333).
        float offsetY = 1 - size.y - (v + rowNumber) * size.y;
        Vector2 offset = new Vector2(offsetX, offsetY);

        effectTransform.GetComponent<Renderer>().material.SetTextureOffset("_MainTex", offset);
        effectTransform.GetComponent<Renderer>().material.SetTextureScale("_MainTex", size);
        BlurEffect.GetComponent<Renderer>().enabled = true;


    }
}
