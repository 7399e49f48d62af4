namespace RalviNex
{
	/// <summary>
	/// An item a slot sells; a bundle holds further merchandise.
	/// </summary>
	public class SRMerchandise
	{
		public string referenceCode;
		public string sku;
		public string extra;
		public bool isBundleMerchandise;
		public string shortName;
		public string shortNamePlural;
		public string amount;
		public string name;
		public SRMerchandise[] inGameItemMerchandise;
		public SRMerchandise[] virtualCurrencyMerchandise;
	}
}
