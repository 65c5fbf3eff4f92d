/*
 * Checks the game's Pokkt bridge and its ad-key lookup. PokktParserTests reaches the internal
 * Pokkt.Parser by reflection, turns AdConfig, InAppPurchaseDetails and PokktConfig into JSON,
 * reads AdConfig back, and checks the key names the JSON uses; one test captures Console output to
 * see what TrackIAP sends. AdKeyTests loads the key tables with ImportKeys, sets a carrier and an
 * event position, and checks which ad unit id comes back from AdmobManager and AdmofiManager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using Pokkt;
using Xunit;

// Parser is internal to the game, so its extension methods are reached by reflection.
public class PokktParserTests
{
	/// <summary>
	/// Looked up once from the assembly that holds PokktManager; if it came back null, every test
	/// would fail at GetMethod.
	/// </summary>
	static readonly Type parser = typeof(PokktManager).Assembly.GetType("Pokkt.Parser");

	static string ToJson(string method, object value)
	{
		// GetMethod with only a name expects a single public static method of that name; the value
		// is passed as its one argument.
		return (string)parser.GetMethod(method).Invoke(null, new[] { value });
	}

	static AdConfig FromJson(string json, out Dictionary<string, string> extraValues)
	{
		// The second slot stands for the out parameter; Invoke writes the out value back into
		// args, which is read after the call.
		object[] args = { json, null };
		AdConfig config = (AdConfig)parser.GetMethod("FromAdConfigJsonString").Invoke(null, args);
		extraValues = (Dictionary<string, string>)args[1];
		return config;
	}

	static AdConfig SampleAdConfig()
	{
		AdConfig config = new AdConfig();
		// Quotes and a comma in ScreenName check that the writer escapes them and the reader
		// restores them.
		config.ScreenName = "Free \"coins\", now";
		config.IsRewarded = true;
		config.ShouldAllowSkip = false;
		config.DefaultSkipTime = 7;
		config.SkipConfirmMessage = "Skip?";
		config.BackButtonDisabled = true;
		config.ShouldAllowMute = false;
		config.ShouldConfirmSkip = true;
		config.SkipConfirmYesLabel = "Yes";
		config.SkipConfirmNoLabel = "No";
		config.SkipTimerMessage = "Skip in";
		config.IncentiveMessage = "Watch to earn";
		return config;
	}

	[Fact]
	public void AdConfigRoundTripsThroughJson()
	{
		AdConfig sent = SampleAdConfig();
		Dictionary<string, string> extra;
		AdConfig back = FromJson(ToJson("ToAdConfigJsonString", sent), out extra);

		// JSON with no extraValues key gives a null dictionary, not an empty one.
		Assert.Null(extra);
		Assert.Equal(sent.ScreenName, back.ScreenName);
		Assert.True(back.IsRewarded);
		Assert.False(back.ShouldAllowSkip);
		Assert.Equal(7, back.DefaultSkipTime);
		Assert.Equal("Skip?", back.SkipConfirmMessage);
		Assert.True(back.BackButtonDisabled);
		Assert.False(back.ShouldAllowMute);
		Assert.True(back.ShouldConfirmSkip);
		Assert.Equal("Yes", back.SkipConfirmYesLabel);
		Assert.Equal("No", back.SkipConfirmNoLabel);
		Assert.Equal("Skip in", back.SkipTimerMessage);
		Assert.Equal("Watch to earn", back.IncentiveMessage);
	}

	[Fact]
	public void AdConfigJsonUsesTheNativeKeysAndReadsExtraValues()
	{
		JsonObject json = JsonNode.Parse(ToJson("ToAdConfigJsonString", SampleAdConfig())).AsObject();
		// The JSON uses the native side's key names, such as shouldSkipConfirm for
		// ShouldConfirmSkip.
		Assert.True(json["shouldSkipConfirm"].GetValue<bool>());
		Assert.Equal(7, json["defaultSkipTime"].GetValue<int>());

		// Adds a string and a number under extraValues; both come back as strings, so 25 reads as
		// "25".
		json["extraValues"] = new JsonObject { ["level"] = "3", ["bonus"] = 25 };
		Dictionary<string, string> extra;
		AdConfig back = FromJson(json.ToJsonString(), out extra);

		Assert.Equal("Watch to earn", back.IncentiveMessage);
		Assert.Equal("3", extra["level"]);
		Assert.Equal("25", extra["bonus"]);
	}

	[Fact]
	public void BrokenAdConfigJsonGivesNull()
	{
		Dictionary<string, string> extra;
		// Unparseable input gives a null AdConfig instead of an exception.
		Assert.Null(FromJson("{not json", out extra));
	}

	[Fact]
	public void IAPDetailsGoToJson()
	{
		InAppPurchaseDetails details = new InAppPurchaseDetails();
		details.ProductId = "coins_100";
		details.Price = "0.99";
		details.CurrencyCode = "USD";
		details.Title = "100 coins";
		details.Description = "A bag of coins";
		// PurchaseData is itself JSON text, so it must come back as an escaped string, not as a
		// nested object.
		details.PurchaseData = "{\"orderId\":\"1\"}";
		details.PurchaseSignature = "sig";
		details.PurchaseStore = "GooglePlay";

		JsonElement json = JsonDocument.Parse(ToJson("ToIAPDetailsJsonString", details)).RootElement;

		Assert.Equal("coins_100", json.GetProperty("productId").GetString());
		Assert.Equal("0.99", json.GetProperty("price").GetString());
		Assert.Equal("USD", json.GetProperty("currencyCode").GetString());
		Assert.Equal("100 coins", json.GetProperty("title").GetString());
		Assert.Equal("A bag of coins", json.GetProperty("description").GetString());
		Assert.Equal("{\"orderId\":\"1\"}", json.GetProperty("purchaseData").GetString());
		Assert.Equal("sig", json.GetProperty("purchaseSignature").GetString());
		Assert.Equal("GooglePlay", json.GetProperty("purchaseStore").GetString());
	}

	[Fact]
	public void PokktConfigGoesToJsonWithItsOwnKeySpellings()
	{
		PokktConfig config = new PokktConfig();
		config.ApplicationId = "app";
		config.SecurityKey = "key";
		config.OfferWallAssetValue = "asset";
		config.CloseOnSuccessFlag = true;
		config.Age = "21";
		config.GoogleAnalyticsId = "UA-1";

		JsonElement json = JsonDocument.Parse(ToJson("ToPokktConfigJsonString", config)).RootElement;

		Assert.Equal("app", json.GetProperty("applicationId").GetString());
		Assert.Equal("key", json.GetProperty("securityKey").GetString());
		// These keys are spelled differently from their properties: offerwallAssetValue and
		// googleAnalyticsID.
		Assert.Equal("asset", json.GetProperty("offerwallAssetValue").GetString());
		Assert.True(json.GetProperty("closeOnSuccessFlag").GetBoolean());
		Assert.Equal("21", json.GetProperty("age").GetString());
		Assert.Equal("UA-1", json.GetProperty("googleAnalyticsID").GetString());
		// A property left unset still appears in the output, as JSON null.
		Assert.Equal(JsonValueKind.Null, json.GetProperty("name").ValueKind);
	}

	[Fact]
	public void TrackIAPSendsTheDetailsJsonToTheNativeSide()
	{
		InAppPurchaseDetails details = new InAppPurchaseDetails();
		details.ProductId = "coins_500";
		StringWriter output = new StringWriter();
		// Console.Out is swapped for a StringWriter so the line printed for the native call can be
		// read; the finally puts the old writer back even if TrackIAP throws.
		TextWriter old = Console.Out;
		Console.SetOut(output);
		try
		{
			PokktManager.TrackIAP(details);
		}
		finally
		{
			Console.SetOut(old);
		}
		// The expected line is built with the same serializer, so this checks that the call passes
		// exactly that JSON.
		Assert.Contains("Pokkt native: trackIAP " + ToJson("ToIAPDetailsJsonString", details), output.ToString());
	}
}

// The keys are read from the shipped CSVs: rows are events, columns are carriers.
public class AdKeyTests
{
	[Theory]
	[InlineData(AdmobManager.EventPosition.OVEREND, AdmobManager.CarrierType.GOOGLE_PLAY_STORE, "admob-OVEREND-GOOGLE_PLAY_STORE")]
	[InlineData(AdmobManager.EventPosition.WICKETFALL, AdmobManager.CarrierType.IOS_STORE, "admob-WICKETFALL-IOS_STORE")]
	[InlineData(AdmobManager.EventPosition.MATCH_INING_END, AdmobManager.CarrierType.GOOGLE_PLAY_STORE, "admob-MATCH_INING_END-GOOGLE_PLAY_STORE")]
	[InlineData(AdmobManager.EventPosition.PAUSE, AdmobManager.CarrierType.IOS_STORE, "admob-PAUSE-IOS_STORE")]
	public void AdmobKeyIsPickedByEventRowAndCarrierColumn(AdmobManager.EventPosition position, AdmobManager.CarrierType carrier, string expected)
	{
		// Keys are loaded before the carrier is set, and GetAdUnitId reads the position from the
		// static m_CurrentEventPosition, so each case sets all three in this order.
		AdmobManager.ImportKeys();
		AdmobManager.SetCarrierType(carrier);
		AdmobManager.m_CurrentEventPosition = position;
		// Each expected key names its event row and carrier column, so a wrong row or column shows
		// up in the mismatch.
		Assert.Equal(expected, AdmobManager.GetAdUnitId());
	}

	[Theory]
	[InlineData(AdmofiManager.EventPosition.OVEREND, AdmofiManager.CarrierType.WICORE, "admofi-OVEREND-WICORE")]
	[InlineData(AdmofiManager.EventPosition.WICKETFALL, AdmofiManager.CarrierType.ZAPAK, "admofi-WICKETFALL-ZAPAK")]
	[InlineData(AdmofiManager.EventPosition.MATCH_INING_END, AdmofiManager.CarrierType.INTEXCRICKET, "admofi-MATCH_INING_END-INTEXCRICKET")]
	public void AdmofiKeyIsPickedByEventRowAndCarrierColumn(AdmofiManager.EventPosition position, AdmofiManager.CarrierType carrier, string expected)
	{
		AdmofiManager.ImportKeys();
		AdmofiManager.SetCarrierType(carrier);
		// Unlike AdmobManager, this lookup takes the position as an argument instead of reading a
		// stored field.
		Assert.Equal(expected, AdmofiManager.GetAdUnitId(position));
	}
}
