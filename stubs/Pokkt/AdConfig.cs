// Stands in for the Pokkt SDK's ad settings type: the properties Parser reads and sets.
namespace Pokkt
{
	public class AdConfig
	{
		public string ScreenName { get; set; }
		public bool IsRewarded { get; set; }
		public bool ShouldAllowSkip { get; set; }
		public int DefaultSkipTime { get; set; }
		public string SkipConfirmMessage { get; set; }
		public bool BackButtonDisabled { get; set; }
		public bool ShouldAllowMute { get; set; }
		public bool ShouldConfirmSkip { get; set; }
		public string SkipConfirmYesLabel { get; set; }
		public string SkipConfirmNoLabel { get; set; }
		public string SkipTimerMessage { get; set; }
		public string IncentiveMessage { get; set; }
	}
}
