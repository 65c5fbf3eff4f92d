// Stands in for the Pokkt SDK's native bridge: prints each operation and its payload.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Pokkt
{
	public static class PokktNativeExtension
	{
		public static void NotifyNative(string operation, string param)
		{
			Debug.Log("Pokkt native: " + operation + " " + param);
		}

		public static string GetSdkVersion()
		{
			return "stand-in 1.0";
		}

		// The reward (virtual currency) named in the json as "vc", else 0.
		public static float GetRewardedAdVc(string json)
		{
			NotifyNative("getRewardedAdVc", json);
			string text;
			float vc;
			Dictionary<string, string> fields = new JSONObject(json).ToDictionary();
			if (fields.TryGetValue("vc", out text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out vc))
				return vc;
			return 0;
		}
	}
}
