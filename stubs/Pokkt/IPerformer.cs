// Stands in for the Pokkt SDK's platform bridge interface (the members IOSPerformer and WindowsPhonePerformer implement).
namespace Pokkt
{
	public interface IPerformer
	{
		void NotifyNative(string operation, string param);
		bool IsVideoAvailable();
		float GetVideoVC();
		string GetPokktSDKVersion();
	}
}
