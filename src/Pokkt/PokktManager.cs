/*
 * Offers a static entry point to the Pokkt SDK that forwards each call to PokktNativeExtension.
 * Calls are forwarded as NotifyNative with an operation name and a string argument. That argument
 * is a JSON string from Parser, a "true"/"false" flag, a message, or an empty string. It also
 * looks up or creates a persistent GameObject named "pokktDispatcher" carrying a PokktDispatcher
 * component. Only InitPokkt and the Dispatcher property create that object, so InitPokkt is the
 * call to make before the others. Version and virtual-currency values come back from the native
 * extension as direct return values.
 */
using System;
using UnityEngine;

namespace Pokkt
{
    public class PokktManager
    {
        private const string DispatcherName = "pokktDispatcher";

        #region Setup

        private static GameObject _pokktDispatcher;

        /// <summary>
        /// Searches for the dispatcher by name on every call instead of trusting the cached field,
        /// so a scene object with that name is reused. DontDestroyOnLoad is applied only when this
        /// code creates the object, and the component is added only if it is absent.
        /// </summary>
        private static void CheckAndInitDispatcher()
        {
            _pokktDispatcher = GameObject.Find(DispatcherName);
            if (_pokktDispatcher == null)
            {
                _pokktDispatcher = new GameObject(DispatcherName);
                GameObject.DontDestroyOnLoad(_pokktDispatcher);
            }
            if (_pokktDispatcher.GetComponent<PokktDispatcher>() == null)
            {
                _pokktDispatcher.AddComponent<PokktDispatcher>();
            }
        }

        public static PokktDispatcher Dispatcher
        {
            get
            {
                CheckAndInitDispatcher();
                return _pokktDispatcher.GetComponent<PokktDispatcher>();
            }
        }

        /// <summary>
        /// Returns the cached field without creating anything, so it is null until Dispatcher or
        /// InitPokkt has run.
        /// </summary>
        public static GameObject DispatcherGO()
        {
            return _pokktDispatcher;
        }

        public static void SetDebug(Boolean value)
        {
            // The flag is sent as the text "true" or "false", not as a JSON boolean.
            PokktNativeExtension.NotifyNative("setDebug", value ? "true" : "false");
        }

        public static void ExportLog()
        {
            PokktNativeExtension.NotifyNative("exportLog", string.Empty);
        }

        public static void ShowToast(string message)
        {
            PokktNativeExtension.NotifyNative("showToast", message);
        }

        public static void ShowLog(string message)
        {
            PokktNativeExtension.NotifyNative("showLog", message);
        }

        public static void InitPokkt(PokktConfig config)
        {
            // The dispatcher is set up before the native init call is sent.
            CheckAndInitDispatcher();
            PokktNativeExtension.NotifyNative("initPokkt", Parser.ToPokktConfigJsonString(config));
        }

        public static void UpdatePokktConfig(PokktConfig config)
        {
            PokktNativeExtension.NotifyNative("updatePokktConfig", Parser.ToPokktConfigJsonString(config));
        }

        #endregion

        #region Getter Methods

        /// <summary>
        /// Unlike the notify calls, this reads a value back from the native extension
        /// synchronously.
        /// </summary>
        public static string GetPokktSDKVersion()
        {
            return PokktNativeExtension.GetSdkVersion();
        }

        public static void StartSession()
        {
            PokktNativeExtension.NotifyNative("startSession", string.Empty);
        }

        public static void EndSession()
        {
            PokktNativeExtension.NotifyNative("endSession", string.Empty);
        }

        public static void NotifyAppInstall()
        {
            PokktNativeExtension.NotifyNative("notifyAppInstall", string.Empty);
        }

        public static void TrackIAP(InAppPurchaseDetails details)
        {
            PokktNativeExtension.NotifyNative("trackIAP", details.ToIAPDetailsJsonString());
        }

        public static void GetCoins(PokktConfig config)
        {
            PokktNativeExtension.NotifyNative("getCoins", Parser.ToPokktConfigJsonString(config));
        }

        public static void GetPendingCoins(PokktConfig config)
        {
            PokktNativeExtension.NotifyNative("getPendingCoins", Parser.ToPokktConfigJsonString(config));
        }

        public static void CheckOfferWallCampaign(PokktConfig config)
        {
            PokktNativeExtension.NotifyNative("checkOfferWallCampaign", Parser.ToPokktConfigJsonString(config));
        }

        #endregion

        #region Advertisement

        public static void CacheAd(AdConfig adConfig)
        {
            // All four ad calls serialize the same AdConfig format. Only GetRewardedAdVc returns a
            // value directly; the other three only send a notification.
            PokktNativeExtension.NotifyNative("cacheAd", adConfig.ToAdConfigJsonString());
        }

        public static void ShowAd(AdConfig adConfig)
        {
            PokktNativeExtension.NotifyNative("showAd", adConfig.ToAdConfigJsonString());
        }

        public static void CheckAdAvailability(AdConfig adConfig)
        {
            PokktNativeExtension.NotifyNative("checkAdAvailability", adConfig.ToAdConfigJsonString());
        }

        public static float GetRewardedAdVc(AdConfig adConfig)
        {
            return PokktNativeExtension.GetRewardedAdVc(adConfig.ToAdConfigJsonString());
        }

        #endregion
    }
}
