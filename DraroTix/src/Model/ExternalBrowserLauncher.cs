/*
 * Opens a URL in the user's default browser after validating it with UrlUtilities. When the
 * CytelioRegistry flag is set, the validated URL is simply handed to Process.Start. Otherwise the
 * http UserChoice ProgId is read from HKCU and its shell\open\command is looked up in HKCR (64-bit
 * view, then default view), then under HKCU Software\Classes including suffixed ProgId variants.
 * The command template is split into executable and arguments, with the URL substituted for %1.
 * ProgIds starting with AppX and failed direct launches fall back to a shell Process.Start of the
 * URL, and every start goes through LaunchProcess, which turns exceptions into false.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace DraroTix.Model
{
    // Launching an external browser with Process.Start is prone to fail on occasions
    public class ExternalBrowserLauncher
    {
        /// <summary>
        /// Switch passed to every Log.WriteLineEx call, so the caller controls how verbose this
        /// launcher's messages are.
        /// </summary>
        private TraceSwitch _logSwitch;
        /// <summary>
        /// Prefix put in front of each log message to show which caller started the launch.
        /// </summary>
        private string _logContext;

        public ExternalBrowserLauncher(TraceSwitch logSwitch, string logContext)
        {
            this._logSwitch = logSwitch;
            this._logContext = logContext;
        }

        /// <summary>
        /// Launches the default browser with the specified url
        /// </summary>
        /// <returns>True if the operation is successful</returns>
        public bool Launch(string url, bool vaidateIsCytelioIAS)
        {
            string encodedUrl;
            // The URL launched below is encodedUrl as produced by the validator, not the raw
            // argument; vaidateIsCytelioIAS is only forwarded to that check.
            if (!UrlUtilities.ValidateURIString(url, vaidateIsCytelioIAS, this._logSwitch, this._logContext, out encodedUrl))
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Error, _logContext + ": failed to launch external browser: invalid URL");
                return false;
            }

            // The registry switch selects the legacy path: the whole URL goes to the shell in one
            // Process.Start call, with no registry lookup of the handler.
            if (CytelioRegistry.Instance.ExternalBrowserOpenWithProcessStart)
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Info, _logContext + ": using legacy launch method for external browser");
                return this.LaunchProcess(() => Process.Start(encodedUrl));
            }

            // Default path: resolve and run the registered http handler directly; it returns false
            // when no usable command is found or when every launch attempt throws.
            return this.LaunchHttpSchemeHandler(encodedUrl);
        }

        /// <summary>
        /// Starts a process by invoking it via launcher and logs the returned process information (if available).
        /// </summary>
        /// <param name="launcher">Function that starts and returns the process (e.g., Process.Start)</param>
        /// <returns>True if no exception was thrown while starting the process, otherwise false</returns>
        private bool LaunchProcess(Func<Process> launcher)
        {
            // Success here means only that launcher did not throw; a null Process still yields
            // true, so callers cannot tell whether a new browser process exists.
            try
            {
                Process process = launcher.Invoke();
                if (process != null)
                {
                    Log.WriteLineEx(this._logSwitch, TraceLevel.Info, $"{this._logContext}: External browser started, PID: {process.Id}, Name: {process.ProcessName}");
                }
                else
                {
                    // Process.Start returns null when it activates an existing instance via DDE (e.g., Chrome).
                    // The external browser opened successfully in that case — this is not an error.
                    Log.WriteLineEx(this._logSwitch, TraceLevel.Warning, _logContext + ": External browser started but process start returned no info (null)");
                }
            }
            catch (Exception e)
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Error, $"{this._logContext}: External browser start process exception: {e}");
                return false;
            }

            return true;
        }

        private bool LaunchHttpSchemeHandler(string url)
        {
            // A null or empty ProgId, a missing command or an unparseable command all reach the
            // final error and return false without trying the shell; only the AppX case and a
            // failed direct start fall back to Process.Start(url).
            string progID = this.HttpProgID();
            if (!string.IsNullOrEmpty(progID))
            {
                // ProgIds starting with AppX, in any case, are left to the shell rather than
                // having a command line parsed from the registry.
                if (progID.StartsWith("AppX", StringComparison.OrdinalIgnoreCase))
                {
                    Log.WriteLineEx(this._logSwitch, TraceLevel.Info, _logContext + ": default browser " + progID + " is a packaged app, launching through the shell");
                    return this.LaunchProcess(() => Process.Start(url));
                }

                string command = this.CommandFromProgID(progID);
                if (!string.IsNullOrEmpty(command))
                {
                    ProcessStartInfo startParams = this.BrowserStartInfo(command, url);
                    if (startParams != null)
                    {
                        Log.WriteLineEx(this._logSwitch, TraceLevel.Info, this._logContext + " starting process `" + startParams.FileName + "` with arguments `" + startParams.Arguments + "`");
                        if (this.LaunchProcess(() => Process.Start(startParams)))
                        {
                            return true;
                        }

                        // The direct browser command existed but the launch failed — e.g. the
                        // registry points at a browser that is not installed any more. The
                        // Windows shell may still recover by picking a different (or corrected)
                        // handler for the https scheme, so give it one more chance before failing.
                        Log.WriteLineEx(this._logSwitch, TraceLevel.Warning, this._logContext + ": registry-based browser launch failed, retrying through the shell");
                        return this.LaunchProcess(() => Process.Start(url));
                    }
                }
            }

            Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": registry-based browser launch failed; no browser command found for URL");
            return false;
        }

        private string HttpProgID()
        {
            // The handler is taken from the http UserChoice key whatever the scheme of the URL
            // being opened.
            string keyString = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";
            using (RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyString))
            {
                if (registryKey == null)
                {
                    Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": failed to get the UserChoice registry for http");
                    return null;
                }

                // A missing ProgId value ends the registry path, and the caller then reports
                // failure.
                object progIdObj = registryKey.GetValue("ProgId");
                if (progIdObj == null)
                {
                    Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": failed to find ProgId value");
                    return null;
                }

                string progId = progIdObj.ToString();
                Log.WriteLineEx(this._logSwitch, TraceLevel.Info, this._logContext + ": the ProgId for http is " + progId);
                return progId;
            }
        }

        private string CommandFromProgID(string progID)
        {
            // For ProgId X this gives X\shell\open\command, relative to each classes root searched
            // below.
            string commandKeyPath = progID + @"\shell\open\command";

            // The 64-bit view is tried first, then the process's default view; the first non-null
            // command wins and the later lookups are skipped.
            string fromRegistry64 = CommandFromClassesRootWithView(progID, commandKeyPath, RegistryView.Registry64);
            if (fromRegistry64 != null)
            {
                return fromRegistry64;
            }

            string fromDefaultView = CommandFromClassesRootWithView(progID, commandKeyPath, RegistryView.Default);
            if (fromDefaultView != null)
            {
                return fromDefaultView;
            }

            // ProgId is an alias that can differ from the real handler key (e.g. "MSEdgeHTM"),
            // so also look for HKCU-registered verbs that use a suffixed ProgId variant.
            Log.WriteLineEx(this._logSwitch, TraceLevel.Warning, this._logContext + ": failed to get the command key for " + progID + ": " + commandKeyPath + ", searching HKCU for ProgId");
            return CommandFromCurrentUserProgID(progID);
        }

        /// <summary>
        /// Exceptions from opening the hive or the subkey are logged as warnings and reported as
        /// null, so one failing view does not stop the next lookup.
        /// </summary>
        private string CommandFromClassesRootWithView(string progID, string commandKeyPath, RegistryView registryView)
        {
            try
            {
                using (RegistryKey baseKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, registryView))
                using (RegistryKey commandKey = baseKey.OpenSubKey(commandKeyPath))
                {
                    if (commandKey != null)
                    {
                        return this.GetCommandValue(commandKey, commandKeyPath, progID);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Warning, $"{this._logContext}: exception while reading {registryView} view for {progID}: {e}");
            }
            return null;
        }

        /// <summary>
        /// Searches HKCU Software\Classes directly: the exact ProgId first, then every subkey named
        /// ProgId plus a dot suffix, returning the first non-blank command. A missing Classes key
        /// returns null without the final warning; an exception ends the whole search.
        /// </summary>
        private string CommandFromCurrentUserProgID(string progID)
        {
            const string userClassesPath = @"Software\Classes";
            try
            {
                using (RegistryKey classesKey = Registry.CurrentUser.OpenSubKey(userClassesPath))
                {
                    if (classesKey == null)
                    {
                        return null;
                    }

                    // The paths are produced lazily, so candidate subkey names are only filtered
                    // as far as needed until a command is found.
                    foreach (string commandKeyPath in this.MatchingCurrentUserCommandKeyPaths(progID, classesKey.GetSubKeyNames()))
                    {
                        // Recovers the ProgId part of the path for logging, e.g.
                        // X.ABC\shell\open\command gives X.ABC; every path from the iterator ends
                        // in that suffix, so IndexOf finds it.
                        string actualProgID = commandKeyPath.Substring(0, commandKeyPath.IndexOf(@"\shell\open\command", StringComparison.Ordinal));
                        using (RegistryKey commandKey = classesKey.OpenSubKey(commandKeyPath))
                        {
                            if (commandKey == null)
                            {
                                continue;
                            }

                            string command = this.GetCommandValue(commandKey, commandKeyPath, actualProgID);
                            if (command != null)
                            {
                                return command;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Error, $"{this._logContext}: exception searching HKCU for ProgId {progID}: {e}");
            }

            Log.WriteLineEx(this._logSwitch, TraceLevel.Warning, this._logContext + ": failed to find command for " + progID + " or any suffixed variant in HKCU");
            return null;
        }

        private IEnumerable<string> MatchingCurrentUserCommandKeyPaths(string progID, IEnumerable<string> subKeyNames)
        {
            // The exact ProgId path is yielded first, so it takes precedence over any suffixed
            // variant.
            yield return progID + @"\shell\open\command";

            foreach (string actualProgID in this.MatchingSuffixedProgIDs(progID, subKeyNames))
            {
                yield return actualProgID + @"\shell\open\command";
            }
        }

        /// <summary>
        /// Matches names that begin with the ProgId followed by a dot, ignoring case: for X, both
        /// X.ABC and x.1 match, but XY and X itself do not. Matches come out in the order of the
        /// given subkey names.
        /// </summary>
        private IEnumerable<string> MatchingSuffixedProgIDs(string progID, IEnumerable<string> subKeyNames)
        {
            string prefix = progID + ".";
            foreach (string subKeyName in subKeyNames)
            {
                if (subKeyName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    yield return subKeyName;
                }
            }
        }

        private string GetCommandValue(RegistryKey commandKey, string commandKeyPath, string progID)
        {
            // The empty name reads the key's default (unnamed) value, which holds the command line
            // template.
            object commandObj = commandKey.GetValue("");
            if (commandObj == null)
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": failed to get the default value for key " + commandKeyPath);
                return null;
            }

            string command = commandObj.ToString();
            // Blank values count as absent, so the caller goes on searching other views or
            // variants.
            if (string.IsNullOrWhiteSpace(command))
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": default value for key " + commandKeyPath + " is empty or whitespace; treating as missing");
                return null;
            }

            Log.WriteLineEx(this._logSwitch, TraceLevel.Info, this._logContext + ": the command for progID " + progID + " is: " + command);
            return command;
        }

        /// <summary>
        /// Splits the registry command template into executable and arguments and inserts the URL;
        /// returns null when the template has no recognizable .exe followed by arguments, or no %1
        /// placeholder.
        /// </summary>
        private ProcessStartInfo BrowserStartInfo(string command, string url)
        {
            // Windows OpenWithProgId supports adding parameters preceding the file path.
            // e.g. "x.exe -arg \"COMMAND_LINE_ARGUMENT\" \"%1\""
            Regex quotedRegex = new Regex(@"^""([^""]*\.exe)""\s+(.*)$", RegexOptions.Compiled);
            // Fallback for unquoted paths; the greedy .* splits at the last .exe that is followed
            // by whitespace. Both patterns need at least one argument after the executable, so a
            // bare path matches neither.
            Regex unquotedRegex = new Regex(@"^(.*\.exe)\s+(.*)$", RegexOptions.Compiled);

            Match startPathParametersMatch = quotedRegex.Match(command);
            if (!startPathParametersMatch.Success)
            {
                startPathParametersMatch = unquotedRegex.Match(command);
                if (!startPathParametersMatch.Success)
                {
                    Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": could not parse HTTP handler command");
                    return null;
                }
            }

            // For the template "C:\B\b.exe" -x "%1", group 1 is C:\B\b.exe without the quotes and
            // group 2 is -x "%1".
            string executablePath = startPathParametersMatch.Groups[1].Value;
            string parameters = startPathParametersMatch.Groups[2].Value;

            // Without the placeholder there is nowhere to put the URL, so the launch is refused.
            if (!parameters.Contains("%1"))
            {
                Log.WriteLineEx(this._logSwitch, TraceLevel.Error, this._logContext + ": command parameters " + parameters + " do not have placeholder \"%1\"");
                return null;
            }

            // Every %1 is replaced by the URL as is; quotes around the placeholder in the template
            // stay, so -x "%1" becomes -x "<url>".
            parameters = parameters.Replace("%1", url);

            ProcessStartInfo result = new ProcessStartInfo();
            result.FileName = executablePath;
            result.Arguments = parameters;
            return result;
        }
    } // class ExternalBrowserLauncher
} // namespace DraroTix.Model
