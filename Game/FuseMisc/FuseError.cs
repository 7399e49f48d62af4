/*
 * Enumerates error kinds, with NONE first at zero and UNDEFINED last.
 */
namespace FuseMisc
{
	public enum FuseError
	{
		NONE,

		NOT_CONNECTED,

		REQUEST_FAILED,

		SERVER_ERROR,

		BAD_DATA,

		SESSION_FAILURE,

		INVALID_REQUEST,

		UNDEFINED
	}
}
