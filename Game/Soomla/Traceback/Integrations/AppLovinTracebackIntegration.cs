namespace Soomla.Traceback.Integrations {
    #if UNITY_ANDROID || UNITY_IOS
    public class AppLovinTracebackIntegration : NativeTracebackIntegration {
        private const string TAG = "SoomlaTraceback AppLovinIntegration";

        static AppLovinTracebackIntegration instance = null;

        private AppLovinTracebackIntegration() { }

        private static AppLovinTracebackIntegration Instance {
            get {
                if (instance == null)
                {
                    instance = new AppLovinTracebackIntegration();
                }

                return instance;
            }
        }

        #region NativeTracebackIntegration implementation
        public override string GetIntegrationName() { return "applovin"; }

        public override string GetIntegrationDisplayName() { return "AppLovin"; }

        public override string GetIntegrationVersion() { return "2.0.1"; }

        public override string[] GetDependencies() {
            return new string[] {
                "Plugins/iOS/SoomlaTraceback/libAppLovinTracebackIntegration.a",
                "Plugins/Android/SoomlaTraceback/libs/AppLovinTracebackIntegration.jar"
            };
        }

        public override string GetiOSClassName() {
            return "";
        }

        public override string GetAndroidClassName() {
            return "";
        }
        #endregion
    }
    #endif
}
