/*
 * Clears process-level WebView2 override environment variables and stops when a current-user
 * WebView2 policy overrides browser settings for this application. Prepare walks the variable
 * list, clearing each one that is present and re-reading it to confirm it is gone. It then builds
 * up to three application identifiers (explicit AppUserModelID, executable file name and wildcard)
 * and probes every policy name against each one in HKCU. The first failure ends the walk with an
 * unsafe result naming the blocking check, and any exception is caught and reported by its type
 * name. The platform interface lets the environment, shell32 and registry calls be swapped for
 * another implementation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace DraroTix.Model
{
    /// <summary>
    /// Outcome of Prepare: whether WebView2 may be created, which variables were cleared before
    /// stopping, and on failure the check that blocked it and any exception type name.
    /// </summary>
    internal sealed class WebView2EnvironmentSecurityResult
    {
        public WebView2EnvironmentSecurityResult(
            bool isSafe,
            IEnumerable<string> removedEnvironmentVariableNames,
            string blockingOverrideName,
            string failureTypeName)
        {
            IsSafe = isSafe;
            // Copied to an array so the caller sees the names cleared up to this point.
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
        // Environment variables that can override WebView2 behavior for the whole
        // process; they are cleared before a browser is created.
        static readonly string[] UntrustedEnvironmentVariableNames = {
            "WEBVIEW2_ADDITIONAL_BROWSER_ARGUMENTS",
            "WEBVIEW2_BROWSER_EXECUTABLE_FOLDER",
            "WEBVIEW2_USER_DATA_FOLDER",
            "WEBVIEW2_CHANNEL_SEARCH_KIND",
            "WEBVIEW2_RELEASE_CHANNELS",
            "WEBVIEW2_RELEASE_CHANNEL_PREFERENCE",
            "WEBVIEW2_WAIT_FOR_SCRIPT_DEBUGGER",
            "WEBVIEW2_PIPE_FOR_SCRIPT_DEBUGGER"
        };

        // Microsoft's current WebView2 ADMX policy identifiers.
        static readonly string[] PolicyNames = {
            "AdditionalBrowserArguments",
            "BrowserExecutableFolder",
            "UserDataFolder",
            "ChannelSearchKind",
            "ReleaseChannels",
            "ReleaseChannelPreference"
        };

        /// <summary>
        /// Uses the Windows platform; the other overload accepts any implementation of the
        /// interface.
        /// </summary>
        public static WebView2EnvironmentSecurityResult Prepare()
        {
            return Prepare(new WindowsWebView2EnvironmentSecurityPlatform());
        }

        internal static WebView2EnvironmentSecurityResult Prepare(IWebView2EnvironmentSecurityPlatform platform)
        {
            var removedNames = new List<string>();
            // Tracks the check in progress so that a caught exception can be reported against it.
            string currentCheck = string.Empty;

            try
            {
                foreach (var variableName in UntrustedEnvironmentVariableNames)
                {
                    currentCheck = variableName;
                    // Absent variables are skipped and not listed as removed.
                    if (platform.GetProcessEnvironmentVariable(variableName) == null)
                    {
                        continue;
                    }

                    platform.ClearProcessEnvironmentVariable(variableName);
                    // Re-reading confirms the clear took effect; a value that is still present
                    // makes the result unsafe.
                    if (platform.GetProcessEnvironmentVariable(variableName) != null)
                    {
                        return Unsafe(removedNames, variableName, "OverrideRemovalFailed");
                    }

                    removedNames.Add(variableName);
                }

                currentCheck = "WebView2 application identity";
                var applicationIds = new List<string>();
                // A null or blank identifier is skipped by AddDistinct, so the list holds one to
                // three entries.
                AddDistinct(applicationIds, platform.GetCurrentProcessExplicitAppUserModelId());
                // Process-level policies accept the host executable name, including
                // wildcard, when the process does not have an explicit AppUserModelID.
                AddDistinct(applicationIds, platform.GetCurrentProcessExecutableName());
                // The wildcard also matches policies written for all applications.
                AddDistinct(applicationIds, "*");

                foreach (var policyName in PolicyNames)
                {
                    foreach (var applicationId in applicationIds)
                    {
                        currentCheck = "HKCU WebView2 policy " + policyName + " for " + applicationId;
                        if (platform.HasPolicyOverride(RegistryHive.CurrentUser, policyName, applicationId))
                        {
                            // An empty failure type separates a policy found in the registry from
                            // an exception caught below.
                            return Unsafe(removedNames, currentCheck, string.Empty);
                        }
                    }
                }

                return new WebView2EnvironmentSecurityResult(true, removedNames, string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                // Variables cleared before the exception stay cleared and are still listed in the
                // result.
                return Unsafe(removedNames, currentCheck, ex.GetType().Name);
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
            // The comparison ignores case, so an executable name that equals the AppUserModelID
            // except for case is not probed twice.
            if (string.IsNullOrWhiteSpace(value) ||
                values.Contains(value, StringComparer.OrdinalIgnoreCase))
            {
                return;
            }

            values.Add(value);
        }
    }

    internal sealed class WindowsWebView2EnvironmentSecurityPlatform : IWebView2EnvironmentSecurityPlatform
    {
        const string WebView2PolicyRoot = @"Software\Policies\Microsoft\Edge\WebView2";

        [DllImport("shell32.dll", ExactSpelling = true, CharSet = CharSet.Unicode)]
        static extern int GetCurrentProcessExplicitAppUserModelID(out IntPtr appId);

        public string GetProcessEnvironmentVariable(string name)
        {
            return Environment.GetEnvironmentVariable(name, EnvironmentVariableTarget.Process);
        }

        public void ClearProcessEnvironmentVariable(string name)
        {
            // Setting a process variable to null deletes it from this process's environment block.
            Environment.SetEnvironmentVariable(name, null, EnvironmentVariableTarget.Process);
        }

        public string GetCurrentProcessExecutableName()
        {
            string executablePath;
            using (var process = Process.GetCurrentProcess())
            {
                // MainModule gives the full path; only the file name is kept for matching policy
                // value names.
                executablePath = process.MainModule.FileName;
            }

            return Path.GetFileName(executablePath);
        }

        public string GetCurrentProcessExplicitAppUserModelId()
        {
            IntPtr appId = IntPtr.Zero;
            var hr = GetCurrentProcessExplicitAppUserModelID(out appId);
            // A negative HRESULT means failure; any buffer returned is freed, and returning null
            // lets AddDistinct skip this identifier.
            if (hr < 0)
            {
                if (appId != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(appId);
                }

                return null;
            }

            try
            {
                // The string is copied into managed memory before the shell-allocated buffer is
                // freed below.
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
            // RegistryView.Default reads the registry view that matches the process bitness.
            using (var baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Default))
            using (var policyKey = baseKey.OpenSubKey(@"Software\Policies\Microsoft\Edge\WebView2\" + policyName))
            {
                // The presence of a value named after the application id counts as an override,
                // whatever its data; a missing key or value means no override.
                return policyKey?.GetValue(
                    appId,
                    null,
                    RegistryValueOptions.DoNotExpandEnvironmentNames) != null;
            }
        }
    }
}
