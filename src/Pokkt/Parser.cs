/*
 * Converts the SDK's configuration objects to and from JSON strings through JSONObject, as
 * extension methods. AdConfig, InAppPurchaseDetails and PokktConfig are written out field by field
 * under fixed key names, and PokktManager hands those strings to the native layer. Only AdConfig
 * can be read back, and FromAdConfigJsonString reads exactly the twelve keys ToAdConfigJsonString
 * writes. Renaming a key on one side therefore needs the same change on the other. Parse failures
 * are reported through PokktManager.ShowLog rather than thrown.
 */
using System;
using System.Collections.Generic;

namespace Pokkt
{
    internal static class Parser
    {
        /// <summary>
        /// Builds a new JSONObject with one field per AdConfig property. ShouldConfirmSkip is
        /// stored under "shouldSkipConfirm", and FromAdConfigJsonString reads that same key.
        /// </summary>
        public static string ToAdConfigJsonString(this AdConfig adConfig)
        {
            JSONObject jObj = new JSONObject();
            jObj.AddField("screenName", adConfig.ScreenName);
            jObj.AddField("isRewarded", adConfig.IsRewarded);
            jObj.AddField("shouldAllowSkip", adConfig.ShouldAllowSkip);
            jObj.AddField("defaultSkipTime", adConfig.DefaultSkipTime);
            jObj.AddField("skipConfirmMessage", adConfig.SkipConfirmMessage);
            jObj.AddField("backButtonDisabled", adConfig.BackButtonDisabled);
            jObj.AddField("shouldAllowMute", adConfig.ShouldAllowMute);
            jObj.AddField("shouldSkipConfirm", adConfig.ShouldConfirmSkip);
            jObj.AddField("skipConfirmYesLabel", adConfig.SkipConfirmYesLabel);
            jObj.AddField("skipConfirmNoLabel", adConfig.SkipConfirmNoLabel);
            jObj.AddField("skipTimerMessage", adConfig.SkipTimerMessage);
            jObj.AddField("incentiveMessage", adConfig.IncentiveMessage);

            return jObj.ToString();
        }

        /// <summary>
        /// Fills a new AdConfig from the same keys ToAdConfigJsonString writes. Text values are
        /// copied as they are, and booleans and the skip time are parsed from their string forms.
        /// Any nested "extraValues" object is returned separately through the out parameter.
        /// Nothing is thrown to the caller: an exception anywhere in the try block is logged, and
        /// whatever adConfig holds at that moment is returned.
        /// </summary>
        public static AdConfig FromAdConfigJsonString(this string jsonString, out Dictionary<string, string> extraValues)
        {
            AdConfig adConfig = null;
            extraValues = null;
            try
            {
                JSONObject jObject = new JSONObject(jsonString);

                // extraValues stays null unless this key is present, so callers must handle a null
                // dictionary.
                if (jObject.HasField("extraValues"))
                {
                    extraValues = jObject.GetField("extraValues").ToDictionary();
                }

                // Every value is read back as a string, which is why the booleans and the integer
                // below go through TryParse.
                Dictionary<string, string> dict = jObject.ToDictionary();

                adConfig = new AdConfig();
                // The Dictionary indexer throws KeyNotFoundException for an absent key. This makes
                // every one of the twelve keys required, and a missing one jumps to the catch
                // block.
                adConfig.ScreenName = dict["screenName"];
                bool parsedBool;
                // TryParse yields false or 0 on text it cannot parse, so a bad value becomes false
                // or 0 instead of an error. parsedBool is reused as scratch space for every
                // boolean field.
                Boolean.TryParse(dict["isRewarded"], out parsedBool);
                adConfig.IsRewarded = parsedBool;
                Boolean.TryParse(dict["backButtonDisabled"], out parsedBool);
                adConfig.BackButtonDisabled = parsedBool;
                // Int32.TryParse sets defaultSkipTime to 0 for text such as "5.5" or an empty
                // value, so such input gives a skip time of 0.
                int defaultSkipTime;
                Int32.TryParse(dict["defaultSkipTime"], out defaultSkipTime);
                adConfig.DefaultSkipTime = defaultSkipTime;
                Boolean.TryParse(dict["shouldAllowSkip"], out parsedBool);
                adConfig.ShouldAllowSkip = parsedBool;
                Boolean.TryParse(dict["shouldAllowMute"], out parsedBool);
                adConfig.ShouldAllowMute = parsedBool;
                Boolean.TryParse(dict["shouldSkipConfirm"], out parsedBool);
                adConfig.ShouldConfirmSkip = parsedBool;
                adConfig.SkipConfirmMessage = dict["skipConfirmMessage"];
                adConfig.SkipConfirmYesLabel = dict["skipConfirmYesLabel"];
                adConfig.SkipConfirmNoLabel = dict["skipConfirmNoLabel"];
                adConfig.SkipTimerMessage = dict["skipTimerMessage"];
                adConfig.IncentiveMessage = dict["incentiveMessage"];
            }
            catch (Exception e)
            {
                // If the failure came before the AdConfig was constructed, the caller gets null.
                // If it came after, for example on a missing "incentiveMessage" key, the caller
                // gets a partly filled object whose later fields keep their defaults. extraValues
                // may already be set in either case.
                PokktManager.ShowLog("Parser.FromAdConfigJsonString :: failed to parse, exception: " + e);
            }

            return adConfig;
        }

