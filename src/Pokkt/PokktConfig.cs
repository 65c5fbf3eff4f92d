/*
 * Holds the settings that identify the app and describe the user. Parser.ToPokktConfigJsonString
 * writes every property to JSON, and PokktManager sends that JSON with its init, update and
 * coin-related calls.
 */
namespace Pokkt
{
    public class PokktConfig
    {
        public PokktConfig() { }

        public string ApplicationId { get; set; }
        public string SecurityKey { get; set; }
        public string ThirdPartyUserId { get; set; }
        public string IntegrationType { get; set; }
        public string OfferWallAssetValue { get; set; }
        /// <summary>
        /// This is the only non-string setting, so it reaches the JSON as a boolean value.
        /// </summary>
        public bool CloseOnSuccessFlag { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Age, like the other user details, is kept as free text, and nothing here checks its
        /// format.
        /// </summary>
        public string Age { get; set; }
        public string Sex { get; set; }
        public string MobileNo { get; set; }
        public string EmailAddress { get; set; }
        public string Location { get; set; }
        public string Birthday { get; set; }
        public string MaritalStatus { get; set; }
        public string FacebookId { get; set; }
        public string TwitterHandle { get; set; }
        public string Education { get; set; }
        public string Nationality { get; set; }
        public string Employment { get; set; }
        public string MaturityRating { get; set; }
        public string SelectedAnalyticsType { get; set; }
        public string GoogleAnalyticsId { get; set; }
        public string MixPanelProjectToken { get; set; }
        public string FlurryApplicationKey { get; set; }
    }
}
