/*
 * Decides whether WebView2 can be used. It first lets WebView2EnvironmentSecurity.Prepare clear
 * inherited environment overrides, logging any it removed or any that blocked use. It then asks
 * the runtime for an installed browser version. CanUse runs these steps in that order and skips
 * the version probe when preparation rejects the environment.
 */
using System.Diagnostics;
using Microsoft.Web.WebView2.Core;

namespace DraroTix.Model
{
	public static class WebView2Runtime
	{
		internal static bool TryPrepareEnvironment(TraceSwitch traceSwitch, string context)
		{
			var prepareResult = WebView2EnvironmentSecurity.Prepare();
			// Removed variables are logged by name only; their values are not written to the log.
			if (prepareResult.RemovedEnvironmentVariableNames.Length > 0)
			{
				Log.WriteLineEx(
					traceSwitch,
					TraceLevel.Warning,
					context + ": Ignored inherited WebView2 environment overrides: " +
					string.Join(", ", prepareResult.RemovedEnvironmentVariableNames));
			}

			if (!prepareResult.IsSafe)
			{
				Log.WriteLineEx(
					traceSwitch,
					TraceLevel.Warning,
					context + ": WebView2 environment rejected. Override=" +
					prepareResult.BlockingOverrideName + ", failureType=" + prepareResult.FailureTypeName);
			}

			// IsSafe is returned even after removals, so removed overrides alone do not make this
			// false.
			return prepareResult.IsSafe;
		}

		internal static bool CanUse(TraceSwitch traceSwitch, string context)
		{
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
				// A missing runtime may surface as an exception or as an empty version string;
				// both cases return false.
				var version = CoreWebView2Environment.GetAvailableBrowserVersionString();
				var available = !string.IsNullOrWhiteSpace(version);
				Log.WriteLineEx(
					traceSwitch,
					TraceLevel.Info,
					$"{context}: WebView2 runtime available: {available}, version: {version ?? string.Empty}");
				return available;
			}
			catch (System.Exception ex)
			{
				Log.WriteLineEx(
					traceSwitch,
					TraceLevel.Warning,
					context + ": WebView2 runtime unavailable: " + ex.GetType().Name + ": " + ex.Message);
				return false;
			}
		}
	}
}
