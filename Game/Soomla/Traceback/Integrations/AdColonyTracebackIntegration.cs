/*
 * Describes an AdColony integration to the native traceback layer by overriding its naming,
 * version and dependency members with fixed values. One instance is created lazily and kept in a
 * private static field, reached only through the private Instance property.
 */
using Soomla;

namespace Soomla.Traceback.Integrations
{
    public class AdColonyTracebackIntegration : NativeTracebackIntegration
    {
        private const string TAG = "SoomlaTraceback AdColonyIntegration";
        private static AdColonyTracebackIntegration instance = null;
        
        private AdColonyTracebackIntegration()
        {
        }

        private static AdColonyTracebackIntegration Instance {
            get {
                // The first read builds the instance, and later reads return that same object.
                if (instance == null) {
                    instance = new AdColonyTracebackIntegration ();
                }

                return instance;
            }
        }

        public override string GetIntegrationName ()
        {
            return "adcolony";
        }

        public override string GetIntegrationDisplayName ()
        {
            return "AdColony";
        }

        public override string GetIntegrationVersion ()
        {
            return "3.0.0";
        }

        public override string[] GetDependencies()
        {
            // The first entry is the iOS static library and the second is the Android jar.
            return new string[] {"Plugins/iOS/SoomlaTraceback/libAdColonyTracebackIntegration.a",
                "Plugins/Android/SoomlaTraceback/libs/AdColonyTracebackIntegration.jar"};
        }

        public override string GetiOSClassName() {
            return "";
        }

        public override string GetAndroidClassName() {
            return "";
        }
    }
}
