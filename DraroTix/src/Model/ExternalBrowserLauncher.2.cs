/*
 * Opens a URL in the user's web browser after validating and encoding it, using either a plain
 * Process.Start on the URL or a launch built from the registry's http handler. The registry route
 * reads the user's chosen ProgId for http. It then looks up that ProgId's shell\open\command in
 * HKEY_CLASSES_ROOT through the 64-bit view, then the default view, and finally under
 * HKCU\Software\Classes, where ProgIds extended by a dot suffix also count. The found command line
 * is split into executable and arguments, and the URL replaces %1. Both routes end in
 * LaunchProcess, and each failing step logs through the supplied TraceSwitch and yields false or
 * null rather than throwing.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace DraroTix.Model
{
    public class ExternalBrowserLauncher
    {
        /// <summary>
        /// Both are set once by the constructor; every log line in this class goes through
        /// _logSwitch and starts with _logContext.
        /// </summary>
        private TraceSwitch _logSwitch;
        private string _logContext;

        public ExternalBrowserLauncher(TraceSwitch logSwitch, string logContext)
        {
            _logSwitch = logSwitch;
            _logContext = logContext;
        }

        /// <summary>
        /// Returns true only when a process start ran without an exception. An invalid URL returns
        /// false before any registry access, and both routes launch the encodedUrl produced by the
        /// validator, not the raw url.
        /// </summary>
        public bool Launch(string url, bool vaidateIsCytelioIAS)
        {
            var valid = UrlUtilities.ValidateURIString(url, vaidateIsCytelioIAS, _logSwitch, _logContext, out string encodedUrl);
            
            if (!valid)
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": failed to launch external browser: invalid URL");
                return false;
            }

            // The registry flag picks the route: when set, the shell resolves the URL itself
            // through Process.Start; otherwise the http handler command is read from the registry
            // and started directly.
            if (CytelioRegistry.Instance.ExternalBrowserOpenWithProcessStart)
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Info, _logContext + ": using legacy launch method for external browser");
                return LaunchProcess(() => Process.Start(encodedUrl));
            }
            else
            {
                return LaunchHttpSchemeHandler(encodedUrl);
            }
        }

        /// <summary>
        /// Takes the start call as a delegate so both launch routes share the same logging and
        /// exception handling. Process.Start can return null when no new process is started, and
        /// that still counts as success; only an exception yields false.
        /// </summary>
        private bool LaunchProcess(Func<Process> launcher)
        {
            try
            {
                // Start the process
                Process process = launcher();

                if (process != null)
                {
                    Log.WriteLineEx(_logSwitch, TraceLevel.Info, 
                        $"{_logContext}: External browser started, PID: {process.Id}, Name: {process.ProcessName}");
                }
                else
                {
                    Log.WriteLineEx(_logSwitch, TraceLevel.Warning, _logContext + ": External browser started but process start returned no info (null)");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Error,
                    $"{_logContext}: External browser start process exception: {ex}");

                return false;
            }

            return true;
        }

        private bool LaunchHttpSchemeHandler(string url)
        {
            // Each lookup step returns null or empty on failure, and any failure along the chain
            // falls through to the single error log and false below.
            var progID = HttpProgID();
            if (!string.IsNullOrEmpty(progID))
            {
                var command = CommandFromProgID(progID);
                if (!string.IsNullOrEmpty(command))
                {
                    var startParams = BrowserStartInfo(command, url);
                    if (startParams != null)
                    {
                        Log.WriteLineEx(_logSwitch, TraceLevel.Info, $"{_logContext} starting process `{startParams.FileName}` with arguments `{startParams.Arguments}`");
                        return LaunchProcess(() => Process.Start(startParams));
                    }
                }
            }
            Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": registry-based browser launch failed; no browser command found for URL");
            return false;
        }

        /// <summary>
        /// Reads the ProgId the user chose for the http scheme from the HKCU UserChoice key, and
        /// returns null when the key or the value is absent. This http association is used for
        /// every URL passed in.
        /// </summary>
        private string HttpProgID()
        {
            string userChoiceKeyPath = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";

            using (var userChoiceKey = Registry.CurrentUser.OpenSubKey(userChoiceKeyPath))
            {
                if (userChoiceKey == null)
                {
                    Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": failed to get the UserChoice registry for http");
                    return null;
                }

                object progIDObj = userChoiceKey.GetValue("ProgId");
                if (progIDObj == null)
                {
                    Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": failed to find ProgId value");
                    return null;
                }

                string progID = progIDObj.ToString();
                Log.WriteLineEx(_logSwitch, TraceLevel.Info, _logContext + ": the ProgId for http is " + progID);

                return progID;
            }
        }

        private string CommandFromProgID(string progID)
        {
            // For example, a ProgId FooHTML gives FooHTML\shell\open\command, a path relative to
            // whichever root is opened below.
            var commandKeyPath = $@"{progID}\shell\open\command";

            // Some user gets InvalidOperationException due to (presumably) lack of permissions when opening HKEY_CLASSES_ROOT with RegistryView.Default
            // Policy config (GPO) seems to be the main cause of it. Opening with RegistryView.RegistryView64 should avoid such error
            var cmd = CommandFromClassesRootWithView(progID, commandKeyPath, RegistryView.Registry64);
            if (cmd != null)
            {
                return cmd;
            }

            // The default view is tried second, so an exception or a missing key in the 64-bit
            // view does not end the lookup.
            cmd = CommandFromClassesRootWithView(progID, commandKeyPath, RegistryView.Default);
            if (cmd != null)
            {
                return cmd;
            }

            Log.WriteLineEx(_logSwitch, TraceLevel.Warning, $"{_logContext}: failed to get the command key for {progID}: {commandKeyPath}, searching HKCU for ProgId");
            // Last resort: per-user class registrations, where ProgIds with a dot suffix are also
            // accepted.
            return CommandFromCurrentUserProgID(progID);
        }

        /// <summary>
        /// Returns null both when the key is missing and when opening it throws; the exception is
        /// logged only as a warning so the caller can move on to the next source.
        /// </summary>
        private string CommandFromClassesRootWithView(string progID, string commandKeyPath, RegistryView registryView)
        {
            try
            {
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, registryView))
                using (var commandKey = baseKey.OpenSubKey(commandKeyPath))
                {
                    if (commandKey != null)
                    {
                        return GetCommandValue(commandKey, commandKeyPath, progID);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Warning, $"{_logContext}: exception while reading {registryView} view for {progID}: {ex}");
            }

            return null;
        }
        
        /// <summary>
        /// Tries the exact ProgId first, then every subkey of HKCU\Software\Classes whose name
        /// starts with the ProgId plus a dot. It returns the first command whose default value is
        /// not blank. Any exception stops the whole search, is logged, and gives null.
        /// </summary>
        private string CommandFromCurrentUserProgID(string progID)
        {
            try
            {
                using (var currentUserClassesKey = Registry.CurrentUser.OpenSubKey(@"Software\Classes"))
                {
                    if (currentUserClassesKey == null)
                    {
                        return null;
                    }

                    // GetSubKeyNames runs once here, when the argument is evaluated, so the lazy
                    // candidate list walks a fixed array of names.
                    foreach (var commandKeyPath in MatchingCurrentUserCommandKeyPaths(progID, currentUserClassesKey.GetSubKeyNames()))
                    {
                        // Every candidate path ends with this suffix, so cutting there recovers
                        // the ProgId that matched, for example FooHTML.2\shell\open\command gives
                        // FooHTML.2 for the log.
                        var actualProgID = commandKeyPath.Substring(0, commandKeyPath.IndexOf(@"\shell\open\command", StringComparison.Ordinal));
                        using (var commandKey = currentUserClassesKey.OpenSubKey(commandKeyPath))
                        {
                            if (commandKey == null)
                            {
                                continue;
                            }

                            var command = GetCommandValue(commandKey, commandKeyPath, actualProgID);
                            if (command != null)
                            {
                                return command;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Error, $"{_logContext}: exception searching HKCU for ProgId {progID}: {ex}");
            }

            Log.WriteLineEx(_logSwitch, TraceLevel.Warning, _logContext + ": failed to find command for " + progID + " or any suffixed variant in HKCU");

            return null;
        }

        /// <summary>
        /// Lazily yields the exact ProgId's command path followed by one path for each suffixed
        /// match, so the caller stops opening keys at its first hit.
        /// </summary>
        private IEnumerable<string> MatchingCurrentUserCommandKeyPaths(string progID, IEnumerable<string> subKeyNames)
        {
            yield return $@"{progID}\shell\open\command";

            foreach (var matchingProgID in MatchingSuffixedProgIDs(progID, subKeyNames))
            {
                yield return $@"{matchingProgID}\shell\open\command";
            }
        }

        /// <summary>
        /// Case-insensitive prefix match on the ProgId plus a dot. For FooHTML, fooHTML.1 matches
        /// but FooHTMLX and FooHTML itself do not, which is why the exact name is yielded
        /// separately by the caller. Order follows the names passed in.
        /// </summary>
        private IEnumerable<string> MatchingSuffixedProgIDs(string progID, IEnumerable<string> subKeyNames)
        {
            var prefix = progID + ".";
            foreach (var subKeyName in subKeyNames)
            {
                if (subKeyName.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    yield return subKeyName;
                }
            }
        }

        /// <summary>
        /// Reads the key's unnamed default value, which holds the command line. Null and blank
        /// values both return null, so callers treat them as not found and keep searching.
        /// </summary>
        private string GetCommandValue(RegistryKey commandKey, string commandKeyPath, string progID)
        {
            object commandObj = commandKey.GetValue("");
            if (commandObj == null)
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": failed to get the default value for key " + commandKeyPath);
                return null;
            }

            string command = commandObj.ToString();
            if (string.IsNullOrWhiteSpace(command))
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": default value for key " + commandKeyPath + " is empty or whitespace; treating as missing");
                return null;
            }

            Log.WriteLineEx(_logSwitch, TraceLevel.Info, _logContext + ": the command for progID " + progID + " is: " + command);

            return command;
        }

        /// <summary>
        /// Splits a handler command into executable and arguments, then puts the URL in place of
        /// %1; returns null when the command does not parse or lacks %1.
        /// </summary>
        private ProcessStartInfo BrowserStartInfo(string command, string url)
        {
            // We try to be as flexible as possible without breaking parsing: e.g. the executable filepath could be double-quoted or full of spaces (accounting for spaces at the end of the filepath)
            Regex regex = new Regex(@"^""([^""]*\.exe)""\s+(.*)$", RegexOptions.Compiled);
            // The quoted form is tried first; the unquoted fallback is greedy, so the executable
            // ends at the last .exe followed by whitespace. Example: "C:\Program Files\B\b.exe"
            // --single-argument %1 gives file C:\Program Files\B\b.exe and arguments
            // --single-argument %1. Both patterns need whitespace and more text after the
            // executable, so a command that is only a path does not parse.
            Regex notQuotedRegex = new Regex(@"^(.*\.exe)\s+(.*)$", RegexOptions.Compiled);

            var match = regex.Match(command);
            if (!match.Success)
            {
                match = notQuotedRegex.Match(command);
                if (!match.Success)
                {
                    Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + ": could not parse HTTP handler command");
                    return null;
                }
            }

            var fileName = match.Groups[1].Value;
            var arguments = match.Groups[2].Value;
            
            // Without %1 the URL would have nowhere to go, so such a command is rejected rather
            // than started without the URL.
            if (!arguments.Contains(@"%1"))
            {
                Log.WriteLineEx(_logSwitch, TraceLevel.Error, _logContext + $": command parameters {arguments} do not have placeholder \"%1\"");
                return null;
            }

            // Every %1 is replaced. Double quotes in the URL become %22 so they cannot end a
            // quoted "%1" early and split the argument; a"b becomes a%22b.
            arguments = arguments.Replace(@"%1", url.Replace("\"", "%22"));

            return new ProcessStartInfo()
            {
                FileName = fileName,
                Arguments = arguments
            };
        }
    }
}
