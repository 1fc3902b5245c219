/*
 * Decides whether the WebView2 control may be used. CanUse first has
 * WebView2EnvironmentSecurity.Prepare vet the process environment, logging any inherited override
 * variables it removed and any rejection, and only when that passes probes for an installed
 * runtime.
 */
using System;
using System.Diagnostics;
using Microsoft.Web.WebView2.Core;

namespace DraroTix.Model
{
    public static class WebView2Runtime
    {
        internal static bool TryPrepareEnvironment(TraceSwitch traceSwitch, string context)
        {
            var result = WebView2EnvironmentSecurity.Prepare();
            if (result.RemovedEnvironmentVariableNames.Length > 0)
            {
                Log.WriteLineEx(
                    traceSwitch,
                    TraceLevel.Warning,
                    context + ": Ignored inherited WebView2 environment overrides: " + string.Join(", ", result.RemovedEnvironmentVariableNames));
            }
            // A rejection is logged with the blocking override's name and failure type, and the
            // caller receives false.
            if (!result.IsSafe)
            {
                Log.WriteLineEx(
                    traceSwitch,
                    TraceLevel.Warning,
                    context + ": WebView2 environment rejected. Override=" + result.BlockingOverrideName +
                    ", failureType=" + result.FailureTypeName);
            }
            return result.IsSafe;
        }

        internal static bool CanUse(TraceSwitch traceSwitch, string context)
        {
            // An unsafe environment returns false before the runtime is probed at all.
            if (!TryPrepareEnvironment(traceSwitch, context))
            {
                return false;
            }
            return IsAvailable(traceSwitch, context);
        }

        public static bool IsAvailable(TraceSwitch traceSwitch, string context)
        {
            try
            {
                // This call throws when no runtime is installed. The catch below turns that, like
                // any other exception, into false, and a null or blank version string also counts
                // as unavailable.
                var version = CoreWebView2Environment.GetAvailableBrowserVersionString();
                var available = !string.IsNullOrWhiteSpace(version);
                Log.WriteLineEx(traceSwitch, TraceLevel.Info, string.Format(
                    "{0}: WebView2 runtime available: {1}, version: {2}",
                    context,
                    available,
                    version ?? string.Empty));
                return available;
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(traceSwitch, TraceLevel.Warning, context + ": WebView2 runtime unavailable: " + ex.GetType().Name + ": " + ex.Message);
                return false;
            }
        }
    }
}
