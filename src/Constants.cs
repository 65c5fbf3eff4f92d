/*
 * Groups shared settings in one static class: a 960 by 640 size pair, a shot count, four in-app
 * product identifiers and three interstitial ad unit identifiers.
 */
using UnityEngine;

public static class Constants
{
    public const float customWidth = 960.0f;
    public const float customHeight = 640.0f;
    public const int totalNumberOfShots = 11;

    //GP_In App Billing
    public const string Public_Key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
    public const string IN_APP_PRODUCT_ID_1 = "com.ralletec.t20.coinpack_1";
    public const string IN_APP_PRODUCT_ID_2 = "com.ralletec.t20.coinpack_2";
    public const string IN_APP_PRODUCT_ID_3 = "com.ralletec.t20.coinpack_3";
    public const string IN_APP_PRODUCT_ID_4 = "com.ralletec.t20.coinpack_4";

    //Add unit ids
    public static string _interstitialAdUnitId_1 = "YOUR_INTERSTITIAL_AD_UNIT_ID_1";
    /// <summary>
    /// Unlike the const fields above, these ad unit identifiers are static fields, so code can
    /// reassign them at run time.
    /// </summary>
    public static string _interstitialAdUnitId_2 = "YOUR_INTERSTITIAL_AD_UNIT_ID_2";
    public static string _interstitialAdUnitId_3 = "YOUR_INTERSTITIAL_AD_UNIT_ID_3";
}
