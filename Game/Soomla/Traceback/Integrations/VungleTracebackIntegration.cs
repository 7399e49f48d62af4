using Soomla;

namespace Soomla.Traceback.Integrations {
	public class VungleTracebackIntegration : NativeTracebackIntegration {
	     
		private const string TAG = "SoomlaTraceback VungleIntegration";
		
		// Singleton instance
		private static VungleTracebackIntegration instance = null;
		
		/** Private Singleton **/
		private VungleTracebackIntegration() { }
        
        
		/// <summary>
		/// Built on the first read of this property and returned unchanged afterwards, while the
		/// private constructor keeps other code from creating further instances.
		/// </summary>
		private static VungleTracebackIntegration Instance {
			get { return instance ?? (instance = new VungleTracebackIntegration()); }
		}

		/// <summary>
		/// Lowercase identifier, kept separate from the capitalized form returned by
		/// GetIntegrationDisplayName.
		/// </summary>
		public override string GetIntegrationName() {
			return "vungle";
		}

		public override string GetIntegrationDisplayName() {
			return "Vungle";
		}

		public override string GetIntegrationVersion() {
			return "3.1.0";
		}

		/// <summary>
		/// Builds a new array on each call: the iOS static library path first, then the Android jar
		/// path, both under Plugins.
		/// </summary>
		public override string[] GetDependencies() {
			return new string[]{
			    "Plugins/iOS/SoomlaTraceback/libVungleTracebackIntegration.a",
			    "Plugins/Android/SoomlaTraceback/libs/VungleTracebackIntegration.jar"
			};
		}

		public override string GetiOSClassName() {
			return "";
		}

		public override string GetAndroidClassName() {
			return "";
		}
	}
}
