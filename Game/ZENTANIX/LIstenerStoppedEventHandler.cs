/*
 * Declares the parameterless event handler type raised when a listener has stopped.
 */
namespace ZENTANIX
{
	public delegate void LIstenerStoppedEventHandler();
}
