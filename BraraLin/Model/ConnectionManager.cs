/*
 * Runs command-line commands against a background service and returns an integer exit code for
 * each one. ExecuteCommand masks sensitive arguments for tracing, rejects malformed input and
 * passes the first word to a Command* method. Those methods send requests through
 * mServiceCommunication. Replies come back as events that the constructor wires to handler
 * methods. Each handler completes a TaskCompletionSource field that the waiting command created
 * just before its send, and the command waits on it with a timeout. Changes to users, startup or
 * split-tunnel settings are also broadcast as registered window messages, and one Instance is
 * shared by every call, so its fields keep their values between commands.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using DraroTix.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using Microsoft.Win32;
using DraroTix;
using System.Threading;
using System.Resources;
using Proto.ClientAntiTamper;

namespace BraraLin.Model
{
    /// <summary>
    /// The process-wide command front end. It keeps no per-command object, so every Command* method
    /// shares the same parsed-switch fields and reply completion sources.
    /// </summary>
    public class ConnectionManager : ConnectionManagerBase, IConnectionManager, IDisposable
    {
        /// <summary>
        /// Each message id is registered from a tag joined to a common suffix. Several of them are
        /// posted to HWND_BROADCAST after a command changes state. connect_on_start and
        /// start_minimized post WM_CONNECTONATBOOT, both split-tunnel settings post
        /// WM_SPLIT_TUNNEL_CONFIG, and user changes post WM_USER_UPDATE.
        /// </summary>
        public static readonly int WM_SHOWFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_STOPFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_STOPFIRSTINSTANCE|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_DISCONNECTFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_DISCONNECTFIRSTINSTANCE|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_CONNECTFIRSTINSTANCE = NativeMethods.RegisterWindowMessage("WM_CONNECTFIRSTINSTANCE|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_CONNECTONATBOOT = NativeMethods.RegisterWindowMessage("WM_CONNECTONATBOOT|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_SPLIT_TUNNEL_CONFIG = NativeMethods.RegisterWindowMessage("WM_SPLIT_TUNNEL_CONFIG|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_END_OF_LIFE = NativeMethods.RegisterWindowMessage("WM_END_OF_LIFE|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_READLASTUPDATECHECK = NativeMethods.RegisterWindowMessage("WM_READLASTUPDATECHECK|{0}", new object[] { "Cytelio VPN Client" });
        public static readonly int WM_USER_UPDATE = NativeMethods.RegisterWindowMessage("WM_USER_UPDATE|{0}", new object[] { "Cytelio VPN Client" });                

        /// <summary>
        /// Process exit codes. Success is 0, and failures start at 64 so they stay apart from the
        /// small status numbers that "home state" returns from printAppState. Those status numbers
        /// and the value 8 for a notification error are returned directly and are not members of
        /// this enum.
        /// </summary>
        public enum ExitCodes
        {
            ERROR_SUCCESS = 0,
            ERROR_USAGE = 64,
            ERROR_NO_VALID_USER = 65,
            ERROR_WRONG_STATE = 66,

            ERROR_CONNECTION = 67,
            ERROR_SPLIT_TUNNEL_CONFIG = 68,
            ERROR_CONNECT_SUPPORT = 69,
            ERROR_CREDENTIALS_FILE = 70,

            ERROR_WRONG_CREDENTIALS = 71,
            ERROR_CONNECTION_FAILED = 72,
            ERROR_SERVICE_NOT_RESPONDING = 73,
            ERROR_TUNNEL_DEVICE = 74,
            ERROR_NO_TIMEOUT = 75,
            ERROR_START_HTMLLISTENER = 76,
            ERROR_TIMEOUT_HTMLLISTENER = 77,

            /// <summary>
            /// Anti-tamper failures add an offset to this base. Send failure returns 10001, no
            /// acknowledgment 10002, a rejected request 10003, a state-query timeout 10004, a
            /// missing status 10005, protection off in the configuration 10006, and a blocking
            /// override reason 10007.
            /// </summary>
            ERROR_AT_CMD_USER = 10000
        }
        /// <summary>
        /// These words are shared by the dispatcher and by MaskSensitiveArgs, so the masking
        /// patterns always match the same command words that the parser accepts.
        /// </summary>
        private const string CMD_ANTITAMPER = "antitamper";
        private const string CMD_DISABLE = "disable";
        private const string CMD_HOME = "home";
        private const string CMD_BYPASS = "bypass";
        /// <summary>
        /// Written in place of pincodes and passwords in traced command lines and in the "new user"
        /// error text. The real value is never echoed.
        /// </summary>
        private const string MASKED_VALUE = "********";
        /// <summary>
        /// Filled from /na, /ac, /pa, /po, /pr and /ti switches by CommandUser and CommandHome. An
        /// empty string means the switch was not given. Because the instance is a singleton, a
        /// value parsed in one ExecuteCommand call stays until a later call overwrites it.
        /// </summary>
        private string User = string.Empty;
        private string Account = string.Empty;
        private string Password = string.Empty;
        private string Pop = string.Empty;
        private string Timeout = string.Empty;
        private string Provider = string.Empty;

        /// <summary>
        /// The limit is read once, when the instance is built, from a LocalMachine registry value,
        /// with Constants.MaxUserAccountNameLength as the fallback. It is compared with &gt;=
        /// against the user and account lengths added together. With a limit of 64, a 30-character
        /// user plus a 34-character account is rejected.
        /// </summary>
        private int MaxUserAccountNameLength = Convert.ToInt32(CytelioRegistry.Instance.ReadDraroTixVPNRegistry(Microsoft.Win32.RegistryHive.LocalMachine, "MaxUserAccountNameLength", ((int)Constants.MaxUserAccountNameLength).ToString(), "SOFTWARE\\DraroTixVPN"));

        private System.Threading.EventWaitHandle HtmlListenerFinished = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset);

        private NotificationMessageError mNotificationMessageError;

        /// <summary>
        /// Created on the first read of Instance and reused afterwards, so event subscriptions are
        /// made once per process.
        /// </summary>
        private static ConnectionManager _instance = null;
        /// <summary>
        /// Completed by the AppStateChanged handler. "home connect" creates it before SendVPNStart
        /// so that a state change arriving during the start is not missed.
        /// </summary>
        private TaskCompletionSource<bool> _tcsStateChanged;
        /// <summary>
        /// Taken only by QuerySupportAssistStatus, so that its replace, send and wait sequence on
        /// _vpnStateUpdated cannot overlap with another call of the same method.
        /// </summary>
        private readonly object _vpnStateQueryLock = new object();
        /// <summary>
        /// Replaced before each state query and completed by the VpnStateUpdate handler. It is
        /// volatile so that the handler reads the reference the waiting command assigned most
        /// recently.
        /// </summary>
        private volatile TaskCompletionSource<S2cVPNState> _vpnStateUpdated;
        private TaskCompletionSource<ATCommandResult> _atCmdResult;
        /// <summary>
        /// Replaced by each "home bypass" request. The handler uses TrySetResult, so a reply
        /// arriving after the first one is ignored.
        /// </summary>
        private TaskCompletionSource<ServiceToClient.Types.Commands> _bypassResult;
        /// <summary>
        /// Set by CommandInfo before it sends an info request and completed by the GetInfoResponse
        /// handler.
        /// </summary>
        private TaskCompletionSource<S2cGetInfo> _getInfoResult;

        /// <summary>
        /// Reading Instance constructs the singleton and subscribes it to service events. The
        /// getter returns the stored instance, so this returns true whenever construction succeeds.
        /// </summary>
        public static bool Create()
        {
            return Instance != null;
        }

        /// <summary>
        /// Lazily builds the single instance on first access. Later reads return the same object
        /// with all its parsed fields and completion sources.
        /// </summary>
        public static ConnectionManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConnectionManager();
                    
                }

                return _instance;
            }
        }

        /// <summary>
        /// Pairs the success flag of an anti-tamper acknowledgment with its optional response body.
        /// Resp may be null, and CommandAntiTamper then falls back to reporting NoError.
        /// </summary>
        private struct ATCommandResult
        {
            internal ATCommandResult(bool isSucceeded, S2cAntiTamperResponse resp)
            {
                IsSucceeded = isSucceeded;
                Resp = resp;
            }

            internal bool IsSucceeded { get; private set; }
            internal S2cAntiTamperResponse Resp { get; private set; }
        };

        /// <summary>
        /// The level of this public switch is set by ReadCommonSwitches from /verbose, /info,
        /// /warning or /error. The connection-manager switch below is not changed by those
        /// switches.
        /// </summary>
        public static TraceSwitch m_TraceSwitchServiceCommunication = new TraceSwitch("ServiceCommunication", "ServiceCommunication:");
        private static TraceSwitch m_TraceSwitchConnectionManager = new TraceSwitch("ConnectionManager", "ConnectionManager:");
        /// <summary>
        /// Overrides ts so that this class supplies its own ConnectionManager trace switch.
        /// </summary>
        protected override TraceSwitch ts { get { return m_TraceSwitchConnectionManager; } }




        /// <summary>
        /// Subscribes every reply handler once. The handlers stay attached for the life of the
        /// singleton and complete whichever completion source field is current when a reply
        /// arrives.
        /// </summary>
        public ConnectionManager()
            : base()
        {
            mServiceCommunication.AppStateChanged += MServiceCommunication_AppStateChanged;
            mServiceCommunication.VpnStateUpdate += MServiceCommunication_VpnStateUpdate;
            mServiceCommunication.PushNotificationArrived += MServiceCommunication_PushNotificationArrived;
            mServiceCommunication.MigrateCredentialsResponse += MigrateResponse;
            mServiceCommunication.AtResp += MServiceCommunication_AtResp;
            mServiceCommunication.BypassResponse += MServiceCommunication_BypassResponse;
            mServiceCommunication.GetInfoResponse += MServiceCommunication_GetInfoResponse;
        }

        public void Dispose()
        {

        }

        /// <summary>
        /// Entry point for one command line. It returns an ExitCodes value or a status number.
        /// Arguments are masked and traced first, and an empty array is a usage error. Help is
        /// checked before anything else. In antiTamperMode only "antitamper" is accepted. Otherwise
        /// a subcommand is required, common switches are read, and the first word chooses the
        /// handler. For example, ["home","state","/json"] reaches CommandHome, and ["version"]
        /// alone returns 64.
        /// </summary>
        public int ExecuteCommand(string[] args, in bool antiTamperMode = false)
        {
            var maskedArgs = MaskSensitiveArgs(args);
            Trace.WriteLine($"BraraLin {maskedArgs}");

            // The "home state" path waits while RowAppState is Unknown. Resetting it here makes
            // that path wait for a fresh report instead of reusing a state left on the singleton
            // by an earlier call.
            mServiceCommunication.ResetStateToUnknown();
            if (args.Length == 0)
            {
                ShowError("Use help parameter to get command line parameters list");
                return (int)ExitCodes.ERROR_USAGE;
            }

            // This is a prefix test, so "helpme" or "/?x" also print help. It runs before the
            // anti-tamper gate, so help is available in both modes, and ShowHelp picks the
            // section.
            if (args[0].ToLower().StartsWith("/?") || args[0].ToLower().StartsWith("help"))
            {
                ShowHelp(antiTamperMode);
                return (int)ExitCodes.ERROR_SUCCESS;
            }

            // In anti-tamper mode ReadCommonSwitches is never called, so /console and the
            // log-level switches have no effect. The single-argument check is skipped too, so
            // "antitamper" alone reaches CommandAntiTamper and gets its own usage message.
            if(antiTamperMode)
            {
                if (args[0].ToLower() == CMD_ANTITAMPER)
                {
                    return CommandAntiTamper(args);
                }
                else
                {
                    ShowError($"Wrong parameters provided: {args[0]}");
                    return (int)ExitCodes.ERROR_USAGE;
                }
            }

            // Every command needs a subcommand, so a single argument is a usage error.
            if (args.Length == 1)
            {
                ShowError($"Wrong parameters provided: {args[0]}");
                return (int)ExitCodes.ERROR_USAGE;
            }

            // Switches are applied before dispatch so that tracing covers the command itself. They
            // are not removed from args, so every command parser still sees them. For example,
            // "home bypass start /console" fails as an unknown argument.
            ReadCommonSwitches(args);

            // The first word is lowercased, so command words are case-insensitive. Anything not
            // listed, including "ua" typed with a typo, returns ERROR_USAGE with the word echoed.
            switch (args[0].ToLower())
            {
                case "version":
                    return CommandVersion(args);
                case "user":
                    return CommandUser(args);
                case "settings":
                    return CommandSettings(args);
                case CMD_HOME:
                    return CommandHome(args);
                case "ua":
                    return CommandUa(args);
                case "log":
                    return CommandLog(args);
                case "upgrade":
                    return CommandUpgrade(args);
                case CMD_ANTITAMPER:
                    return CommandAntiTamper(args);
                case "info":
                    return CommandInfo(args);
                case "record":
                    return CommandRecord(args);
                default:
                    ShowError($"Wrong parameters provided: {args[0]}");
                    return (int)ExitCodes.ERROR_USAGE;
            }
        }

        /// <summary>
        /// Handles "home bypass start|stop". The action is args[2]. "stop" takes nothing after it.
        /// "start" accepts --pincode and --reason pairs. Both send one request, wait up to 5000 ms
        /// for a Commands reply, and map that reply to an exit code. A timeout returns
        /// ERROR_SERVICE_NOT_RESPONDING.
        /// </summary>
        private int CommandHomeBypass(string[] args)
        {
            if (args.Length < 3)
            {
                ShowError("home bypass {start | stop}");
                return (int)ExitCodes.ERROR_USAGE;
            }

            // The action word is compared in invariant lowercase, so "STOP" and "Stop" both match.
            var action = args[2].ToLowerInvariant();
            if (action == "stop")
            {
                // Exactly three words are allowed, so any common switch such as /verbose added to
                // a stop makes it a usage error.
                if (args.Length != 3)
                {
                    ShowError("home bypass stop does not accept arguments");
                    return (int)ExitCodes.ERROR_USAGE;
                }

                // The completion source must exist before SendBypassStop. A reply that arrives
                // before the assignment would find no source, or the previous one, and the wait
                // would time out.
                _bypassResult = new TaskCompletionSource<ServiceToClient.Types.Commands>();
                mServiceCommunication.SendBypassStop();

                // A stop is accepted only if the reply is BypassStopDone. Any other reply is
                // reported as a wrong state.
                if (!_bypassResult.Task.Wait(5000))
                {
                    ShowError("Timeout waiting for bypass response");
                    return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
                }

                if (_bypassResult.Task.Result != ServiceToClient.Types.Commands.BypassStopDone)
                {
                    ShowError($"Unexpected bypass response: {_bypassResult.Task.Result}");
                    return (int)ExitCodes.ERROR_WRONG_STATE;
                }

                Console.WriteLine($"BypassResult: {_bypassResult.Task.Result}");
                return (int)ExitCodes.ERROR_SUCCESS;
            }

            // Only "start" continues past this point. Any other word, including an empty one,
            // prints the usage line.
            if (action != "start")
            {
                ShowError("home bypass {start | stop}");
                return (int)ExitCodes.ERROR_USAGE;
            }

            uint pincode = 0;
            string reason = string.Empty;
            // Options start after the action, and each one consumes its value through ++i. For
            // ["home","bypass","start","--pincode","42","--reason","travel"], pincode becomes 42
            // and reason "travel". If an option repeats, its last value wins. If none is given,
            // pincode stays 0 and reason stays empty.
            for (int i = 3; i < args.Length; i++)
            {
                switch (args[i].ToLowerInvariant())
                {
                    case "--pincode":
                        // Because of the short-circuit, args[++i] is read only when a value
                        // exists. A negative or non-numeric pincode fails uint.TryParse and
                        // returns ERROR_USAGE.
                        if (i + 1 >= args.Length || !uint.TryParse(args[++i], out pincode))
                        {
                            ShowError("home bypass start: --pincode requires a numeric value");
                            return (int)ExitCodes.ERROR_USAGE;
                        }
                        break;
                    case "--reason":
                        if (i + 1 >= args.Length)
                        {
                            ShowError("home bypass start: --reason requires a value");
                            return (int)ExitCodes.ERROR_USAGE;
                        }
                        reason = args[++i];
                        break;
                    default:
                        ShowError($"home bypass start: unknown argument {args[i]}");
                        return (int)ExitCodes.ERROR_USAGE;
                }
            }

            // A fresh source is created for the start request for the same reason as for stop. It
            // must exist before SendBypassRequest so that a quick reply is caught.
            _bypassResult = new TaskCompletionSource<ServiceToClient.Types.Commands>();
            mServiceCommunication.SendBypassRequest(pincode, reason);

            if (!_bypassResult.Task.Wait(5000))
            {
                ShowError("Timeout waiting for bypass response");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            // BypassEnabled returns success. BypassDisabled is taken as a wrong pincode and
            // returns 71. NotAlwaysOnMode and any other reply return ERROR_WRONG_STATE with the
            // reply printed.
            switch (_bypassResult.Task.Result)
            {
                case ServiceToClient.Types.Commands.BypassEnabled:
                    Console.WriteLine($"BypassResult: {_bypassResult.Task.Result}");
                    return (int)ExitCodes.ERROR_SUCCESS;
                case ServiceToClient.Types.Commands.BypassDisabled:
                    ShowError("wrong pincode");
                    return (int)ExitCodes.ERROR_WRONG_CREDENTIALS;
                case ServiceToClient.Types.Commands.NotAlwaysOnMode:
                    ShowError("bypass is only available in Always-On mode");
                    return (int)ExitCodes.ERROR_WRONG_STATE;
                default:
                    ShowError($"Unexpected bypass response: {_bypassResult.Task.Result}");
                    return (int)ExitCodes.ERROR_WRONG_STATE;
            }
        }

        /// <summary>
        /// Handles "antitamper enable|disable|status". After parsing, it checks that the service
        /// answers, sends one request, and waits up to 2000 ms for the acknowledgment. It then
        /// polls the VPN state up to 15 times until IsActive matches the request. Each poll sleeps
        /// 2 s and waits up to 2 s, so a full run takes about 30 to 60 seconds.
        /// </summary>
        private int CommandAntiTamper(string[] args)
        {
            if (args.Length < 2)
            {
                ShowError("Invalid parameters provided for the antitamper command.");
                return (int)ExitCodes.ERROR_USAGE;
            }

            bool isEnable;
            uint bypassCode = 0;
            // These defaults are used when an argument is left out. An enable request still
            // carries bypassCode 0, the default timeout and the Manual source, because one request
            // type serves both directions.
            uint requestTimeout = (uint)Constants.DefaultBypassTimeout; // default timeout in seconds
            var bypassSource = AntiTamperBypassSource.Manual;
            var protectionLevel = Proto.SdpClientEnums.AntiTamperProtectLevel.Protect;

            // The optional level is args[2]. Without it, protection defaults to Protect.
            if (args[1].ToLower() == "enable")
            {
                isEnable = true;

                if (args.Length > 2)
                {
                    Proto.SdpClientEnums.AntiTamperProtectLevel parsedProtectionLevel;
                    // Parsing ignores case, so "protect" matches. Enum.TryParse also accepts a
                    // numeric string, even one that matches no named member.
                    if (!Enum.TryParse(args[2], true, out parsedProtectionLevel))
                    {
                        ShowError($"Invalid protection level for enabling antitamper. Valid options are {string.Join(", ", Enum.GetNames(typeof(Proto.SdpClientEnums.AntiTamperProtectLevel)))}.");
                        return (int)ExitCodes.ERROR_USAGE;
                    }
                    protectionLevel = parsedProtectionLevel;
                }
            }
            else if (args[1].ToLower() == CMD_DISABLE)
            {
                isEnable = false;

                // The pincode is required as the third word and must parse as uint.
                // MaskSensitiveArgs blanks this same position before tracing.
                if (args.Length < 3 || !uint.TryParse(args[2], out bypassCode))
                {
                    ShowError("Invalid or missing pincode for disabling antitamper.");
                    return (int)ExitCodes.ERROR_USAGE;
                }

                // The optional tail is positional: a duration first, then a bypass source.
                // "antitamper disable 42 30m Manual" gives 1800 seconds and Manual. "antitamper
                // disable 42 Manual" is not a duration, so "Manual" becomes the source.
                int argIndex = 3;
                if (argIndex < args.Length)
                {
                    string potentialTimeout = args[argIndex];
                    // IsDurationArgument only checks for an h, m or s suffix or an all-digit
                    // token. A source word ending in one of those letters is therefore taken as a
                    // duration, fails TryParseDuration, and returns a usage error.
                    if (IsDurationArgument(potentialTimeout))
                    {
                        uint timeoutValue;
                        if (!TryParseDuration(potentialTimeout, out timeoutValue))
                        {
                            ShowError("Invalid timeout format for disabling antitamper.");
                            return (int)ExitCodes.ERROR_USAGE;
                        }
                        requestTimeout = timeoutValue;
                        argIndex++;
                    }
                }

                // Only one token after the timeout is read as the source. Any further words are
                // ignored.
                if (argIndex < args.Length)
                {
                    AntiTamperBypassSource parsedBypassSource;
                    if (!Enum.TryParse(args[argIndex], true, out parsedBypassSource))
                    {
                        ShowError($"Invalid bypass source for disabling antitamper. Valid options are {string.Join(", ", Enum.GetNames(typeof(AntiTamperBypassSource)))}.");
                        return (int)ExitCodes.ERROR_USAGE;
                    }
                    bypassSource = parsedBypassSource;
                }
            }
            else if (args[1].ToLower() == "status")
            {
                return CommandAntiTamperStatus();
            }
            else
            {
                ShowError("Invalid parameters provided for the antitamper command.");
                return (int)ExitCodes.ERROR_USAGE;
            }

            // The status branch has already returned, so this request is always an enable or a
            // disable.
            var atRequest = new C2sAntiTamperRequest
            {
                Enabled = isEnable,
                BypassCode = bypassCode,
                RequestTimeout = requestTimeout,
                BypassSource = bypassSource,
                ProtectionLevel = protectionLevel,
            };

            // The hello result is checked before the completion source is created, so a stopped
            // service fails fast with 73 instead of waiting for the acknowledgment timeout.
            if (mServiceCommunication.SendHello() == Proto.SdpClientEnums.AppState.ServiceNotResponding)
            {
                ShowError("Service not responding");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            // Created before the send so that a fast acknowledgment finds it. The AtResp handler
            // completes it.
            _atCmdResult = new TaskCompletionSource<ATCommandResult>();

            // A false return from the send path means the request never left, and 10001 is
            // returned.
            if (!mServiceCommunication.SendAntiTamperRequest(atRequest))
            {
                ShowError("AT command failed");
                return (int)ExitCodes.ERROR_AT_CMD_USER + 1;
            }

            // Wait for the AT response
            bool completed = _atCmdResult.Task.Wait(2000);
            if (!completed)
            {
                ShowError("Timeout waiting for AT command to complete.");
                return (int)ExitCodes.ERROR_AT_CMD_USER + 2;
            }
            // IsSucceeded is false for every reply except AtreqSucceeded. Such a reply returns
            // 10003 with the reported request error.
            if (!_atCmdResult.Task.Result.IsSucceeded)
            {
                // When the service supplies no response body, the reported error falls back to
                // NoError.
                var errorStr = _atCmdResult.Task.Result.Resp?.ReqErr.ToDisplayString() ?? AntiTamperRequestError.NoError.ToDisplayString();
                ShowError($"AT command failed: {errorStr}");
                return (int)ExitCodes.ERROR_AT_CMD_USER + 3;
            }

            // The counter runs 1 through 15, so there are 15 attempts. Each attempt sleeps 2
            // seconds before querying, so even a change that takes effect at once is reported
            // after at least 2 seconds.
            for (int i = 1; i < 16; i++)
            {
                Console.WriteLine($"Wait for AT state change..");
                Thread.Sleep(2 * 1000);

                // Each attempt uses a new source, so a reply to an earlier query cannot satisfy
                // this one. One missed reply ends the command with 10004 rather than trying again.
                _vpnStateUpdated = new TaskCompletionSource<S2cVPNState>();
                mServiceCommunication.SendQueryVPNState();

                completed = _vpnStateUpdated.Task.Wait(2000);
                if (!completed)
                {
                    ShowError("Timeout waiting for VPN state update.");
                    return (int)ExitCodes.ERROR_AT_CMD_USER + 4;
                }

                var state = _vpnStateUpdated.Task.Result;
                // A reply without AntiTamperStatus ends the poll with 10005.
                if (state == null || state.AntiTamperStatus == null)
                {
                    ShowError("Failed to retrieve AT state.");
                    return (int)ExitCodes.ERROR_AT_CMD_USER + 5;
                }
                var atStatus = state.AntiTamperStatus;
                Console.WriteLine($"AntiTamperStatus, try: #{i}");
                Console.WriteLine($"  IsActive        : {atStatus.IsActive}");
                Console.WriteLine($"  ProtectionLevel : {atStatus.ProtectionLevel}");
                Console.WriteLine($"  Timeout         : {atStatus.Timeout}");
                var protectState = atStatus.ProtectState;
                if (protectState != null)
                {
                    Console.WriteLine($"  OverrideReason  : {protectState.OverrideReason}");
                }

                // Check if the state matches the expected value
                if (atStatus.IsActive == isEnable)
                {
                    Console.WriteLine("Succeeded.");
                    return (int)ExitCodes.ERROR_SUCCESS;
                }
                else if (protectState != null)
                {
                    if (isEnable)
                    {
                        var reason = protectState.OverrideReason;
                        if (protectState.ConfigProtectLevel == ProtectLevel.Off)
                        {
                            ShowError("Anti-tamper enable failed: Off in configuration.");
                            return (int)ExitCodes.ERROR_AT_CMD_USER + 6;
                        }
                        // do not report temporary bypass reasons, since the AT will be enabled after the timeout has expired
                        else if (!AppStateUtils.IsAntiTamperTempBypass(reason) && reason != OverrideReason.None)
                        {
                            ShowError($"Anti-tamper enable failed: {reason}");
                            return (int)ExitCodes.ERROR_AT_CMD_USER + 7;
                        }
                    }
                }
            }
        
            // Reached after 15 attempts without IsActive matching the request and without an
            // enable-specific failure reason.
            ShowError("Anti-tamper state did not change as expected.");
            return (int)ExitCodes.ERROR_WRONG_STATE;
        }

        /// <summary>
        /// Reads and prints the current anti-tamper status with one state query. Both a query
        /// timeout and a missing status return ERROR_SERVICE_NOT_RESPONDING, unlike the 10004 and
        /// 10005 codes in CommandAntiTamper.
        /// </summary>
        private int CommandAntiTamperStatus()
        {
            if (mServiceCommunication.SendHello() == Proto.SdpClientEnums.AppState.ServiceNotResponding)
            {
                ShowError("Service not responding");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            _vpnStateUpdated = new TaskCompletionSource<S2cVPNState>();
            mServiceCommunication.SendQueryVPNState();

            if (!_vpnStateUpdated.Task.Wait(2000))
            {
                ShowError("Timeout waiting for VPN state update.");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            var state = _vpnStateUpdated.Task.Result;
            if (state == null || state.AntiTamperStatus == null)
            {
                ShowError("Failed to retrieve AT state.");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }
            var atStatus = state.AntiTamperStatus;
            Console.WriteLine($"AntiTamperStatus:");
            Console.WriteLine($"  IsActive        : {atStatus.IsActive}");
            Console.WriteLine($"  ProtectionLevel : {atStatus.ProtectionLevel}");
            Console.WriteLine($"  Timeout         : {atStatus.Timeout}");
            var protectState = atStatus.ProtectState;
            if (protectState != null)
            {
                Console.WriteLine($"  OverrideReason  : {protectState.OverrideReason}");
            }

            return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// Only the suffix or a plain number is checked here, not the digits before the suffix.
        /// "abcs" counts as a duration, and TryParseDuration then rejects it.
        /// </summary>
        private bool IsDurationArgument(string arg)
        {
            uint timeout;
            return arg.EndsWith("h", StringComparison.OrdinalIgnoreCase) ||
                   arg.EndsWith("m", StringComparison.OrdinalIgnoreCase) ||
                   arg.EndsWith("s", StringComparison.OrdinalIgnoreCase) ||
                   uint.TryParse(arg, out timeout);
        }

        /// <summary>
        /// Converts a duration to seconds by its suffix. "2h" gives 7200, "90m" gives 5400, "45s"
        /// gives 45 and a bare "45" gives 45. "1.5h" or "h" fail and return false with timeout left
        /// at 0.
        /// </summary>
        private bool TryParseDuration(string arg, out uint timeout)
        {
            timeout = 0;
            string lowerArg = arg.ToLower();

            if (lowerArg.EndsWith("h"))
            {
                uint hours;
                // TrimEnd removes every trailing copy of the letter, so "5hh" becomes "5" and then
                // 18000 seconds.
                if (uint.TryParse(lowerArg.TrimEnd('h'), out hours))
                {
                    timeout = hours * 3600;
                    return true;
                }
            }
            else if (lowerArg.EndsWith("m"))
            {
                uint minutes;
                if (uint.TryParse(lowerArg.TrimEnd('m'), out minutes))
                {
                    timeout = minutes * 60;
                    return true;
                }
            }
            else if (lowerArg.EndsWith("s"))
            {
                uint seconds;
                if (uint.TryParse(lowerArg.TrimEnd('s'), out seconds))
                {
                    timeout = seconds;
                    return true;
                }
            }
            else if (uint.TryParse(lowerArg, out uint defaultSeconds))
            {
                timeout = defaultSeconds;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Requires exactly "upgrade check". Common switches count toward args.Length, so "upgrade
        /// check /verbose" is a usage error. It returns success once the request is sent, without
        /// waiting for any result.
        /// </summary>
        private int CommandUpgrade(string[] args)
        {
            if (args.Length == 2 && args[1].ToLower() == "check")
            {
                if (mServiceCommunication.SendHello() == Proto.SdpClientEnums.AppState.ServiceNotResponding)
                {
                    ShowError("Service not responding");
                    return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
                }

                mServiceCommunication.SendCheckForNewVersion();

                return (int)ExitCodes.ERROR_SUCCESS;
            }

            ShowError("Invalid parameters provided for the upgrade command.");
            return (int)ExitCodes.ERROR_USAGE;
        }

        /// <summary>
        /// Requires exactly "ua serialize". The hello result is not checked. A mismatch returns
        /// ERROR_USAGE with no message printed.
        /// </summary>
        private int CommandUa(string[] args)
        {
            if (args.Length == 2 && args[1].ToLower() == "serialize")
            {
                mServiceCommunication.SendHello();
                mServiceCommunication.SendSerializeForUpgrade();
                return (int)ExitCodes.ERROR_SUCCESS;
            }

            return (int)ExitCodes.ERROR_USAGE;
        }


        /// <summary>
        /// "get" and "reset" send a null level map, with the reset flag set for "reset", and then
        /// print LastResponse as it stands after the call returns. Any other subcommand except
        /// "set" returns success without doing anything.
        /// </summary>
        private int CommandLog(string[] args)
        {
            if (args[1].ToLower() == "get" || args[1].ToLower() == "reset")
            {
                mServiceCommunication.SendHello();
                mServiceCommunication.SendVPNSetLogginglevelCommand(null, args[1].ToLower() == "reset");
                Console.WriteLine(mServiceCommunication.LastResponse);
                return (int)ExitCodes.ERROR_SUCCESS;

            }
            else if (args[1].ToLower() == "set")
            {
                // Builds name-to-level pairs from "/name value" tokens.
                // ["log","set","/file","DBG","/ssl","WRN"] gives {file: DBG, ssl: WRN}. A name
                // given twice makes Dictionary.Add throw ArgumentException.
                var pairsDict = new Dictionary<string, string>();

                // The scan starts at "set", which has no slash and is skipped. Tokens without a
                // leading slash are skipped as well. Common switches also start with "/", so one
                // placed just before a pair takes the next token as its value.
                for (int i = 1; i < args.Length; i++)
                {
                    if (args[i].StartsWith("/") && i + 1 < args.Length)
                    {
                        pairsDict.Add(args[i].Substring(1), args[++i]);
                    }
                }

                mServiceCommunication.SendHello();
                mServiceCommunication.SendVPNSetLogginglevelCommand(pairsDict, false);
                return (int)ExitCodes.ERROR_SUCCESS;
            }
            else
                return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// Handles the settings subcommands. Only connect_on_start talks to the credential list.
        /// start_minimized writes the registry directly, and the split-tunnel settings go straight
        /// to the service. Each one broadcasts a window message and returns success unless its
        /// argument is missing or wrong.
        /// </summary>
        private int CommandSettings(string[] args)
        {
            switch (args[1].ToLower())
            {
                case "connect_on_start":
                    // The value comes from enable or disable in args[2]. The default of true is
                    // always overwritten or the branch returns a usage error.
                    bool connect = true;

                    if (args.Length > 2 && args[2].ToLower() == "enable")
                        connect = true;
                    else if (args.Length > 2 && args[2].ToLower() == CMD_DISABLE)
                        connect = false;
                    else
                    {
                        ShowError($"Wrong parameters provided: settings connect_on_start {(args.Length > 2 ? args[2] : "No parameter")}");
                        return (int)ExitCodes.ERROR_USAGE;
                    }

                    // The setting is stored only when a user is selected, so the accounts are loaded first.
                    mServiceCommunication.SendHello();
                    if (!waitForCredentials(2000))
                    {
                        ShowError("Timeout waiting to receive credentials from the service");
                        return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
                    }
                    // With no selected user nothing is stored or broadcast, yet the command still
                    // returns success.
                    if (AccountsManager.Instance.HaveSelectedUser)
                    {
                        if (AccountsManager.Instance.GUIConnectOnBoot != connect)
                        {
                            // The setter sends through the window's ConnectionManager, which this process does not run.
                            var credentialList = AccountsManager.Instance.UICredentialList;
                            credentialList.List[(int)credentialList.Selected].UserConnectStartup = connect;
                            SendCredentials(ClientToService.Types.Commands.UpdateCredentialsGuiConnectOnBoot);
                        }

                        // The broadcast is sent even when the value was already equal and no
                        // credentials were sent.
                        NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, ConnectionManager.WM_CONNECTONATBOOT, System.IntPtr.Zero, System.IntPtr.Zero);
                    }
                    break;
                case "start_minimized":
                    bool minimized = true;
                    if (args.Length > 2 && args[2].ToLower() == "enable")
                        minimized = true;
                    else if (args.Length > 2 && args[2].ToLower() == CMD_DISABLE)
                        minimized = false;
                    else
                    {
                        ShowError($"Wrong parameters provided: settings start_minimized {(args.Length > 2 ? args[2] : "No parameter")}");
                        return (int)ExitCodes.ERROR_USAGE;
                    }

                    // This setting goes only to the local registry. It still posts the same
                    // WM_CONNECTONATBOOT message that connect_on_start uses.
                    CytelioRegistry.Instance.GUIStartMinimized = minimized;
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, ConnectionManager.WM_CONNECTONATBOOT, System.IntPtr.Zero, System.IntPtr.Zero);
                    break;
                // Checks that the file exists and validates it, then uploads the path when at
                // least one subnet parsed. Otherwise it uploads an empty path with the flag false.
                // The legacy data is deleted and WM_SPLIT_TUNNEL_CONFIG is broadcast in both
                // cases.
                case "split_tunnel_file":
                    if (args.Length == 2)
                    {
                        ShowError("Parameters not provided: settings split_tunnel_file <path>");
                        return (int)ExitCodes.ERROR_USAGE;
                    }
                    if (!File.Exists(args[2]))
                    {
                        ShowError("File not exists: settings split_tunnel_file " + args[2]);
                        return (int)ExitCodes.ERROR_SPLIT_TUNNEL_CONFIG;
                    }

                    var error = string.Empty;
                    // Validation reads the file through a new stream. A null or empty subnet array
                    // counts as invalid, and the error text comes back through the ref parameter.
                    var subnets = Utils.CheckSplitTunnelConfigurationFile(File.OpenRead(args[2]), ref error);
                    if (subnets != null && subnets.Length > 0)
                    {
                        mServiceCommunication.UploadSplitTunnelFile(args[2], true);
                    }
                    else
                    {
                        // An invalid file clears the service-side configuration and prints an
                        // error, but the method still reaches the final ERROR_SUCCESS.
                        mServiceCommunication.UploadSplitTunnelFile(string.Empty, false);
                        ShowError("File Split Tunnel Configuration error" + error);
                    }

                    CytelioRegistry.Instance.DeleteLegacySplitTunnelInfo();

                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, WM_SPLIT_TUNNEL_CONFIG, System.IntPtr.Zero, System.IntPtr.Zero);

                    break;
                case "split_tunnel_mode":
                    bool splitTunnelModeEnabled = true;
                    if (args.Length > 2 && args[2].ToLower() == "enable")
                        splitTunnelModeEnabled = true;
                    else if (args.Length > 2 && args[2].ToLower() == CMD_DISABLE)
                        splitTunnelModeEnabled = false;
                    else
                    {
                        ShowError($"Wrong parameters provided: user split_tunnel_mode {(args.Length > 2 ? args[2] : "No parameter")}");
                        return (int)ExitCodes.ERROR_USAGE;
                    }

                    // Only a flag is sent here, with no hello first. The window broadcast lets
                    // listeners refresh their split-tunnel view.
                    mServiceCommunication.SendEnableLocalSplitTunnel(splitTunnelModeEnabled);
                    NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, WM_SPLIT_TUNNEL_CONFIG, System.IntPtr.Zero, System.IntPtr.Zero);
                    break;
                default:
                    ShowError($"Wrong parameters provided: settings {args[1]}");
                    return (int)ExitCodes.ERROR_USAGE;
            }

            return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// Handles the "home" subcommands. It first reads /pr, /po and /ti switches, then sends a
        /// hello and waits for credentials for every subcommand, even "perf" and "uistate". It then
        /// runs the chosen action and returns an ExitCodes value or, for "state", a status number.
        /// </summary>
        private int CommandHome(string[] args)
        {
            // Reset on every "home" call so that a timeout parsed by an earlier call on the
            // singleton does not carry over.
            Timeout = "0";
            if (args.Length > 2)
            {
                // Switches are matched by prefix with else-if, and each one consumes the following
                // token. The loop stops when the current token is the last one, so a trailing
                // switch with no value is ignored.
                for (int i = 2; i < args.Length; i++)
                {
                    if (i + 1 == args.Length)
                        break;
                    else if (args[i].ToLower().StartsWith("/pr"))
                        Provider = args[++i];
                    else if (args[i].ToLower().StartsWith("/po"))
                        Pop = args[++i];
                    else if (args[i].ToLower().StartsWith("/ti"))
                        Timeout = args[++i];
                }
            }

            // waitForCredentials is given up to 2000 ms after the hello. A false result is
            // reported as a service timeout before any subcommand runs.
            mServiceCommunication.SendHello(); 

            // Wait a while until message arrive from service
            if (!waitForCredentials(2000))
            {
                ShowError("Timeout waiting to receive credentials from the service");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            switch (args[1].ToLower())
            {
                case "connect":
                    // GetConnectionState reports Disconnected for every state it does not map,
                    // including ServiceNotResponding and Bypass, so those states pass this check.
                    // In any mapped state a stop is sent and 66 is returned, so a second connect
                    // while connected ends the connection.
                    if (GetConnectionState() != GUIConnectionState.Disconnected)
                    {
                        ShowError("Wrong initial state " + mServiceCommunication.RowAppState.ToString() + " " + Convert.ToInt32(mServiceCommunication.RowAppState).ToString());
                        mServiceCommunication.SendVPNStop();
                        return (int)ExitCodes.ERROR_WRONG_STATE;
                    }

                    if (!AccountsManager.Instance.HaveSelectedUser)
                    {
                        ShowError("No valid user");
                        return (int)ExitCodes.ERROR_NO_VALID_USER;
                    }

                    // Created before the start so that the AppStateChanged handler can complete
                    // it. The 500 ms wait only gives the state a chance to change and its outcome
                    // is not checked, so the exit code comes from SendVPNStart alone.
                    _tcsStateChanged = new TaskCompletionSource<bool>();
                    var exitCode = SendVPNStart();

                    _tcsStateChanged.Task.Wait(500);

                    return exitCode;
                case "disconnect":
                    {
                        mServiceCommunication.SendHello();
                        // A stop is sent only from these five states. The set includes Closing and
                        // the adapter-wait states that GetConnectionState would call Connecting or
                        // Reconnecting.
                        if (mServiceCommunication.RowAppState != Proto.SdpClientEnums.AppState.Running &&
                            mServiceCommunication.RowAppState != Proto.SdpClientEnums.AppState.CytelioReconnectingWaitAdapter &&
                            mServiceCommunication.RowAppState != Proto.SdpClientEnums.AppState.WaitAdapter &&
                            mServiceCommunication.RowAppState != Proto.SdpClientEnums.AppState.CytelioConnecting &&
                            mServiceCommunication.RowAppState != Proto.SdpClientEnums.AppState.Closing
                            )
                        {
                            ShowError("Wrong initial state " + mServiceCommunication.RowAppState.ToString() + " " + Convert.ToInt32(mServiceCommunication.RowAppState).ToString());
                            return (int)ExitCodes.ERROR_WRONG_STATE;
                        }

                        mServiceCommunication.SendVPNStop();
                    }
                        return (int)ExitCodes.ERROR_SUCCESS;
                case "state":
                    {
                        // Both flags are found anywhere in args, in any case. When both are given,
                        // /jsonraw wins in the output branch below.
                        bool isJsonRaw = args.Where(s => s.ToLower() == "/jsonraw").FirstOrDefault() != null;
                        bool isJson = args.Where(s => s.ToLower() == "/json").FirstOrDefault() != null;

                        // Assigned before the hello so that any state update arriving from this
                        // point on completes it, including one caused by the query below.
                        _vpnStateUpdated = new TaskCompletionSource<S2cVPNState>();
                        mServiceCommunication.SendHello();

                        var st = mServiceCommunication.RowAppState;

                        if (mNotificationMessageError != null)
                        {
                            Console.WriteLine("APP_STATE_CYTELIO_CONNECTION_FAILED_WRONG_CREDENTIALS");
                            Trace.WriteLine(mNotificationMessageError.extra.error);
                            return 8;
                        }
                        // Do we even have data yet?
                        if (st == Proto.SdpClientEnums.AppState.Unknown)
                        {
                            // Polls RowAppState every 100 ms for about 5 seconds after asking for
                            // the VPN state. It leaves with st still Unknown if nothing arrives,
                            // and printAppState then prints the raw enum value.
                            DateTime dtStart = DateTime.Now;
                            Trace.WriteLine("Wait change of state");
                            mServiceCommunication.SendQueryVPNState();

                            while ((st = mServiceCommunication.RowAppState) == Proto.SdpClientEnums.AppState.Unknown)
                            {
                                // Well, we need to break somehow
                                TimeSpan elapsed = DateTime.Now - dtStart;
                                if (elapsed.TotalMilliseconds > 5000)
                                {
                                    break;
                                }
                                Thread.Sleep(100);
                            }
                        }

                        // Waits up to 1 second for the full state message. If none comes, only the
                        // status line is printed, and JSON modes print nothing.
                        Task.WaitAny(_vpnStateUpdated.Task, Task.Delay(1000));

                        Trace.WriteLine(st.ToString() + " " + Convert.ToInt32(st).ToString());

                        // Only plain output sets result. With /json or /jsonraw the exit code is 0
                        // whatever the state, while plain output returns the printed status
                        // number. For example, Running returns 14.
                        int result = 0;
                        if (!isJsonRaw && !isJson)
                        {
                            result = printAppState(st);
                        }

                        // The catch covers the printers too. A null state passed to
                        // printStateAsJson fails inside the JsonState constructor, and that
                        // failure is dropped silently.
                        if (_vpnStateUpdated.Task.IsCompleted)
                        {
                            try
                            {
                                var vpnstate = _vpnStateUpdated.Task.Result;
                                if (isJsonRaw)
                                {
                                    printRawJsonState(vpnstate);

                                }
                                else if (isJson)
                                {
                                    printStateAsJson(vpnstate);
                                }
                                else
                                {
                                    printState(vpnstate);
                                }
                            }
                            catch (Exception)
                            {
                            }

                        }

                        

                        return result;
                    }
                case "perf":
                    {

                        bool received = false;
                        // The duration is parsed with int.Parse, so a non-numeric value throws
                        // FormatException instead of giving a usage error. 0 or no value means a
                        // single sample.
                        int durationSeconds = args.Length > 2 ? int.Parse(args[2]) : 0;

                        // Sets received only for states that carry Extra, and prints one line per
                        // thread utilization entry. A state without Extra prints "Not connected"
                        // and does not count as a sample.
                        mServiceCommunication.VpnStateUpdate += (S2cVPNState state) =>
                        {
                            if (state != null && state.Extra != null)
                            {
                                received = true;
                                foreach (S2cSingleThreadUtilization cpu in state.Extra.Utilization)
                                {
                                    Console.WriteLine(string.Format("Utilization {0} {1}%", cpu.Name, cpu.Utilization));
                                }
                            }
                            else
                            {
                                Console.WriteLine("Not connected");
                            }
                        };

                        mServiceCommunication.SendQueryVPNState();
                        DateTime start = DateTime.Now;
                        DateTime last = start;
                        bool sampleReceived = false;
                        mServiceCommunication.SendEnableThreadPerfStats(true);
                        // Ticks every 100 ms. With duration 0 it stops at the first sample or
                        // after 5 seconds. Otherwise, once more than a second has passed since the
                        // last sample, a query is sent on each tick until the next one arrives, so
                        // "home perf 10" prints roughly one sample per second for 10 seconds.
                        while (true)
                        {
                            DateTime now = DateTime.Now;
                            if (received)
                            {
                                sampleReceived = true;
                                if (durationSeconds == 0)
                                    break;
                                last = now;
                                received = false;
                            }
                            // Re-queries begin only after a first sample. The initial query before
                            // the loop is the only one sent while the service has not yet
                            // answered.
                            if (sampleReceived)
                            {
                                TimeSpan sinceLastSample = now - last;
                                if (sinceLastSample.TotalMilliseconds > 1 * 1000)
                                {
                                    mServiceCommunication.SendQueryVPNState();
                                }
                            }
                            TimeSpan elapsed = now - start;
                            if (elapsed.TotalMilliseconds > (durationSeconds == 0 ? 5 : durationSeconds) * 1000)
                                break;

                            System.Threading.Thread.Sleep(100);
                        }
                        if (!sampleReceived)
                        {
                            Console.WriteLine("Timeout, not connected");
                        }

                        mServiceCommunication.SendEnableThreadPerfStats(false);

                        return (int)ExitCodes.ERROR_SUCCESS;
                    }
                // Cancel is accepted only while connecting or waiting for an adapter. A Running
                // connection returns ERROR_WRONG_STATE, and "home disconnect" must be used for it.
                case "cancel":
                    mServiceCommunication.SendHello();

                    if (mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.CytelioConnecting
                        || mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.WaitAdapter
                        || mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.CytelioReconnectingWaitAdapter)
                    {
                        mServiceCommunication.SendVPNStop();
                    }
                    else
                    {
                        ShowError("Wrong initial state " + mServiceCommunication.RowAppState.ToString() + " " + Convert.ToInt32(mServiceCommunication.RowAppState).ToString());
                        return (int)ExitCodes.ERROR_WRONG_STATE;
                    }
                    return (int)ExitCodes.ERROR_SUCCESS;
                case CMD_BYPASS:
                    return CommandHomeBypass(args);
                // Asks the UI window for its state as JSON. The window is found by title, sent the
                // registered WM_JSON message with a 2000 ms SendMessageTimeout, and the JSON is
                // then read back from a registry value instead of from the message result.
                case "uistate":
                    {
                        // find main UI window
                        var hwnd = NativeMethods.FindWindowByName("Cytelio Client");
                        if (hwnd == IntPtr.Zero)
                        {
                            ShowError("Cannot find main UI window. Is UI App (PrinoRix.exe) running ?");
                            return (int)ExitCodes.ERROR_USAGE;
                        }
                        else
                        {
                            // we need to register new custom window message everytime
                            // CLI and win GUI are built separately and may have different message numbers
                            var msg = (uint)NativeMethods.RegisterWindowMessage("WM_JSON|{0}", new object[] { "Cytelio VPN Client" });
                            // Cleared before the request so that an empty read afterwards means no
                            // answer came, rather than a leftover answer from an earlier call.
                            CytelioRegistry.Instance.CytelioJson = string.Empty;
                            IntPtr lresult = IntPtr.Zero;
                            uint timeout = 2000;
                            NativeMethods.SendMessageTimeout(hwnd, msg, IntPtr.Zero, IntPtr.Zero, 0, timeout, ref lresult);

                            var json = CytelioRegistry.Instance.CytelioJson;
                            if(string.IsNullOrEmpty(json))
                            {
                                ShowError("UI App (PrinoRix.exe) did not return JSON");
                                return (int)ExitCodes.ERROR_USAGE;
                            }
                            Console.WriteLine(json);
                        }

                        return (int)ExitCodes.ERROR_SUCCESS;
                    }
                // Exactly one of "on" or "off" must appear anywhere in args. Both present or both
                // absent is a usage error. The command returns success after sending, whether or
                // not the preceding state update arrived within the second.
                case "dpa":
                    {
                        bool dpaIsOn = args.Where(s => s.ToLower() == "on").FirstOrDefault() != null;
                        bool dpaIsOff = args.Where(s => s.ToLower() == "off").FirstOrDefault() != null;

                        // Fail if no clear indicator of desired state of Bypass LAN Block, or conflicting indicators of desired state of Bypass LAN Block
                        if (dpaIsOn == dpaIsOff)
                        {
                            ShowError("home dpa argument must be (one of) on or off");
                            return (int)ExitCodes.ERROR_USAGE;
                        }

                        _vpnStateUpdated = new TaskCompletionSource<S2cVPNState>();
                        mServiceCommunication.SendHello();

                        // Wait for the UI currently displayed state to be captured (including the current state of the UI DPA slider)
                        Task.WaitAny(_vpnStateUpdated.Task, Task.Delay(1000));

                        // Set the DPA user override from the CLI invocation. If no change in the UI, this will get to logic that is no-op.
                        mServiceCommunication.SendPrivateAccessButtonState(dpaIsOn);

                        return (int)ExitCodes.ERROR_SUCCESS;
                    }
                case "allowlan":
                    {
                        // Uses the same on/off rule and the same one-second state wait as "dpa",
                        // then sends the LAN-blocking override.
                        bool allowLanIsOn = args.Where(s => s.ToLower() == "on").FirstOrDefault() != null;
                        bool allowLanIsOff = args.Where(s => s.ToLower() == "off").FirstOrDefault() != null;
                        if(allowLanIsOn == allowLanIsOff)
                        {
                            ShowError("home allowLanOff argument must be (one of) on or off");
                            return (int)ExitCodes.ERROR_USAGE;
                        }

                        _vpnStateUpdated = new TaskCompletionSource<S2cVPNState>();
                        mServiceCommunication.SendHello();

                        // Wait for the UI currently displayed state to be captured (including the current state of the UI DPA slider)
                        Task.WaitAny(_vpnStateUpdated.Task, Task.Delay(1000));

                        mServiceCommunication.SendLanBlockingUserOverrideState(allowLanIsOn);

                        return (int)ExitCodes.ERROR_SUCCESS;
                    }
                    
                default:
                    ShowError($"Wrong parameters provided: home {args[1]}");
                    return (int)ExitCodes.ERROR_USAGE;
            }
        }

        /// <summary>
        /// Prints a status label with its number and returns that number as the process exit code.
        /// States without a label print the enum name and integer value and return that integer.
        /// For example, Bypass prints "BYPASS 9" and returns 9.
        /// </summary>
        private int printAppState(Proto.SdpClientEnums.AppState st)
        {
            switch (st)
            {
                case Proto.SdpClientEnums.AppState.TunnelNoDevice:
                    Console.WriteLine("Status      : TUNNEL_NO_DEVICE " + 1);
                    return 1;
                case Proto.SdpClientEnums.AppState.WaitingForCredentials:
                    Console.WriteLine("Status      : WAITING_FOR_CREDENTIALS 2");
                    return 2;
                case Proto.SdpClientEnums.AppState.CytelioConnecting:
                    Console.WriteLine("Status      : CONNECTING 5");
                    return 5;
                case Proto.SdpClientEnums.AppState.CytelioReconnectingWaitAdapter:
                    Console.WriteLine("Status      : RECONNECTING 6");
                    return 6;
                case Proto.SdpClientEnums.AppState.ServiceNotResponding:
                    Console.WriteLine("Status      : SERVICE_NOT_RESPONDING 13");
                    return 13;
                case Proto.SdpClientEnums.AppState.Bypass:
                    Console.WriteLine("Status      : BYPASS 9");
                    return 9;
                case Proto.SdpClientEnums.AppState.Running:
                    Console.WriteLine("Status      : CONNECTED 14");
                    return 14;
                case Proto.SdpClientEnums.AppState.Closing:
                    Console.WriteLine("Status      : CLOSING 15");
                    return 15;
                case Proto.SdpClientEnums.AppState.DeviceRevoked:
                    Console.WriteLine("Status      : DEVICE_REVOKED 21");
                    return 21;
                case Proto.SdpClientEnums.AppState.WaitAdapter:
                    Console.WriteLine("Status      : WAIT ADAPTER 22");
                    return 22;
                case Proto.SdpClientEnums.AppState.ConnectingCaptivePortal:
                    Console.WriteLine("Status      : CONNECTING_CAPTIVE_PORTAL 23");
                    return 23;
                default:
                    Console.WriteLine(st.ToString() + " " + Convert.ToInt32(st).ToString());
                    return Convert.ToInt32(st);
            }
        }

        /// <summary>
        /// Plain output prints "High" or "Low", while the JSON form uses "HIGH" and "LOW". Scripts
        /// that read both formats must allow for the different case.
        /// </summary>
        private string confidenceLevelStr(S2cVPNStateExtra extra)
        {
            if (!extra.LowConfidence)
            {
                return "High";
            }

            return "Low";
        }

        /// <summary>
        /// Maps the known access levels to fixed words, with None written as "NoAccess". Any other
        /// value falls back to the enum name.
        /// </summary>
        private string accessLevelStr(Proto.SdpClientEnums.SdpAccessLevel lvl)
        {
            switch(lvl)
            {
                case Proto.SdpClientEnums.SdpAccessLevel.Full:
                {
                    return "Full";
                }
                case Proto.SdpClientEnums.SdpAccessLevel.InternetOnly:
                {
                    return "InternetOnly";
                }
                case Proto.SdpClientEnums.SdpAccessLevel.WanOnly:
                {
                    return "WanOnly";
                }
                case Proto.SdpClientEnums.SdpAccessLevel.None:
                {
                    return "NoAccess";
                }
                default:
                {
                    return lvl.ToString();
                }
            }
        }

        /// <summary>
        /// Prints connection details only when the state has Extra, and otherwise prints "No data".
        /// The Always-on line is printed in both cases, even for a null state.
        /// </summary>
        private void printState(S2cVPNState state)
        {

            if (state != null && state.Extra != null)
            {
                S2cVPNStateExtra extra = state.Extra;
                Console.WriteLine(string.Format("PoP ID           : {0}", extra.PopId));
                Console.WriteLine("PoP Name         : " + extra.SNme);
                Console.WriteLine("PoP IP           : " + extra.SAdr);
                Console.WriteLine("Internal IP      : " + extra.InIp);
                Console.WriteLine("Local IP         : " + extra.LcIP);
                Console.WriteLine("Connection Type  : " + ((extra.TcpMode) ? "TCP" : "UDP"));
                // Uptime is the difference between the service's current and start times in
                // seconds. 3725 prints as 01:02:05.
                Console.WriteLine(string.Format("Connection Time  : {0}", TimeSpan.FromSeconds(extra.NowTime - extra.StartTime)));
                Console.WriteLine("Confidence Level : " + confidenceLevelStr(extra));
                Console.WriteLine("Access Level     : " + accessLevelStr(extra.AccessLevel));
                if (extra.LowConfidence)
                {
                    Console.WriteLine("AccessLevelIfHC  : " + accessLevelStr(extra.AccessLevelForHighConfidence));
                }
                Console.WriteLine("Policy Message   : " + extra.PolicyMessage);
            }
            else
            {
                Console.WriteLine("No data");
            }

            // The always-on text comes from alwaysOnStateString with the account's AlwaysOnMode,
            // so it is printed even when no connection details exist.
            Console.WriteLine("Always-on        : " + alwaysOnStateString(state, AccountsManager.Instance.AlwaysOnMode));
        }

        /// <summary>
        /// Nicer version for JSON output, no extra wrapped fields etc
        /// </summary>
        /// <param name="state"></param>
        private void printStateAsJson(S2cVPNState state)
        {
            // Flattens the state into JsonState, then adds the always-on text and a connection
            // mode before serializing.
            JsonState jsonState = new JsonState(state);
            jsonState.AlwaysOnState = alwaysOnStateString(state, AccountsManager.Instance.AlwaysOnMode);

            // Office mode takes precedence: either the tunnelless office state or an Extra flag
            // selects it. Without Extra and without the office state, ConnectionMode stays null
            // and is dropped from the output.
            if (state.State == Proto.SdpClientEnums.AppState.TunnellessOfficeMode || (state.Extra != null && state.Extra.ConnectedViaOffice))
            {
                jsonState.ConnectionMode = "Office";
            }
            else if (state.Extra != null)
            {
                jsonState.ConnectionMode = state.Extra.IsWebOnlyMode ? "Web-Only" : "All Ports & Protocols";
            }


            // Ignoring nulls drops every nullable field that had no source. TrustedNetworkDetected
            // is a plain bool and is therefore always written.
            Console.WriteLine(JsonConvert.SerializeObject(jsonState, Formatting.Indented, new Newtonsoft.Json.JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore
            }));
        }

        /// <summary>
        /// Writes the whole protobuf message in protobuf JSON form with two-space indentation, with
        /// no flattening and no always-on or mode fields.
        /// </summary>
        private void printRawJsonState(S2cVPNState state)
        {
            var formatter = new Google.Protobuf.JsonFormatter(Google.Protobuf.JsonFormatter.Settings.Default.WithIndentation("  "));
            Console.WriteLine(formatter.Format(state));
        }

        /// <summary>
        /// A flat shape for the /json output. Nullable fields stay null when the state has no
        /// Extra, and enum fields marked with StringEnumConverter are written as names instead of
        /// numbers.
        /// </summary>
        private class JsonState
        {
            [JsonConverter(typeof(StringEnumConverter))]
            public Proto.SdpClientEnums.AppState ServiceState;
            public int? PoPId;
            public string PoPName;
            public string PoPIP;

            public string InternalIP;
            public string LocalIP;

            public long? ConnectionTimeSeconds;
            public string ConnectionTimeString;
            public string ConnectionType;
            public string ConnectionMode;
            public string ConfidenceLevel;

            [JsonConverter(typeof(StringEnumConverter))]
            public Proto.SdpClientEnums.SdpAccessLevel? AccessLevel;

            [JsonConverter(typeof(StringEnumConverter))]
            public Proto.SdpClientEnums.SdpAccessLevel? AccessLevelForHC;

            public string PolicyMessage;
            public string AlwaysOnState;

            public bool TrustedNetworkDetected;
            public string ManagedNetwork;
            public bool? SplitTunnelEnabled;

            public JsonState()
            { }

            /// <summary>
            /// Copies the state, trusted-network flag and, when Extra exists, the connection
            /// details. AccessLevelForHC is copied only under low confidence, so under high
            /// confidence it is null and omitted.
            /// </summary>
            public JsonState(S2cVPNState state)
            {
                ServiceState = state.State;

                TrustedNetworkDetected = state.IsTrustedNetwork;

                if (state.Extra != null)
                {
                    PoPId = state.Extra.PopId;
                    PoPName = state.Extra.SNme;
                    PoPIP = state.Extra.SAdr;
                    InternalIP = state.Extra.InIp;
                    LocalIP = state.Extra.LcIP;

                    // Both uptime fields come from one difference. 90 seconds gives
                    // ConnectionTimeSeconds 90 and "00:01:30".
                    long secs = state.Extra.NowTime - state.Extra.StartTime;
                    ConnectionTimeSeconds = secs;
                    ConnectionTimeString = TimeSpan.FromSeconds(secs).ToString();
                    ConnectionType = (state.Extra.TcpMode) ? "TCP" : "UDP";
                    ConfidenceLevel = state.Extra.LowConfidence ? "LOW" : "HIGH";

                    AccessLevel = state.Extra.AccessLevel;
                    if (state.Extra.LowConfidence)
                    {
                        AccessLevelForHC = state.Extra.AccessLevelForHighConfidence;
                    }

                    PolicyMessage = state.Extra.PolicyMessage;

                    SplitTunnelEnabled = state.Extra.SplitTunnelEnabled;
                    ManagedNetwork = state.Extra.ManagedNetwork;
                }
            }
        }

        /// <summary>
        /// Calls the boolean start overload with the admin connect-on-boot flag. On failure it
        /// explains the result from RowAppState: ServiceNotResponding returns 73, TunnelNoDevice
        /// returns 74, and any other state returns 67.
        /// </summary>
        private int SendVPNStart()
        {
            if (!SendVPNStart(AccountsManager.Instance.AdminConnectOnBoot))
            {
                if (mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.ServiceNotResponding)
                {
                    ShowError("Cytelio Client service error. Please restart the Service.");
                    return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
                }
                else if (mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.TunnelNoDevice)
                {
                    ShowError("The Cytelio Client Adapter is currently disabled. Please enable the adapter in order to use this application.");
                    return (int)ExitCodes.ERROR_TUNNEL_DEVICE;
                }
                else
                {
                    ShowError("Wrong result state " + mServiceCommunication.RowAppState.ToString() + " " + Convert.ToInt32(mServiceCommunication.RowAppState).ToString());
                    return (int)ExitCodes.ERROR_CONNECTION;
                }
            }
            return (int)ExitCodes.ERROR_SUCCESS;
        }


        /// <summary>
        /// Function does not wait for the separate sub process
        /// </summary>
        /// <returns></returns>
        private GUIConnectionState GetConnectionState()
        {
            // Each call sends a hello and then maps RowAppState. Running means Connected,
            // connecting and adapter-wait mean Connecting, reconnect means Reconnecting, and every
            // other state means Disconnected.
            mServiceCommunication.SendHello();
            if (mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.Running)
            {
                return GUIConnectionState.Connected;
            }

            if (mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.CytelioConnecting ||
                mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.WaitAdapter)
            {
                return GUIConnectionState.Connecting;
            }

            if (mServiceCommunication.RowAppState == Proto.SdpClientEnums.AppState.CytelioReconnectingWaitAdapter)
            {
                return GUIConnectionState.Reconnecting;
            }

            return GUIConnectionState.Disconnected;
        }



        /// <summary>
        /// The coarse state used by the connect and user-management checks. Only Disconnected
        /// allows those commands to proceed.
        /// </summary>
        private enum GUIConnectionState
        {
            Disconnected,
            Connected,
            Connecting,
            Reconnecting
        }







        private int CommandVersion(string[] args)
        {
            switch (args[1].ToLower())
            {
                case "setup":
                    ConnectCommandParameters command = new ConnectCommandParameters();
                    // "setup" prints InstalledVersion without contacting the service.
                    Console.WriteLine(InstalledVersion.ToString());
                    Trace.WriteLine(InstalledVersion.ToString());
                    break;
                case "pbs":
                    mServiceCommunication.SendHello();
                    VersionLibraries module = VersionLibraries.Invalid;
                    if (args[1].ToLower() == "pbs")
                    {
                        module = VersionLibraries.Pbs;
                    }
                    // "pbs" asks the service for the protobuf library version and reads
                    // ServiceVersion afterwards. If that is still null, nothing is printed and the
                    // command returns success.
                    mServiceCommunication.SendQueryVersion(module);
                    if (mServiceCommunication.ServiceVersion != null)
                    {
                        if (args.Where(s => s.ToLower() == "/git").FirstOrDefault() != null)
                        {
                            Console.WriteLine(mServiceCommunication.ServiceVersion.major + "." + mServiceCommunication.ServiceVersion.minor + " git revision " + mServiceCommunication.ServiceVersion.git + " committed " + mServiceCommunication.ServiceVersion.date + " " + mServiceCommunication.ServiceVersion.time);
                            Trace.WriteLine(mServiceCommunication.ServiceVersion.major + "." + mServiceCommunication.ServiceVersion.minor + " git revision " + mServiceCommunication.ServiceVersion.git + " committed " + mServiceCommunication.ServiceVersion.date + " " + mServiceCommunication.ServiceVersion.time);
                        }
                        else
                        {
                            Console.WriteLine(mServiceCommunication.ServiceVersion.major + "." + mServiceCommunication.ServiceVersion.minor);
                            Trace.WriteLine(mServiceCommunication.ServiceVersion.major + "." + mServiceCommunication.ServiceVersion.minor);
                        }
                    }
                    break;
                default:
                    ShowError($"Wrong parameters provided: {args[1]}");
                    return (int)ExitCodes.ERROR_USAGE;
            }
            return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// A null or empty ManualPop is shown as "Automatic", which matches how "new" and "setpop"
        /// store automatic as an empty string.
        /// </summary>
        private static string credentialsInfo(CredentialsForUI c)
        {
            return "Account:" + c.Account + ",\tUser:" + c.Username + ",\tPoP:" + (string.IsNullOrEmpty(c.ManualPop) ? "Automatic" : c.ManualPop);
        }

        /// <summary>
        /// Replaced by each migrateInternal call and completed by MigrateResponse, which casts the
        /// event payload to S2cMigrateCredentials.
        /// </summary>
        private TaskCompletionSource<S2cMigrateCredentials> migrateResult;
        private void MigrateResponse(object response)
        {
            migrateResult.SetResult((S2cMigrateCredentials)response);
        }

        /// <summary>
        /// Adds one credential set through the service's migrate path. It returns 73 if no reply
        /// arrives within 2000 ms, and 70 if the reply's Result flag is false.
        /// </summary>
        private int migrateInternal(VPNCredentials vpncred)
        {
            migrateResult = new TaskCompletionSource<S2cMigrateCredentials>();
            Task<S2cMigrateCredentials> t = migrateResult.Task;

            // MigrateResponse is registered with the event manager here, in addition to the
            // MigrateCredentialsResponse subscription made in the constructor.
            EventManager.Instance.Subscribe(GuiEvents.GUIEventServiceMigrateCredentialsResponse, MigrateResponse, "");

            mServiceCommunication.MigrateCredentials(-1, vpncred);

            // WaitAny with a delay task never throws on timeout. IsCompleted is checked afterwards
            // to tell a reply from an expiry.
            Task.WaitAny(t, Task.Delay(2000));
            if (!t.IsCompleted)
            {
                ShowError("Timeout waiting to add credentials from file");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            if (!t.Result.Result)
            {
                ShowError("Failed to add credentials from file !");
                return (int)ExitCodes.ERROR_CREDENTIALS_FILE;
            }
            return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// Handles the "user" subcommands. It parses /na, /ac, /pa and /po, refuses changes unless
        /// the state is Disconnected, waits for the credential list, and then acts on
        /// AccountsManager's UI list. Successful changes broadcast WM_USER_UPDATE.
        /// </summary>
        private int CommandUser(string[] args)
        {
            if (args.Length > 2)
            {
                // Unlike CommandHome these tests are separate ifs. After one switch consumes its
                // value, the same pass tests that value against the remaining prefixes, so a name
                // such as "/pop" would be read as a switch.
                for (int i = 2; i < args.Length; i++)
                {
                    if (i + 1 == args.Length)
                        break;
                    if (args[i].ToLower().StartsWith("/na"))
                        User = args[++i];
                    if (args[i].ToLower().StartsWith("/ac"))
                        Account = args[++i];
                    if (args[i].ToLower().StartsWith("/pa"))
                        Password = args[++i];
                    if (args[i].ToLower().StartsWith("/po"))
                        Pop = args[++i];
                }
            }

            // "list" is allowed in any state. Every other subcommand, including "exists", requires
            // Disconnected. GetConnectionState sends its own hello here.
            if (GetConnectionState() != GUIConnectionState.Disconnected && args[1].ToLower() != "list")
            {
                ShowError("Don't allow user management while not Disconnected");
                return (int)ExitCodes.ERROR_USAGE;
            }

            if (!waitForCredentials(2000))
            {
                ShowError("Timeout waiting to receive credentials from the service");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            switch (args[1].ToLower())
            {
                case "list":
                    if (AccountsManager.Instance.Count > 0)
                    {
                        CredentialsListForUI credentialList = AccountsManager.Instance.UICredentialList;
                        // The selected entry is printed first, then the others in list order, with
                        // the selected index skipped. An empty list prints nothing and still
                        // returns success.
                        string selectedInfo = credentialsInfo(credentialList.List[(int)credentialList.Selected]);
                        Console.WriteLine(selectedInfo);
                        Trace.WriteLine(selectedInfo);
                        for (int i = 0; i < credentialList.List.Count; i++)
                        {
                            if (i != credentialList.Selected)
                            {
                                string credentialInfo = credentialsInfo(credentialList.List[i]);
                                Console.WriteLine(credentialInfo);
                                Trace.WriteLine(credentialInfo);
                            }
                        }
                    }
                    return (int)ExitCodes.ERROR_SUCCESS;
                case "delete":
                    {
                        // /al is matched by prefix anywhere in args. Each entry is removed with
                        // its own RemoveCredentials message.
                        if (args.Where(s => s.ToLower().StartsWith("/al")).FirstOrDefault() != null)
                        {
                            // Remove all
                            if (AccountsManager.Instance.Count > 0)
                            {
                                CredentialsListForUI credentialList = AccountsManager.Instance.UICredentialList;
                                for (int i = 0; i < credentialList.List.Count; i++)
                                {
                                    SendCredentials(ClientToService.Types.Commands.RemoveCredentials, credentialList.List[i]);
                                }
                                Console.WriteLine("All users deleted");
                            }
                            else
                            {
                                Console.WriteLine("No users to delete");
                            }
                            break;
                        }
                        else
                        {
                            bool exists = false;
                            if (AccountsManager.Instance.Count > 0)
                            {
                                CredentialsListForUI credentialList = AccountsManager.Instance.UICredentialList;
                                for (int i = 0; i < credentialList.List.Count; i++)
                                {
                                    // Account and user are compared with ordinal, case-sensitive
                                    // equality. Only the first matching entry is removed.
                                    if (credentialList.List[i].Account == Account && credentialList.List[i].Username == User)
                                    {
                                        exists = true;
                                        SendCredentials(ClientToService.Types.Commands.RemoveCredentials, credentialList.List[i]);
                                        break;
                                    }
                                }
                            }
                            if(!exists)
                            {
                                ShowError("No user available: Account:" + Account + ",\tUser:" + User);
                                return (int)ExitCodes.ERROR_NO_VALID_USER;
                            }
                            break;
                        }
                    }
                case "exists":
                    {
                        // Prints True or False and always returns success, so scripts must read
                        // the output rather than the exit code.
                        bool exists = false;
                        if (AccountsManager.Instance.Count > 0)
                        {
                            CredentialsListForUI credentialList = AccountsManager.Instance.UICredentialList;
                            for (int i = 0; i < credentialList.List.Count; i++)
                            {
                                if (credentialList.List[i].Account == Account && credentialList.List[i].Username == User)
                                {
                                    exists = true;
                                    break;
                                }
                            }
                        }
                        Console.WriteLine(exists ? "True" : "False");
                        return (int)ExitCodes.ERROR_SUCCESS;
                    }
                case "new":
                    {
                        // All three values are required. The error shows the password only as the
                        // mask.
                        if (User == string.Empty || Account == string.Empty || Password == string.Empty)
                        {
                            ShowError("Not provided all parameters: Account:" + Account + ",\tUser:" + User + ",\tPassword:" + (string.IsNullOrEmpty(Password) ? string.Empty : MASKED_VALUE));
                            return (int)ExitCodes.ERROR_NO_VALID_USER;
                        }
                        // Example: with a limit of 40, a 20-character user and a 20-character
                        // account total 40 and are rejected.
                        if (User.Length + Account.Length >= MaxUserAccountNameLength)
                        {
                            ShowError(String.Format("User/Account length exceed {0} chars", MaxUserAccountNameLength));
                            return (int)ExitCodes.ERROR_NO_VALID_USER;
                        }
                        // "automatic" in any case becomes an empty ManualPop, which the service
                        // reads as automatic selection.
                        string pop = Pop;
                        if (pop.ToLower() == "automatic")
                        {
                            pop = string.Empty;
                        }

                        // New credentials always start with always-on, boot and startup
                        // connection, and bypass turned off.
                        VPNCredentials vpncred = new VPNCredentials() { Account = Account, Username = User, Password = Password, ManualPop = pop, AlwaysOn = false, AdminConnectAtBoot = false, UserConnectStartup = false, AllowBypass = false };
                        int rc = migrateInternal(vpncred);
                        if (rc != (int)ExitCodes.ERROR_SUCCESS)
                        {
                            return rc;
                        }

                        break;
                    }
                case "file":
                    {
                        ShowError("Credentials file: no longer supported");
                        return (int)ExitCodes.ERROR_CREDENTIALS_FILE;
                    }
                case "setpop":

                    // The length limit is applied here as well, so a stored entry whose names
                    // exceed it cannot be matched by setpop.
                    if (User == string.Empty || Account == string.Empty || Pop == string.Empty)
                    {
                        ShowError("Not provided all parameters: Account:" + Account + ",\tUser:" + User + ",\tPop:" + Pop);
                        return (int)ExitCodes.ERROR_NO_VALID_USER;
                    }
                    if (User.Length + Account.Length >= MaxUserAccountNameLength)
                    {
                        ShowError(String.Format("User/Account length exceed {0} chars", MaxUserAccountNameLength));
                        return (int)ExitCodes.ERROR_NO_VALID_USER;
                    }

                    bool found = false;
                    if (AccountsManager.Instance.Count > 0)
                    {
                        CredentialsListForUI credentialList = AccountsManager.Instance.UICredentialList;
                        for (int i = 0; i < credentialList.List.Count; i++)
                        {
                            if (credentialList.List[i].Account == Account && credentialList.List[i].Username == User)
                            {
                                found = true;
                                // The local list entry is changed first, and SendCredentials then
                                // sends that same entry with the update command.
                                credentialList.List[i].ManualPop = (Pop.ToLower() != "automatic") ? Pop : string.Empty;
                                SendCredentials(ClientToService.Types.Commands.UpdateCredentialsManualPop, credentialList.List[i]);
                                break;
                            }
                        }
                    }
                    if(!found)
                    {
                        ShowError("No user available: Account:" + Account + ",\tUser:" + User);
                        return (int)ExitCodes.ERROR_NO_VALID_USER;
                    }

                    break;
                case "select":
                    {
                        if (User == string.Empty || Account == string.Empty)
                        {
                            ShowError("Not provided all parameters: Account:" + Account + ",\tUser:" + User);
                            return (int)ExitCodes.ERROR_NO_VALID_USER;
                        }
                        if (User.Length + Account.Length >= MaxUserAccountNameLength)
                        {
                            ShowError(String.Format("User/Account length exceed {0} chars", MaxUserAccountNameLength));
                            return (int)ExitCodes.ERROR_NO_VALID_USER;
                        }
                        bool selected = false;
                        if (AccountsManager.Instance.Count > 0)
                        {
                            CredentialsListForUI credentialList = AccountsManager.Instance.UICredentialList;
                            for (int i = 0; i < credentialList.List.Count; i++)
                            {
                                if (credentialList.List[i].Account == Account && credentialList.List[i].Username == User)
                                {
                                    selected = true;
                                    // Selecting the entry that is already selected sends nothing,
                                    // but it still returns success and broadcasts.
                                    if (i != credentialList.Selected)
                                    {
                                        SendCredentials(ClientToService.Types.Commands.SetSelectedCredentials, credentialList.List[i]);
                                    }

                                    break;
                                }
                            }
                        }
                        if(!selected)
                        {
                            ShowError("No user available: Account:" + Account + ",\tUser:" + User);
                            return (int)ExitCodes.ERROR_NO_VALID_USER;
                        }
                        break;
                    }
                default:
                    ShowError($"Wrong parameters provided: {args[0]}");
                    return (int)ExitCodes.ERROR_USAGE;
            }

            // Reached only by new, delete, setpop and select. list, exists and file return earlier
            // without broadcasting.
            NativeMethods.PostMessage((IntPtr)NativeMethods.HWND_BROADCAST, ConnectionManager.WM_USER_UPDATE, System.IntPtr.Zero, System.IntPtr.Zero);

            return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// TrySetResult lets repeated state changes pass harmlessly after the first one completes
        /// the source.
        /// </summary>
        private void MServiceCommunication_AppStateChanged(object sender, AppStateChangedEventArgs e)
        {
            if (_tcsStateChanged != null)
                _tcsStateChanged.TrySetResult(true);
        }

        /// <summary>
        /// Completes whatever source is current at that moment. Updates that arrive while no
        /// command has assigned one are dropped.
        /// </summary>
        private void MServiceCommunication_VpnStateUpdate(S2cVPNState vpnState)
        {
            _vpnStateUpdated?.TrySetResult(vpnState);
        }

        /// <summary>
        /// Completes the pending bypass wait with the reply command. Later replies to the same
        /// source are ignored.
        /// </summary>
        private void MServiceCommunication_BypassResponse(ServiceToClient.Types.Commands bypassResponse)
        {
            _bypassResult?.TrySetResult(bypassResponse);
        }

        /// <summary>
        /// SetResult throws if the same source is completed twice. A second anti-tamper response
        /// for one request would fault this handler. IsSucceeded is true only for AtreqSucceeded.
        /// </summary>
        private void MServiceCommunication_AtResp(ServiceToClient.Types.Commands atResp, S2cAntiTamperResponse respData)
        {
            if(_atCmdResult != null)
            {
                _atCmdResult.SetResult(new ATCommandResult(atResp == ServiceToClient.Types.Commands.AtreqSucceeded, respData));
            }
        }

        /// <summary>
        /// Completes the source that CommandInfo set before it sent the info request.
        /// </summary>
        private void MServiceCommunication_GetInfoResponse(S2cGetInfo result)
        {
            if (_getInfoResult != null)
            {
                _getInfoResult.SetResult(result);
            }
        }

        /// <summary>
        /// Routes configuration and error notifications to their handlers and only traces
        /// captive-portal URLs. Other types are ignored, but every notification ends with a VPN
        /// state query.
        /// </summary>
        private void MServiceCommunication_PushNotificationArrived(object sender, PushNotificationEventArgs e)
        {
            Trace.WriteLine("NotificationMessage:" + e.Notification.Type);

            switch (e.Notification.Type)
            {
                case NotificationType.ConfigurationChanged:
                    NotificationMessageConfiguration(e.Notification.Extra);
                    break;
                case NotificationType.ErrorMessage:
                    NotificationMessageErrorMessage(e.Notification.Extra);
                    break;
                case NotificationType.CaptivePortal:
                    Trace.WriteLine("Captive Portal NotificationMessage: " + e.Notification.Extra.CaptivePortalUrl);
                    break;
            }
            // The error path has already queried once, so an error notification leads to two state
            // queries.
            mServiceCommunication.SendQueryVPNState();
        }

        /// <summary>
        /// The content type is checked first, then the error is traced and the state queried.
        /// </summary>
        private void NotificationMessageErrorMessage(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.Error);

            Trace.WriteLine("NotificationMessage:" + extra.Error?.ToString());
            mServiceCommunication.SendQueryVPNState();
        }

        /// <summary>
        /// Only the UpdatedCredentials part of a configuration update is passed on, to
        /// AccountsManager.
        /// </summary>
        private void NotificationMessageConfiguration(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.ConfigurationUpdate);

            S2cConfigurationNotificationMessage configurationUpdate = extra.ConfigurationUpdate;

            if (configurationUpdate.UpdatedCredentials != null)    // report N/A credentials intentionally - no-op
            {
                AccountsManager.Instance.processCredentialsUpdate(configurationUpdate.UpdatedCredentials);
            }
        }


        #region IConnectionManager
        /// <summary>
        /// Returns a reference to the field itself, so a caller can replace the service connection
        /// that every command here uses.
        /// </summary>
        public ref IServiceCommunication ServiceCommunication
        {
            get { return ref mServiceCommunication; }
        }

        public void SendVPNStop(bool exitapp = false)
        {
        }
        public void SendGPOConnectAtBoot(bool connect)
        {
        }
        public void SendVPNEchoCommand()
        {
        }
        public void SendManageCertificate(string filePath, bool Install = true, string certificateName = "Cytelio Networks CA")
        {
        }
        public DateTime LastSessionStartTime { get; }
        #endregion

        /// <summary>
        /// The console line is written whatever the trace level. The trace copy appears only if a
        /// listener is attached, for example through /console.
        /// </summary>
        private void ShowError(string msg)
        {
            Console.WriteLine("ERROR: " + msg);
            Trace.WriteLine("ERROR: " + msg);
        }

        /// <summary>
        /// Builds the traced form of the command line. The first matching pattern wins: antitamper
        /// disable, home bypass, then user. Any other command is joined unchanged.
        /// </summary>
        private string MaskSensitiveArgs(string[] args)
        {
            if (args == null || args.Length == 0)
            {
                return string.Empty;
            }

            // Mask pincode in anti-tamper disable command: "antitamper disable <pincode> ..."
            if (args.Length >= 3 && 
                args[0].ToLower() == CMD_ANTITAMPER && 
                args[1].ToLower() == CMD_DISABLE)
            {
                var maskedArgs = new string[args.Length];
                Array.Copy(args, maskedArgs, args.Length);
                // The third word is replaced whatever it holds. "antitamper disable 42 30m" is
                // traced as "antitamper disable ******** 30m".
                maskedArgs[2] = MASKED_VALUE;
                return string.Join(" ", maskedArgs);
            }

            // Mask pincode in "home bypass start --pincode <code>"
            if (args.Length >= 2 &&
                args[0].Equals(CMD_HOME, StringComparison.OrdinalIgnoreCase) &&
                args[1].Equals(CMD_BYPASS, StringComparison.OrdinalIgnoreCase))
            {
                var maskedArgs = new string[args.Length];
                Array.Copy(args, maskedArgs, args.Length);

                // Every --pincode, starting from the first word, masks the token after it. "home
                // bypass start --pincode 42" is traced with "********" in place of 42.
                for (int i = 0; i < maskedArgs.Length - 1; i++)
                {
                    if (maskedArgs[i].Equals("--pincode", StringComparison.OrdinalIgnoreCase))
                    {
                        maskedArgs[i + 1] = MASKED_VALUE;
                    }
                }

                return string.Join(" ", maskedArgs);
            }

            // Mask password in "user ... /pa[ssword] <password>"
            if (args.Length >= 2 &&
                args[0].Equals("user", StringComparison.OrdinalIgnoreCase))
            {
                var maskedArgs = new string[args.Length];
                Array.Copy(args, maskedArgs, args.Length);

                // Uses the same /pa prefix and starting index as CommandUser's parser, so any
                // token that parser reads as a password is masked.
                for (int i = 2; i < maskedArgs.Length - 1; i++)
                {
                    if (maskedArgs[i].StartsWith("/pa", StringComparison.OrdinalIgnoreCase))
                    {
                        maskedArgs[i + 1] = MASKED_VALUE;
                    }
                }

                return string.Join(" ", maskedArgs);
            }

            // Commands with no sensitive pattern, such as "log set", are traced exactly as given.
            return string.Join(" ", args);
        }

#region Help

        /// <summary>
        /// Handles "info" requests. It checks that the service answers, sends one GetInfo request
        /// chosen by the subcommand, waits up to 2000 ms, and prints the info type and length
        /// followed by the text.
        /// </summary>
        private int CommandInfo(string[] args)
        {
            // Make sure service is available before processing local commands
            int exitCode;
            if (!TryEnsureServiceResponding(out exitCode))
            {
                return exitCode;
            }
            // Assigned before the send so that a fast reply is captured. An unknown subcommand
            // returns before anything is sent.
            _getInfoResult = new TaskCompletionSource<S2cGetInfo>();
            switch (args[1].ToLower())
            {
                case "managed_networks_config":
                    mServiceCommunication.SendInfoRequest(GetInfoType.ManagedNetworksConfig);
                    break;
                case "managed_networks_detected":
                    mServiceCommunication.SendInfoRequest(GetInfoType.ManagedNetworksDetectionResult);
                    break;
                case "fqdn_stats":
                    mServiceCommunication.SendInfoRequest(GetInfoType.FqdnRoutingStats);
                    break;
                default:
                    ShowError($"Wrong parameters provided: {args[1]}");
                    return (int)ExitCodes.ERROR_USAGE;
            }

            // Task.Wait returns false on timeout without throwing, and IsCompleted then separates
            // a reply from an expiry.
            var t = _getInfoResult.Task;
            t.Wait(2000);
            if (!t.IsCompleted)
            {
                ShowError("Timeout waiting for response from service");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }
            var result = t.Result;
            Console.WriteLine($"{result.InfoType}: (length {result.Info.Length})");
            Console.WriteLine(result.Info);
            return (int)ExitCodes.ERROR_SUCCESS;     
        }

        /// <summary>
        /// Handles "record" command: Toggle Customer Support Self Service (CSS) recording modes.
        /// - record start  : Start diagnostic recording for customer support (20 minutes by default)
        /// - record stop   : Stop the diagnostic recording
        /// - record status : Show the diagnostic recording status
        /// Usage: BraraLin record start|stop|status
        /// </summary>
        private int CommandRecord(string[] args)
        {
            // -- 1. Validate local command syntax before contacting the service ----
            if (args.Length < 2)
            {
                ShowError("Wrong parameters provided for record command");
                return (int)ExitCodes.ERROR_USAGE;
            }

            var action = args[1].ToLower();
            uint durationMinutes = 0;
            bool shouldStartRecording = false;
            string referenceId = string.Empty;
            bool silentMode = false;

            // -- 2. Parse start/stop syntax first so no IPC call happens on bad input --
            switch (action)
            {
                case "start":
                    // The default is set before the tail is parsed so that an explicit value
                    // replaces it.
                    durationMinutes = 20; // Default duration
                    shouldStartRecording = true;
                    // A new reference id is generated for every start, before the service is
                    // contacted.
                    referenceId = Utils.GenerateReferenceId(100000000);
                    // A bad tail returns ERROR_USAGE before any service call. The parser has
                    // already printed the usage line.
                    if (!TryParseRecordStartTail(args, ref durationMinutes, ref silentMode))
                    {
                        return (int)ExitCodes.ERROR_USAGE;
                    }
                    break;

                case "stop":
                    shouldStartRecording = false;
                    break;

                case "status":
                    break;

                default:
                    ShowError("Wrong parameters provided for record command");
                    return (int)ExitCodes.ERROR_USAGE;
            }

            int exitCode;
            if (!TryEnsureServiceResponding(out exitCode))
            {
                return exitCode;
            }

            // -- 3. Process command based on action --
            switch (action)
            {
                case "start":
                    // The id is saved in the registry before sending so that a separate later
                    // "record stop" run can find the session.
                    CytelioRegistry.Instance.LastUserSupportId = referenceId;

                    mServiceCommunication.SendClientSelfServiceCommand(true, referenceId, durationMinutes, silentMode);
                    var silentPhrase = silentMode ? " (silent mode)" : "";
                    Console.WriteLine($"CSS Record requested for {durationMinutes} minutes{silentPhrase}");
                    // The exit code depends on the recording actually becoming active within the
                    // wait, not only on the request being sent.
                    return WaitForRecordAssistState(shouldStartRecording); // Wait until recording is started

                case "stop":
                    // Retrieve the reference ID from the prior 'start' command to match the correct session on the server
                    string lastId = CytelioRegistry.Instance.LastUserSupportId; 
                    if (string.IsNullOrEmpty(lastId))
                    {
                        // No prior start action performed, so no reference ID available
                        ShowError("No CSS Record reference ID found. Run \"record start\" first.");
                        return (int)ExitCodes.ERROR_WRONG_STATE;
                    }

                    // A stop sends a zero duration and a non-silent flag. Only the saved reference
                    // id identifies the session.
                    mServiceCommunication.SendClientSelfServiceCommand(false, lastId, 0, false);
                    int stopResult = WaitForRecordAssistState(shouldStartRecording); // Wait until recording is stopped
                    if (stopResult == (int)ExitCodes.ERROR_SUCCESS)
                    {
                        // Cleared only after a confirmed stop. A failed stop keeps the id so that
                        // the stop can be tried again.
                        CytelioRegistry.Instance.LastUserSupportId = null;
                    }
                    return stopResult;

                case "status":
                    return ReportRecordAssistStatus();

                default:
                    return (int)ExitCodes.ERROR_USAGE;
            }
        }

        /// <summary>
        /// Both the dash and slash spellings are accepted, ignoring case.
        /// </summary>
        private static bool IsRecordSilentSwitch(string token)
        {
            return token.Equals("--silent", StringComparison.OrdinalIgnoreCase) ||
                   token.Equals("/silent", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsRecordMinutesSwitch(string token)
        {
            return token.Equals("--minutes", StringComparison.OrdinalIgnoreCase) ||
                   token.Equals("-m", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Parses arguments after "record start": optional --silent and/or duration in minutes.
        /// Duration is either a bare positive integer or after --minutes|-m (e.g. --minutes 120).
        /// </summary>
        private bool TryParseRecordStartTail(string[] args, ref uint durationMinutes, ref bool silentMode)
        {
            // Tokens after "start" are read in order. ["record","start","-m","120","--silent"]
            // gives 120 minutes in silent mode. In "record start -m 30 45" the later bare number
            // wins, giving 45. Any value uint.TryParse accepts is taken, including 0.
            for (int i = 2; i < args.Length; i++)
            {
                string token = args[i];
                if (IsRecordSilentSwitch(token))
                {
                    silentMode = true;
                    continue;
                }

                uint parsed;
                if (IsRecordMinutesSwitch(token))
                {
                    uint minutes;
                    if (i + 1 >= args.Length || !uint.TryParse(args[++i], out minutes))
                    {
                        ShowError("Invalid parameters. Usage: record start [--minutes|-m <minutes>] [<minutes>] [--silent|/silent]");
                        return false;
                    }
                    durationMinutes = minutes;
                    continue;
                }

                // Any token that is neither a switch nor a number fails the whole command,
                // including common switches such as /console.
                if (uint.TryParse(token, out parsed))
                {
                    durationMinutes = parsed;
                    continue;
                }

                ShowError("Invalid parameters. Usage: record start [--minutes|-m <minutes>] [<minutes>] [--silent|/silent]");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets exitCode to success when the service answers, so callers can return it unchanged
        /// only on failure.
        /// </summary>
        private bool TryEnsureServiceResponding(out int exitCode)
        {
            exitCode = (int)ExitCodes.ERROR_SUCCESS;
            if (mServiceCommunication.SendHello() == Proto.SdpClientEnums.AppState.ServiceNotResponding)
            {
                ShowError("Service not responding");
                exitCode = (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null status, from a timeout or from a reply without one, is reported as a timeout with
        /// 73. Otherwise it prints whether recording is active and the remaining seconds.
        /// </summary>
        private int ReportRecordAssistStatus()
        {
            var supportAssistStatus = QuerySupportAssistStatus();
            if (supportAssistStatus == null)
            {
                ShowError("Timeout waiting for VPN status response");
                return (int)ExitCodes.ERROR_SERVICE_NOT_RESPONDING;
            }

            if (supportAssistStatus.IsActive)
            {
                Console.WriteLine($"CSS Record is active: remaining={supportAssistStatus.Timeout} seconds");
            }
            else
            {
                Console.WriteLine("No active CSS Record");
            }

            return (int)ExitCodes.ERROR_SUCCESS;
        }

        /// <summary>
        /// Polls for up to 5 seconds of wall time until the recording's active flag matches the
        /// expected value. The deadline is checked only before each query, and one query can take 2
        /// seconds, so the full wait can reach about 7 seconds.
        /// </summary>
        private int WaitForRecordAssistState(bool expectedActiveState)
        {
            var endTime = DateTime.UtcNow.AddSeconds(5.0);
            while (DateTime.UtcNow < endTime)
            {
                var supportAssistStatus = QuerySupportAssistStatus();
                if (supportAssistStatus == null)
                {
                    // A failed query retries at once without the 200 ms pause, because the query
                    // has already waited up to 2 seconds.
                    continue;
                }

                if (supportAssistStatus.IsActive == expectedActiveState)
                {
                    if (expectedActiveState)
                    {
                        Console.WriteLine("CSS Record started successfully");
                    }
                    else
                    {
                        Console.WriteLine("CSS Record stopped successfully");
                    }
                    
                    return (int)ExitCodes.ERROR_SUCCESS;
                }

                // The pause between mismatched answers allows about 25 attempts in 5 seconds when
                // the service answers quickly.
                System.Threading.Thread.Sleep(200);
            }

            ShowError(expectedActiveState
                ? "Failed to start CSS Record"
                : "Failed to stop CSS Record");
            return (int)ExitCodes.ERROR_WRONG_STATE;
        }

        /// <summary>
        /// Returns the support-assist part of one fresh VPN state reply, or null on a timeout or
        /// when the state or its status is missing.
        /// </summary>
        private S2cVPNStateSupportAssistStatus QuerySupportAssistStatus()
        {
            lock (_vpnStateQueryLock)
            {
                // The wait uses a local reference, so even if another path replaces
                // _vpnStateUpdated this call still waits on its own source.
                var queryTask = new TaskCompletionSource<S2cVPNState>();
                _vpnStateUpdated = queryTask;
                mServiceCommunication.SendQueryVPNState();

                if (!queryTask.Task.Wait(2000))
                {
                    return null;
                }

                return queryTask.Task.Result?.SupportAssistStatus;
            }
        }

        /// <summary>
        /// The mode flag chooses between the general command list and the anti-tamper list. The
        /// common switches are shown only outside anti-tamper mode, because ExecuteCommand reads
        /// them only there.
        /// </summary>
        private void ShowHelp(in bool antiTamperMode)
        {
            Console.WriteLine();
            Console.WriteLine("BraraLin command line interface");
            Console.WriteLine();
            Console.WriteLine("Usage:");
            Console.WriteLine("    BraraLin <command> <paramters..> <additional parameters> [<common switches>]");
            Console.WriteLine();
            Console.WriteLine("commands:");
            Console.WriteLine("help                                            : Show this help");
            Console.WriteLine("/?                                              : Show this help");
            Console.WriteLine();
            if(!antiTamperMode)
            {
                Console.WriteLine("user: Account management commands");
                Console.WriteLine("    user list                                   : List all accounts. The first one - selected");
                Console.WriteLine("    user new /na[me] <name> /ac[count] <account> /pa[ssword] <password> [/pop <IP or name>]");
                Console.WriteLine("                                                : Creates a new user with POP set to automatic");
                Console.WriteLine("                                                : If User already exists - overwrite credentials");
                Console.WriteLine("    user setpop /name <name> /account <account> /pop <IP or name/AUTOMATIC>");
                Console.WriteLine("                                                : Change PoP");
                Console.WriteLine("    user delete /name <name> /account <account> : Deletes the user.");
                Console.WriteLine("    user delete /al[l]                          : Deletes all users.");
                Console.WriteLine("    user select /name <name> /account <account> : Selects the user (needed for connect)");
                Console.WriteLine("    user file <credentials file>                : Load credentials from file");
                Console.WriteLine("    user local_split_tunnel <enable/disable>    : Enable/disable current user local split tunnel configuration");
                Console.WriteLine();
                Console.WriteLine("version: Get version commands");
                Console.WriteLine("    version setup                               : Version of Cytelio Client");
                Console.WriteLine("    version pbs [/git]                          : Version of protobuf. Optional /git - show git revision");
                Console.WriteLine();
                Console.WriteLine("settings: Set connection parameters");
                Console.WriteLine("    settings connect_on_start <enable/disable>  : Control connection on start");
                Console.WriteLine("    settings start_minimized <enable/disable>   : Control GUI start minimized if connection on start enabled");
                Console.WriteLine("    settings split_tunnel_file <path to file>   : Load split tunnel configuration file");
                Console.WriteLine("    settings split_tunnel_mode <enable/disable> : Control split tunnel mode");
                Console.WriteLine();
                Console.WriteLine("home: Connect/Disconnect/Status");
                Console.WriteLine("    home connect                                : Connect");
                Console.WriteLine("    home disconnect                             : Disconnect");
                Console.WriteLine("    home bypass start [--pincode <code>] [--reason <text>] : Enter temporary bypass mode");
                Console.WriteLine("    home bypass stop                            : Exit temporary bypass mode");
                Console.WriteLine("    home state [/json | /jsonraw]               : Get service state");
                Console.WriteLine("    home uistate                                : Get UI app state JSON");
                Console.WriteLine("    home cancel                                 : Cancel connecting");
                Console.WriteLine("    home perf [seconds]                         : Show performance counters. If 'seconds' provided, will repeat the printouts for this time interval");
                Console.WriteLine("    home dpa {on | off}                         : Toggle Disable Private Access on/off");
                Console.WriteLine("    home allowlan {on | off}                    : Toggle Bypass LAN Block (allow LAN access) on/off");
                Console.WriteLine();
                Console.WriteLine("info: get information from the SDP service");
                Console.WriteLine("    info managed_networks_config                : Managed Networks configuration JSON");
                Console.WriteLine("    info managed_networks_detected              : Managed Network detection state (JSON)");
                Console.WriteLine("    info fqdn_stats                             : FQDN routing statistics (JSON)");
                Console.WriteLine();
                Console.WriteLine("log: set service logging level");
                Console.WriteLine("    log get                                     : Get service log levels.");
                Console.WriteLine("    log reset                                   : Set default service log levels.");
                Console.WriteLine("    log set /<log name> <level> ...             : Set service log levels, defined in command line");
                Console.WriteLine("                                                  Optional pairs log name/level:");
                Console.WriteLine("                                                  /maxlogfilessize and /maxlogfilesnumber must follow with number");
                Console.WriteLine("                                                  /file, /ods /Routing, /VPNProcess,");
                Console.WriteLine("                                                  /TapDevice, /CytelioService, /WindowsService, /catoapi,");
                Console.WriteLine("                                                  /catoos, /ssl,/ssl_data, /dns_clnt,");
                Console.WriteLine("                                                  /dns and/gcfg must follow with VER, DBG, INF, WRN, ERR");
                Console.WriteLine("ua: Identity Agent (user awareness)");
                Console.WriteLine("    ua serialize                                 : serialize ua state (used before upgrade)");
                Console.WriteLine("");
                Console.WriteLine();
                Console.WriteLine("upgrade: Check for new version");
                Console.WriteLine("    upgrade check                               : Force service to run a check for new version of the Cytelio Client");
                Console.WriteLine();
                Console.WriteLine("record: record issues in the SDP client");
                Console.WriteLine("    record start [--minutes|-m <n>] [<n>] [--silent|/silent] : Start CSS recording (<n> minutes; silent: hide from UI / skip SupportAssist registry)");
                Console.WriteLine("    record status                               : Show CSS recording status");
                Console.WriteLine("    record stop                                 : Stop CSS recording");
                Console.WriteLine();
            }
            else 
            {
                Console.WriteLine("Anti-Tamper Protection:");
                Console.WriteLine("  antitamper enable [<protectionLevel>]           : Enable anti-tamper protection");
                Console.WriteLine("                                                    Optional protection levels (default is Protect):");
                // Levels and bypass sources are listed from the enums at run time, so new members
                // appear in help without editing this text.
                foreach (var level in Enum.GetValues(typeof(Proto.SdpClientEnums.AntiTamperProtectLevel)))
                {
                    Console.WriteLine($"                                                    - {level}");
                }
                Console.WriteLine("  antitamper disable <pincode> [<timeout>] [<bypassSource>]");
                Console.WriteLine("                                                  : Disable anti-tamper protection with pincode");
                Console.WriteLine("                                                    Optional timeout (e.g., 1h, 30m, 100s), default: 15m, Max: 100h");
                Console.WriteLine("                                                    Optional bypass source (default is Manual):");
                foreach (var source in Enum.GetValues(typeof(AntiTamperBypassSource)))
                {
                    Console.WriteLine($"                                                    - {source}");
                }
                Console.WriteLine("  antitamper status                               : Get the current anti-tamper status");
                Console.WriteLine();
            }
            if(!antiTamperMode)
            {
                Console.WriteLine("Common switches");
                Console.WriteLine("    /console                                    : Output log messages to console");
                Console.WriteLine("Set log level switches. Default is OFF");
                Console.WriteLine("    /verbose                                    : Set log level to debug");
                Console.WriteLine("    /info                                       : Set log level to info");
                Console.WriteLine("    /warning                                    : Set log level to warning");
                Console.WriteLine("    /error                                      : Set log level to error");
            }
        }
#endregion        

        /// <summary>
        /// Applies the trace settings from exact, case-insensitive switch words anywhere in args.
        /// The switches stay in args for the command parsers.
        /// </summary>
        private void ReadCommonSwitches(string[] args)
        {
            // /console adds a console listener so that trace lines, including ShowError's copy,
            // also appear on the console.
            if (args.Where(s => s.ToLower() == "/console").FirstOrDefault() != null)
            {
                Trace.Listeners.Add(new ConsoleTraceListener());
            }

            // When several level switches are given, the first in the order verbose, info,
            // warning, error wins. Only the service-communication switch is changed.
            if (args.Where(s => s.ToLower() == "/verbose").FirstOrDefault() != null)
            {
                m_TraceSwitchServiceCommunication.Level = TraceLevel.Verbose;
            }
            else if (args.Where(s => s.ToLower() == "/info").FirstOrDefault() != null)
            {
                m_TraceSwitchServiceCommunication.Level = TraceLevel.Info;
            }
            else if (args.Where(s => s.ToLower() == "/warning").FirstOrDefault() != null)
            {
                m_TraceSwitchServiceCommunication.Level = TraceLevel.Warning;
            }
            else if (args.Where(s => s.ToLower() == "/error").FirstOrDefault() != null)
            {
                m_TraceSwitchServiceCommunication.Level = TraceLevel.Error;
            }

            // The level was just set, so passing /verbose makes this masked command line appear in
            // the trace.
            Trace.WriteLineIf(m_TraceSwitchServiceCommunication.TraceVerbose, MaskSensitiveArgs(args));
        }
    }
}
