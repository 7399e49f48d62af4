using System.Collections.Generic;

namespace RalviNex
{
	/// <summary>
	/// One slot of an offer screen: what it sells and at what price.
	/// </summary>
	public class SRPaymentWallSlot
	{
		public string title;
		public string subTitle;
		public string adjustment;
		public string badge;
		public Dictionary<string, string> baseAmount;
		public int displayPosition;
		public SRMerchandise merchandise;
		public bool isDefaultSlot;
		public string sku;
		public SRMerchandise[] adjustmentVirtualCurrencyMerchandise;
		public SRMerchandise[] adjustmentInGameItemMerchandise;
		public string baseCurrencyPrice;
		public string baseCurrencyOriginalPrice;
		public string originalPriceSku;
		public string extra;
		public Dictionary<string, long> redemptionValue;
	}
}
