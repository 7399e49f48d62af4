/*
 * Describes the MoPub integration for the traceback system by overriding the base integration's
 * metadata hooks: a lowercase identifier, a display name, a version string, and the paths of its
 * iOS and Android native libraries.
 */
using Soomla;
using Soomla.Traceback;

namespace Soomla.Traceback.Integrations
{
    public class MoPubTracebackIntegration: NativeTracebackIntegration
    {
        private const string TAG = "SoomlaTraceback MoPubIntegration";
        
        /// <summary>
        /// Private, so other code cannot create instances; only the Instance getter does.
        /// </summary>
        private MoPubTracebackIntegration()
        {
        }

        private static MoPubTracebackIntegration instance;
        /// <summary>
        /// The single instance is created the first time this getter runs and reused on every later
        /// read.
        /// </summary>
        private static MoPubTracebackIntegration Instance
        {
            get
            {
                if (instance == null) {
                    instance = new MoPubTracebackIntegration();
                }
                return instance;
            }
        }

        public override string GetIntegrationName() {
            return "mopub";
        }
        
        public override string GetIntegrationDisplayName() {
            return "MoPub";
        }

        public override string GetIntegrationVersion() {
            return "2.0.2";
        }
        
        /// <summary>
        /// Builds a new array on each call, with the iOS static library first and the Android jar
        /// second.
        /// </summary>
        public override string[] GetDependencies() {
            return new string[] { 
                "Plugins/iOS/SoomlaTraceback/libMoPubTracebackIntegration.a",
                "Plugins/Android/SoomlaTraceback/libs/MoPubTracebackIntegration.jar"
            };
        }

        public override string GetiOSClassName()
        {
            return "";
        }

        public override string GetAndroidClassName()
        {
            return "";
        }

    }
}
