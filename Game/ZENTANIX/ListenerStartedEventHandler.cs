/*
 * Declares the parameterless event handler type raised when a listener has started.
 */
namespace ZENTANIX
{
	public delegate void ListenerStartedEventHandler();
}
