namespace RalviNex
{
	/// <summary>
	/// One offer screen, copied out of the native container by SRPaymentWallContainer.
	/// </summary>
	public class SRPaymentWall
	{
		public string paymentWallHeading;
		public string shortTitle;
		public string longTitle;
		public string currencyTitle;
		public string callToAction;
		public string adExtra;
		public string paymentWallKey;
		public string paymentWallAdKey;
		public string locale;
		public string kind;
		public string urgency;
		public string paymentWallId;
		public int defaultSlotPosition;
		public SRPaymentWallSlot[] paymentWallSlots;
		public string signedJson;
		public string signature;
		public string extra;
		public string origin;
	}
}
