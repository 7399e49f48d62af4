/*
 * Enumerates gender values, with UNKNOWN as the zero default for unset fields.
 */
namespace FuseMisc
{
	public enum Gender
	{
		UNKNOWN,
		MALE,
		FEMALE,
		UNDECIDED,
		WITHHELD
	}
}
