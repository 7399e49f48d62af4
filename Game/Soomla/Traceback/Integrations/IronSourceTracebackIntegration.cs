/*
 * Supplies the traceback framework with ironSource's integration details by overriding the base
 * class's getters: an internal name, a display name, a version, and the paths of the iOS and
 * Android native libraries. Its single instance is created lazily through a private property.
 */
using System;
using UnityEngine;

namespace Soomla.Traceback.Integrations
{
    /// <summary>
    /// A class responsible for integrating with ironSource's native module.
    /// </summary>
    public class IronSourceTracebackIntegration : NativeTracebackIntegration
    {
        private const string TAG = "SoomlaTraceback IronSourceIntegration";
        private static IronSourceTracebackIntegration instance;

        /// <summary>
        /// The private constructor means the Instance property is the only way to obtain an object.
        /// </summary>
        private IronSourceTracebackIntegration(){}

        private static IronSourceTracebackIntegration Instance {
            get {
                // The instance is created on the first read and reused on every later read.
                if(instance == null){
                    instance = new IronSourceTracebackIntegration();
                }
                return instance;
            }
        }

        public override string GetIntegrationName()
        {
            // This internal name differs from the display name returned below.
            return "supersonic";
        }

        public override string GetIntegrationDisplayName()
        {
            return "IronSource";
        }

        public override string GetIntegrationVersion()
        {
            return "3.0.0";
        }

        public override String[] GetDependencies()
        {
            // A new array is built on each call, so changes a caller makes to it do not reach
            // later callers.
            return new String[] {
                "Plugins/iOS/SoomlaTraceback/libIronSourceTracebackIntegration.a",
                "Plugins/Android/SoomlaTraceback/libs/IronSourceTracebackIntegration.jar"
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