        /// <summary>
        /// Writes every purchase detail, including the store's purchase data and signature, as one
        /// flat JSON object for the "trackIAP" call.
        /// </summary>
        public static string ToIAPDetailsJsonString(this InAppPurchaseDetails details)
        {
            JSONObject jObj = new JSONObject();
            jObj.AddField("productId", details.ProductId);
            jObj.AddField("price", details.Price);
            jObj.AddField("currencyCode", details.CurrencyCode);
            jObj.AddField("title", details.Title);
            jObj.AddField("description", details.Description);
            jObj.AddField("purchaseData", details.PurchaseData);
            jObj.AddField("purchaseSignature", details.PurchaseSignature);
            jObj.AddField("purchaseStore", details.PurchaseStore);

            return jObj.ToString();
        }

        /// <summary>
        /// Writes all 24 PokktConfig properties. Some keys differ in case from the property names,
        /// such as "offerwallAssetValue" and "googleAnalyticsID", so the key strings and not the
        /// property names define the JSON.
        /// </summary>
        public static string ToPokktConfigJsonString(this PokktConfig config)
        {
            JSONObject jObj = new JSONObject();
            jObj.AddField("applicationId", config.ApplicationId);
            jObj.AddField("securityKey", config.SecurityKey);
            jObj.AddField("integrationType", config.IntegrationType);
            jObj.AddField("thirdPartyUserId", config.ThirdPartyUserId);
            jObj.AddField("offerwallAssetValue", config.OfferWallAssetValue);
            jObj.AddField("closeOnSuccessFlag", config.CloseOnSuccessFlag);
            jObj.AddField("name", config.Name);
            jObj.AddField("age", config.Age);
            jObj.AddField("sex", config.Sex);
            jObj.AddField("mobileNo", config.MobileNo);
            jObj.AddField("emailAddress", config.EmailAddress);
            jObj.AddField("location", config.Location);
            jObj.AddField("birthday", config.Birthday);
            jObj.AddField("maritalStatus", config.MaritalStatus);
            jObj.AddField("facebookId", config.FacebookId);
            jObj.AddField("twitterHandle", config.TwitterHandle);
            jObj.AddField("education", config.Education);
            jObj.AddField("nationality", config.Nationality);
            jObj.AddField("employment", config.Employment);
            jObj.AddField("maturityRating", config.MaturityRating);
            jObj.AddField("googleAnalyticsID", config.GoogleAnalyticsId);
            jObj.AddField("mixPanelProjectToken", config.MixPanelProjectToken);
            jObj.AddField("flurryApplicationKey", config.FlurryApplicationKey);
            jObj.AddField("selectedAnalyticsType", config.SelectedAnalyticsType);

            return jObj.ToString();
        }
    }
}
