/*
 * Before WebView2 is created, clears a fixed set of WEBVIEW2_ process variables that can change
 * the browser executable, arguments, data folder, release channel or script debugging. It then
 * looks for current-user WebView2 policy values for the same settings. Prepare stops at the first
 * problem and returns IsSafe false with the names removed so far and what blocked; otherwise
 * IsSafe is true. All process and registry access goes through
 * IWebView2EnvironmentSecurityPlatform, whose Windows implementation uses Environment, shell32 and
 * the registry, so the checks can run against another implementation.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace DraroTix
{
    internal sealed class WebView2EnvironmentSecurityResult
    {
        public WebView2EnvironmentSecurityResult(
            bool isSafe,
            IEnumerable<string> removedEnvironmentVariableNames,
            string blockingOverrideName,
            string failureTypeName)
        {
            IsSafe = isSafe;
            // The names are copied into an array here, and null text fields become empty strings.
            RemovedEnvironmentVariableNames = removedEnvironmentVariableNames.ToArray();
            BlockingOverrideName = blockingOverrideName ?? string.Empty;
            FailureTypeName = failureTypeName ?? string.Empty;
        }

        public bool IsSafe { get; }
        public string[] RemovedEnvironmentVariableNames { get; }
        public string BlockingOverrideName { get; }
        public string FailureTypeName { get; }
    }

    internal static class WebView2EnvironmentSecurity
    {
        /// <summary>
        /// Eight variables, cleared only at process scope; the two script-debugger ones have no
        /// counterpart in PolicyNames.
        /// </summary>
        private static readonly string[] UntrustedEnvironmentVariableNames = {
            "WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS",
            "WEBVIEW2_BROWSER_EXECUTABLE_FOLDER",
            "WEBVIEW2_USER_DATA_FOLDER",
            "WEBVIEW2_CHANNEL_SEARCH_KIND",
            "WEBVIEW2_RELEASE_CHANNELS",
            "WEBVIEW2_RELEASE_CHANNEL_PREFERENCE",
            "WEBVIEW2_WAIT_FOR_SCRIPT_DEBUGGER",
            "WEBVIEW2_PIPE_FOR_SCRIPT_DEBUGGER"
        };

        private static readonly string[] PolicyNames = {
            "AdditionalBrowserArguments",
            "BrowserExecutableFolder",
            "UserDataFolder",
            "ChannelSearchKind",
            "ReleaseChannels",
            "ReleaseChannelPreference"
        };

        public static WebView2EnvironmentSecurityResult Prepare()
        {
            return Prepare(new WindowsWebView2EnvironmentSecurityPlatform());
        }

        internal static WebView2EnvironmentSecurityResult Prepare(IWebView2EnvironmentSecurityPlatform platform)
        {
            // Variables already cleared stay cleared even when a later step returns an unsafe
            // result; the list only records them.
            var removedVariables = new List<string>();
            var currentCheck = string.Empty;

            try
            {
                // Only user-owned process state is removed. Service, system, and
                // policy settings intentionally remain available for administrators.
                foreach (var name in UntrustedEnvironmentVariableNames)
                {
                    currentCheck = name;
                    if (platform.GetProcessEnvironmentVariable(name) == null)
                    {
                        continue;
                    }

                    platform.ClearProcessEnvironmentVariable(name);
                    // Reading again confirms the clear took effect. If WEBVIEW2_USER_DATA_FOLDER
                    // were still set, the result would be unsafe with that name and
                    // "OverrideRemovalFailed".
                    if (platform.GetProcessEnvironmentVariable(name) != null)
                    {
                        return Unsafe(removedVariables, name, "OverrideRemovalFailed");
                    }

                    removedVariables.Add(name);
                }

                currentCheck = "WebView2 application identity";
                // Example: with no explicit AppUserModelID and executable "App.exe", the list is
                // "App.exe" and "*", giving twelve registry checks across the six policies.
                var applicationIds = new List<string>();
                AddDistinct(applicationIds, platform.GetCurrentProcessExplicitAppUserModelId());
                AddDistinct(applicationIds, platform.GetCurrentProcessExecutableName());
                AddDistinct(applicationIds, "*");

                foreach (var policyName in PolicyNames)
                {
                    foreach (var appId in applicationIds)
                    {
                        currentCheck = "HKCU WebView2 policy " + policyName + " for " + appId;
                        if (platform.HasPolicyOverride(RegistryHive.CurrentUser, policyName, appId))
                        {
                            // A policy hit returns an empty failure type and a blocking name such
                            // as "HKCU WebView2 policy UserDataFolder for *".
                            return Unsafe(removedVariables, currentCheck, string.Empty);
                        }
                    }
                }

                return new WebView2EnvironmentSecurityResult(true, removedVariables, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // currentCheck names the step under way, so an exception from the AppUserModelID
                // call is reported as "WebView2 application identity" with the exception type
                // name.
                return Unsafe(removedVariables, currentCheck, ex.GetType().Name);
            }
        }

        private static WebView2EnvironmentSecurityResult Unsafe(
            IEnumerable<string> removedEnvironmentVariableNames,
            string blockingOverrideName,
            string failureTypeName)
        {
            return new WebView2EnvironmentSecurityResult(
                false,
                removedEnvironmentVariableNames,
                blockingOverrideName,
                failureTypeName);
        }

        private static void AddDistinct(ICollection<string> values, string value)
        {
            // Null or whitespace ids are skipped, and duplicates are matched ignoring case, so
            // "app.exe" is not added after "App.exe".
            if (string.IsNullOrWhiteSpace(value)
                || values.Contains(value, StringComparer.OrdinalIgnoreCase))
            {
                return;
            }

            values.Add(value);
        }
    }

    internal sealed class WindowsWebView2EnvironmentSecurityPlatform : IWebView2EnvironmentSecurityPlatform
    {
        /// <summary>
        /// Each policy is a subkey under this path; a value named after the application id marks an
        /// override.
        /// </summary>
        private const string WebView2PolicyRoot = @"Software\Policies\Microsoft\Edge\WebView2";

        [DllImport("shell32.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern int GetCurrentProcessExplicitAppUserModelID(out IntPtr appId);

        public string GetProcessEnvironmentVariable(string name)
        {
            return Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.Process);
        }

        public void ClearProcessEnvironmentVariable(string name)
        {
            Environment.SetEnvironmentVariable(name, null, EnvironmentVariableTarget.Process);
        }

        public string GetCurrentProcessExecutableName()
        {
            // Only the file name is kept, so the directory never enters the id list.
            return Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
        }

        public string GetCurrentProcessExplicitAppUserModelId()
        {
            var appId = IntPtr.Zero;
            // A negative HRESULT returns null after freeing any returned buffer; on success the
            // string is copied and the buffer is freed in finally.
            if (GetCurrentProcessExplicitAppUserModelID(out appId) < 0)
            {
                if (appId != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(appId);
                }

                return null;
            }

            try
            {
                return Marshal.PtrToStringUni(appId);
            }
            finally
            {
                if (appId != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(appId);
                }
            }
        }

        public bool HasPolicyOverride(RegistryHive hive, string policyName, string appId)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var key = baseKey.OpenSubKey(WebView2PolicyRoot + "\\" + policyName, false))
            {
                // A missing key makes key null and the result false. A value that exists counts
                // whatever its data, and it is read without expanding environment names.
                return key?.GetValue(
                    appId,
                    null,
                    RegistryValueOptions.DoNotExpandEnvironmentNames) != null;
            }
        }
    }
}
