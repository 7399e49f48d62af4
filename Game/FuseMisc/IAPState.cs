/*
 * Enumerates purchase states, purchased at zero, then canceled, then refunded.
 */
namespace FuseMisc
{
	public enum IAPState
	{
		PURCHASED,

		CANCELED,

		REFUNDED
	}
}
