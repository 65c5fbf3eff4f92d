// Stands in for the Pokkt SDK's in-app purchase record: the properties Parser reads.
namespace Pokkt
{
	public class InAppPurchaseDetails
	{
		public string ProductId { get; set; }
		public string Price { get; set; }
		public string CurrencyCode { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string PurchaseData { get; set; }
		public string PurchaseSignature { get; set; }
		public string PurchaseStore { get; set; }
	}
}
