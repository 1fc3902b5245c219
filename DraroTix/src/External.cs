/*
 * Holds plain data classes for version, configuration and notification messages, plus a static
 * logger. The public log methods build one formatted line in WriteLineImpl and send it to every
 * Trace listener, and also to the console when ConsoleOutput is set. If a write throws, the
 * exception is passed to StopLogging, which disposes a text-writer listener and records the
 * failure. Flush and StopLogging take the same lock while they walk the listener collection.
 */
namespace DraroTix
{
    #region ConnectivityCallback
    public class GetVersionMessage
    {
        public VersionLibraries type;
        public uint major;
        public uint minor;
        /// <summary>
        /// The string fields start empty rather than null, so a consumer can read them even when
        /// they were never assigned.
        /// </summary>
        public string git = "";
        public string date = "";
        public string time = "";
    }
    #endregion

    public class Log
    {
        public static bool ConsoleOutput { get; set; }
        /// <summary>
        /// Lock object shared by Flush and StopLogging, so one of them can't walk the listener
        /// collection while the other is doing so.
        /// </summary>
        private static object _syncObj = new object();
        private const int DescriptionWidth = 10;
        /// <summary>
        /// Read once when the class initializes and then stamped on every log line.
        /// </summary>
        private static int _pid = System.Diagnostics.Process.GetCurrentProcess().Id;

        public static void CLIDate()
        {
            // Empty function that provides a standard way to perform date change for logging.
        }

        /// <summary>
        /// Gives the single-letter level shown in brackets on each line; Off and any unlisted value
        /// show a blank.
        /// </summary>
        private static char lvlChar(System.Diagnostics.TraceLevel lvl)
        {
            switch (lvl)
            {
                case System.Diagnostics.TraceLevel.Verbose: return 'V';
                case System.Diagnostics.TraceLevel.Info: return 'I';
                case System.Diagnostics.TraceLevel.Warning: return 'W';
                case System.Diagnostics.TraceLevel.Error: return 'E';
                default: return ' ';
            }
        }

        private static void WriteLineImpl(char lvl, string desc, string message)
        {
            // Clamps the switch description to exactly DescriptionWidth characters so the bracketed columns
            // line up: "Network" becomes "Network   " and a longer name is cut after ten
            // characters.
            if (desc.Length > DescriptionWidth)
            {
                desc = desc.Substring(0, DescriptionWidth);
            }
            if (desc.Length < DescriptionWidth)
            {
                desc = desc.PadRight(DescriptionWidth);
            }
            // Builds a line such as "… [I] [Network   ] [4321:007] text", with the time in UTC.
            // The thread id gets at least three digits, so thread 7 prints as 007 and thread 1234
            // stays 1234.
            string s = string.Format("{0:dd/MM/yy HH:mm:ss.fff} [{1}] [{2}] [{3}:{4:000}]", System.DateTime.UtcNow, lvl, desc, _pid, System.Threading.Thread.CurrentThread.ManagedThreadId) + " " + message;
            System.Diagnostics.Trace.WriteLine(s);
            if (ConsoleOutput)
                System.Console.WriteLine(s);
        }

        /// <summary>
        /// Off disables output, while a value outside the listed levels falls through to true and
        /// is always written.
        /// </summary>
        private static bool IsLevelEnabled(System.Diagnostics.TraceSwitch sw, System.Diagnostics.TraceLevel lvl)
        {
            switch (lvl)
            {
                case System.Diagnostics.TraceLevel.Verbose: return sw.TraceVerbose;
                case System.Diagnostics.TraceLevel.Info: return sw.TraceInfo;
                case System.Diagnostics.TraceLevel.Warning: return sw.TraceWarning;
                case System.Diagnostics.TraceLevel.Error: return sw.TraceError;
                case System.Diagnostics.TraceLevel.Off: return false;
            }
            return true;
        }

        /// <summary>
        /// Filters through the switch's own level settings and uses the switch description as the
        /// padded column.
        /// </summary>
        public static void WriteLineEx(System.Diagnostics.TraceSwitch sw, System.Diagnostics.TraceLevel lvl, string message)
        {
            try
            {
                if (IsLevelEnabled(sw, lvl))
                {
                    WriteLineImpl(lvlChar(lvl), sw.Description, message);
                }
            }
            catch (System.Exception ex)
            {
                StopLogging(message, ex);
            }
        }

        /// <summary>
        /// Writes with a blank level and an empty description, which padding turns into ten spaces.
        /// </summary>
        public static void WriteLineIf(bool condition, string message)
        {
            try
            {
                if (condition)
                {
                    WriteLineImpl(' ', System.String.Empty, message);
                }
            }
            catch (System.Exception ex)
            {
                StopLogging(message, ex);
            }
        }

        public static void WriteLine(string message)
        {
            try
            {
                WriteLineImpl(' ', System.String.Empty, message);
            }
            catch (System.Exception ex)
            {
                StopLogging(message, ex);
            }
        }

        public static void Flush()
        {
            lock (_syncObj)
            {
                foreach (System.Diagnostics.TraceListener item in System.Diagnostics.Trace.Listeners)
                {
                    item.Flush();
                }
            }
        }

        /// <summary>
        /// Only the first TextWriterTraceListener in the collection is disposed, because the loop
        /// breaks after it. The notice and the original message then go through Trace, with the
        /// exception text's trailing CR/LF trimmed so the notice stays on one line.
        /// </summary>
        private static void StopLogging(string message, System.Exception ex)
        {
            lock (_syncObj)
            {
                foreach (System.Diagnostics.TraceListener item in System.Diagnostics.Trace.Listeners)
                {
                    if (typeof(System.Diagnostics.TextWriterTraceListener).IsInstanceOfType(item))
                    {
                        item.Dispose();
                        break;
                    }
                }
                System.Diagnostics.Trace.WriteLine("!!!!! Trace.WriteLine exception " + ex.Message.TrimEnd('\r', '\n') + " Stop RollingListener");
                System.Diagnostics.Trace.WriteLine(message);
            }
        }
    }


    public class ConfigurationUpdate
    {
        /// <summary>
        /// Starts at 15; of the integer fields, only timeout and support_type (-1) don't default to
        /// zero.
        /// </summary>
        public int timeout = 15;
        public string bypass_seed = "";
        public string pac_file_url = "";
        public int always_on_changed = 0;
        public int enabled = 0;
        public int connect_on_boot = 0;
        public int start_minimized = 0;
        public int allow_bypass = 0;
        public int force_remote_conf = 0;
        public int split_tunnel_changed = 0;
        public int support_type = -1;
        public string contact_support_mgs = "";
        public int detect_office_connectivity_user_defined = 0;
        public int upgrade_mode = 0;
    }

    public class NotificationMessage
    {
        public NotificationType type;
        public Proto.SdpClientEnums.AppState state;
        public uint sequenceNumber;
        public string sign = "";
    }

    public class ErrorMessage
    {
        public string error = "";
    }

    public class NotificationMessageError : NotificationMessage
    {
        /// <summary>
        /// Created up front so that extra and its error string are non-null unless they are
        /// replaced.
        /// </summary>
        public ErrorMessage extra = new ErrorMessage();
    }
}
