/*
 * Enumerates consent states, UNDEFINED at zero, then non-GDPR, pending, given and withdrawn.
 */
namespace FuseMisc
{
	public enum GDPRState
	{
		UNDEFINED,

		NON_GDPR,

		PENDING_CONSENT,

		CONSENT_GIVEN,

		CONSENT_WITHDRAWN

	}
}
