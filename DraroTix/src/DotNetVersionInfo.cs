/*
 * Looks up the runtime's FrameworkDescription once, at type initialization, by resolving
 * RuntimeInformation through reflection by name. A missing type or any exception yields null, so
 * HaveVersion is false and Version reads "unknown".
 */
using System;

namespace DraroTix
{
    internal static class DotNetVersionInfo
    {
        private static string _version = getVersion();

        public static bool HaveVersion { get { return _version != null; } }
        public static string Version { get { return HaveVersion ? _version : "unknown"; } }

        private static string getVersion()
        {
            try
            {
                var runtimeInformationType = System.Type.GetType("System.Runtime.InteropServices.RuntimeInformation");
                if (runtimeInformationType != null) {
                    return (string)runtimeInformationType.GetProperty("FrameworkDescription").GetValue(null);
                }
            }
            catch (Exception)
            {
            }

            return null;
        }
    }
}
