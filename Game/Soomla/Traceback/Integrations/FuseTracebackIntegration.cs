/*
 * Describes a native traceback integration called "fuse" by reporting its name, display name,
 * version and native library dependencies, and keeps one lazily created instance.
 */
namespace Soomla.Traceback.Integrations {
	public class FuseTracebackIntegration : NativeTracebackIntegration {

        private const string TAG = "SoomlaTraceback FuseIntegration";
		
		//static reference to the single instance.

        private static FuseTracebackIntegration instance = null;
		
		//Singleton API:
		private FuseTracebackIntegration()
		{
		}
		
		private static FuseTracebackIntegration Instance
		{
			get
			{
				// The instance is created on the first read and returned on every later read.
				if(instance == null) {
					instance = new FuseTracebackIntegration();
				}
				
				return instance;
			}
		}

        public override string GetIntegrationName()
        {
            return "fuse";
        }

        public override string GetIntegrationDisplayName()
        {
            return "Fuse";
        }

        public override string GetIntegrationVersion()
        {
            return "2.0.0";
        }

        /// <summary>
        /// Lists one library per platform, a static archive for iOS and a jar for Android.
        /// </summary>
        public override string[] GetDependencies()
        {
            return new string[] {
                @"Plugins/iOS/SoomlaTraceback/libFuseTracebackIntegration.a",
                @"Plugins/Android/SoomlaTraceback/libs/FuseTracebackIntegration.jar"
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
