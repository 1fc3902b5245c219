/*
 * Starts the Windows Forms VPN client process and decides, from the command line, whether to run
 * the main window at all. Main first lets SelfHost.Main handle CEF subprocess launches. It then
 * creates the registry, connection and account singletons and runs a fixed chain of handlers
 * (clean-password, one-shot commands, help, connect parameters, then single-instance and
 * communicate handling); any handler that returns false ends the process before the UI starts.
 * When the process is the first instance and StartRunnerChecks agrees, PrinoRixMainForm runs until
 * closed. A try/finally then passes ConnectionManager.Cleanup a flag saying whether the exit came
 * before the UI. The file also holds a dimming overlay form that hosts a modal child dialog, a
 * static helper that builds and shows Windows toast notifications, and a small bypass request data
 * holder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CefSharp.BrowserSubprocess;
using CSUACSelfElevation;
using DraroTix.Model;
using System.ServiceProcess;
using Microsoft.Win32;
using Newtonsoft.Json;
using DraroTix.MessageBoxes;
using System.Runtime.InteropServices.ComTypes;

namespace DraroTix
{
	/// <summary>
	/// Holds process-wide static state set during Main: the single-instance mutex, the parsed
	/// connect parameters, and the process and session ids, the last two exposed publicly as
	/// read-only properties.
	/// </summary>
	static class Program
    {
        #region Private Fields
        /// <summary>
        /// Named "PrinoRix" mutex created in CheckSingletonAndCommunicationCommand; this process
        /// keeps its handle while the main form runs and disposes it after Application.Run returns
        /// or the singleton check declines.
        /// </summary>
        private static Mutex mCytelioVPNClient = null;

        /// <summary>
        /// Controls which of this class's Log.WriteLineEx session lines are written; the Info lines
        /// need at least Info level and the timeout line needs Warning.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "TraceSwitch")]
        private static TraceSwitch _traceSwitchMain = new TraceSwitch("PrinoRixMainForm", "Main");

        #endregion Private Fields

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Runs before the CEF subprocess check, so it is in place for every launch of this
            // executable, browser subprocesses included.
            ThreadHelper.Instance.Init();
            
            // Note: When self-hosting CEF the "main" entry point is often at the start of main, and secondary
            // process execution begins with a call to CefExecuteProcess. 
            // -------------------------------------------------------------------------------------------------
            // HERE GOES self-hosting subprocess under application control
            Exception ex = null;
            // Browser subprocesses are started from this same executable, so the subprocess check
            // must come before any UI or singleton setup.
            try
            {
                // A return code of zero or more means this launch was a CEF subprocess that has
                // finished its work, so its code becomes the process exit code; a negative value
                // means this is the main application process.
                int rc = SelfHost.Main(args);
                if (rc >= 0)
                    return rc;
            }
            catch(Exception e)
            {
                // A failure here does not stop startup; the exception is kept and written to the
                // trace only after the version header, so it appears inside this session's log
                // block.
                ex = e;
            }

            // Discussion on "Single-Threaded Apartment" (STAThread) attribute
            // https://msdn.microsoft.com/en-us/library/ms743695(v=vs.110).aspx

            Trace.WriteLine("");
            Trace.WriteLine("Start");

            // Captured once and exposed through the read-only Pid and SessionId properties; the
            // session id separates instances running in different Windows logon sessions.
            Pid = Process.GetCurrentProcess().Id;
            SessionId = Process.GetCurrentProcess().SessionId;

            Trace.WriteLine("* PrinoRix.exe " + Assembly.GetExecutingAssembly().GetName().Version +
                                          ", PID: " + Pid + " Windows Session " + SessionId + "" );
            Trace.WriteLine("========================================================================================");
            // Set only when SelfHost.Main threw; startup then continues as the main process.
            if (ex != null)
            {
                Trace.WriteLine("ERROR stating CEF self-hosting subprocess! " + "Exception " + ex.ToString());
            }

            // Both calls must come before any window is created, because
            // SetCompatibleTextRenderingDefault throws once the first window exists; the help
            // text, dialogs and main form all come later.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // The registry wrapper is created before anything below reads
            // CytelioRegistry.Instance, including the version checks and the command handlers.
            CytelioRegistry.Create();
           
            // This return comes before the try block, so ConnectionManager.Cleanup is not reached
            // on this path.
            if (!ConnectionManager.Create())
                return 0;
            // Only logs; the process keeps running with whatever rights it was started with.
            if (CSUACSelfElevation.ElevationHelper.IsRunAsAdmin())
            {
                //by default RunAsInvoker is set, so why did I get admin running?
                Trace.WriteLine("Application Running with administrator privileges is not recommended");
            }

            // Stays true on every path that ends before the main form starts, including early
            // handler returns and exceptions.
            var exitOnStart = true;
            try
            {
                // Created inside the try so that a throw here still reaches
                // ConnectionManager.Cleanup in the finally block.
                AccountsManager.Create();

                // Handler order matters: the first handler whose command matches returns false and
                // ends the process, so a later handler never sees that command.
                if (!CheckCleanPasswordCommand())
                    return 0;
                if (!ExecuteCommand())
                    return 0;
                if (!ShowHelp())
                    return 0;

                // Must run before CheckSingletonAndCommunicationCommand, which reads the
                // mConnectCommandParameters this call creates.
                if (!CheckConnectCommand())
                    return 0;
                // Both tasks start out completed so the WaitAny below returns at once when
                // /AcquireCytelioToken was not given.
                var taskAcquireCytelioToken = Task.CompletedTask;
                var taskAcquireCytelioTokenTimeout = Task.CompletedTask;

                // StartsWith also matches any argument that begins with "/console", in any
                // position on the command line.
                if (Environment.GetCommandLineArgs().Any(s => s.StartsWith("/console")))
                {
                    // An argument of -1 attaches to the console of the parent process, so output
                    // goes to the shell that launched this GUI executable.
                    NativeMethods.AttachConsole(-1);
                    Console.WriteLine();
                    // Later handlers test Log.ConsoleOutput to avoid attaching the console a
                    // second time.
                    Log.ConsoleOutput = true;
                }

                // True only when the main UI should start: this process owns the mutex, was
                // started with /elevated, or is a connect command that asked the running instance
                // to stop.
                if (CheckSingletonAndCommunicationCommand())
                {
                    if (Environment.GetCommandLineArgs().Any(
                            s => s.Equals("/AcquireCytelioToken", StringComparison.OrdinalIgnoreCase)))
                    {
                        // The token request starts before the main form is shown, so it runs
                        // alongside the UI instead of delaying it.
                        taskAcquireCytelioToken = ConnectionManager.Instance.AcquireCytelioToken();
                        // The 18000 ms delay caps how long the WaitAny after the UI closes blocks
                        // on the token task.
                        taskAcquireCytelioTokenTimeout = Task.Delay(18000);
                    }

                    // StartRunnerChecks can veto startup only for a /ConnectOnStartup launch; it
                    // also applies its first-run and version-rollback updates here.
                    if (StartRunnerChecks())
                    {
                        Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info,
                            "SESSION STARTED at " + DateTime.UtcNow.ToString() + " UTC (" +
                            DateTime.Now.ToShortTimeString() + " local)");
                        // The release channel is a constant, so every version line in the log is
                        // tagged "GA".
                        const string channel = "GA";
                        Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "VERSION: " + InstalledVersion.ToString() + " " + channel);

                        string prevChannel = "GA";
                        // An empty stored PrevVersion is logged as "none"; otherwise the value is
                        // suffixed with the channel.
                        Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "Previous VERSION: " +
                                                                           (CytelioRegistry.Instance.PrevVersion == string.Empty
                                                                               ? "none"
                                                                               : CytelioRegistry.Instance.PrevVersion + " " + prevChannel));
                        // The runtime line appears only when DotNetVersionInfo found a version.
                        if (DotNetVersionInfo.HaveVersion)
                        {
                            Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "Running on " + DotNetVersionInfo.Version);
                        }

                        Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "------------------------------------------");
                        // The full raw command line is logged so a session can be matched to the
                        // switches it was started with.
                        Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, Environment.CommandLine);

                        // From here on the exit is no exit on start, because the finally block
                        // sees false.
                        exitOnStart = false;
                        // Runs right before the form is created, once the exit flag already marks
                        // that the UI is starting.
                        ConnectionManager.Instance.CancelByPassStateIfRunning();

                        // Blocks on this thread until the main form closes; the code below runs
                        // only after that, or straight away when the checks above declined.
                        Application.Run(new PrinoRixMainForm());
                    }
                }

                // Releases this process's handle on the named mutex whether or not the UI ran;
                // null is assigned so the field no longer refers to the disposed object.
                if (mCytelioVPNClient != null)
                {
                    mCytelioVPNClient.Dispose();
                    mCytelioVPNClient = null;
                }

                // Index 0 means the token task finished first, index 1 means the 18 s delay won;
                // without /AcquireCytelioToken both are already complete and index 0 is returned.
                var tIndex = Task.WaitAny(taskAcquireCytelioToken, taskAcquireCytelioTokenTimeout);
                // With /AcquireCytelioToken, an index of 0 reports the token task as done first; a
                // faulted task also completes it and lands here.
                if(tIndex == 0)
                {
                    Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "taskAcquireCytelioToken complete normally");
                }
                else if(tIndex == 1)
                {
                    Log.WriteLineEx(_traceSwitchMain, TraceLevel.Warning, "taskAcquireCytelioToken timed out");
                }

                // When output went to the parent console, FreeConsole detaches from it and the
                // Enter keystroke makes the shell show a fresh prompt.
                if (Log.ConsoleOutput)
                {
                    NativeMethods.FreeConsole();
                    SendKeys.SendWait("{ENTER}");
                }
            }
            finally
            {
                // Runs even when a handler returns early or throws, so cleanup always sees the
                // last value of exitOnStart.
                ConnectionManager.Cleanup(exitOnStart);
            }

            // Normally zero, but the communicate /state command sets it to the numeric app state;
            // for example a state value of 3 ends the process with exit code 3.
            return Environment.ExitCode;
        }

        /// <summary>
        /// Returns false only when the first argument is exactly "/ConnectOnStartup" and none of
        /// the connect conditions hold; every other launch returns true after the first-run,
        /// rollback and Run-key steps.
        /// </summary>
        private static bool StartRunnerChecks()
        {
            // IsItFirstRunAfterInstallation is the left operand, so it always runs and updates the
            // stored Version; only when it reports a new install does OnlySSOMode decide whether
            // connect-on-boot and start-minimized are switched on.
            if (IsItFirstRunAfterInstallation() && CytelioRegistry.Instance.OnlySSOMode)
            {
                AccountsManager.Instance.GUIConnectOnBoot = true;
                CytelioRegistry.Instance.GUIStartMinimized = true;
            }

            if (InstalledVersion.ToString() == CytelioRegistry.Instance.PrevVersion)
            {
                //Instellation was dummied
                const string channel = "GA";
                Log.WriteLineEx(_traceSwitchMain, TraceLevel.Warning, "Last installation interrupted, rollback the saved VERSION to " + CytelioRegistry.Instance.PrevVersion + " " + channel);
                CytelioRegistry.Instance.Version = CytelioRegistry.Instance.PrevVersion;
                CytelioRegistry.Instance.PrevVersion = string.Empty;
            }

            // Any leftover "PrinoRix" value under the user's Run key is removed on every start.
            RemoveStartupRun();

            // The switch is compared case-sensitively and only as the first argument;
            // "/connectonstartup" or a later position does not match.
            var args = Environment.GetCommandLineArgs();
            if (args.Length > 1 && args[1] == "/ConnectOnStartup")
            {
                // Any account with connect-on-boot, always-on mode from the accounts, or the
                // connection manager's effective always-on state is enough to connect.
                var base_condition = AccountsManager.Instance.AnyConnectOnBoot
                                     || AccountsManager.Instance.AlwaysOnMode 
                                     || ConnectionManager.Instance.EffectiveAlwaysOn;
                // A null LaunchAuthPageOnStartup counts as false. Example: no boot or always-on
                // setting, LaunchAuthPageOnStartup true and no saved credentials gives runConnect
                // true, so the UI starts to show the auth page.
                var extra_condition = (CytelioRegistry.Instance.LaunchAuthPageOnStartup ?? false)
                                      && !AccountsManager.Instance.HaveCredentials;

                var runConnect = base_condition || extra_condition;

                if (!runConnect)
                {
                    Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "Run with /ConnectOnStartup switch but no right conditions defined");
                }
                return runConnect;
            }

            return true;
        }

        #region Integration with NEW UI
        /// <summary>
        /// Treats any difference between the installed build string and the stored Version as a
        /// first run, including an empty stored value. On a first run it stores the new version,
        /// stops a running MisaTra.exe helper and deletes its copy in the temp folder, then returns
        /// true.
        /// </summary>
        private static bool IsItFirstRunAfterInstallation()
        {
            bool bRet = false;
            if (InstalledVersion.ToString() != CytelioRegistry.Instance.Version)
            {
                // new version installation 
                Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "First Run. " + CytelioRegistry.Instance.Version + " -> " + InstalledVersion.ToString());
                
                
                Model.Version currInstallation = new Model.Version(CytelioRegistry.Instance.Version);
                Model.Version khsInstallation = new Model.Version("4.3.0.0");
                currInstallation.CompareTo(khsInstallation);

                // Written before the helper cleanup, so a failure in that cleanup does not make
                // the next start count as a first run again.
                CytelioRegistry.Instance.Version = InstalledVersion.ToString();

                try
                {
                    const string upgradeHelperName = "MisaTra.exe";
                    Process proc = null;
                    var tempAssemblyPath = Path.Combine(Path.GetTempPath(), upgradeHelperName);

                    // The lookup uses the name without ".exe"; if several instances are running,
                    // only the first one returned is killed.
                    var processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(upgradeHelperName));

                    if (processes != null && processes.Length > 0)
                    {
                        Log.WriteLineEx(_traceSwitchMain, TraceLevel.Warning, "Found " + upgradeHelperName + " proccess running, kill it!");
                        proc = processes[0];
                        proc.Kill();
                    }
                    Log.WriteLineEx(_traceSwitchMain, TraceLevel.Info, "Delete " + tempAssemblyPath);
                    // File.Delete does nothing when the file is absent; other failures, such as a
                    // file still in use, land in the catch and are only logged.
                    File.Delete(tempAssemblyPath);
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(_traceSwitchMain, TraceLevel.Error, "Failed removing " + Path.Combine(Path.GetTempPath(), "MisaTra.exe") + " due to: " + e.Message);
                }

                // Reported as a first run even when the helper cleanup failed.
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Deletes a "PrinoRix" value from the current user's Run key in the 64-bit registry view,
        /// if present. Every exception is swallowed, so a missing key or denied access never stops
        /// startup.
        /// </summary>
        private static void RemoveStartupRun()
        {
            try
            {
                using (var rk = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, RegistryView.Registry64)
                                                 .OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true))
                {
                    if (rk != null)
                    {
                        // The ordinal LINQ match is checked first because DeleteValue throws when
                        // the value does not exist.
                        var valueName = rk.GetValueNames().Where(c => c == "PrinoRix").FirstOrDefault();
                        if (valueName != null)
                        {
                            rk.DeleteValue("PrinoRix");
                        }
                    }
                }
            }
            catch
            { }

        }
        #endregion

        #region Singleton Execution and Communication mode
        /// <summary>
        /// Takes the single-instance mutex and handles the communicate command. It returns true
        /// only when this process should go on to start the UI. Every "comm" invocation returns
        /// false, whether or not another instance is running.
        /// </summary>
        private static bool CheckSingletonAndCommunicationCommand()
        {
            bool isFirstInstance;


            var cmdArgs = Environment.GetCommandLineArgs();

            // The out value is true only when this process created and now owns the "PrinoRix"
            // mutex, meaning no other instance holds it.
            mCytelioVPNClient = new Mutex(true, "PrinoRix", out isFirstInstance);

            // Any argument exactly equal to "/elevated" makes this process act as the first
            // instance, even when another process owns the mutex.
            if (string.Join(" ", Environment.GetCommandLineArgs().Where((o) => o == "/elevated")).Length > 0)
            {
                // When elevation initiated from the UI, ignore any existing Mutex
                isFirstInstance = true;
            }

            // The prefix test accepts both "comm" and "communicate", in any letter case; the
            // action flag must be the second argument.
            if (cmdArgs.Length > 1 && cmdArgs[1].ToLower().StartsWith("comm"))
            {
                if (cmdArgs.Length > 2)
                {
                    // -1 means no window message; /state and an unrecognised flag leave it
                    // unchanged, so nothing is broadcast for them.
                    int messageFlag = -1;

                    if (cmdArgs[2].ToLower().StartsWith("/stop"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send stop command");
                        messageFlag = PrinoRixMainForm.WM_STOPFIRSTINSTANCE;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/connect"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send connect command");
                        messageFlag = PrinoRixMainForm.WM_CONNECTFIRSTINSTANCE;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/disconnect"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send disconnect command");
                        messageFlag = PrinoRixMainForm.WM_DISCONNECTFIRSTINSTANCE;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/startup_on"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send startup_on");
                        messageFlag = PrinoRixMainForm.WM_CONNECTONATBOOT;
                        // startup_on and startup_off post the same message; they differ only in
                        // the GUIConnectOnBoot value this process writes before posting.
                        AccountsManager.Instance.GUIConnectOnBoot = true;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/startup_off"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send startup_off");
                        messageFlag = PrinoRixMainForm.WM_CONNECTONATBOOT;
                        AccountsManager.Instance.GUIConnectOnBoot = false;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/eolversion"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send eolversion");
                        messageFlag = PrinoRixMainForm.WM_END_OF_LIFE;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/readlastupdatecheck"))
                    {
                        Log.WriteLine("'Cytelio VPN Client' is already running! send ReadLastUpdateCheck");
                        messageFlag = PrinoRixMainForm.WM_READLASTUPDATECHECK;
                    }
                    else if (cmdArgs[2].ToLower().StartsWith("/state"))
                    {
                        Log.WriteLine("Get state");
                        // /state reads the state through the service connection directly, so it
                        // works without a running UI instance and never posts a message.
                        var state = ConnectionManager.Instance.ServiceCommunication.AppState;
                        Log.ConsoleOutput = true;
                        
                        NativeMethods.AttachConsole(-1);
                        // Prints the state name and its integer, for example "Connected 2" for a
                        // value of 2; the same integer becomes the exit code that Main returns.
                        Console.WriteLine(state.ToString() + " " +Convert.ToInt32(state).ToString());
                        Environment.ExitCode = Convert.ToInt32(state);
                    }
                    else if(cmdArgs.Length > 3 && cmdArgs[2].ToLower().StartsWith("/ias"))
                    {
                        Log.WriteLine("ias external");
                        CytelioRegistry.Instance.CytelioIas = cmdArgs[3];
                        messageFlag = PrinoRixMainForm.WM_IAS;

                    }
                    else
                    {
                        if (!Log.ConsoleOutput)
                        {
                            Log.ConsoleOutput = true;
                            NativeMethods.AttachConsole(-1);
                            Console.WriteLine();
                        }

                        Console.WriteLine("Error communication command: action flag not provided");
                    }

                    // Messages go out only when another instance already holds the mutex. They are
                    // posted to HWND_BROADCAST, so every top-level window receives them and this
                    // process does not wait for handling.
                    if (!isFirstInstance)
                    {
                        if (messageFlag != -1)
                        {
                            NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, messageFlag, IntPtr.Zero, IntPtr.Zero);

                        }
                    }
                }
                else
                {
                    if (!Log.ConsoleOutput)
                    {
                        Log.ConsoleOutput = true;
                        NativeMethods.AttachConsole(-1);
                        Console.WriteLine();
                    }

                    Console.WriteLine("Error communication command: action flag not provided");
                }

                //isFirstInstance == false means we are ALREADY RUNNING, so whether we're done
                return false;
            }

            // Another instance already owns the mutex and this launch is not a communicate
            // command.
            if (isFirstInstance == false)
            {
                // A connect command replaces the running instance: it asks that instance to stop,
                // waits a fixed 3000 ms, then returns true so this process starts its own UI.
                if (Program.mConnectCommandParameters.IsConnectCommand == true)
                {
                    Log.WriteLine("'Cytelio VPN Client' is already running! Stop first instance");
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, PrinoRixMainForm.WM_STOPFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);

                    Thread.Sleep(3000);
                    return true;
                }
                else
                {
                    // Any other second launch asks the running instance to bring itself forward
                    // and then ends.
                    Log.WriteLine("'Cytelio VPN Client' is already running! Multiple Instances");

                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, PrinoRixMainForm.WM_SHOWFIRSTINSTANCE, IntPtr.Zero, IntPtr.Zero);
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Prints usage to the parent console and returns false when the first argument begins with
        /// "help" or "/?" in any letter case; otherwise returns true without output.
        /// </summary>
        private static bool ShowHelp()
        {
            var cmdArgs = Environment.GetCommandLineArgs();

            if (cmdArgs.Length > 1 && (cmdArgs[1].ToLower().StartsWith("help") || cmdArgs[1].ToLower().StartsWith("/?"))) 
            {
                NativeMethods.AttachConsole(-1);
                Console.WriteLine();
                Console.WriteLine("PrinoRix command line interface (Version " + Application.ProductVersion + ")");
                Console.WriteLine();
                Console.WriteLine("Usage:");
                Console.WriteLine("    PrinoRix <command> </command paramters..> <additional parameters>");
                Console.WriteLine();
                Console.WriteLine("commands:");
                Console.WriteLine("    connect");
                Console.WriteLine("    communicate");
                Console.WriteLine("    help");
                Console.WriteLine();
                Console.WriteLine("connect: Initiate connection");
                Console.WriteLine("    Mandatory connect parameters:");
                Console.WriteLine("        /ac[count] <account> : Account name.");
                Console.WriteLine("        /us[er] <user>       : User name. If there is spaces in user name - use commas");
                Console.WriteLine("        /pw <password>       : Password");
                Console.WriteLine("        /fi[leconfig] <path> : Use configuration file instead of /ac, /us and /pw");
                Console.WriteLine("    Optional connect parameters:");
                Console.WriteLine("        /ad[dress] <address> : PoP Server address. May be host name or IP address");
                Console.WriteLine("        /ke[epalive] <period>: Set keepalive messages period in seconds.");
                Console.WriteLine("                               Echo messages are send only if this parameter is defined.");
                Console.WriteLine("        /st[artup] <on/off>  : Set \"Connect on startup\" on or off.");
                Console.WriteLine("        /sm[in] <on/off>     : Set \"Start Minimized\" on or off.");
                Console.WriteLine();
                Console.WriteLine("communicate: Send commands to an ALREADY RUNNING PrinoRix application and service");
                Console.WriteLine("    Use ONE of the following flags");
                Console.WriteLine("        /stop        : terminate all PrinoRix instances");
                Console.WriteLine("        /connect     : tell already running PrinoRix to connect");
                Console.WriteLine("        /disconnect  : tell already running PrinoRix disconnect");
                Console.WriteLine("        /startup_on  : tell already running PrinoRix set \"Connect on startup\"");
                Console.WriteLine("        /startup_off : tell already running PrinoRix reset \"Connect on startup\"");
                Console.WriteLine("        /state       : get service state\"");
                Console.WriteLine();
                Console.WriteLine("help : Displays this help message (same as /?)");
                Console.WriteLine();
                Console.WriteLine("Examples:");
                Console.WriteLine("    PrinoRix connect /acc revolvers /user freedom_arms /pw 9%8@7$6ABCD");
                Console.WriteLine("    PrinoRix connect /acc bodyguard /user \"smith wesson\" /pw 0%1@2$3ABCD /addr 203.0.113.10 /keepalive 5 /route 172.217.16.196/32 /console");
                Console.WriteLine("    PrinoRix communicate /stop");

                NativeMethods.FreeConsole();
                SendKeys.SendWait("{ENTER}");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Set by CheckConnectCommand, which runs before CheckSingletonAndCommunicationCommand;
        /// that handler reads IsConnectCommand to decide whether to stop a running instance.
        /// </summary>
        public static ConnectCommandParameters mConnectCommandParameters = null;
        private static bool CheckConnectCommand()
        {
            // The constructor is the only call made before IsConnectCommand and IsValid are read
            // here.
            mConnectCommandParameters = new ConnectCommandParameters();
            if (mConnectCommandParameters.IsConnectCommand == false)
                return true;

            // A non-connect launch or a valid connect command continues startup; only an invalid
            // connect command ends the process.
            if (mConnectCommandParameters.IsValid == true)
                return true;

            // Error paramters were provided 
            NativeMethods.AttachConsole(-1);
            Console.WriteLine();
            Console.WriteLine(mConnectCommandParameters.ErrorMessage);
            NativeMethods.FreeConsole();
            SendKeys.SendWait("{ENTER}");

            return false;
        }

        #endregion
        #region Execution CMDs
        public static int Pid { get; private set; }
        public static int SessionId { get; private set; }
        /// <summary>
        /// Logs every argument, then handles three one-shot commands. Each matching command returns
        /// false so the process ends without the main UI; anything else returns true.
        /// </summary>
        private static bool ExecuteCommand()
        {
            string[] cmdArgs = Environment.GetCommandLineArgs();
            foreach (var cmdArg in cmdArgs)
            {
                Trace.WriteLine("ExecuteCommand: " + cmdArg);
            }


            // Matches only when the named file exists; the command is then refused and the process
            // ends without reading the file.
            if (cmdArgs.Length > 2 && cmdArgs[1].ToLower().StartsWith("cncredentials") && File.Exists(cmdArgs[2]))
            {
                Trace.WriteLine("Adding users from *.cncredentials file is no longer supported");
                return false;
            }

            // Matches only when the file exists; a missing file falls through, and the launch
            // continues as a normal start.
            if (cmdArgs.Length > 2 && cmdArgs[1].ToLower().StartsWith("upload") && File.Exists(cmdArgs[2]))
            {
                var errorMessage = string.Empty;

                Stream fileStream = File.OpenRead(cmdArgs[2]);
                // CheckFile fills errorMessage through the ref parameter, and that text is shown
                // when the returned configuration is null or empty.
                var configuration = SplitTunnelConfigurationFile.CheckFile(fileStream, ref errorMessage);
                // A non-empty result opens the upload dialog; an empty or null result shows
                // errorMessage as the error text.
                if (configuration != null && configuration.Length > 0)
                {
                    // Show dialog
                    var splitTunnelConfigurationForm = new SplitTunnelConfigurationForm
                    {
                        FileName = Path.GetFileName(cmdArgs[2]),
                    };
                    // Modal dialog; any result other than OK leaves the registry and the service
                    // untouched.
                    var dialogResult = splitTunnelConfigurationForm.ShowDialog();
                    if (dialogResult == DialogResult.OK)
                    {
                        // Save path to last uploaded local file
                        var fullPath = Path.GetFullPath(cmdArgs[2]);
                        
                        Trace.WriteLine("Uploading local split tunnel file " + fullPath);
                        var fileName = Path.GetFileName(cmdArgs[2]);
                        // Only the bare file name is stored under ST_ConfName in the current
                        // user's hive, while the service is given the full path.
                        CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_ConfName", fileName);
                        ConnectionManager.Instance.ServiceCommunication.UploadSplitTunnelFile(fullPath,true);
                    }
                }
                else
                {
                    // Display informaltion message to the user
                    PrinoRixMainForm.ShowMessageBox(MethodBase.GetCurrentMethod().Name, errorMessage, "Load Split Tunnel Configuration File Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
                return false;
            }

            // Requires exactly one argument after the executable, so extra arguments make the
            // command fall through.
            if (cmdArgs.Length == 2 && cmdArgs[1].ToLower().StartsWith("collect-dev-posture"))
            {
                // The hello message is sent before the posture collection request on the same
                // service connection.
                ConnectionManager.Instance.ServiceCommunication.SendHello();
                ConnectionManager.Instance.ServiceCommunication.SendCollectDevicePosture();
                return false;
            }


            return true;
        }
        #endregion
        #region Clean Password
        /// <summary>
        /// Handles the clnpswd command: it writes arguments two to four to the trace when all three
        /// are present, otherwise logs that arguments are absent, and returns false in both cases
        /// so the process ends.
        /// </summary>
        private static bool CheckCleanPasswordCommand()
        {
            var cmdArgs = Environment.GetCommandLineArgs();

            if (cmdArgs.Length > 1 && cmdArgs[1].ToLower().StartsWith("clnpswd"))
            {
                if (cmdArgs.Length > 4)
                {
                    Trace.WriteLine("Remove \"" + cmdArgs[2] + "\" \"" + cmdArgs[3] + "\" \"" + cmdArgs[4] + "\"");
                }
                else
                {
                    Trace.WriteLine("Absent argument(s)");
                }

                return false;
            }

            return true;
        }
        #endregion
    }

    /// <summary>
    /// Borderless, 75% opaque overlay that never shows in the taskbar. When shown it moves to its
    /// Owner's location, opens ChildForm modally, copies the child's DialogResult, and closes
    /// itself when the child closes. Owner and ChildForm must be set before showing it, because the
    /// Shown handler uses both.
    /// </summary>
    public class SemiTransparentForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Form ChildForm { get; set; }

        public SemiTransparentForm()
        {
            AssertsExtentions.RegisterAsserts(this);
            this.InitializeComponent();
            // Manual positioning makes the Location set in the Shown and Move handlers take effect
            // instead of a default placement.
            this.StartPosition = FormStartPosition.Manual;
        }

        private void SemiTransparentForm_Shown(object sender, EventArgs e)
        {
            this.Location = this.Owner.Location;
            this.ChildForm.Move += ChildForm_Move;
            this.ChildForm.FormClosed += ChildForm_FormClosed;
            // ShowDialog blocks inside the Shown handler until the child closes, so the overlay
            // stays visible behind the child for that whole time.
            DialogResult = this.ChildForm.ShowDialog();
        }

        /// <summary>
        /// Handlers are detached before closing, so a ChildForm reused later does not keep calling
        /// into a closed overlay.
        /// </summary>
        private void ChildForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.ChildForm.Move -= ChildForm_Move;
            this.ChildForm.FormClosed -= ChildForm_FormClosed;
            this.Close();
        }

        /// <summary>
        /// A child move puts the overlay back at the owner's location, not at the child's, so the
        /// overlay stays aligned with the owner.
        /// </summary>
        private void ChildForm_Move(object sender, EventArgs e)
        {
            this.Location = this.Owner.Location;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on the managed path, when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SemiTransparentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(23)))), ((int)(((byte)(51)))));
            this.ClientSize = new System.Drawing.Size(225, 276);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SemiTransparentForm";
            this.Opacity = 0.75D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SemiTransparentForm";
            this.Shown += new System.EventHandler(this.SemiTransparentForm_Shown);
            this.ResumeLayout(false);

        }

        #endregion
    }

    /// <summary>
    /// Builds toast notification XML with the toolkit's ToastContentBuilder, wraps it in a WinRT
    /// ToastNotification, and shows it only when the notifier reports that toasts are allowed;
    /// dismissals and failures are only logged.
    /// </summary>
    public static class ToastNotificationManager
    {
        private static TraceSwitch _traceswitch = new TraceSwitch("ToastNotificationManager", "ToastNotificationManager:");
        /// <summary>
        /// Logging only; the dismiss reason tells whether the user, the app or a timeout removed
        /// the toast.
        /// </summary>
        public static void ToastDismissedEventHandler(Windows.UI.Notifications.ToastNotification sender,
            Windows.UI.Notifications.ToastDismissedEventArgs args)
        {
            Log.WriteLineEx(_traceswitch, System.Diagnostics.TraceLevel.Info,
                $"Toast dismissed. Reason: {args.Reason}");
        }

        /// <summary>
        /// Logging only; the error code is the only failure detail written.
        /// </summary>
        public static void ToastFailedEventHandler(Windows.UI.Notifications.ToastNotification sender,
            Windows.UI.Notifications.ToastFailedEventArgs args)
        {
            Log.WriteLineEx(_traceswitch, System.Diagnostics.TraceLevel.Error,
                "Toast failed to display. Reason: " + args.ErrorCode.ToString());
        }


        /// <summary>
        /// Uses an empty argument set, so the toast carries no key/value arguments.
        /// </summary>
        public static void ShowTextNotificationNoArgs(string title, string message, bool suppressPopup = false)
        {
            var args = new Dictionary<string, string>();
            ShowTextNotificationWithArgs(args, title, message, suppressPopup);
        }

        /// <summary>
        /// Each dictionary entry becomes a key/value argument on the toast; the title and message
        /// follow as two text lines.
        /// </summary>
        public static void ShowTextNotificationWithArgs(Dictionary<string, string> args, string title, string message, bool suppressPopup = false)
        {
            var builder = new Microsoft.Toolkit.Uwp.Notifications.ToastContentBuilder();
            foreach (var parameter in args)
            {
                builder.AddArgument(parameter.Key, parameter.Value);
            }

            // Windows 11 still reports major version 10 but with build numbers of 22000 or more,
            // so the build test limits the attribution text to older Windows 10 builds.
            if (System.Environment.OSVersion.Version.Major == 10 && Environment.OSVersion.Version.Build < 20000)
            {
                // This only works for Windows 10 versions prior to Version 2004 (build 20000)
                // https://stackoverflow.com/questions/61831702/toast-explains-why-your-notification-may-or-may-not-appear-within-microsoft-off
                builder.AddAttributionText("PrinoRix"); 
            }
            
            // The title is added first, so it is the first text line and the message the second.
            builder.AddText(title).AddText(message);

            Log.WriteLineEx(_traceswitch, System.Diagnostics.TraceLevel.Info," Toast Notification: Title: " + title + " Body: " + message);


            // Have to build a notification here manually, since instances of e.g. Windows.UI.Notifications.ToastNotification
            // are NOT accepted by Intellisense.
            DisplayNotification(builder.GetToastContent().GetXml(), suppressPopup);
            
        }

        
        /// <summary>
        /// Shows the toast only when the notifier setting is Enabled or a value not listed; each
        /// disabled reason logs a warning and shows nothing. An exception from Show is caught and
        /// logged, so callers never see it.
        /// </summary>
        private static void DisplayNotification(Windows.Data.Xml.Dom.XmlDocument xml, bool suppressPopup = false)
        {
            var toast = new Windows.UI.Notifications.ToastNotification(xml);
            // With SuppressPopup true, no banner pops up; the toast is placed straight into the
            // notification center.
            toast.SuppressPopup = suppressPopup;
            toast.Dismissed += ToastDismissedEventHandler;
            toast.Failed += ToastFailedEventHandler;

            // The compat notifier is used so an unpackaged desktop process can get a notifier
            // without its own package identity.
            var notifier = Microsoft.Toolkit.Uwp.Notifications.ToastNotificationManagerCompat.CreateToastNotifier();

            switch (notifier.Setting)
            {
                
                case Windows.UI.Notifications.NotificationSetting.DisabledForApplication:
                    Log.WriteLineEx(_traceswitch,TraceLevel.Warning," Couldn't show Toast notification, Toast notifications are disabled for PrinoRix application.");
                    break;
                case Windows.UI.Notifications.NotificationSetting.DisabledForUser:
                    Log.WriteLineEx(_traceswitch, TraceLevel.Warning," Couldn't show Toast notification, Toast notifications are disabled for this user.");
                    break;
                case Windows.UI.Notifications.NotificationSetting.DisabledByGroupPolicy:
                    Log.WriteLineEx(_traceswitch, TraceLevel.Warning," Couldn't show Toast notification, Toast notifications are disabled by group policy.");
                    break;
                case Windows.UI.Notifications.NotificationSetting.DisabledByManifest:
                    Log.WriteLineEx(_traceswitch, TraceLevel.Warning," Couldn't show Toast notification, Toast notifications are disabled by manifest.");
                    break;
                case Windows.UI.Notifications.NotificationSetting.Enabled:
                default:
                    try
                    {
                        notifier.Show(toast);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLineEx(_traceswitch, TraceLevel.Error," Couldn't show Toast notification, Exception thrown: " + e.ToString());
                    }
                    break;

            }
        }
    
    }

    /// <summary>
    /// Plain data holder for a bypass request; a new instance has PinCode 0 and an empty reason
    /// text.
    /// </summary>
    public class BypassRequest
    {
        public BypassRequest()
        {

        }
        public uint PinCode = 0;

        public string UserReasonText = "";
    }
}
