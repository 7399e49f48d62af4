/*
 * Supplies the base native integration class with a fixed name, display name, version string, iOS
 * and Android library paths and empty native class names, through one lazily created instance.
 */
namespace Soomla.Traceback.Integrations {
	
	public class UnityAdsTracebackIntegration : NativeTracebackIntegration {
		
		private const string TAG = "SoomlaTraceback UnityAdsIntegration";
		private static UnityAdsTracebackIntegration instance = null;
		
		private UnityAdsTracebackIntegration() {}
		
		/// <summary>
		/// Builds the instance on first read and returns that same object afterwards, since the
		/// constructor is private.
		/// </summary>
		private static UnityAdsTracebackIntegration Instance {
			get {
				if (instance == null) {
					instance = new UnityAdsTracebackIntegration();
				}
				return instance;
			}
		}
		
		public override string GetIntegrationName() {
			return "unityads";
		}
		
		public override string GetIntegrationDisplayName() {
			return "UnityAds";
		}
		

		public override string GetIntegrationVersion() {
			return "3.0.1";
		}
		
		/// <summary>
		/// The iOS static library comes first, then the Android jar.
		/// </summary>
		public override string[] GetDependencies() {
			return new string[] {"Plugins/iOS/SoomlaTraceback/libUnityAdsTracebackIntegration.a", "Plugins/Android/SoomlaTraceback/libs/UnityAdsTracebackIntegration.jar"};
		}
		
		public override string GetiOSClassName() {
			return "";
		}
		
		public override string GetAndroidClassName() {
			return "";
		}
	}
}
