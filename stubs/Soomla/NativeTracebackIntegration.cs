// Replacement for the crash-report SDK's integration base class (not the SDK): the six members
// that every ad-network integration overrides, which the SDK reads when it loads them.
namespace Soomla.Traceback
{
	public abstract class NativeTracebackIntegration
	{
		public abstract string GetIntegrationName();
		public abstract string GetIntegrationDisplayName();
		public abstract string GetIntegrationVersion();
		public abstract string[] GetDependencies();
		public abstract string GetiOSClassName();
		public abstract string GetAndroidClassName();
	}
}
