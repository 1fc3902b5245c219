/*
 * Acts as the client-side hub between the GUI and the background VPN service. Accessing Instance
 * builds one object lazily, checks that the service exists and runs (starting or elevating when
 * needed), subscribes to service callbacks and GUI events, then asks the service for its state and
 * maps it to a GUIConnectionState. Service push notifications pass through a lock-guarded queue
 * and the _communicationPaused flag so that only one is handled at a time, and each handler is
 * expected to end with PauseCommunication(false) to release the next one. GUI requests such as
 * connect, disconnect, bypass and user selection become service commands, while service replies
 * and state changes become EventManager publications. It also drives the unauthenticated-tunnel
 * login in an embedded or external browser, Azure AD token sign-in, co-branding, log upload and
 * shutdown through ExitApplication.
 */
using EldeTro;
using VelleTec;
using DraroTix.Controls;
using DraroTix.MessageBoxes;
using CSUACSelfElevation;
using Microsoft.Toolkit.Uwp.Notifications;
using Microsoft.Win32;
using Newtonsoft.Json;
using Proto.Ipc;
using Proto.SdpClientEnums;
using AppState = Proto.SdpClientEnums.AppState;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace DraroTix.Model
{
    internal partial class ConnectionManager : ConnectionManagerBase, IConnectionManager
    {
        /// <summary>
        /// Trace switch used by most log calls in this class and handed to the base class through
        /// ts; its configured level decides which Verbose and Info lines are written.
        /// </summary>
        static TraceSwitch m_TraceSwitchConnectionManager = new TraceSwitch("ConnectionManager", "ConnectionManager:");
        /// <summary>
        /// Reset to DateTime.Now when a connecting, waiting-for-network or running state is reached
        /// while the GUI state was Disconnected; the initializer only covers the time before the
        /// first such change.
        /// </summary>
        public DateTime LastSessionStartTime { get; private set; } = DateTime.Now;
        /// <summary>
        /// Updated only by ProcessState_RUNNING, when the tunnel reaches Running from a state other
        /// than Disconnected or Connected, for example Connecting to Running.
        /// </summary>
        public DateTime LastConnectionStartTime { get; private set; } = DateTime.Now;


        /// <summary>
        /// Overrides the base member so that code logging through ts uses this class's switch and
        /// level.
        /// </summary>
        protected override TraceSwitch ts
        {
            get { return m_TraceSwitchConnectionManager; }
        }

        /// <summary>
        /// Backing field for ShouldReconnectOnSessionSwitch: true means a VPN start is still owed,
        /// either when the session becomes active again or when ServiceStatusChanged sees a state
        /// that allows auto start.
        /// </summary>
        private bool _shouldReconnectOnSessionSwitch = false;

        /// <summary>
        /// Singleton slot filled by Instance; it is put back to null when Start fails, so a later
        /// access runs the whole startup again.
        /// </summary>
        static ConnectionManager _instance = null;

        /// <summary>
        /// True only when the Windows 10+ join info reports a device join; most Azure token paths
        /// below check it or the helper.
        /// </summary>
        private bool _aadDeviceJoined = false;
        /// <summary>
        /// Tenant of the device join, compared with each token's tenant by verifyTenant; set only
        /// in the constructor for a joined device.
        /// </summary>
        private Guid _aadDeviceJoinTenant = Guid.Empty;
        /// <summary>
        /// Auth server IP from the last login prompt; reused when the user switches browser and
        /// added to the proxy bypass list for the external browser.
        /// </summary>
        private string _saveLastAuthServerIp = string.Empty;
        /// <summary>
        /// Starts true, so push notifications that arrive before the first
        /// PauseCommunication(false) are queued instead of handled; mStateTimer_Tick also reads it
        /// to skip polling while a notification is in progress.
        /// </summary>
        private bool _communicationPaused = true;
        /// <summary>
        /// WinForms timer, so Tick runs on the UI thread; Start wires it to poll the service state
        /// every mStateTimerInterval milliseconds.
        /// </summary>
        System.Windows.Forms.Timer StateTimer = new System.Windows.Forms.Timer();
        private bool _isOfficeMode;
        private UTProxyHandler _utProxyHandler = new UTProxyHandler();
        private bool _lastCoBrandingEnabled;
        private uint _lastCoBrandingAccountId;
        private ulong _lastCoBrandingTimestamp;
        private string _lastCoBrandingLogoPath;
        /// <summary>
        /// Manual PoP from the last login prompt, reused by redirectUrlFromExtBrowser when the
        /// browser is switched.
        /// </summary>
        private string _manualPop = string.Empty;
        /// <summary>
        /// UPN of the Azure token accepted in SendVPNAddUserStart, or null when no token was
        /// accepted.
        /// </summary>
        private string _addUserSaveUpn = string.Empty;
        private AzureADHelper _azureAdHelper = null;
        /// <summary>
        /// Set by Start for a hybrid-joined device that already has users; cleared by
        /// tryUpdateHybridCredentials once tenant, object id and on-premises SID have been sent to
        /// the service, which also ends its retry chain.
        /// </summary>
        private bool _hybridCredentialsNeedsUpdate = false;
        /// <summary>
        /// Makes the command-line connect request fire at most once; see the last part of
        /// CredentialsListUpdatedHandler.
        /// </summary>
        private bool _connectCommandDone = false;
        private AppState _lastAppState = AppState.Unknown;
        /// <summary>
        /// Last session message and its arrival time, kept by
        /// ShowAndProcess_UnauthTunnelSessionMessage so CancelEarlyBrowserReauth can replay it with
        /// the elapsed time deducted from its timeout.
        /// </summary>
        private S2cUTSessionMessage _earlyReauthSavedSessionMsg = null;
        private DateTimeOffset _earlyReauthSavedTimestamp;
        /// <summary>
        /// One-shot timer armed by StartEarlyBrowserReauth; as a System.Timers.Timer without a
        /// synchronizing object it fires on a thread-pool thread, which is why the cancel path
        /// marshals to the UI thread.
        /// </summary>
        private System.Timers.Timer _earlyReauthTimeoutTimer;
        private const int EarlyReauthTimeoutMs = 15000;
        /// <summary>
        /// Last support-assist state published to the GUI; compared with each VPN state's
        /// support-assist status in MServiceCommunication_VpnStateUpdate to decide whether to
        /// publish again.
        /// </summary>
        private bool? _supportAssistStatus = false;
        /// <summary>
        /// Notifications received while _communicationPaused is true; this queue object is also the
        /// lock that guards the flag in every place that reads or writes it under a lock.
        /// </summary>
        private Queue<S2cPushNotification> _pushNotificationsQueue = new Queue<S2cPushNotification>();

        /// <summary>
        /// Fed from each VPN state update; its SignalQualityChanged event is forwarded to the GUI
        /// by MServiceCommunication_WlanSignalQualityChanged.
        /// </summary>
        private WlanSignalQuality _networkInfo = new WlanSignalQuality();

        private const int mConnectingTimerInterval = 1000;
        private const int mStateTimerInterval = 1000;
        private const string InternalInteractiveClientBrowserValue = "internal_interactive";
        /// <summary>
        /// Delay of 10,000 ms spent in WaitAdapter before the no-adapter banner is shown.
        /// </summary>
        private const int NoAdapterTimerIntervalMs = 10000;
        /// <summary>
        /// 30 * 60 * 1000 = 1,800,000 ms, that is 30 minutes between hybrid credential retries.
        /// </summary>
        private const int HybridCredentialsUpdatedIntervalMs = 30 * 60 * 1000;
        /// <summary>
        /// GUI-side view of the connection, derived from the service AppState in Start,
        /// RestartCommunication, ServiceStatusChanged and the ProcessState_ helpers.
        /// </summary>
        private GUIConnectionState mConnected = GUIConnectionState.Disconnected;
        /// <summary>
        /// Rejects a second login while one is open; set in ShowAndProcess_UnauthTunnelForm_Helper
        /// and cleared by SignIn_UTEnd, switchBrowser, DisconnectRequestProcess and
        /// SendUnauthTunnelUiLoginResult.
        /// </summary>
        private bool _utLoginInProgress = false;
        /// <summary>
        /// Compared with each unauthenticated-tunnel push timestamp in
        /// MServiceCommunication_PushNotificationArrived; SignIn_UTEnd sets it in milliseconds.
        /// </summary>
        private ulong _lastUtLoginEndedTimestamp = 0; // 0 = no login yet → accept
        /// <summary>
        /// Reason from the last UT session message, passed to SendVPNReauthenticateStart and reset
        /// to 0 after reauthenticate, add-user and disconnect requests.
        /// </summary>
        private int _lastReauthenticateReason = 0;
        /// <summary>
        /// Thread of the current log collection; a new collection request is dropped while this
        /// thread is still Running.
        /// </summary>
        private Thread _collectAndUploadLogsThread;
        /// <summary>
        /// Makes upgrade-manager log uploads happen once per process run.
        /// </summary>
        private bool _alreadyCollectAndUploadLogs = false;
        /// <summary>
        /// When true, cancelling a reauthentication login reports a failed login to the service
        /// instead of stopping the VPN.
        /// </summary>
        private bool _reauthCancelNoDisconnect = false;
        /// <summary>
        /// True while a no-adapter banner timer belongs to the current stay in WaitAdapter.
        /// </summary>
        private bool _validWaitAdapterState = false;
        private System.Timers.Timer _noAdapterErrorMessageTimer = null;
        /// <summary>
        /// Episode counter increased on entering and on leaving WaitAdapter; a timer callback whose
        /// captured number differs is stale. Updated with Interlocked and read with Volatile
        /// because timer callbacks run off the UI thread.
        /// </summary>
        private int _noAdapterEpisode = 0;

        /// <summary>
        /// Lock and flag that let ExitApplication run its body once, even when several exit paths
        /// reach it.
        /// </summary>
        private object _exitApplicationExecutedLock = new object();
        private bool _exitApplicationExecuted = false;
        /// <summary>
        /// Set by any unauthenticated-tunnel push; Cleanup uses it to decide whether to stop the
        /// VPN when the app exits during startup.
        /// </summary>
        private bool _receivedAnyUTMessage = false;
        /// <summary>
        /// Engine codes and fallback reasons passed to the service by reportAuthBrowser; the
        /// WebView2 code also decides the first flag sent there.
        /// </summary>
        public const uint AuthBrowserEngineUnknown = 0;
        public const uint AuthBrowserEngineCef = 1;
        public const uint AuthBrowserEngineWebView2 = 2;
        public const uint AuthBrowserEngineExternal = 3;
        public const uint AuthBrowserFallbackNone = 0;
        public const uint AuthBrowserFallbackRuntimeUnavailable = 1;
        public const uint AuthBrowserFallbackInitFailed = 2;
        public const uint AuthBrowserFallbackProcessFailed = 3;
        /// <summary>
        /// Engine last reported as rendered, updated through AuthBrowserEngineState.ApplyReport;
        /// while it is still Unknown, the login helper checks the registry and the WebView2
        /// runtime.
        /// </summary>
        private uint _renderedAuthBrowserEngine = AuthBrowserEngineUnknown;



        /// <summary>
        /// Logs each real change so auto-reconnect decisions can be followed in the trace;
        /// assigning the current value writes nothing.
        /// </summary>
        private bool ShouldReconnectOnSessionSwitch
        {
            get
            {
                return _shouldReconnectOnSessionSwitch;
            }

            set
            {
                if (value != _shouldReconnectOnSessionSwitch)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        $"ShouldReconnectOnSessionSwitch: {_shouldReconnectOnSessionSwitch}=>{value}");
                    _shouldReconnectOnSessionSwitch = value;
                }
            }
        }

        /// <summary>
        /// Forces the singleton to be built and started; false when Start refused to run.
        /// </summary>
        static public bool Create()
        {
            return Instance != null;
        }

        /// <summary>
        /// exitOnStart true means the app is exiting during startup, and then the VPN is stopped
        /// only if an unauthenticated-tunnel push was handled. Example: exitOnStart=false gives
        /// stop; exitOnStart=true with no such push leaves the tunnel running.
        /// </summary>
        static public void Cleanup(bool exitOnStart)
        {
            bool stopVPNOnExit = !exitOnStart;

            if (exitOnStart && (Instance._receivedAnyUTMessage))
            {
                // call stop VPN only in case that first message from the redirect was handled
                stopVPNOnExit = true;
            }

            Instance.ExitApplication(stopVPNOnExit);
        }

        /// <summary>
        /// Copied from the last session message's NotifySuppressed flag.
        /// </summary>
        public bool SuppressExpirationNotification { get; private set; } = false;
        /// <summary>
        /// Set by StartEarlyBrowserReauth and cleared by CancelEarlyBrowserReauth; the public
        /// setter lets other code end it as well.
        /// </summary>
        public bool EarlyBrowserReauthInProgress { get; set; } = false;

        /// <summary>
        /// These five reflect the latest S2cVPNState; the update helpers publish GUI events only
        /// for always-on, trusted network and split tunnel.
        /// </summary>
        public bool EffectiveAlwaysOn { get; private set; } = false;
        public bool BehindTrustedNetwork { get; private set; } = false;
        public bool AlwaysOnFailOpenState { get; private set; } = false;
        public bool AlwaysOnAllowUserSwitch { get; private set; } = false;
        public bool LocalSplitTunnelEnabled { get; private set; } = false;

        /// <summary>
        /// Always-on either from account policy or from the service's effective state; the exit
        /// paths read it to decide whether to exit and whether to stop the VPN.
        /// </summary>
        private bool AlwaysOnMode => AccountsManager.Instance.AlwaysOnMode || EffectiveAlwaysOn;

        /// <summary>
        /// Whether to open the auth page at startup: never when credentials exist; otherwise the
        /// registry value, defaulting to true under effective always-on and to false otherwise.
        /// Example: no credentials, registry unset, EffectiveAlwaysOn=true gives true.
        /// </summary>
        public bool AutoLaunch
        {
            get
            {
                if (AccountsManager.Instance.HaveCredentials) return false;

                bool? launchAuthPage = CytelioRegistry.Instance.LaunchAuthPageOnStartup;

                if (EffectiveAlwaysOn)
                    return launchAuthPage ?? true;

                return launchAuthPage ?? false;
            }
        }

        /// <summary>
        /// Lazy singleton: builds the object, runs Start, and drops the object if Start returns
        /// false, so the next access repeats the whole startup including service checks and
        /// dialogs.
        /// </summary>
        static public ConnectionManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ConnectionManager();
                    if (!_instance.Start())
                        _instance = null;
                }
                return _instance;
            }
        }

        /// <summary>
        /// Detaches service-communication callbacks and the credentials handler so they stop
        /// reaching this object during shutdown; ExitApplication calls it after pausing
        /// communication and before closing the channel.
        /// </summary>
        private void CleanupImpl()
        {
            mServiceCommunication.UserFeedbackConfigReceived -= MServiceCommunication_UserFeedbackConfigReceived;
            mServiceCommunication.CoBrandingInfoReceived -= MServiceCommunication_CoBrandingInfoReceived;
            mServiceCommunication.CommandErrorResponse -= MServiceCommunication_CommandErrorResponse;
            mServiceCommunication.CommandErrorTooLong -= MServiceCommunication_CommandErrorTooLong;
            mServiceCommunication.ServiceExitReported -= MServiceCommunication_ServiceExitReported;
            mServiceCommunication.ConnectionTimerRetryError -= MServiceCommunication_ConnectionTimerRetryError;
            mServiceCommunication.LogsUploadResponse -= MServiceCommunication_LogsUploaded;
            mServiceCommunication.SupportAssistStatus -= MServiceCommunication_SupportAssistStatus;
            mServiceCommunication.VpnStateExtraData -= MServiceCommunication_VpnStateExtraData;
            mServiceCommunication.VpnStateUpdate -= MServiceCommunication_VpnStateUpdate;
            mServiceCommunication.AppStateChanged -= MServiceCommunication_Changed;
            mServiceCommunication.PushNotificationArrived -= MServiceCommunication_PushNotificationArrived;
            mServiceCommunication.BypassResponse -= MServiceCommunication_BypassResponse;

            CredentialsListUpdated -= CredentialsListUpdatedHandler;
            mServiceCommunication.AtResp -= MServiceCommunication_AtResp;
        }

        /// <summary>
        /// Logs only when the value really changes.
        /// </summary>
        public void SetReauthCancelNoDisconnect(bool value)
        {
            if (_reauthCancelNoDisconnect != value)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: {_reauthCancelNoDisconnect} => {value}");
                _reauthCancelNoDisconnect = value;
            }
        }

        /// <summary>
        /// Acts only in Bypass state; after asking the service to stop bypass it checks the current
        /// AppState for an error to show.
        /// </summary>
        public void CancelByPassStateIfRunning()
        {
            if (mServiceCommunication.AppState == AppState.Bypass)
            {
                mServiceCommunication.SendBypassStop();
                ShowErrorIfNeeded();
            }
        }

        /// <summary>
        /// Logs prefix, caption and text, then shows a blocking Windows message box and returns the
        /// button the user chose.
        /// </summary>
        private static DialogResult ShowWindowsMessageBox(string prefix, string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            Log.WriteLine(prefix + ":WindowsMessageBox.Show:" + caption + ":" + text);
            return MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Reads Azure AD join info only on Windows 10 or later; elsewhere _azureAdHelper stays
        /// null, which turns off the Azure token paths guarded by it. The tenant id string is
        /// parsed into a Guid only for a device join, and a malformed id would make the Guid
        /// constructor throw.
        /// </summary>
        private ConnectionManager()
        {
            if (Utils.isWin10OrLater())
            {
                _azureAdHelper = new AzureADHelperWinRT();
                _aadDeviceJoined = (_azureAdHelper.JoinInfo?.JoinType == AzureADJoinInfo.DSREG_JOIN_TYPE.DSREG_DEVICE_JOIN);
                if (_aadDeviceJoined)
                {
                    _aadDeviceJoinTenant = new Guid(_azureAdHelper.JoinInfo.TenantId);
                }
            }
        }

        /// <summary>
        /// Startup sequence that returns false when the app must not go on. It first makes sure the
        /// service is installed and running, then attaches GUI and service handlers, maps the
        /// SendHello reply to mConnected, starts state polling, loads accounts, handles hybrid
        /// join, co-branding and legacy split-tunnel migration, may auto start the VPN, and finally
        /// hooks session events and the optional endpoint-protection channel.
        /// </summary>
        private bool Start()
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"ConnectionManager");
            // When the service is not installed, only the console is released and false is
            // returned; no dialog is shown.
            if (!ServiceControl.CheckServiceExist())
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, "PrinoRix Service was not found. Please try to reinstall PrinoRix Service and then try again.");
                ExitApplicationOnStart();
                return false;
            }
            if (ServiceControl.ServiceIsRunning())
            {
            }
            else
            {
                // Service stopped: an administrator can start it, elevating this process first if
                // needed; others get an error unless the service was still pending.
                if (ElevationHelper.IsUserInAdminGroup())
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "Service not run. UserInAdminGroup");
                    if (ElevationHelper.IsProcessElevated())
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "Service not run. UserInAdminGroup. ProcessElevated");
                        // Already elevated: start the service directly; if it still is not
                        // running, show the dependency diagnostic when one exists, then exit and
                        // fail startup.
                        ServiceControl.StartService();
                        if (!ServiceControl.ServiceIsRunning())
                        {
                            string dependencyDiagnostic = ServiceControl.CheckServiceDependecies();
                            if (string.IsNullOrEmpty(dependencyDiagnostic))
                            {
                                ShowWindowsMessageBox(MethodInfo.GetCurrentMethod().Name, "Unable to start PrinoRix Service. Please restart your computer. If the issue persists, contact your administrator.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                ShowWindowsMessageBox(MethodInfo.GetCurrentMethod().Name, "Unable to start PrinoRix Service.\n" + dependencyDiagnostic + "\n\nYou may try to resolve the issue and try again, or contact your administrator.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            ExitApplicationWrapper(null);
                            return false;
                        }
                        else
                        {
                            Trace.WriteLine("Application Running with administrator privileges is not recommended");
                        }
                    }
                    else
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning, "Service not run. UserInAdminGroup. Elevate Process");
                        // Not elevated: relaunches this executable with the same arguments plus
                        // /elevated through the runas verb, which brings up the UAC prompt, and
                        // waits up to 10 s for it to exit. If the launch succeeds this instance
                        // continues its own startup; if it throws, for example when the prompt is
                        // declined, an error box is shown and startup fails.
                        ProcessStartInfo startInfo = new ProcessStartInfo(Assembly.GetEntryAssembly().Location, string.Join(" ", Environment.GetCommandLineArgs().Skip(1)) + " /elevated");
                        startInfo.Verb = "runas";
                        Process proc = new Process();
                        proc.StartInfo = startInfo;
                        try
                        {
                            proc.Start();
                            if (!proc.WaitForExit(10000))
                                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning, "Elevated process did not exit within the timeout period");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, "Service not running, Exception \"" + ex.ToString() + "\" while trying to start the client elevated.");
                            ShowWindowsMessageBox(MethodInfo.GetCurrentMethod().Name, "PrinoRix Service is not running. Please start it or contact your administrator.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ExitApplicationWrapper(null);
                            return false;
                        }
                    }
                }
                else
                {
                    // WasPending means the service was still starting; startup continues and later
                    // service communication retries.
                    if (ServiceControl.WasPending)
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                            "ConnectionManager: service still pending after wait, continuing -- main form will retry via ServiceCommunication");
                    }
                    else
                    {
                        ShowWindowsMessageBox(MethodInfo.GetCurrentMethod().Name, "PrinoRix Service is not running. Please contact your administrator.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ExitApplicationWrapper(null);
                        return false;
                    }
                }
            }

            CredentialsListUpdated += CredentialsListUpdatedHandler;
            mServiceCommunication.BypassResponse += MServiceCommunication_BypassResponse;
            mServiceCommunication.AtResp += MServiceCommunication_AtResp;

            // GUI requests reach this class through EventManager; each Subscribe pairs a GuiEvents
            // value with the handler below that turns it into service commands.
            EventManager.Instance.Subscribe(GuiEvents.Exit_Application, ExitApplicationWrapper);
            EventManager.Instance.Subscribe(GuiEvents.Request_Connect, ConnectRequestProcess);
            EventManager.Instance.Subscribe(GuiEvents.Request_ConnectAddUser, ConnectAddUserRequestProcess);
            EventManager.Instance.Subscribe(GuiEvents.Request_Reauthenticate, ReauthenticateRequestProcess);
            EventManager.Instance.Subscribe(GuiEvents.Request_Disconnect, DisconnectRequestProcess);
            EventManager.Instance.Subscribe(GuiEvents.Request_Bypass, Request_Bypass);
            EventManager.Instance.Subscribe(GuiEvents.Request_StopBypass, Request_StopBypass);
            EventManager.Instance.Subscribe(GuiEvents.Request_SelectUser, Request_SelectUser);
            EventManager.Instance.Subscribe(GuiEvents.Request_DeleteUser, Request_DeleteUser);
            EventManager.Instance.Subscribe(GuiEvents.BrowserRedirect, redirectUrlFromExtBrowser);
            EventManager.Instance.Subscribe(GuiEvents.New_Version_UserCheck, UserCheckForNewVersion);
            // Proxy auto-config is restored here and in every disconnected branch, and set to the
            // account's PAC URL only while a tunnel carries traffic.
            CytelioRegistry.Instance.RestoreAutoConfigURL();

            mServiceCommunication.PushNotificationArrived += MServiceCommunication_PushNotificationArrived;
            mServiceCommunication.AppStateChanged += MServiceCommunication_Changed;
            mServiceCommunication.VpnStateUpdate += MServiceCommunication_VpnStateUpdate;
            mServiceCommunication.VpnStateExtraData += MServiceCommunication_VpnStateExtraData;
            mServiceCommunication.SupportAssistStatus += MServiceCommunication_SupportAssistStatus;
            mServiceCommunication.LogsUploadResponse += MServiceCommunication_LogsUploaded;
            mServiceCommunication.ConnectionTimerRetryError += MServiceCommunication_ConnectionTimerRetryError;
            mServiceCommunication.ServiceExitReported += MServiceCommunication_ServiceExitReported;
            mServiceCommunication.CommandErrorTooLong += MServiceCommunication_CommandErrorTooLong;
            mServiceCommunication.CommandErrorResponse += MServiceCommunication_CommandErrorResponse;
            mServiceCommunication.CoBrandingInfoReceived += MServiceCommunication_CoBrandingInfoReceived;
            mServiceCommunication.UserFeedbackConfigReceived += MServiceCommunication_UserFeedbackConfigReceived;
            mServiceCommunication.LocalSplitTunnelUploadCompleted += MServiceCommunication_LocalSplitTunnelUploadCompleted;
            mServiceCommunication.VdiSessionListReceived += MServiceCommunication_VdiSessionListReceived;
            _networkInfo.SignalQualityChanged += MServiceCommunication_WlanSignalQualityChanged;

            // SendHello returns the service's current AppState. Each branch sets mConnected and
            // some publish the matching State_ event so the GUI opens on the right screen; Running
            // only sets mConnected. Example: ConnectedUnauthenticatedUipending gives
            // ConnectedUnautheticated plus State_ConnectedUT.
            AppState availableToConnectStatus = mServiceCommunication.SendHello();
            if (availableToConnectStatus == AppState.ConnectedReauthenticating || availableToConnectStatus == AppState.ConnectedReauthenticatingUipending)
            {
                mConnected = GUIConnectionState.Connected;
                EventManager.Instance.publish(GuiEvents.State_Connected, this);
            }
            else if (availableToConnectStatus == AppState.Running)
            {
                mConnected = GUIConnectionState.Connected;
            }
            else if (availableToConnectStatus == AppState.CytelioConnecting)
            {
                mConnected = GUIConnectionState.Connecting;
            }
            else if (availableToConnectStatus == AppState.CytelioReconnectingWaitAdapter || availableToConnectStatus == AppState.FastReconnecting)
            {
                mConnected = GUIConnectionState.Connecting;
            }
            else if (availableToConnectStatus == AppState.ConnectedUnauthenticated || availableToConnectStatus == AppState.ConnectedUnauthenticatedUipending)
            {
                mConnected = GUIConnectionState.ConnectedUnautheticated;
                EventManager.Instance.publish(GuiEvents.State_ConnectedUT, this);
            }
            else if (availableToConnectStatus == AppState.PreLogin)
            {
                mConnected = GUIConnectionState.PreLogin;
                EventManager.Instance.publish(GuiEvents.State_PreLogin, this);
            }
            else if (availableToConnectStatus == AppState.PreLoginAuthenticatingUser ||
                     availableToConnectStatus == AppState.PreLoginAuthenticatingUserUipending)
            {
                mConnected = GUIConnectionState.PreLoginAuthenticatingUser;
                // The third argument tells subscribers whether the UI-pending variant was
                // reported.
                EventManager.Instance.publish(GuiEvents.State_PreLoginAuthenticatingUser, this, availableToConnectStatus == AppState.PreLoginAuthenticatingUserUipending);
            }
            else if (availableToConnectStatus == AppState.AuthenticatedUserReturningToPreLogin)
            {
                mConnected = GUIConnectionState.AuthenticatedUserReturningToPreLogin;
                EventManager.Instance.publish(GuiEvents.State_AuthenticatedUserReturningToPreLogin, this);
            }
            else if (availableToConnectStatus == AppState.TunnellessOfficeMode)
            {
                // Tunnelless office mode counts as Disconnected for the GUI, with IsOfficeMode set
                // to true.
                mConnected = GUIConnectionState.Disconnected;
                CytelioRegistry.Instance.RestoreAutoConfigURL();
                IsOfficeMode = true;
            }
            else
            {
                mConnected = GUIConnectionState.Disconnected;
                CytelioRegistry.Instance.RestoreAutoConfigURL();
                IsOfficeMode = false;
            }
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, $"{availableToConnectStatus}");

            // Sends the policy connect-on-boot value to the service on every start.
            SendGPOConnectAtBoot(CytelioRegistry.Instance.GPOConnectOnBoot);

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "InitConnectionManager:Connected=" + mConnected.ToString());
            // Connecting or running. prepare the application state machine
            StateTimer.Tick += new EventHandler(mStateTimer_Tick);
            // Poll the service state once per second; ticks are skipped while _communicationPaused
            // is true.
            StateTimer.Interval = mStateTimerInterval;
            StateTimer.Start();

            // AccountsManager must exist before RequestUsersList, whose reply fills it.
            AccountsManager.Create();

            RequestUsersList();

            // Waits at most 1 s for the credential list; afterwards startup continues with
            // whatever AccountsManager holds, and the warning below records the case.
            Task.WaitAny(AccountsManager.Instance.ReceivedCredentialsFromServiceTask, Task.Delay(1000));

            if (!AccountsManager.Instance.ReceivedCredentialsFromService)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning, "Warning - we still did not receive credentials after 1 second wait");
            }

            // Hybrid Join support
            if (_aadDeviceJoined && !mServiceCommunication.WindowsUserIsAzureAd)
            {
                // Device is Azure-joined but the Windows user is not pure Azure AD, which is the
                // hybrid case. With existing users, credentials are flagged for update, and the
                // token fetch starts only when SSO credentials exist without Windows-identity
                // credentials. The task is not awaited, so startup does not wait for it.
                if (AccountsManager.Instance.Count != 0)
                {
                    _hybridCredentialsNeedsUpdate = true;
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        $"Hybrid join: User count {AccountsManager.Instance.Count} Have WinId {AccountsManager.Instance.HaveWinIdentityCredentials} Have SSO {AccountsManager.Instance.HaveSsoCredentials}");
                    if (!AccountsManager.Instance.HaveWinIdentityCredentials && AccountsManager.Instance.HaveSsoCredentials)
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"Hybrid join: No win identity but existing SSO credentials, Try get JWT and onprem_sid");
                        tryUpdateHybridCredentials(true);
                    }
                }
            }

            // Requests co-branding once at start for the selected user; the reply arrives through
            // CoBrandingInfoReceived.
            if (AccountsManager.Instance.CurrentUserCoBranding)
            {
                mServiceCommunication.SendCoBrandingInfoRequest(AccountsManager.Instance.CurrentUserAccountId);
            }

            // Its completion comes back through
            // MServiceCommunication_LocalSplitTunnelUploadCompleted.
            migrateLegacyLocalSplitTunnel();

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                $"{MethodInfo.GetCurrentMethod().Name}: Conditions: AlwaysOnMode={AccountsManager.Instance.AlwaysOnMode}, AnyConnectOnBoot={AccountsManager.Instance.AnyConnectOnBoot}, " +
                $"Count={AccountsManager.Instance.Count}, IsVPNAutoStartAllowed={AppStateUtils.IsVPNAutoStartAllowed(mServiceCommunication.AppState)}");
            // Auto start needs always-on or connect-on-boot, at least one account, and a current
            // AppState that allows auto start. Example: always-on with 0 accounts sends nothing.
            if (AccountsManager.Instance.AlwaysOnMode || AccountsManager.Instance.AnyConnectOnBoot)
            {
                if ((AccountsManager.Instance.Count > 0) && AppStateUtils.IsVPNAutoStartAllowed(mServiceCommunication.AppState))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "Conditions apply - send VPN start on Client UI start...");
                    SendVPNStart(true, VpnStartCmdType.AutoStart);
                }
            }

            // Show error message in case we got AppState that implies such state
            ShowErrorIfNeeded();
            // Session switches drive auto-reconnect; power mode changes are only logged.
            Microsoft.Win32.SystemEvents.SessionSwitch += new Microsoft.Win32.SessionSwitchEventHandler(SystemEvents_SessionSwitch);
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ConnectionManager START DONE");

            // Feedback notifications are created only when enabled in the registry.
            if (CytelioRegistry.Instance.FeedbackEnabledMS)
            {
                FeedbackNotificationManager.Create();
            }

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "UI MODE: " + CytelioRegistry.Instance.UnifiedUiModeValue.ToString());

            // Set up only when the registry selects that IPC: creates the endpoint-protection
            // communicator, forwards its events to the GUI, and routes GUI scan, quarantine and
            // log-upload requests back to it.
            if (CytelioRegistry.Instance.UsingEppIPC())
            {
                #region Epp                
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "Starting EPP communicator");
                VelleTecunicator.Create();
                VelleTecunicator.Instance.eppStateAndStats += EppStatsUpdate;
                VelleTecunicator.Instance.eppQuarantineFileList += EppQuarantineFileList;
                VelleTecunicator.Instance.eppIpcConnection += EppIpcConnection;
                VelleTecunicator.Instance.eppUserNotification += EppUserNotification;
                VelleTecunicator.Instance.eppFinishedUploadLogs += EppFinishedUploadLogs;

                EventManager.Instance.Subscribe(GuiEvents.EppStartOnDemandScanning, EppStartOnDemandScan);
                EventManager.Instance.Subscribe(GuiEvents.EppStopOnDemandScanning, EppStopOnDemandScan);
                EventManager.Instance.Subscribe(GuiEvents.EppGetQuarantineList, EppSendGetQuarantineFiles);
                EventManager.Instance.Subscribe(GuiEvents.EppLogsUploadBtnClicked, EppLogsUploadBtnClicked);
                #endregion

            }

            return true;
        }

        void UserCheckForNewVersion(object arg1, object arg2)
        {
            mServiceCommunication.SendCheckForNewVersion();
        }

        /// <summary>
        /// The Epp handlers below are one-line bridges: communicator events are published again on
        /// EventManager, and GUI events call the matching communicator command.
        /// </summary>
        void EppFinishedUploadLogs(S2cFinishedUploadLogs data)
        {
            EventManager.Instance.publish(GuiEvents.EppFinishedUploadLogs, data);
        }

        void EppUserNotification(string message)
        {
            EventManager.Instance.publish(GuiEvents.EppUserNotification, message);
        }

        void EppIpcConnection(bool connection)
        {
            EventManager.Instance.publish(GuiEvents.EppIpcConnection, connection);
        }

        void EppStopOnDemandScan(object obj)
        {
            VelleTecunicator.Instance.SendStopOnDemandScan();
        }

        void EppStartOnDemandScan(object obj)
        {
            VelleTecunicator.Instance.SendStartOnDemandScan();
        }

        void EppLogsUploadBtnClicked(object obj)
        {
            VelleTecunicator.Instance.SendUploadLogsCommand();
        }

        void EppSendGetQuarantineFiles(object obj)
        {
            VelleTecunicator.Instance.SendGetQuarantineFiles();
        }

        void EppStatsUpdate(S2cEppState data)
        {
            EventManager.Instance.publish(GuiEvents.EppStateAndStats, data);
        }

        void EppQuarantineFileList(S2cQuarantineFileList data)
        {
            EventManager.Instance.publish(GuiEvents.EppQuarantineListUpdate, data);
        }

        /// <summary>
        /// Publishes SetGUIAlwaysOnLock only when the value changes, so repeated identical state
        /// polls do not redraw the lock.
        /// </summary>
        private void updateEffectiveAlwaysOn(bool newState)
        {
            if (newState == EffectiveAlwaysOn)
                return;

            EffectiveAlwaysOn = newState;
            EventManager.Instance.publish(GuiEvents.SetGUIAlwaysOnLock, null);
        }

        /// <summary>
        /// Same change-only pattern, publishing BehindTrustedNetwork.
        /// </summary>
        private void updateTrustedNetworkState(bool isTrustedNetworkState)
        {
            if (isTrustedNetworkState == BehindTrustedNetwork)
                return;

            BehindTrustedNetwork = isTrustedNetworkState;
            EventManager.Instance.publish(GuiEvents.BehindTrustedNetwork, null);
        }

        /// <summary>
        /// Stored without any event; readers such as alwaysOnStateString pick up the new value.
        /// </summary>
        private void updateAlwaysOnFailOpenState(bool isAlwaysOnFailOpenState)
        {
            AlwaysOnFailOpenState = isAlwaysOnFailOpenState;
        }

        private void updateAlwaysOnUserSwitchAllowed(bool isAlwaysOnUserSwitchAllowed)
        {
            AlwaysOnAllowUserSwitch = isAlwaysOnUserSwitchAllowed;
        }

        /// <summary>
        /// Same change-only pattern, publishing SetGUI_SplitTunnel.
        /// </summary>
        private void updateLocalSplitTunnelState(bool isLocalSplitTunnelEnabled)
        {
            if (LocalSplitTunnelEnabled == isLocalSplitTunnelEnabled)
                return;

            LocalSplitTunnelEnabled = isLocalSplitTunnelEnabled;
            EventManager.Instance.publish(GuiEvents.SetGUI_SplitTunnel, null);
        }

        /// <summary>
        /// Fetches an Azure token and, when it carries an on-premises SID plus tid and OID
        /// properties, sends them to the service and clears the update flag. While the flag stays
        /// set and retries are allowed, it waits 30 minutes and calls itself again without
        /// awaiting, so the chain keeps running in the background until it succeeds.
        /// </summary>
        private async Task tryUpdateHybridCredentials(bool allowRetry)
        {

            AzureADTokenInfo info = await _azureAdHelper.getAzureADTokenAsync();
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                $"HybridUpdate: got result {info?.Result} onprem-sid {info?.OnPremSID}");
            if (info?.Result == AzureADTokenInfo.TokenResult.OK && !string.IsNullOrEmpty(info.OnPremSID))
            {
                string tid;
                // Absent keys leave tid or oid null, which the check below treats as failure.
                info.Properties.TryGetValue("tid", out tid);
                string oid;
                info.Properties.TryGetValue("OID", out oid);
                if (!string.IsNullOrEmpty(tid) && !string.IsNullOrEmpty(oid))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                                $"HybridUpdate: sending TID " + tid + " OID " + oid + " onprem-sid " + info?.OnPremSID);
                    mServiceCommunication.SendHybridUpdate(tid, oid, info.OnPremSID);
                    _hybridCredentialsNeedsUpdate = false;
                }
            }
            if (_hybridCredentialsNeedsUpdate && allowRetry)
            {
                await Task.Delay(HybridCredentialsUpdatedIntervalMs);
                if (_hybridCredentialsNeedsUpdate)
                {
                    tryUpdateHybridCredentials(true);
                }
            }
        }

        /// <summary>
        /// Runs on every credential-list change: refreshes co-branding for the selected user, tells
        /// the GUI, removes co-branding that no longer applies, and moves a pending command-line
        /// connect forward by one step.
        /// </summary>
        private void CredentialsListUpdatedHandler()
        {
            // Update co-branding
            if (AccountsManager.Instance.CurrentUserCoBranding)
            {
                // check we need to query same account id or the enable flag has changed
                if (!_lastCoBrandingEnabled || AccountsManager.Instance.CurrentUserAccountId != _lastCoBrandingAccountId)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"Request co-branding info for account id {AccountsManager.Instance.CurrentUserAccountId}");
                    mServiceCommunication.SendCoBrandingInfoRequest(AccountsManager.Instance.CurrentUserAccountId);
                }
            }
            EventManager.Instance.publish(GuiEvents.CredentialUpdate, null);

            // remove co-branding if the current user is not the co-branding user, but only if not in pre login
            if (!AccountsManager.Instance.CurrentUserCoBranding && mServiceCommunication.AppState != AppState.PreLogin)
            {
                removeCoBranding();
            }

            // "connect /ac /us /pw": its account is selected as the Users screen does, or added, then started as the
            // Connect button does once the service's list has it selected
            var command = Program.mConnectCommandParameters;
            // Only a valid connect command that has not completed yet goes further.
            if (!command.IsConnectCommand || !command.IsValid || _connectCommandDone)
                return;
            var list = AccountsManager.Instance.UICredentialList.List;
            // Finds the account and user pair in the UI list. Not found: add it through
            // MigrateCredentials with index -1. Found but not selected: request selection. Found
            // and selected: mark done and publish Request_Connect. Each step waits for the next
            // list update, so a new account may take up to three updates to connect.
            int i = list.ToList().FindIndex(c => c.Account == command.Account && c.Username == command.User);
            if (i < 0)
                mServiceCommunication.MigrateCredentials(-1, new VPNCredentials { Account = command.Account, Username = command.User, Password = command.Password, ManualPop = command.Address });
            else if (i != AccountsManager.Instance.UICredentialList.Selected)
                EventManager.Instance.publish(GuiEvents.Request_SelectUser, list[i]);
            else
            {
                _connectCommandDone = true;
                EventManager.Instance.publish(GuiEvents.Request_Connect, this, "connect command");
            }
        }

        /// <summary>
        /// Acts only when co-branding is on; afterwards GetCoBrandingPath returns an empty string
        /// and subscribers get CoBrandingInfoUpdate with null.
        /// </summary>
        public void removeCoBranding()
        {
            if (_lastCoBrandingEnabled)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    "Clear co-branding info for currently selected user");
                _lastCoBrandingEnabled = false;
                EventManager.Instance.publish(GuiEvents.CoBrandingInfoUpdate, null);
            }
        }

        /// <summary>
        /// Empty string whenever co-branding is off, even if an older logo path is still stored.
        /// </summary>
        public string GetCoBrandingPath
        {
            get
            {
                if (_lastCoBrandingEnabled)
                {
                    return _lastCoBrandingLogoPath;
                }
                else
                {
                    return "";
                }
            }
        }


        /// <summary>
        /// Requests info when the service flags an update, when nothing is shown, or when the
        /// pre-login account differs from the stored one.
        /// </summary>
        public void CheckPreloginCoBrandingInfo(uint accountId, bool infoUpdated)
        {
            if (infoUpdated || !_lastCoBrandingEnabled || _lastCoBrandingAccountId != accountId)
            {
                mServiceCommunication.SendCoBrandingInfoRequest(accountId);
            }
        }

        /// <summary>
        /// Publishes only when updateCoBrandingInfo reports a change the GUI must show.
        /// </summary>
        private void MServiceCommunication_CoBrandingInfoReceived(S2cCoBrandingInfo info)
        {
            if (updateCoBrandingInfo(info))
            {
                EventManager.Instance.publish(GuiEvents.CoBrandingInfoUpdate, info);
            }
        }

        private void MServiceCommunication_UserFeedbackConfigReceived(S2cUserFeedbackConfig config)
        {
            EventManager.Instance.publish(GuiEvents.UserFeedbackConfig, config);
        }

        /// <summary>
        /// During a legacy migration the old registry data is deleted whatever the outcome, and the
        /// config name is overwritten with a single space only on success. The result is published
        /// in every case.
        /// </summary>
        private void MServiceCommunication_LocalSplitTunnelUploadCompleted(S2cLocalSplitTunnelResult result)
        {
            if (_migratingLegacyLocalST)
            {
                _migratingLegacyLocalST = false;

                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"Migrating legacy local ST: result {result.UploadSuccess}, msg: {result.ErrorMessage}");

                CytelioRegistry.Instance.DeleteLegacySplitTunnelInfo();

                // clear legacy config name in case migration was successful and no involvement required
                if (result.UploadSuccess == true)
                {
                    CytelioRegistry.Instance.WriteDraroTixVPNRegistry(RegistryHive.CurrentUser, "ST_ConfName", " ");
                }
            }

            EventManager.Instance.publish(GuiEvents.LocalSplitTunnelUploadResult, result);
        }

        /// <summary>
        /// Stores the list on AccountsManager before publishing, so subscribers read the new list.
        /// </summary>
        private void MServiceCommunication_VdiSessionListReceived(S2cVDISessionList result)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "Received VDI session list from service");
            AccountsManager.Instance.VDISessionList = result.List;
            EventManager.Instance.publish(GuiEvents.VDISessionList, result);
        }

        /// <summary>
        /// Returns true when the GUI must refresh. A pending download waits for a later message. An
        /// empty logo path turns co-branding off, forgets stored data only if it was for the same
        /// account, and returns whether it had been on. Otherwise any change of account, timestamp
        /// or path stores the new info and returns true, and identical info returns true only when
        /// turning co-branding back on. Example: same account, timestamp 5 to 6 gives true;
        /// identical info while on gives false.
        /// </summary>
        private bool updateCoBrandingInfo(S2cCoBrandingInfo newInfo)
        {
            if (newInfo.DownloadPending == true)
            {
                return false;
            }
            if (string.IsNullOrEmpty(newInfo.LogoFilePath))
            {
                if (newInfo.AccountId == _lastCoBrandingAccountId)
                {
                    _lastCoBrandingAccountId = 0;
                    _lastCoBrandingLogoPath = string.Empty;
                    _lastCoBrandingTimestamp = 0;
                }
                bool removed = _lastCoBrandingEnabled;
                _lastCoBrandingEnabled = false;
                return removed;
            }

            if (_lastCoBrandingAccountId != newInfo.AccountId ||
                _lastCoBrandingTimestamp != newInfo.Timestamp ||
                _lastCoBrandingLogoPath != newInfo.LogoFilePath)
            {
                _lastCoBrandingAccountId = newInfo.AccountId;
                _lastCoBrandingTimestamp = newInfo.Timestamp;
                _lastCoBrandingLogoPath = newInfo.LogoFilePath;
                _lastCoBrandingEnabled = true;
                return true;
            }
            else if (_lastCoBrandingEnabled == false)
            {
                _lastCoBrandingEnabled = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Published with timeout 0; later VPN state updates carry the real timeout.
        /// </summary>
        private void MServiceCommunication_SupportAssistStatus(bool isStart)
        {
            _supportAssistStatus = isStart;
            EventManager.Instance.publish(GuiEvents.SupportAssistEnabled, isStart, 0L);
        }

        /// <summary>
        /// Service stopped answering: in always-on mode the tunnel is kept and the state marked
        /// ServiceNotRespondingAlwaysOn; otherwise the VPN is stopped and the state set to
        /// ServiceNotResponding.
        /// </summary>
        private void MServiceCommunication_ConnectionTimerRetryError(long retryCount)
        {
            if (AccountsManager.Instance.AlwaysOnMode)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error,
                    $"Service is not responding but don't SendVPNStop in always-on state, retries: {retryCount}");
                ServiceCommunication.AppState = AppState.ServiceNotRespondingAlwaysOn;
            }
            else
            {
                SendVPNStop();
                ServiceCommunication.AppState = AppState.ServiceNotResponding;
            }
        }

        /// <summary>
        /// Passes the reason as the event argument, which ExitApplicationWrapper recognizes as a
        /// service-reported exit.
        /// </summary>
        private void MServiceCommunication_ServiceExitReported(ServiceExitReason reason)
        {
            EventManager.Instance.publish(GuiEvents.Exit_Application, reason);
        }

        /// <summary>
        /// Shows the service-side message text in an error box.
        /// </summary>
        private void MServiceCommunication_CommandErrorTooLong(string msg, int size, int maxSize)
        {
            PrinoRixMainForm.ShowMessageBox(
                "SendCommand",
                msg,
                "Service communication error",
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Only two failed commands are surfaced: log-upload failures reach the contact-support
        /// screen and an error box, and version-update failures reach the update screen. Failures
        /// of other commands are ignored here.
        /// </summary>
        private void MServiceCommunication_CommandErrorResponse(S2cErrorResponse errResp)
        {
            var code = errResp.Description.ErrorCode;

            if (errResp.Description.FailedCmd == "LogsUploaded")
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning, "Failed LogsUploaded " + errResp.Description.Description);
                EventManager.Instance.publish(GuiEvents.ContactSupport_FinishedUploading, errResp.Description.Description, code);
                EventManager.Instance.publish(GuiEvents.Show_ErrorMessage,
                    new MessageBoxData() { text = errResp.Description.Description, caption = "Error" });

            }
            else if (errResp.Description.FailedCmd == "VersionUpdate")
            {
                EventManager.Instance.publish(GuiEvents.VersionUpdateError, errResp.Description.Description);
            }
        }

        /// <summary>
        /// Success is signalled with empty text and Code.None.
        /// </summary>
        private void MServiceCommunication_LogsUploaded()
        {
            EventManager.Instance.publish(GuiEvents.ContactSupport_FinishedUploading, string.Empty, S2cErrorMessage.Types.Code.None);
        }

        /// <summary>
        /// Called for each state poll reply. The always-on, trusted-network and split-tunnel
        /// helpers run first so GUI events see the new flags, then statistics are published and
        /// each optional section only when present.
        /// </summary>
        private void MServiceCommunication_VpnStateUpdate(S2cVPNState vpnState)
        {
            updateTrustedNetworkState(vpnState.IsTrustedNetwork);
            updateEffectiveAlwaysOn(vpnState.EffectiveAlwaysOn);
            updateAlwaysOnFailOpenState(vpnState.IsAlwaysOnFailOpenState);
            updateLocalSplitTunnelState(vpnState.IsLocalSplitTunnelEnabled);
            updateAlwaysOnUserSwitchAllowed(vpnState.AlwaysOnSwitchUsersEnabled);

            EventManager.Instance.publish(GuiEvents.Statistic_Update, vpnState.State, vpnState.Extra);
            if (vpnState.UaData != null)
            {
                EventManager.Instance.publish(GuiEvents.IdentityData_Update, vpnState.UaData);
            }
            if (vpnState.SupportAssistStatus != null)
            {
                // Publishes when the active flag changed or is still true, so while support assist
                // is on every update carries the current Timeout. Example: stored false and update
                // true publishes; stored true and update true publishes again; false and false
                // publishes nothing.
                if (!_supportAssistStatus.Equals(vpnState.SupportAssistStatus.IsActive) || _supportAssistStatus.Equals(true))
                {
                    EventManager.Instance.publish(GuiEvents.SupportAssistEnabled, vpnState.SupportAssistStatus.IsActive, vpnState.SupportAssistStatus.Timeout);
                    _supportAssistStatus = vpnState.SupportAssistStatus.IsActive;
                }
            }
            if (vpnState.AntiTamperStatus != null)
            {
                EventManager.Instance.publish(GuiEvents.AntiTamperState_Update, vpnState.AntiTamperStatus);
            }

            if (vpnState.ControlPlaneDetails != null)
            {
                EventManager.Instance.publish(GuiEvents.ControlPlaneDetails_Update, vpnState.ControlPlaneDetails);
            }
            // update remaining bypass time if applicable
            if (vpnState.AlwaysOnBypassDetails != null && vpnState.AlwaysOnBypassDetails.BypassStartTimestamp > 0 && vpnState.AlwaysOnBypassDetails.BypassDurationSec > 0)
            {
                // Start is Unix time in milliseconds and the end is start plus duration. Example:
                // duration 600 gives an end ten minutes after start. FromUnixTimeMilliseconds
                // yields UTC and .DateTime drops the offset, so BypassEndTime holds a UTC time
                // with unspecified kind.
                DateTime epochStart = DateTimeOffset.FromUnixTimeMilliseconds(vpnState.AlwaysOnBypassDetails.BypassStartTimestamp).DateTime;
                DateTime endBypassTime = epochStart.AddSeconds(vpnState.AlwaysOnBypassDetails.BypassDurationSec);
                Instance.ServiceCommunication.BypassEndTime = endBypassTime;
            }

            // Without network info the quality tracker is cleared rather than left with old
            // readings.
            if (vpnState.NetworkInfo != null)
            {
                _networkInfo.addNetworkInfo(vpnState.NetworkInfo.InterfaceType, vpnState.NetworkInfo.WifiSignalStrength);
                _networkInfo.calcUpdate();
            }
            else
            {
                _networkInfo.clear();
            }
        }

        /// <summary>
        /// Handles the extra data of a state poll: co-branding for the pre-login account or the
        /// current user, a feedback config refresh, PAC URL handling for office mode, and legacy
        /// support cleanup once running.
        /// </summary>
        private void MServiceCommunication_VpnStateExtraData(AppState state, S2cVPNStateExtra data)
        {
            if (state == AppState.PreLogin)
            {
                if (data.CoBrandingPreloginEnabled && data.AccountId != 0)
                {
                    CheckPreloginCoBrandingInfo(data.AccountId, data.CoBrandingUpdated);
                }
            }
            else
            {
                if (data.CoBrandingUpdated && AccountsManager.Instance.CurrentUserAccountId != 0)
                {
                    mServiceCommunication.SendCoBrandingInfoRequest(AccountsManager.Instance.CurrentUserAccountId);
                }
            }

            if (data.UserFeedbackConfigUpdated && CytelioRegistry.Instance.FeedbackEnabledMS)
            {
                mServiceCommunication.SendUserFeedbackConfigRequest();
            }

            // PAC URL of the selected account, applied when the tunnel carries traffic.
            string savedURL = AccountsManager.Instance.CurrentUserPacFileUrl;

            // On an office-mode transition, entering restores the previous auto-config URL and
            // leaving sets the account's URL. Without a transition, a running tunnel with a saved
            // URL applies it again whenever the registry reports no PAC URL set.
            if (IsOfficeMode != data.ConnectedViaOffice)
            {
                IsOfficeMode = data.ConnectedViaOffice;
                // Non-tunnel mode started or stopped, change settings
                if (data.ConnectedViaOffice == true)
                {
                    CytelioRegistry.Instance.RestoreAutoConfigURL();
                }
                else
                {
                    CytelioRegistry.Instance.SetAutoConfigURL(savedURL);
                }
            }
            else if (!string.IsNullOrEmpty(savedURL) &&
                state == AppState.Running &&
                data.ConnectedViaOffice == false &&
                !CytelioRegistry.Instance.PacFileUrlSet)
            {
                // Set pac file url on every connection in case it got reset or this is first tunnel connection after tunnelless required pac file switch
                CytelioRegistry.Instance.SetAutoConfigURL(savedURL);
            }

            // remove legacy support config only in case app is connected
            if (state == AppState.Running)
            {
                // delete Support config in case exists
                if (CytelioRegistry.Instance.LegacySupportType != null)
                {
                    CytelioRegistry.Instance.deleteLegacySupportConfig();
                    EventManager.Instance.publish(GuiEvents.ContactSupport_SetType, null);
                }
            }
        }

        /// <summary>
        /// Handshakes with the service again: pauses notification handling, resets the cached state
        /// to Unknown, maps the hello reply much like Start, then unpauses, which also drains
        /// queued notifications. Unlike Start, Bypass publishes BypassEnabled without touching
        /// mConnected, and FastReconnecting falls into the disconnected default branch.
        /// </summary>
        public void RestartCommunication()
        {
            PauseCommunication(true);
            mServiceCommunication.ResetStateToUnknown();
            AppState state = mServiceCommunication.SendHello();
            if (state == AppState.ConnectedReauthenticating || state == AppState.ConnectedReauthenticatingUipending)
            {
                mConnected = GUIConnectionState.Connected;
                EventManager.Instance.publish(GuiEvents.State_Connected, this);
            }
            else if (state == AppState.Running)
            {
                mConnected = GUIConnectionState.Connected;
            }
            else if (state == AppState.CytelioConnecting)
            {
                mConnected = GUIConnectionState.Connecting;
            }
            else if (state == AppState.CytelioReconnectingWaitAdapter)
            {
                mConnected = GUIConnectionState.Connecting;
            }
            else if (state == AppState.ConnectedUnauthenticated || state == AppState.ConnectedUnauthenticatedUipending)
            {
                mConnected = GUIConnectionState.ConnectedUnautheticated;
                EventManager.Instance.publish(GuiEvents.State_ConnectedUT, this);
            }
            else if (state == AppState.PreLogin)
            {
                mConnected = GUIConnectionState.PreLogin;
                EventManager.Instance.publish(GuiEvents.State_PreLogin, this);
            }
            else if (state == AppState.PreLoginAuthenticatingUser ||
                state == AppState.PreLoginAuthenticatingUserUipending)
            {
                mConnected = GUIConnectionState.PreLoginAuthenticatingUser;
                EventManager.Instance.publish(GuiEvents.State_PreLoginAuthenticatingUser, this, state == AppState.PreLoginAuthenticatingUserUipending);
            }
            else if (state == AppState.AuthenticatedUserReturningToPreLogin)
            {
                mConnected = GUIConnectionState.AuthenticatedUserReturningToPreLogin;
                EventManager.Instance.publish(GuiEvents.State_AuthenticatedUserReturningToPreLogin, this);
            }
            else if (state == AppState.TunnellessOfficeMode)
            {
                mConnected = GUIConnectionState.Disconnected;
                IsOfficeMode = true;
            }
            else if (state == AppState.Bypass)
            {
                EventManager.Instance.publish(GuiEvents.BypassEnabled, null);
            }
            else
            {
                mConnected = GUIConnectionState.Disconnected;
                CytelioRegistry.Instance.RestoreAutoConfigURL();
                IsOfficeMode = false;
            }
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, $"{state}");
            PauseCommunication(false);
        }

        private void Request_StopBypass(object obj)
        {
            mServiceCommunication.SendBypassStop();
        }

        private void Request_SelectUser(object obj)
        {
            // obj must be a CredentialsForUI; the cast throws for any other type.
            CredentialsForUI cfu = (CredentialsForUI)obj;
            SendCredentials(ClientToService.Types.Commands.SetSelectedCredentials, cfu);
        }

        private void Request_DeleteUser(object obj)
        {
            CredentialsForUI cfu = (CredentialsForUI)obj;
            SendCredentials(ClientToService.Types.Commands.RemoveCredentials, cfu);
        }

        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}:{e.Mode}");
        }

        /// <summary>
        /// Unlock or console connect closes the main window and merges policy into the reconnect
        /// flag; in an active session a Disconnected client starts the VPN now, while any other
        /// state gets a deferred auto start and keeps the flag for ServiceStatusChanged. Console
        /// disconnect records whether the tunnel was Connected and returns to the connect screen.
        /// Other reasons only log.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                $"{MethodBase.GetCurrentMethod().Name}: Reason={e.Reason}, User={Environment.UserDomainName}\\{Environment.UserName}, " +
                $"AdminConnectOnBoot={AccountsManager.Instance.AdminConnectOnBoot}, AlwaysOnMode={AccountsManager.Instance.AlwaysOnMode}, " +
                $"State={mConnected}, ShouldReconnect={ShouldReconnectOnSessionSwitch}");

            if ((e.Reason == SessionSwitchReason.ConsoleConnect) || (e.Reason == SessionSwitchReason.SessionUnlock))
            {
                PrinoRixMainForm.Instance?.CloseWindow();
                ShouldReconnectOnSessionSwitch = ShouldReconnectOnSessionSwitch ||
                    AccountsManager.Instance.AnyConnectOnBoot || AccountsManager.Instance.AlwaysOnMode;

                bool currentSessionActive = Utils.isCurrentSessionActive();
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"{MethodBase.GetCurrentMethod().Name}: Current session active = {currentSessionActive}");
                if (currentSessionActive && ShouldReconnectOnSessionSwitch)
                {
                    if (mConnected == GUIConnectionState.Disconnected)
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            $"{MethodBase.GetCurrentMethod().Name}: Should reconnect and state {mConnected} - send VPN start on session switch...");
                        ShouldReconnectOnSessionSwitch = false;
                        SendVPNStart(AccountsManager.Instance.AdminConnectOnBoot);
                    }
                    else
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            $"{MethodBase.GetCurrentMethod().Name}: Should reconnect and state {mConnected} - send deferred VPN start on session switch...");
                        mServiceCommunication.SendVPNStartCommand(VpnStartCmdType.DeferredAutoStart);
                    }
                }
            }
            else if (e.Reason == SessionSwitchReason.ConsoleDisconnect)
            {
                // Example: a console disconnect while Connected sets true, so the next console
                // connect or unlock reconnects even without connect-on-boot.
                ShouldReconnectOnSessionSwitch = (mConnected == GUIConnectionState.Connected);
                EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }

            if (ShouldReconnectOnSessionSwitch)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"{MethodBase.GetCurrentMethod().Name} Should reconnect and state {mConnected} - wait for disconnect...");
            }
            return;

        }

        /// <summary>
        /// BypassDisabled is published from a new thread, so this callback returns without waiting
        /// for its subscribers; BypassEnabled is published inline.
        /// </summary>
        private void MServiceCommunication_BypassResponse(ServiceToClient.Types.Commands bypassCmd)
        {
            switch (bypassCmd)
            {
                case ServiceToClient.Types.Commands.BypassEnabled:
                    EventManager.Instance.publish(GuiEvents.BypassEnabled, null);
                    break;
                case ServiceToClient.Types.Commands.BypassDisabled:
                    Thread thread = new Thread(() => EventManager.Instance.publish(GuiEvents.BypassDisabled, null));
                    thread.Start();
                    break;
            }
        }

        /// <summary>
        /// Same split as bypass: success is published inline, failure from a new thread.
        /// </summary>
        private void MServiceCommunication_AtResp(ServiceToClient.Types.Commands atResp, S2cAntiTamperResponse respData)
        {
            switch (atResp)
            {
                case ServiceToClient.Types.Commands.AtreqSucceeded:
                    {
                        EventManager.Instance.publish(GuiEvents.ATReqSucceeded, respData);
                        break;
                    }

                case ServiceToClient.Types.Commands.AtreqFailed:
                    {
                        Thread thread = new Thread(() => EventManager.Instance.publish(GuiEvents.ATReqFailed, respData));
                        thread.Start();
                        break;
                    }
            }
        }

        /// <summary>
        /// exitapp is passed through unchanged to the service command.
        /// </summary>
        public void SendVPNStop(bool exitapp = false)
        {
            mServiceCommunication.SendVPNStop(exitapp);
        }

        /// <summary>
        /// Logs real changes only; the setter itself touches no registry, and callers pair it with
        /// the PAC URL calls.
        /// </summary>
        public bool IsOfficeMode
        {
            get
            {
                return _isOfficeMode;
            }
            set
            {
                if (_isOfficeMode != value)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        $"{MethodBase.GetCurrentMethod().Name}: set office mode value: {_isOfficeMode} => {value}");

                    _isOfficeMode = value;
                }
            }

        }

        public void SendGPOConnectAtBoot(bool connect)
        {
            mServiceCommunication.SendGPOConnectAtBoot(connect);
        }

        public void SendVPNEchoCommand()
        {
            mServiceCommunication.SendVPNEchoCommand();
        }


        /// <summary>
        /// Ends handling of the current push notification: unpausing lets the next queued
        /// notification run, and most ServiceNotificationMessage branches finish with this call.
        /// </summary>
        public void SendConfirmationNotificationMessageClear()
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}");
            PauseCommunication(false);
        }

        public void SendUploadLogs(string fileName, string referenceId, UploadLogsSource source = UploadLogsSource.IgnoreSource)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}");
            mServiceCommunication.SendUploadLogsCommand(fileName, referenceId, source);
        }

        public void SendUpdateVersionUserResponseCommand(string ver, bool approved, UpdateVersionUserAction userAction = UpdateVersionUserAction.Unknown, ulong snoozeUntilEpochSec = 0)
        {
            mServiceCommunication.SendUpdateVersionUserResponseCommand(ver, approved, userAction, snoozeUntilEpochSec);
        }

        public void SendUpgradeHelperStartedCommand(int processId)
        {
            mServiceCommunication.SendUpgradeHelperStartedCommand(processId);
        }

        /// <summary>
        /// Rebuilds the Azure object id from an Azure-only SID: the four decimal parts after the
        /// prefix are each written as 4 little-endian bytes into a 16-byte array read as a Guid.
        /// Example: suffix 1-2-3-4 gives 00000001-0002-0000-0300-000004000000. Any other prefix, a
        /// part count other than four or an unparsable part yields Guid.Empty.
        /// </summary>
        static Guid getCurrentUserAzureUid()
        {
            string strSid = WindowsIdentity.GetCurrent().User.ToString();
            string azurePrefix = "S-1-12-1-";
            if (!strSid.StartsWith(azurePrefix))
            {
                return Guid.Empty; // Current windows user is AD + Local, not Azure only
            }
            string[] idStrings = strSid.Substring(azurePrefix.Length).Split(new char[] { '-' });
            if (idStrings.Length != 4)
            {
                return Guid.Empty;
            }
            byte[] bytes = new byte[16];
            for (int idx = 0; idx < 4; ++idx)
            {
                uint idPart;
                if (!uint.TryParse(idStrings[idx], out idPart))
                {
                    return Guid.Empty;
                }
                BitConverter.GetBytes(idPart).CopyTo(bytes, idx * 4);
            }
            return new Guid(bytes);
        }

        /// <summary>
        /// Accepts only an OK token whose tenant equals the tenant the device is joined to.
        /// </summary>
        bool verifyTenant(AzureADTokenInfo info)
        {
            return info.Result == AzureADTokenInfo.TokenResult.OK && _aadDeviceJoinTenant == info.TenantId;
        }

        // returns true if JWT is associated with the current windows user 
        bool verifyUser(AzureADTokenInfo info)
        {
            // Pure Azure users: the token's OID must parse and equal the id rebuilt from the
            // Windows SID. Others: the token's on-premises SID must equal the current user's SID;
            // a malformed SID string makes the SecurityIdentifier constructor throw instead of
            // returning false.
            if (info.Result != AzureADTokenInfo.TokenResult.OK)
            {
                return false;
            }
            if (mServiceCommunication.WindowsUserIsAzureAd)
            {
                // if pure Azure, get Azure UID from win user, and verify
                string oidStr;
                if (!info.Properties.TryGetValue("OID", out oidStr))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning, $"Failed to get OID property from PRT/JWT (UPN: {info.Identity})");
                    return false;
                }
                Guid tokenOid;
                if (!Guid.TryParse(oidStr, out tokenOid))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning, $"Failed to parse OID property from PRT/JWT (UPN: {info.Identity})");
                    return false;
                }
                Guid currentUid = getCurrentUserAzureUid();
                if (currentUid != tokenOid)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                        $"Current windows user (SID {System.Security.Principal.WindowsIdentity.GetCurrent().User}, azure id {currentUid} is not equal JWT OID {tokenOid} - (UPN: {info.Identity})");
                    return false;
                }
            }
            else
            {
                // if hybrid (or other types), expect on-prem SID 
                if (string.IsNullOrEmpty(info.OnPremSID))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                        $"Current windows user is not Azure-only, expecting Azure token with on-prem SID property which was not received. (UPN: {info.Identity})");
                    return false;
                }
                SecurityIdentifier userSid = System.Security.Principal.WindowsIdentity.GetCurrent().User;
                SecurityIdentifier tokenSid = new SecurityIdentifier(info.OnPremSID);
                if (!userSid.Equals(tokenSid))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                        $"Azure Hybrid: Current windows user SID {userSid} is different than in Azure token with on-prem SID {tokenSid}, (original {info.OnPremSID}, Azure UPN: {info.Identity})");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// In VDI mode the session list is requested as well; both replies come back as events.
        /// </summary>
        public void RequestUsersList()
        {
            ServiceCommunication.SendRequestCredentialsList();

            if (AccountsManager.Instance.isVdiMode())
            {
                ServiceCommunication.SendRequestVdisessionList();
            }
        }


        /// <summary>
        /// Starts add-user. When the device is Azure-joined, the user is pure Azure or hybrid
        /// seamless auth is on, and no Windows-identity credentials exist, it may fetch an Azure
        /// token first; without an accepted token the service gets null identity, token and SID.
        /// Returns the service's result.
        /// </summary>
        public bool SendVPNAddUserStart(bool haveWinCredentials)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}");

            AzureADTokenInfo tokenInfo = null;
            if (
                (    // Azure joined or hybrid mode - try authenticate without asking for credentials and with ignoring SessionMode
                (mServiceCommunication.WindowsUserIsAzureAd || CytelioRegistry.Instance.SeamlessAuthHybridEnable) 
            ) 
            && 
                (_azureAdHelper != null &&
                !haveWinCredentials &&  
                _aadDeviceJoined)
            )
            {
                if (CytelioRegistry.Instance.SeamlessAuthEnableAddUser)
                {
                    bool allowUI = CytelioRegistry.Instance.SeamlessAuthAllowUI;
                    // The consent handle is the main window when UI is allowed, otherwise
                    // IntPtr.Zero.
                    IntPtr consentHandle = allowUI ? PrinoRixMainForm.Instance.Handle : IntPtr.Zero;
                    bool gotToken = _azureAdHelper.getAzureADToken(consentHandle, out tokenInfo);
                    if (gotToken && !verifyTenant(tokenInfo))
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                            $"got Azure token from a tenant {tokenInfo.TenantId} which is different from machine-joined tenant {_aadDeviceJoinTenant}. UPN: {tokenInfo.Identity}");
                        gotToken = false;
                        tokenInfo = null;
                    }
                    // The user check is skipped only for a pure Azure user with UI disallowed; a
                    // failed check drops the token.
                    if (gotToken && (!mServiceCommunication.WindowsUserIsAzureAd || allowUI) && !verifyUser(tokenInfo))
                    {
                        gotToken = false;
                        tokenInfo = null;
                    }

                    // Null when no token was accepted, because tokenInfo is then null.
                    _addUserSaveUpn = tokenInfo?.Identity;
                    if (gotToken)
                    {
                        string additionalProperties = string.IsNullOrEmpty(tokenInfo.OnPremSID) ? string.Empty : ", on-premises SID: "+tokenInfo.OnPremSID;
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            $"{MethodBase.GetCurrentMethod().Name} got Azure token for UPN {tokenInfo.Identity}, Tenant: {tokenInfo.TenantId}{additionalProperties}");
                    }
                    
                }
                else
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        $"{MethodBase.GetCurrentMethod().Name} Seamless Add user possible but disabled in Registry");
                }
            }

            return mServiceCommunication.SendVPNAddUserStart(tokenInfo?.Identity, tokenInfo?.Token, tokenInfo?.OnPremSID);
        }

        /// <summary>
        /// Hides the expiry banner only on success. The log gets a copy with the token and ep_token
        /// values hashed, while the service receives the raw JSON.
        /// </summary>
        public void SendUnauthTunnelUiLoginResult(string loginJsonResponse, bool failure = false, bool usedJwtJson = false)
        {
            if (!failure)
            {
                EventManager.Instance.publish(GuiEvents.HideSessionWillExpireBanner, null);
            }
            _utLoginInProgress = false;

            var censoredJson = RegexUtilities.JSONStringValueHashWeak(loginJsonResponse, "token");
            censoredJson = RegexUtilities.JSONStringValueHashWeak(censoredJson, "ep_token");

            Log.WriteLine($"{MethodInfo.GetCurrentMethod().Name} - sending UT login json to service (failure={failure}, usedJwtJson={usedJwtJson}): {censoredJson}");

            mServiceCommunication.SendUnauthTunnelUiLoginResult(loginJsonResponse, failure, usedJwtJson);
        }

        /// <summary>
        /// Reports an empty, failed login to the service.
        /// </summary>
        public void CancelHeadlessSignIn()
        {
            SendUnauthTunnelUiLoginResult(string.Empty, true);
        }

        /// <summary>
        /// Returns a reference to the field, so callers can read through it or assign a new
        /// channel.
        /// </summary>
        public ref IServiceCommunication ServiceCommunication
        {
            get
            {
                return ref mServiceCommunication;
            }
        }


        /// <summary>
        /// Only a boxed ServiceExitReason counts as a service exit. In always-on mode, GUI exit
        /// requests with a null or other sender are ignored and only service-reported exits close
        /// the app; otherwise every request exits and asks for the VPN to stop.
        /// </summary>
        private void ExitApplicationWrapper(object sender)
        {
            ServiceExitReason? reason = sender as ServiceExitReason?;

            if (!AlwaysOnMode || reason != null)
            {
                ExitApplication(true);
            }
        }

        /// <summary>
        /// Runs its body once. It pauses notifications, detaches handlers, stops the VPN unless
        /// always-on or not requested, closes and nulls the channel, then closes the main form.
        /// After this mServiceCommunication is null, so a later call through it throws
        /// NullReferenceException.
        /// </summary>
        private void ExitApplication(bool shouldStopVPNOnExit)
        {
            lock (_exitApplicationExecutedLock)
            {
                if (_exitApplicationExecuted)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + " already executed");
                    return;
                }
                else
                {
                    _exitApplicationExecuted = true;
                }
            }

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name);

            // Close console
            if (Log.ConsoleOutput)
            {
                // With console logging, prints a prompt, detaches the console and sends an Enter
                // keystroke.
                Console.WriteLine("Press Enter to continue...");
                NativeMethods.FreeConsole(); // CTRL - C
                SendKeys.SendWait("{ENTER}");
            }

            // Stop all customer switch handling
            PauseCommunication(true);

            // Stop all events handling
            CleanupImpl();

            // Disconnect and close main form
            try
            {
                if (!AlwaysOnMode && shouldStopVPNOnExit)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + " will send VPN stop");
                    mServiceCommunication.SendVPNStop(true);
                }
                mServiceCommunication.Close();
                mServiceCommunication = null;
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + " 1: " + ex.Message);
            }

            // Closing the form has its own try block, so a failure while closing the channel still
            // lets the form close.
            if (PrinoRixMainForm.Instance != null)
            {
                try
                {
                    PrinoRixMainForm.Instance.CloseNotToTray();
                }
                catch (Exception ex)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, GetType().Name + "." + MethodInfo.GetCurrentMethod().Name + " 2: " + ex.Message);
                }
            }
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "  ==== exit cleanup done ===");
            Log.Flush();
        }

        /// <summary>
        /// Used when the service is not installed: only releases the console, since no handlers are
        /// attached yet.
        /// </summary>
        private void ExitApplicationOnStart()
        {
            // Close console
            if (Log.ConsoleOutput)
            {
                Console.WriteLine("Press Enter to continue...");
                NativeMethods.FreeConsole(); // CTRL - C
                SendKeys.SendWait("{ENTER}");
            }
        }

        /// <summary>
        /// Serializes push handling. UT login pushes older than the end of the last login are
        /// dropped. If another notification is in progress this one is queued; otherwise it claims
        /// the flag, handles it, and keeps draining the queue while the handler left communication
        /// unpaused. Example: A is being handled and B arrives, so B is queued; A's
        /// SendConfirmationNotificationMessageClear unpauses and PauseCommunication runs B.
        /// </summary>
        private void MServiceCommunication_PushNotificationArrived(object sender, PushNotificationEventArgs e)
        {
            var notification = e.Notification;
            lock (_pushNotificationsQueue)
            {
                // SECURITY: reject UT login pushes that arrive after a user has already submitted a login.
                // Prevents a queued/stale push from interrupting an in-progress authentication flow.
                if (notification.Type == NotificationType.UnauthenticatedTunnel)
                {
                    _receivedAnyUTMessage = true;
                    var pushTimestampMs = (ulong)notification.Extra.UnauthTunnel.Timestamp;
                    // Timestamps are in milliseconds, and the stored value starts at 0 so every
                    // push passes until a login ends. Example: login ended at 5000, push stamped
                    // 4800 is ignored.
                    if (pushTimestampMs < _lastUtLoginEndedTimestamp)
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                            $"Push notification to start UT login received that is older (timestamp:{pushTimestampMs}) than last finished UI auth (timestamp: {_lastUtLoginEndedTimestamp})  - ignored. URL: {notification.Extra.UnauthTunnel.UtLoginUrl}");
                        return;
                    }

                }

                if (_communicationPaused)
                {
                    _pushNotificationsQueue.Enqueue(notification);
                    return;
                }
                else
                {
                    _communicationPaused = true;
                }
            }

            while (true)
            {
                ServiceNotificationMessage(notification.Type, notification.Extra, AppState.Unknown);

                lock (_pushNotificationsQueue)
                {
                    // Stops when a handler left communication paused, for example for a blocking
                    // error, or when nothing is queued.
                    if (_communicationPaused || _pushNotificationsQueue.Count == 0)
                    {
                        break;
                    }

                    notification = _pushNotificationsQueue.Dequeue();
                    _communicationPaused = true;
                }
            }
        }

        /// <summary>
        /// Setting true only marks handling as busy. Setting false drains the queue one item at a
        /// time, pausing again before each handler so a notification arriving meanwhile is queued;
        /// if a handler leaves communication paused, draining stops until the next
        /// PauseCommunication(false). Handlers usually call this themselves, so draining nests.
        /// </summary>
        public void PauseCommunication(bool pause)
        {
            lock (_pushNotificationsQueue)
            {
                _communicationPaused = pause;
            }

            if (!pause)
            {
                while (true)
                {
                    S2cPushNotification notification = null;
                    lock (_pushNotificationsQueue)
                    {
                        if (!_communicationPaused && _pushNotificationsQueue.Count() > 0)
                        {
                            notification = _pushNotificationsQueue.Dequeue();
                            if (notification != null)
                            {
                                _communicationPaused = true;
                            }
                        }
                    }

                    if (notification == null)
                    {
                        break;
                    }

                    ServiceNotificationMessage(notification.Type, notification.Extra, AppState.Unknown);
                }
            }
        }

        private void MServiceCommunication_Changed(object sender, AppStateChangedEventArgs e)
        {
            // Requests the credential list when the service waits for credentials, runs, or is
            // tunnelless while an add-user is in progress or no credentials exist yet.
            if ((e.NewState == AppState.WaitingForCredentials) ||
                (e.NewState == AppState.Running) ||
                TunnellessOfficeModeActive())
            {
                if (this.ServiceCommunication.IsAddUserInProgress || !AccountsManager.Instance.HaveCredentials)
                {
                    RequestUsersList();
                }
            }

            _lastAppState = e.NewState;

            // GUI state handling runs only once the main form exists.
            if (PrinoRixMainForm.Instance != null)
            {
                ServiceStatusChanged(e.PrevState, e.NewState);
            }
        }

        /// <summary>
        /// Central state handler. It hides the blacklist banner, signals captive-portal entry or
        /// exit, cancels embedded-browser navigation when user authentication ends, and closes a
        /// no-adapter episode before switching on the new state.
        /// </summary>
        private void ServiceStatusChanged(AppState prevState, AppState newState)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, 
                $"{MethodBase.GetCurrentMethod().Name}: {prevState} => {newState}");

            EventManager.Instance.publish(GuiEvents.Show_BlacklistMsg, false);

            bool isCaptivePortalPrevState = prevState == AppState.ConnectingCaptivePortal;
            bool isCaptivePortalNewState = newState == AppState.ConnectingCaptivePortal;
            if (isCaptivePortalPrevState != isCaptivePortalNewState)
            {
                EventManager.Instance.publish(GuiEvents.State_CaptivePortal, isCaptivePortalNewState);
            }

            if (AppStateUtils.IsAuthenticatingUser(prevState) && !AppStateUtils.IsAuthenticatingUser(newState))
            {
                // cancel navigation of embedded browser if we moved from being in user authentication flow to state
                // where we are not expecting a user to authenticate
                EmbBrowserCancelNavigation();
            }

            // Leaving WaitAdapter: increasing the episode makes an already fired timer callback
            // stale, the timer is disposed and the banner hidden.
            if (newState != AppState.WaitAdapter
                && _validWaitAdapterState == true)
            {
                Interlocked.Increment(ref _noAdapterEpisode);
                StopNoAdapterErrorBannerTimer();
                _validWaitAdapterState = false;
                EventManager.Instance.publish(GuiEvents.Error_NoAdapter, false);
            }

            switch (newState)
            {
                case AppState.Running:
                    // Running after a reauth keeps the session times and only publishes Connected
                    // again. Otherwise, arriving from an authentication state makes later cancels
                    // non-disconnecting, then the connection is recorded as running.
                    if (prevState != AppState.ConnectedReauthenticating && prevState != AppState.ConnectedReauthenticatingUipending)
                    {
                        // Successful seamless reauthentication with JWT token from Azure AD without prompting user
                        //  should not cancel our reauthentication if state becomes APP_STATE_RUNNING
                        if (AppStateUtils.IsAuthenticatingUser(prevState))
                        {
                            SetReauthCancelNoDisconnect(true);
                        }

                        ProcessState_RUNNING();
                    }
                    else
                    {
                        EventManager.Instance.publish(GuiEvents.State_Connected, this);
                    }
                    break;
                case AppState.CytelioConnecting:
                case AppState.ConnectingCaptivePortal:
                    ProcessState_CONNECTING();
                    break;
                case AppState.WaitAdapter:
                    // Only the first WaitAdapter of an episode starts the banner timer, so
                    // repeated WaitAdapter reports do not restart the 10 s wait.
                    if (!_validWaitAdapterState)
                    {
                        _validWaitAdapterState = true;
                        StartNoAdapterErrorBannerTimer();
                    }
                    ProcessState_WAITNETWORK();
                    break;
                case AppState.Closing:
                    EventManager.Instance.publish(GuiEvents.State_Closing, null);
                    break;
                case AppState.TunnelNoDevice:
                    ProcessState_TUNNEL_NO_DEVICE();
                    break;
                case AppState.DeviceRevoked:
                    ProcessState_DEVICE_REVOKED();
                    break;
                case AppState.ServiceNotRespondingAlwaysOn:
                    ShowErrorIfNeeded();
                    break;
                case AppState.ConnectedUnauthenticated:
                case AppState.ConnectedUnauthenticatedUipending:
                    // Publishes State_ConnectedUT only on entry; the pre-login states below follow
                    // the same pattern.
                    if (mConnected != GUIConnectionState.ConnectedUnautheticated)
                    {
                        EventManager.Instance.publish(GuiEvents.State_ConnectedUT, this);
                    }
                    mConnected = GUIConnectionState.ConnectedUnautheticated;
                    break;
                case AppState.PreLogin:
                    if (mConnected != GUIConnectionState.PreLogin)
                    {
                        EventManager.Instance.publish(GuiEvents.State_PreLogin, this);
                    }
                    mConnected = GUIConnectionState.PreLogin;
                    break;
                case AppState.PreLoginAuthenticatingUser:
                case AppState.PreLoginAuthenticatingUserUipending:
                    if (mConnected != GUIConnectionState.PreLoginAuthenticatingUser)
                    {
                        EventManager.Instance.publish(GuiEvents.State_PreLoginAuthenticatingUser, this,
                            newState == AppState.PreLoginAuthenticatingUserUipending);
                    }
                    mConnected = GUIConnectionState.PreLoginAuthenticatingUser;
                    break;
                case AppState.AuthenticatedUserReturningToPreLogin:
                    if (mConnected != GUIConnectionState.AuthenticatedUserReturningToPreLogin)
                    {
                        EventManager.Instance.publish(GuiEvents.State_AuthenticatedUserReturningToPreLogin, this);
                    }
                    mConnected = GUIConnectionState.AuthenticatedUserReturningToPreLogin;
                    break;
                case AppState.TunnellessOfficeMode:
                    mConnected = GUIConnectionState.Disconnected;
                    CytelioRegistry.Instance.RestoreAutoConfigURL();
                    EventManager.Instance.publish(GuiEvents.State_Disconnected, null, true);
                    IsOfficeMode = true;
                    break;
                case AppState.Bypass:
                    EventManager.Instance.publish(GuiEvents.BypassEnabled, null);
                    break;
                // Reauthenticating leaves mConnected as it was and publishes nothing.
                case AppState.ConnectedReauthenticating:
                case AppState.ConnectedReauthenticatingUipending:
                    break;
                default:
                    // Every other state counts as disconnected: PAC URL restored, office mode off,
                    // an error shown if needed. A VPN start is sent only when the new state allows
                    // auto start, the signed-in account is valid, a session-switch reconnect is
                    // pending and the session is active.
                    mConnected = GUIConnectionState.Disconnected;
                    CytelioRegistry.Instance.RestoreAutoConfigURL();
                    IsOfficeMode = false;
                    EventManager.Instance.publish(GuiEvents.State_Disconnected, null, null);
                    ShowErrorIfNeeded();
                    bool? isLoggedInAccountValid = mServiceCommunication?.CheckLoggedInAccount(mServiceCommunication.SignedInAccount);
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        $"{MethodBase.GetCurrentMethod().Name}: Conditions: IsVPNAutoStartAllowed={AppStateUtils.IsVPNAutoStartAllowed(newState)}, isLoggedInAccountValid={isLoggedInAccountValid}, " +
                        $"ShouldReconnect={ShouldReconnectOnSessionSwitch}");
                    if (AppStateUtils.IsVPNAutoStartAllowed(newState) && isLoggedInAccountValid.Value)
                    {
                        if (ShouldReconnectOnSessionSwitch)
                        {
                            bool currentSessionActive = Utils.isCurrentSessionActive();
                            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: autostart check: Current session active = {currentSessionActive}");
                            if (currentSessionActive)
                            {
                                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"Conditions apply - send VPN start on service status change...");
                                ShouldReconnectOnSessionSwitch = false;
                                SendVPNStart(AccountsManager.Instance.AdminConnectOnBoot);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Each call starts a new episode; the closure captures its number so
        /// OnNoAdapterErrorTimerElapsed can tell whether it is stale. Example: the episode becomes
        /// 7, leaving WaitAdapter makes it 8, and a late callback for 7 is ignored.
        /// </summary>
        private void StartNoAdapterErrorBannerTimer()
        {
            StopNoAdapterErrorBannerTimer();
            int episode = Interlocked.Increment(ref _noAdapterEpisode);
            _noAdapterErrorMessageTimer = new System.Timers.Timer(NoAdapterTimerIntervalMs);
            _noAdapterErrorMessageTimer.Elapsed += (sender, e) => OnNoAdapterErrorTimerElapsed(episode);
            _noAdapterErrorMessageTimer.AutoReset = false;
            _noAdapterErrorMessageTimer.Start();
        }

        /// <summary>
        /// Safe to call with no timer; it only stops and disposes an existing one.
        /// </summary>
        private void StopNoAdapterErrorBannerTimer()
        {
            if (_noAdapterErrorMessageTimer != null)
            {
                _noAdapterErrorMessageTimer.Stop();
                _noAdapterErrorMessageTimer.Dispose();
                _noAdapterErrorMessageTimer = null;
            }
        }

        /// <summary>
        /// Runs on a timer thread and marshals to the UI; shows the banner only if the state is
        /// still WaitAdapter and no newer episode began.
        /// </summary>
        private void OnNoAdapterErrorTimerElapsed(int episode)
        {
            PrinoRixMainForm mainForm = PrinoRixMainForm.Instance;
            if (mainForm == null)
            {
                return;
            }

            mainForm.InvokeIfRequired(() =>
            {
                var state = ServiceCommunication.AppState;
                if ((state != AppState.WaitAdapter) ||
                    episode != Volatile.Read(ref _noAdapterEpisode))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{nameof(OnNoAdapterErrorTimerElapsed)}: ignoring stale no-adapter timer (episode={episode}, appState={state})");
                    return;
                }

                EventManager.Instance.publish(GuiEvents.Error_NoAdapter, true);
            });
        }

        /// <summary>
        /// False for a null extra, so callers can test optional payloads without their own null
        /// check.
        /// </summary>
        public static bool NotificationMessageExtraIs(S2cNotificationMessageExtra extra, S2cNotificationMessageExtra.ContentOneofCase type)
        {
            if (extra == null)
                return false;

            return extra.ContentCase == type;
        }

        /// <summary>
        /// Bypass requires policy permission and always-on mode, and is refused in tunnelless
        /// office mode or behind a trusted network.
        /// </summary>
        public bool bypassRequestAllowed()
        {
            bool allowed = AccountsManager.Instance.AllowBypass;
            allowed &= AccountsManager.Instance.AlwaysOnMode;
            allowed &= !TunnellessOfficeModeActive();
            allowed &= !BehindTrustedNetwork;
            return allowed;
        }

        /// <summary>
        /// Dispatches one push notification. Each branch is expected to end with communication
        /// unpaused, directly, through SendConfirmationNotificationMessageClear or through a Show
        /// helper, otherwise later notifications stay queued. st is used only by the UT session
        /// branch.
        /// </summary>
        private void ServiceNotificationMessage(NotificationType type, S2cNotificationMessageExtra extra, AppState st)
        {
            switch (type)
            {
                case NotificationType.ConfigurationChanged:
                    NotificationMessageConfiguration(extra);
                    break;

                case NotificationType.StateUpdate:
                    VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.StateUpdate, true);
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"Push state update to: {extra.StateUpdate}");
                    // The pushed state is written to the cached AppState, then the queue is
                    // released.
                    mServiceCommunication.AppState = extra.StateUpdate;
                    PauseCommunication(false);
                    break;

                case NotificationType.ErrorMessage:
                    NotificationMessageErrorMessage(extra);
                    break;

                case NotificationType.CaptivePortal:
                    VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.CaptivePortalUrl, true);
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, "ServiceNotificationMessage CaptivePortal received with url: " + extra.CaptivePortalUrl);
                    ShowAndProcess_CaptivePortalMessage(extra.CaptivePortalUrl);
                    break;
                case NotificationType.UpdateVersionAvailable:
                    NotificationMessageUpdateAvailable(extra);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.UpdateProgressNotification:
                    NotificationMessageUpdateProgress(extra);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.UnauthenticatedTunnel:
                    NotificationMessageUnauthenticatedTunnel(extra);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.Utsession:
                    SessionMessageUnauthenticatedTunnel(extra, st);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.CollectAndUploadLogs:
                    // Unpauses first, since collection runs on its own thread. A request while the
                    // previous thread is still Running is dropped. Upgrade-manager requests are
                    // honored once per process; other sources every time.
                    SendConfirmationNotificationMessageClear();
                    if (_collectAndUploadLogsThread != null && _collectAndUploadLogsThread.ThreadState == System.Threading.ThreadState.Running)
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: Unexpected error - _collectAndUploadLogsThread is not null before activation.");
                        return;
                    }

                    UploadLogsSource logSource = UploadLogsSource.IgnoreSource;
                    string logSourceName = "[log source not set]";
                    bool logUploadActive = false;

                    if (NotificationMessageExtraIs(extra, S2cNotificationMessageExtra.ContentOneofCase.LogMsg))
                    {
                        logSource = extra.LogMsg.LogSource;
                        switch (logSource)
                        {
                            case UploadLogsSource.UpgradeManagerSource:
                                logSourceName = "[from upgrade manager]";
                                if (_alreadyCollectAndUploadLogs == true)
                                {
                                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: CollectAndUploadLogs operation already preformed");
                                    // logUploadActive true means no upload; this break only leaves
                                    // the inner switch.
                                    logUploadActive = true;
                                    break;
                                }
                                else
                                {
                                    _alreadyCollectAndUploadLogs = true;
                                }
                                break;
                            case UploadLogsSource.TunnelWebConsoleCommand:
                                logSourceName = "[from tunnel command]";
                                break;
                            case UploadLogsSource.RemoteAction:
                                logSourceName = "[from remote action]";
                                break;
                            default:
                                logSourceName = $"[unexpected source: {logSource}]";
                                break;
                        }
                    }

                    if (!logUploadActive)
                    {
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: Start thread to collect and upload logs {logSourceName}.");
                        // The dump flag is read before the thread starts; without a LogMsg payload
                        // no dump files are collected.
                        bool collectDmpFiles = extra?.LogMsg?.CollectDmpFiles ?? false;
                        _collectAndUploadLogsThread = new Thread(() => CollectAndUploadLogsThread(logSource, collectDmpFiles));
                        _collectAndUploadLogsThread.Start();
                    }
                    break;
                case NotificationType.UserNotification:
                    showUserNotification(extra);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.HeadlessSignIn:
                    showHeadlessSignIn(extra);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.VdisessionListNotification:
                    updateVdiSessionsList(extra);
                    SendConfirmationNotificationMessageClear();
                    break;
                case NotificationType.DiagnosticsResult:
                    // Forwarded only when the payload has the matching type; the queue is released
                    // either way.
                    if (extra.ContentCase == S2cNotificationMessageExtra.ContentOneofCase.DiagnosticsResult)
                        mServiceCommunication.OnDiagnosticsResultPushNotification(extra.DiagnosticsResult);
                    SendConfirmationNotificationMessageClear();
                    break;
                default:
                    // Unknown types are acknowledged so the queue keeps moving.
                    SendConfirmationNotificationMessageClear();
                    break;
            }
        }

        private void ProcessState_DEVICE_REVOKED()
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":APP_STATE_DEVICE_REVOKED");
            // A revoked device only sends the GUI back to the connect screen.
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
        }

        private void ProcessState_TUNNEL_NO_DEVICE()
        {
            // Acts only when the GUI thought it was Connected: stops the VPN, shows disconnected,
            // then shows the tunnel-device error; in other states nothing happens here.
            if (mConnected == GUIConnectionState.Connected)
            {
                mServiceCommunication.SendVPNStop();
                EventManager.Instance.publish(GuiEvents.State_Disconnected, MainParts.None, null);
                mConnected = GUIConnectionState.Disconnected;
                CytelioRegistry.Instance.RestoreAutoConfigURL();
                IsOfficeMode = false;
                ShowErrorIfNeeded();
            }
        }


        private void ProcessState_WAITNETWORK()
        {
            // Starts a session clock only when coming from Disconnected; the poll interval is
            // reset to 1 s.
            if (mConnected == GUIConnectionState.Disconnected)
            {
                LastSessionStartTime = DateTime.Now;
            }
            mConnected = GUIConnectionState.WaitingForNetwork;
            EventManager.Instance.publish(GuiEvents.State_Connecting, false);
            StateTimer.Interval = mStateTimerInterval;
            return;
        }

        private void ProcessState_CONNECTING()
        {
            if (mConnected == GUIConnectionState.Disconnected)
            {
                LastSessionStartTime = DateTime.Now;
            }
            mConnected = GUIConnectionState.Connecting;
            EventManager.Instance.publish(GuiEvents.State_Connecting, true);
            StateTimer.Interval = mStateTimerInterval;
            return;
        }

        private void ProcessState_RUNNING()
        {
            // Example: Disconnected to Running sets only LastSessionStartTime; Connecting to
            // Running sets only LastConnectionStartTime; Connected to Running sets neither.
            if (mConnected == GUIConnectionState.Disconnected)
            {
                LastSessionStartTime = DateTime.Now;
            }
            else if (mConnected != GUIConnectionState.Connected)
            {
                LastConnectionStartTime = DateTime.Now;
            }
            mConnected = GUIConnectionState.Connected;
            EventManager.Instance.publish(GuiEvents.State_Connected, this);
            StateTimer.Interval = mStateTimerInterval;
            return;
        }

        private void ShowAndProcess_CaptivePortalMessage(string url)
        {
            // Marshals to the UI thread with a synchronous Invoke, then publishes inside a pause
            // and unpause pair; the unpause also drains queued notifications.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ShowAndProcess_CaptivePortalMessage Invoke");
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowAndProcess_CaptivePortalMessage(url)));
                return;
            }
            else
            {
                PauseCommunication(true);
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ShowAndProcess_CaptivePortalMessage start: " + url);
                EventManager.Instance.publish(GuiEvents.CaptivePortal_Message, url);
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ShowAndProcess_CaptivePortalMessage");
                PauseCommunication(false);
            }
        }

        private void ShowAndProcess_SuccessMessage(string text, string caption, string description = null)
        {
            ShowMessage(text, caption, description, false);
        }

        private void ShowAndProcess_ErrorMessage(string text, string caption, string description = null)
        {
            ShowMessage(text, caption, description, true);
        }

        private void ShowMessage(string text, string caption, string description = null, bool error = true)
        {
            // Same marshal and pause pattern; error chooses the event and the caption colour.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ShowMessage Invoke");
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowMessage(text, caption, description, error)));
                return;
            }
            else
            {
                PauseCommunication(true);
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ShowMessage start");

                EventManager.Instance.publish(error ? GuiEvents.Show_ErrorMessage : GuiEvents.Show_SuccessMessage,
                    new MessageBoxData() { text = text, caption = caption, captionColor = error ? CytelioColors.Red1 : CytelioColors.Green1, description = description });

                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, "ShowMessage");
                PauseCommunication(false);
            }
        }

        private void NotificationMessageErrorMessage(S2cNotificationMessageExtra extra)
        {
            // Unwraps the error payload and delegates.
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.Error, true);
            NotificationMessageErrorMessage(extra.Error.ErrorCode, extra.Error.AdditionalInfo);
        }

        /// <summary>
        /// Maps an error code to a message box, or for a blacklisted site to a banner flag. Every
        /// path ends with SendConfirmationNotificationMessageClear to release the notification
        /// queue, also when called directly.
        /// </summary>
        internal void NotificationMessageErrorMessage(S2cErrorMessage.Types.Code ec, string additionalInfo = "")
        {
            switch (ec)
            {
                case S2cErrorMessage.Types.Code.WrongCredentials:
                    ShowAndProcess_ErrorMessage("Unable to connect.\n Wrong credentials!", "Access Denied", null);
                    break;

                case S2cErrorMessage.Types.Code.ConnectionFailedResolve:
                    ShowAndProcess_ErrorMessage("Please verify the entered PoP name or check your network settings.", "Error", null);
                    break;

                case S2cErrorMessage.Types.Code.NoAdapter:
                    ShowAndProcess_ErrorMessage("No internet connection was detected. Please check your WiFi or network settings and try again.", "Network Error", "Can't find an active network adapter.");
                    break;

                case S2cErrorMessage.Types.Code.NoAdapterIp:
                    ShowAndProcess_ErrorMessage("No internet connection was detected. Please check your WiFi or network settings and try again.", "Network Error", "Can't find a connected network adapter.");
                    break;

                case S2cErrorMessage.Types.Code.NoGateway:
                    ShowAndProcess_ErrorMessage("No internet connection was detected. Please check your WiFi or network settings and try again.", "Network Error", "Can't find default gateway.");
                    break;

                case S2cErrorMessage.Types.Code.SsoNotAllowed:
                    ShowAndProcess_ErrorMessage("Login with SSO is not allowed for this user.", "Access Denied", null);
                    break;

                case S2cErrorMessage.Types.Code.WrongUserDomain:
                    // In always-on mode the automatic-retry note is added.
                    string errMsg = "Connection is permitted for domain-joined hosts only.";
                    if (AccountsManager.Instance.AlwaysOnMode)
                    {
                        errMsg += " Reconnecting will be automatically attempted within 15 minutes.";
                    }
                    errMsg += " Please contact your network administrator.";
                    
                    ShowAndProcess_ErrorMessage(errMsg, "Error", null);
                    break;

                case S2cErrorMessage.Types.Code.ErrAuthFailure:
                    if (!string.IsNullOrEmpty(additionalInfo))
                    {
                        ShowAndProcess_ErrorMessage("Internal Cytelio error. Please try again, or copy the Details and send them to your network admin.",
                            "Login Error", additionalInfo);
                    }
                    else
                    {
                        ShowAndProcess_ErrorMessage("Internal Cytelio error. Please contact your system admin.", "Login Error", null);
                    }
                    break;

                case S2cErrorMessage.Types.Code.OsBlacklisted:
                    string errMsgPlatformCheck = "Access denied due to platform restriction.";
                    
                    ShowAndProcess_ErrorMessage(errMsgPlatformCheck, "Error", null);
                    break;

                case S2cErrorMessage.Types.Code.ErrPostureCriticalFailed:
                    ShowAndProcess_ErrorMessage("Your device is not compliant with the enterprise posture. Please contact your administrator",
                        "Connection Failed", additionalInfo);
                    break;

                case S2cErrorMessage.Types.Code.ErrPostureCollectFailed:
                    ShowAndProcess_ErrorMessage("Failed to collect device posture. Please contact your administrator",
                        "Authentication Error", null);
                    break;

                case S2cErrorMessage.Types.Code.ErrPosturePolicyFailed:
                    ShowAndProcess_ErrorMessage("Access denied failed to get device posture policy", "Authentication Error", null);
                    break;

                case S2cErrorMessage.Types.Code.ErrPostureReportFailed:
                    ShowAndProcess_ErrorMessage("Failed to collect device posture. Please contact your administrator",
                        "Authentication Error", null);
                    break;

                case S2cErrorMessage.Types.Code.DevCert:
                case S2cErrorMessage.Types.Code.DevCertNocert:
                case S2cErrorMessage.Types.Code.DevCertExpired:
                case S2cErrorMessage.Types.Code.DevCertRevoked:
                case S2cErrorMessage.Types.Code.DevCertNopkey:
                case S2cErrorMessage.Types.Code.DevCertDecryptfailed:

                    // Builds the device-certificate message from pieces. Example: DevCertExpired
                    // in always-on gives "Device certificate error. Not valid (expired).
                    // Reconnecting will be automatically attempted within 15 minutes. Please
                    // contact your network administrator." The plain DevCert code adds no detail.
                    var errMsg2 = "Device certificate error.";
                    switch (ec)
                    {
                        case S2cErrorMessage.Types.Code.DevCertNocert:
                            errMsg2 += " No matching certificate found.";
                            break;

                        case S2cErrorMessage.Types.Code.DevCertExpired:
                            errMsg2 += " Not valid (expired).";
                            break;

                        case S2cErrorMessage.Types.Code.DevCertRevoked:
                            errMsg2 += " Not valid - revoked.";
                            break;

                        case S2cErrorMessage.Types.Code.DevCertNopkey:
                            errMsg2 += " Certificate unusable - no private key.";
                            break;

                        case S2cErrorMessage.Types.Code.DevCertDecryptfailed:
                            errMsg2 += " Failed to decrypt challenge.";
                            break;
                    }

                    if (AccountsManager.Instance.AlwaysOnMode)
                    {
                        errMsg2 += " Reconnecting will be automatically attempted within 15 minutes.";
                    }

                    errMsg2 += " Please contact your network administrator.";

                    ShowAndProcess_ErrorMessage(errMsg2, "Authentication Error", null);
                    break;

                case S2cErrorMessage.Types.Code.SiteInBlacklist:
                    EventManager.Instance.publish(GuiEvents.Show_BlacklistMsg, true);
                    break;

                case S2cErrorMessage.Types.Code.InternalError:
                    ShowAndProcess_ErrorMessage("Internal authentication error. Please try again, or contact your network admin.",
                                            "Login Error", null);
                    break;

                case S2cErrorMessage.Types.Code.ErrUserNotFound:
                    if (!string.IsNullOrEmpty(additionalInfo))
                    {
                        ShowAndProcess_ErrorMessage("Incorrect username. Please try again, or copy the Details and send them to your network admin.",
                            "Login Error", additionalInfo);
                    }
                    else
                    {
                        ShowAndProcess_ErrorMessage("Incorrect username. Please try again, or contact your network admin.",
                            "Login Error", null);
                    }
                    break;

                case S2cErrorMessage.Types.Code.ErrIdpFailure:
                    if (!string.IsNullOrEmpty(additionalInfo))
                    {
                        ShowAndProcess_ErrorMessage("Can't login to the SSO provider. Please try again, or copy the Details and send them to your network admin.",
                            "Login Error", additionalInfo);
                    }
                    else
                    {
                        ShowAndProcess_ErrorMessage("Can't login to the SSO provider. Please try again, or contact your network admin.",
                            "Login Error", null);
                    }
                    break;

                case S2cErrorMessage.Types.Code.ErrBadRegCode:
                    if (!string.IsNullOrEmpty(additionalInfo))
                    {
                        ShowAndProcess_ErrorMessage("Incorrect registration code. Please try the code again or contact your network admin.",
                            "Login Error", additionalInfo);
                    }
                    else
                    {
                        ShowAndProcess_ErrorMessage("Incorrect registration code. Please try the code again or contact your network admin.",
                            "Login Error", null);
                    }
                    break;

                case S2cErrorMessage.Types.Code.ErrUnknownWorkspace:
                    if (!string.IsNullOrEmpty(additionalInfo))
                    {
                        ShowAndProcess_ErrorMessage("Unknown Subdomain. Please confirm that the Subdomain name is correct, and try again.",
                            "Login Error", additionalInfo);
                    }
                    else
                    {
                        ShowAndProcess_ErrorMessage("Unknown Subdomain. Please confirm that the Subdomain name is correct, and try again.",
                            "Login Error", null);
                    }
                    break;

                case S2cErrorMessage.Types.Code.RegAccessDenied:
                    // Empty text, so only the caption is shown; the default branch does the same.
                    ShowAndProcess_ErrorMessage("", "Access Denied", null);
                    break;

                case S2cErrorMessage.Types.Code.HeadlessSignInExpired:
                    EventManager.Instance.publish(GuiEvents.HeadlessSignInExpired, null);
                    ShowAndProcess_ErrorMessage("This sign-in code has expired. Please try again.",
                        "Sign-in expired", null);
                    break;

                case S2cErrorMessage.Types.Code.PopNotAllowedForAccount:
                    ShowAndProcess_ErrorMessage("The selected PoP is not valid. Please choose a different PoP IP or disable manual PoP selection.", "Invalid PoP", null);
                    break;

                default:
                    // generic
                    ShowAndProcess_ErrorMessage("", "Access Denied", null);
                    break;
            }

            SendConfirmationNotificationMessageClear();
        }

        private void NotificationMessageUpdateAvailable(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.UpdateVersionAvailable, true);
            // Hands the available version to UpdateManager.
            UpdateManager.Instance.DoNewVersionAvailable(extra.UpdateVersionAvailable);
        }

        private void NotificationMessageUpdateProgress(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.UpdateProgressStatus, true);
            // Exceptions from UpdateManager are logged, so notification handling continues and the
            // queue is released by the caller.
            try
            {
                UpdateManager.Instance.DoUpdateProgress(extra.UpdateProgressStatus, extra.UpdateDownloadPercent, extra.UpdateTargetVersion);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, "Exception thrown: " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on its own thread: removes the old zip folder, collects and zips logs, and asks the
        /// service to upload them with a reference id. Every failure is only logged; the GUI hears
        /// back through LogsUploadResponse or CommandErrorResponse once the upload command was
        /// sent.
        /// </summary>
        public void CollectAndUploadLogsThread(UploadLogsSource logCollectionSource, bool collectDmp, string predefinedReferenceId="")
        {
            string zipFileDir, tempDir;
            SetLogsUploadDir(logCollectionSource, out zipFileDir, out tempDir);

            try
            {
                // A failed delete is logged and collection goes on in the existing folder.
                if (Directory.Exists(zipFileDir))
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"{MethodBase.GetCurrentMethod().Name}: Clean directory {zipFileDir}");
                    Directory.Delete(zipFileDir, true);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"{MethodBase.GetCurrentMethod().Name}: Failed to clean directory {zipFileDir}. Error: {ex.Message}");
            }

            try
            {
                // Service logs are included for console commands and remote actions only with dump
                // collection, and always for contact-support and unspecified sources. Example:
                // RemoteAction with collectDmp=false zips client logs only.
                bool alsoUseServiceLogs =
                    (logCollectionSource == UploadLogsSource.TunnelWebConsoleCommand && collectDmp == true) ||
                    (logCollectionSource == UploadLogsSource.RemoteAction && collectDmp == true) ||
                    (logCollectionSource == UploadLogsSource.ContactSupportBtnSource) ||
                    (logCollectionSource == UploadLogsSource.IgnoreSource);

                ZipLogFilesClient zipLogsClient = new ZipLogFilesClient();
                string fileName = zipLogsClient.CollectAndZipLogs(zipFileDir, false, alsoUseServiceLogs, tempDir);

                string referenceId;
                // An empty predefined id means a generated one.
                if (string.IsNullOrEmpty(predefinedReferenceId))
                {
                    referenceId = Utils.GenerateReferenceId(100000000);
                }
                else
                {
                    referenceId = predefinedReferenceId;
                }

                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"{MethodBase.GetCurrentMethod().Name}: Reference ID={referenceId}, uploading logs");

                SendUploadLogs(fileName, referenceId, logCollectionSource);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"{MethodBase.GetCurrentMethod().Name}: Failed to create zip log file. Error: {ex.Message}");
            }
        }

        /// <summary>
        /// Upgrade-manager and feedback uploads get their own temp folders; all other sources share
        /// one.
        /// </summary>
        private static void SetLogsUploadDir(UploadLogsSource source, out string zipFileDir, out string tempDir)
        {
            if (source == UploadLogsSource.UpgradeManagerSource)
            {
                zipFileDir = Path.Combine(Path.GetTempPath(), "CytelioInstallerFailureLogs");
                tempDir = "InstallerFailureLogsTemp";
                return;
            }

            if (source == UploadLogsSource.FeedbackManagerSource)
            {
                zipFileDir = Path.Combine(Path.GetTempPath(), "CytelioFeedbackLogs");
                tempDir = "FeedbackLogsTemp";
                return;
            }

            zipFileDir = Path.Combine(Path.GetTempPath(), "CytelioLogs");
            tempDir = "CytelioLogsTemp";
        }


        private void showUserNotification(S2cNotificationMessageExtra extra)
        {
            // Publishes the notification payload as it arrived.
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.UserNotification, true);

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                MethodBase.GetCurrentMethod().Name + ": Got user notification on UI from service " + extra.UserNotification.Title);

            EventManager.Instance.publish(GuiEvents.UserNotification, extra.UserNotification);
        }

        private void showHeadlessSignIn(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.HeadlessSignIn, true);

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                MethodBase.GetCurrentMethod().Name + ": Got headless sign-in notification on UI from service");

            EventManager.Instance.publish(GuiEvents.HeadlessSignIn, extra.HeadlessSignIn);
        }

        /// <summary>
        /// Logs each session, then stores the list on AccountsManager before publishing.
        /// </summary>
        private void updateVdiSessionsList(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.VDISessionList, true);

            Log.WriteLineIf(m_TraceSwitchConnectionManager.TraceInfo, m_TraceSwitchConnectionManager.Description + 
                MethodBase.GetCurrentMethod().Name + ": Got vdi sessions update notification on UI from service, account: " + extra.VDISessionList.Account);

            foreach (VDISession session in extra.VDISessionList.List)
            {
                Log.WriteLineIf(m_TraceSwitchConnectionManager.TraceInfo, m_TraceSwitchConnectionManager.Description + 
                    $"session: username: {session.Username}, session Key: {session.SessionKey}, connection time: {session.ConnectTime}");
            }

            AccountsManager.Instance.VDISessionList = extra.VDISessionList;
            EventManager.Instance.publish(GuiEvents.VDISessionList, extra.VDISessionList);
        }

        private void NotificationMessageUnauthenticatedTunnel(S2cNotificationMessageExtra extra)
        {
            // Push path, so the login form may try an Azure token first.
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.UnauthTunnel, true);
            ShowAndProcess_UnauthTunnelForm(extra.UnauthTunnel, true);
        }

        /// <summary>
        /// Reauth through an Azure token. Any failure, whether no token, wrong tenant or wrong
        /// user, falls back to the browser login with useJWT false, which cannot lead back here.
        /// ConfigureAwait(false) lets the rest run off the UI thread; the fallback marshals itself
        /// back.
        /// </summary>
        async Task tryReauthWithJWT(S2cUnauthTunnelNotificationMessage ut)
        {
            bool allowUI = CytelioRegistry.Instance.SeamlessAuthAllowUIForReauth;

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: trying to get Azure JWT for reauthentication, allow UI: {allowUI}");
            IntPtr consentHandle = allowUI ? PrinoRixMainForm.Instance.Handle : IntPtr.Zero;
            AzureADTokenInfo tokenInfo = await _azureAdHelper.getAzureADTokenAsync(consentHandle).ConfigureAwait(false);
            if (tokenInfo == null || tokenInfo.Result != AzureADTokenInfo.TokenResult.OK || string.IsNullOrEmpty(tokenInfo.Token))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"{MethodBase.GetCurrentMethod().Name}: failed to get Azure JWT for reauthentication, fallback to browser (status: {tokenInfo?.Result} error: {tokenInfo?.Error})");
                tokenInfo = null;
            }
            if (tokenInfo != null && !verifyTenant(tokenInfo))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"{MethodBase.GetCurrentMethod().Name}: reauthentication: got Azure JWT with wrong tenant {tokenInfo.TenantId} - expected {_aadDeviceJoinTenant}, fallback to browser (status: {tokenInfo?.Result} error: {tokenInfo?.Error})");
                tokenInfo = null;
            }
            if (tokenInfo != null && !verifyUser(tokenInfo))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"{MethodBase.GetCurrentMethod().Name}: reauthentication: got Azure JWT with wrong user id, fallback to browser (status: {tokenInfo?.Result} error: {tokenInfo?.Error})");
                tokenInfo = null;
            }

            if (tokenInfo == null)
            {
                ShowAndProcess_UnauthTunnelForm(ut, false);
                return;
            }

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                $"{MethodBase.GetCurrentMethod().Name}: Reauthentication: Sending Azure JWT for reauthentication");
            mServiceCommunication.SendJWT(tokenInfo.Token, C2SSendJWT.Types.Reason.Reauthentication);
        }

        /// <summary>
        /// Silent attempt with no consent window and no tenant or user check; on failure it only
        /// logs and the regular session-expiry flow continues.
        /// </summary>
        async Task tryEarlyReauthWithJWT()
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: trying to get Azure JWT for early reauthentication");
            AzureADTokenInfo tokenInfo = await _azureAdHelper.getAzureADTokenAsync().ConfigureAwait(false);
            if (tokenInfo == null || tokenInfo.Result != AzureADTokenInfo.TokenResult.OK || string.IsNullOrEmpty(tokenInfo.Token))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"{MethodBase.GetCurrentMethod().Name}: failed to get Azure JWT for early reauthentication (status: {tokenInfo?.Result} error: {tokenInfo?.Error})");
                return;
            }

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                $"{MethodBase.GetCurrentMethod().Name}: Trying early reauthentication: Sending Azure JWT for early reauthentication");
            mServiceCommunication.SendJWT(tokenInfo.Token, C2SSendJWT.Types.Reason.EarlyReauthentication);
        }

        /// <summary>
        /// If the service allows Windows auth and an Azure token can be tried, starts early JWT
        /// reauth without awaiting. Otherwise CanUseWinAuth is cleared on the message so later
        /// readers see it off. The session message is shown in both cases.
        /// </summary>
        private void SessionMessageUnauthenticatedTunnel(S2cNotificationMessageExtra extra, AppState state)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.UtSession, true);

            if (extra.UtSession.CanUseWinAuth)
            {
                if (_azureAdHelper != null
                && (  // Azure joined or hybrid, so we can try get seamless token without asking for credentials, ignoring SessionMode
                    mServiceCommunication.WindowsUserIsAzureAd ||
                    CytelioRegistry.Instance.SeamlessAuthHybridEnable
                )
                )
                {
                    Task asyncReauth = tryEarlyReauthWithJWT();
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                        $"{MethodBase.GetCurrentMethod().Name}: Created async task {asyncReauth.Id} to get Azure JWT for early reauthentication");
                }
                else
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error,
                        $"{MethodBase.GetCurrentMethod().Name}: Unexpected - CanUseWinAuth = true while WindowsUserIsAzure: {mServiceCommunication.WindowsUserIsAzureAd} ; have Azure helper: {_azureAdHelper != null} ");
                    extra.UtSession.CanUseWinAuth = false;
                }
            }

            ShowAndProcess_UnauthTunnelSessionMessage(extra.UtSession);
        }

        /// <summary>
        /// Applies a configuration push: new credentials, dropping co-branding when disabled,
        /// split-tunnel and always-on GUI refreshes, then the PAC URL, set unless in office mode
        /// when present and restored when empty. Ends by releasing the queue.
        /// </summary>
        private void NotificationMessageConfiguration(S2cNotificationMessageExtra extra)
        {
            VerifyNotificationMessageExtraContentType(extra, S2cNotificationMessageExtra.ContentOneofCase.ConfigurationUpdate, true);
            S2cConfigurationNotificationMessage configurationUpdate = extra.ConfigurationUpdate;
            if (configurationUpdate.UpdatedCredentials != null)
            {
                AccountsManager.Instance.processCredentialsUpdate(configurationUpdate.UpdatedCredentials);
                // remove co-branding if disabled
                if (!configurationUpdate.UpdatedCredentials.CoBranding)
                {
                    removeCoBranding();
                }
                EventManager.Instance.publish(GuiEvents.ContactSupport_SetType, null);
            }
            if (configurationUpdate.SplitTunnelChanged)
            {
                EventManager.Instance.publish(GuiEvents.SetGUI_SplitTunnel, null);
            }
            if (configurationUpdate.AlwaysOnChanged)
            {
                EventManager.Instance.publish(GuiEvents.SetGUIAlwaysOnLock, null);
                EventManager.Instance.publish(GuiEvents.SetGUI_ConnectOnBoot, null);
            }

            string pacFileURL = AccountsManager.Instance.CurrentUserPacFileUrl;
            if (!string.IsNullOrEmpty(pacFileURL))
            {
                if (!IsOfficeMode)
                {
                    CytelioRegistry.Instance.SetAutoConfigURL(pacFileURL);
                }
            }
            else
            {
                CytelioRegistry.Instance.RestoreAutoConfigURL();
            }

            SendConfirmationNotificationMessageClear();
        }

        /// <summary>
        /// Runs on the UI thread. Saves the reason for the next reauth request and the message with
        /// its time for a possible early-reauth replay. Cancelling reauth will not disconnect when
        /// the session has a timeout or access levels are in use. Example: SessionTimeout=0 with
        /// levels unsupported gives false.
        /// </summary>
        private void ShowAndProcess_UnauthTunnelSessionMessage(S2cUTSessionMessage utSession)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " Invoke");
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowAndProcess_UnauthTunnelSessionMessage(utSession)));
                return;
            }

            _lastReauthenticateReason = utSession.Reason;
            SetReauthCancelNoDisconnect((utSession.SessionTimeout > 0) || (utSession.ConfidenceLevelsSupported && (utSession.AccessLevel != SdpAccessLevel.None)));
            
            SuppressExpirationNotification = utSession.NotifySuppressed;
            _earlyReauthSavedSessionMsg = utSession;
            _earlyReauthSavedTimestamp = DateTimeOffset.Now;
            EventManager.Instance.publish(GuiEvents.SessionWillExpire, utSession);
        }

        /// <summary>
        /// Appends client_browser with the given type; an empty URL, empty type or empty parsed
        /// location returns the URL unchanged.
        /// </summary>
        private string addClientBrowserParamToUrl(string url, string clientBrowserType)
        {
            var parser = new UrlUtilities.CustomUrlParser(url);

            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(clientBrowserType) || parser.Location.Equals(String.Empty))
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Warning,
                    MethodBase.GetCurrentMethod().Name + " Invalid input - don't change URL");
                return url;
            }

            parser.addQueryParam("client_browser", clientBrowserType);
            return parser.Build();
        }

        /// <summary>
        /// Replaces the redirect_uri value, up to the next '&amp;' or the end, with the URL-encoded
        /// replacement; a URL without redirect_uri is returned unchanged. Example:
        /// "...?a=1&amp;redirect_uri=old&amp;b=2" with "catoiasint:result" gives
        /// "...?a=1&amp;redirect_uri=catoiasint%3aresult&amp;b=2".
        /// </summary>
        private string updateUrl(string url, string replaceRedirect)
        {
            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(replaceRedirect))
            {
                return url;
            }
            //redirect_uri encode, both ',&'
            var startIndex = url.IndexOf("redirect_uri=");
            if (startIndex < 0)
            {
                return url;
            }
            string first = url.Substring(0, startIndex);
            string urlEncodedRedirect = HttpUtility.UrlEncode(replaceRedirect);
            string second = string.Empty;
            var nextArgStartIndex = url.IndexOf("&", startIndex);
            if (nextArgStartIndex >= 0)
            {
                second = url.Substring(nextArgStartIndex);
            }
            return first + "redirect_uri=" + urlEncodedRedirect + second;
        }

        /// <summary>
        /// obj1 is the URL and obj2 a bool that must be present. Opening externally sends no
        /// browser-type update here; going back to the embedded browser does.
        /// </summary>
        private void redirectUrlFromExtBrowser(object obj1, object obj2)
        {
            var url = obj1 as string;
            var openExtBrowser = (bool)obj2;

            switchBrowser(url, _manualPop, _saveLastAuthServerIp, openExtBrowser, !openExtBrowser);
        }

        /// <summary>
        /// Clears the in-progress flag first so the helper does not reject the new URL as a second
        /// login.
        /// </summary>
        public void switchBrowser(string url, string manualPop, string authServerIpAddr, bool extBrowser, bool switchBrowserType)
        {
            _utLoginInProgress = false;

            ShowAndProcess_UnauthTunnelForm_Helper(url, manualPop, authServerIpAddr, extBrowser, switchBrowserType, null);
        }

        private void startExternalBrowser(string url, string manualPop, string authServerIpAddr)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => startExternalBrowser(url, manualPop, authServerIpAddr)));
                return;
            }

            _manualPop = manualPop;

            url = addClientBrowserParamToUrl(url, "external");

            // if the custom scheme mode is set, use the custom URL scheme and handle the callback
            // else use http local server port to get the callback
            if (!CytelioRegistry.Instance.IasExternalBrowserModeUsesCustomScheme)
            {
                CytelioHttpListener.Instance.startHttpListener();
                string localRedirectUrl = $"http://localhost:{CytelioHttpListener.Instance.LocalPort}/result";
                url = updateUrl(url, localRedirectUrl);
            }
            else
            {
                var catoiasRedirectUrl = CytelioApiConst.RedirUriScheme + "://result";
                url = updateUrl(url, catoiasRedirectUrl);
            }
            _utProxyHandler.updateProxyBypassList(_saveLastAuthServerIp);

            reportAuthBrowser(AuthBrowserEngineExternal, AuthBrowserEngineExternal, AuthBrowserFallbackNone,
                isEngineDecision: true, isRenderedEngine: false);
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}:UnAuthTunnel: External browser open url: " + url);

            SSOAutomaticAuthenticationForm form = new SSOAutomaticAuthenticationForm();
            form.Location = new Point(PrinoRixMainForm.Instance.Location.X + 40, PrinoRixMainForm.Instance.Location.Y + 128);

            // if browser launched, show modal dialog "Waiting for SSO authentication"
            if (new ExternalBrowserLauncher(m_TraceSwitchConnectionManager, MethodBase.GetCurrentMethod().Name + ":UnAuthTunnel").Launch(url, true))
            {
                PrinoRixMainForm.Instance.ShowShadowDialogBox(form);
            }
        }

        /// <summary>
        /// Updates the rendered engine from the report, then tells the service when the channel is
        /// the concrete ServiceCommunication type; other implementations are skipped and send
        /// failures are only logged. The first flag sent is true only for WebView2.
        /// </summary>
        public void reportAuthBrowser(uint activeEngine, uint configuredEngine, uint fallbackReason,
            bool isEngineDecision, bool isRenderedEngine)
        {
            _renderedAuthBrowserEngine = AuthBrowserEngineState.ApplyReport(
                _renderedAuthBrowserEngine, activeEngine, isRenderedEngine);

            try
            {
                if (Instance.ServiceCommunication is not ServiceCommunication serviceCommunication)
                {
                    return;
                }

                serviceCommunication.SendSetWebView2AuthBrowserActive(
                    activeEngine == AuthBrowserEngineWebView2,
                    isEngineDecision,
                    configuredEngine,
                    activeEngine,
                    fallbackReason);
            }
            catch (Exception e)
            {
                Log.WriteLineEx(
                    m_TraceSwitchConnectionManager,
                    TraceLevel.Error,
                    $"{MethodBase.GetCurrentMethod().Name}: Exception reporting auth browser engine: {e.Message}");
            }
        }


        /// <summary>
        /// Blocks the caller up to 1 s for the service to acknowledge the browser choice; a timeout
        /// is only logged and the flow continues.
        /// </summary>
        private void updateServiceWithBrowserType(bool useExternalBrowser, bool sourceIsCC2)
        {
            if (!((ServiceCommunication)Instance.ServiceCommunication).SendSelectUseExternalBrowser(useExternalBrowser, sourceIsCC2).Wait(TimeSpan.FromMilliseconds(1000)))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ": SendSelectUseExternalBrowser didn't finish its task in the given time");
            }
        }

        public void switchToExternalBrowser(string externalBrowserUrl, string manualPop, string authServerIpAddr)
        {
            // Tells the service first, then opens the external browser.
            updateServiceWithBrowserType(true, true);
            startExternalBrowser(externalBrowserUrl, manualPop, authServerIpAddr);
        }

        /// <summary>
        /// Opens a UT login. After marshalling to the UI thread and validating the URL, using the
        /// normalized value, a second login while one is open is ignored. Done, cancel and close
        /// handlers stay subscribed until SignIn_UTEnd. The external browser returns early; the
        /// embedded one gets the internal client_browser value and the catoiasint:result redirect,
        /// then BrowserNavigate.
        /// </summary>
        public void ShowAndProcess_UnauthTunnelForm_Helper(string loginUrl, string manualPop, string authServerIpAddr, bool extBrowser, bool switchBrowser, string sourceIp)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " Invoke");
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowAndProcess_UnauthTunnelForm_Helper(loginUrl, manualPop, authServerIpAddr, extBrowser, switchBrowser, sourceIp)));
                return;
            }

            if (!UrlUtilities.ValidateURIString(loginUrl, true, m_TraceSwitchConnectionManager, MethodBase.GetCurrentMethod().Name + ":UnAuthTunnel", out var value))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":UnAuthTunnel: Invalid login URL, aborting");
                return;
            }
            loginUrl = value;

            // if we in row login new url while waiting for old, ignore it
            if (_utLoginInProgress)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + " UI login already in progress(1)");
                return;
            }
            _utLoginInProgress = true;

            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTDone, ConnectionManager_SignIn_UTDone);
            EventManager.Instance.Subscribe(GuiEvents.SignIn_UTCancel, ConnectionManager_SignIn_UTCancel);
            EventManager.Instance.Subscribe(GuiEvents.SSO_CloseMsg, ConnectionManager_SignIn_UTDoneExt);

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, MethodBase.GetCurrentMethod().Name + ":UnAuthTunnel: open url: " + loginUrl);
            _manualPop = manualPop;
            EventManager.Instance.publish(GuiEvents.BrowserSetManualPop, manualPop);


            // Update IAS IP
            _saveLastAuthServerIp = authServerIpAddr;
            // The CEF handlers receive the auth server IP and, when given, the source IPv4
            // address.
            CEFRequestHandler.updateIasIP(_saveLastAuthServerIp);
            if (sourceIp != null)
            {
                CEFResourceHandler.setSourceIpv4Address(sourceIp);
            }

            bool webView2PreferredFromRegistry = false;
            bool webView2RuntimeUsable = false;
            // WebView2 is considered only for the embedded browser before any engine was rendered,
            // and the runtime check runs only when the registry prefers it.
            if (!extBrowser && _renderedAuthBrowserEngine == AuthBrowserEngineUnknown)
            {
                webView2PreferredFromRegistry = CytelioRegistry.Instance.UseWebView2EmbeddedAuthBrowser;
                webView2RuntimeUsable = webView2PreferredFromRegistry && WebView2Runtime.CanUse(m_TraceSwitchConnectionManager, MethodBase.GetCurrentMethod().Name);
            }

            bool webView2WillBeRendered = AuthBrowserEngineState.ShouldPrepareWebView2ProxyBypass(
                extBrowser,
                _renderedAuthBrowserEngine,
                webView2PreferredFromRegistry,
                webView2RuntimeUsable);

            if (extBrowser)
            {
                if (switchBrowser)
                    updateServiceWithBrowserType(true, true);

                startExternalBrowser(loginUrl, manualPop, authServerIpAddr);
                return;
            }

            // Proxy bypass for the auth server is prepared only if WebView2 will render.
            if (webView2WillBeRendered)
            {
                _utProxyHandler.updateProxyBypassList(_saveLastAuthServerIp);
            }

            if (switchBrowser)
                updateServiceWithBrowserType(false, true);

            var embeddedUrl = "catoiasint:result";

            loginUrl = addClientBrowserParamToUrl(loginUrl, InternalInteractiveClientBrowserValue);

            var configuredUrl = updateUrl(loginUrl, embeddedUrl);

            EventManager.Instance.publish(GuiEvents.BrowserNavigate, configuredUrl);
        }

        /// <summary>
        /// Login form entry point. With useJWT and Windows auth allowed, a pure Azure or hybrid
        /// login that is not add-user goes to tryReauthWithJWT instead. For add-user with Windows
        /// auth the user chooses: Yes sends the JWT JSON, Cancel stops the VPN, anything else
        /// continues to the browser.
        /// </summary>
        private void ShowAndProcess_UnauthTunnelForm(S2cUnauthTunnelNotificationMessage unauthTunnel, bool useJWT)
        {
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " Invoke");
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowAndProcess_UnauthTunnelForm(unauthTunnel, useJWT)));
                return;
            }

            if (useJWT && unauthTunnel.CanUseWinAuth)
            {
                if (mServiceCommunication.WindowsUserIsAzureAd || CytelioRegistry.Instance.SeamlessAuthHybridEnable) // if pure azure or hybrid - authenticate 
                {
                    if (_azureAdHelper != null && !unauthTunnel.IsAddUser)
                    {
                        Task asyncReauth = tryReauthWithJWT(unauthTunnel);
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            $"{MethodBase.GetCurrentMethod().Name}: Created async task {asyncReauth.Id} to get Azure JWT for reauthentication");
                        return;
                    }
                }
                
            }

            // Update registry values and read the effective values
            bool browserManualSelection = CytelioRegistry.Instance.DiagManualBrowserSelection == 1;
            bool useExternalBrowser = CytelioRegistry.Instance.IasUseExternalBrowser;
            EventManager.Instance.publish(GuiEvents.BrowserRedirectUpdateRegVals, browserManualSelection, useExternalBrowser);


            if (unauthTunnel.CanUseWinAuth && unauthTunnel.IsAddUser)
            {
                // Falls back to a fixed name when the JSON has no account or fails to parse.
                string accountName = "Cytelio";
                try
                {
                    UTLoginStatus ut = UTLoginStatus.fromJson(unauthTunnel.JwtAuthJson);
                    if (!string.IsNullOrEmpty(ut.account))
                    {
                        accountName = ut.account;
                    }
                }
                catch (Exception e)
                {
                    Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Error,
                    MethodBase.GetCurrentMethod().Name + " Unexpected exception parsing JWT login JSON: " + e.Message);
                }

                UseWinCredentialsForm microsoftForm = new UseWinCredentialsForm();
                microsoftForm.Location = new Point(PrinoRixMainForm.Instance.Location.X + 50, PrinoRixMainForm.Instance.Location.Y + 215);
                microsoftForm.Details = "Sign in to " + accountName + " Account with my Windows user";

                // The main form drops top-most while the dialog is open, the dialog takes the old
                // setting, and the main form gets it back afterwards.
                bool mainTopMost = PrinoRixMainForm.Instance.TopMost;
                PrinoRixMainForm.Instance.TopMost = false;
                microsoftForm.TopMost = mainTopMost;
                DialogResult res = PrinoRixMainForm.Instance.ShowShadowDialogBox(microsoftForm);
                PrinoRixMainForm.Instance.TopMost = mainTopMost;

                switch (res)
                {
                    case DialogResult.Yes:
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": Use of Windows credentials approved by user, sending back JWT JSON");
                        SendUnauthTunnelUiLoginResult(unauthTunnel.JwtAuthJson, false, true);
                        return;
                    case DialogResult.Cancel:
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": Use of Windows credentials - login cancelled by user, sending stop");
                        mServiceCommunication.SendVPNStop(false, true);
                        return;
                    default:
                        Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                            MethodBase.GetCurrentMethod().Name + ": Use of Windows credentials declined by user, continue to browser");
                        break;
                }
            }

            // Only logins not requested by the UI take the cancel policy from the message.
            if (!unauthTunnel.UiRequested)
            {
                SetReauthCancelNoDisconnect(unauthTunnel.NoDisconnectOnCancel);
            }

            // Silent reauth arms the 15 s fallback timer before the browser opens.
            if (unauthTunnel.SilentReauth)
            {
                StartEarlyBrowserReauth();
            }

            ShowAndProcess_UnauthTunnelForm_Helper(unauthTunnel.UtLoginUrl, unauthTunnel.ManualPop, unauthTunnel.AuthServerIpAddr, useExternalBrowser, false, unauthTunnel.SourceIp);
        }

        /// <summary>
        /// Common end of every login: clears the guard, stamps the end time used to reject older UT
        /// pushes, and removes the three login subscriptions.
        /// </summary>
        private void SignIn_UTEnd()
        {
            _utLoginInProgress = false;
            _lastUtLoginEndedTimestamp = Utils.timeStampMs(); // set on login completion or cancellation, so that older login pushes are rejected
            EventManager.Instance.publish(GuiEvents.SetTopmostWindow, false);
            EventManager.Instance.UnSubscribe(GuiEvents.SignIn_UTDone, ConnectionManager_SignIn_UTDone);
            EventManager.Instance.UnSubscribe(GuiEvents.SignIn_UTCancel, ConnectionManager_SignIn_UTCancel);
            EventManager.Instance.UnSubscribe(GuiEvents.SSO_CloseMsg, ConnectionManager_SignIn_UTDoneExt);
        }

        /// <summary>
        /// Replaces any previous timer; after 15,000 ms it calls CancelEarlyBrowserReauth on a
        /// thread-pool thread.
        /// </summary>
        private void StartEarlyBrowserReauth()
        {
            EarlyBrowserReauthInProgress = true;
            _earlyReauthTimeoutTimer?.Stop();
            _earlyReauthTimeoutTimer = new System.Timers.Timer(EarlyReauthTimeoutMs);
            _earlyReauthTimeoutTimer.AutoReset = false;
            _earlyReauthTimeoutTimer.Elapsed += (s, e) =>
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"EarlyReauthTimeout: silent browser reauth timed out after {EarlyReauthTimeoutMs}ms, falling back to session expiry notifications");
                CancelEarlyBrowserReauth();
            };
            _earlyReauthTimeoutTimer.Start();
        }

        /// <summary>
        /// Stops the timer if any and forgets it.
        /// </summary>
        public void StopEarlyReauthTimeout()
        {
            _earlyReauthTimeoutTimer?.Stop();
            _earlyReauthTimeoutTimer = null;
        }

        /// <summary>
        /// Does nothing unless an early reauth is active. It publishes SignIn_UTCancel, then
        /// replays the saved session message marked as not pending, with elapsed time deducted.
        /// Example: timeout 300 s and 15.7 s elapsed gives (long)15.7 = 15, so 285; 400 s elapsed
        /// is clamped to 0.
        /// </summary>
        public void CancelEarlyBrowserReauth()
        {
            if (!EarlyBrowserReauthInProgress) return;
            StopEarlyReauthTimeout();
            EarlyBrowserReauthInProgress = false;
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                MethodBase.GetCurrentMethod().Name + ": falling back to normal session expiry flow");
            EventManager.Instance.publish(GuiEvents.SignIn_UTCancel, null);
            if (_earlyReauthSavedSessionMsg != null)
            {
                var savedMsg = _earlyReauthSavedSessionMsg;
                savedMsg.EarlyBrowserReauthPending = false;
                // Deduct actual elapsed time from the timeout so the notification shows the JWT's remaining real time
                long timerElapsedSec = (long)(DateTimeOffset.Now - _earlyReauthSavedTimestamp).TotalSeconds;
                savedMsg.SessionTimeout = Math.Max(0, savedMsg.SessionTimeout - timerElapsedSec);
                _earlyReauthSavedSessionMsg = null;
                if (PrinoRixMainForm.Instance.InvokeRequired)
                    PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => ShowAndProcess_UnauthTunnelSessionMessage(savedMsg)));
                else
                    ShowAndProcess_UnauthTunnelSessionMessage(savedMsg);
            }
        }

        private void ConnectionManager_SignIn_UTDoneExt(object obj)
        {
            SignIn_UTEnd();
        }

        /// <summary>
        /// Tells the service the CEF engine is active, with the configured engine taken from the
        /// registry, marked neither as a decision nor as rendered.
        /// </summary>
        private void ReportAuthBrowserInactiveForLiveSession()
        {
            reportAuthBrowser(AuthBrowserEngineCef,
                CytelioRegistry.Instance.UseWebView2EmbeddedAuthBrowser
                    ? AuthBrowserEngineWebView2
                    : AuthBrowserEngineCef,
                AuthBrowserFallbackNone,
                isEngineDecision: false,
                isRenderedEngine: false);
        }

        /// <summary>
        /// Cancel handling. A login status with vpn_reg_result "19" forces a stop. Otherwise,
        /// during pre-login authentication or a no-disconnect reauth, the service gets a failed
        /// result and the tunnel stays up. In the other cases the VPN stops unless obj is false.
        /// Example: obj null stops; obj false keeps; a UTLoginStatus object stops.
        /// </summary>
        private void ConnectionManager_SignIn_UTCancel(object obj)
        {
            SignIn_UTEnd();

            bool forceStop = false;
            if (obj is UTLoginStatus loginStatus)
            {
                // skip all checks and clean connection
                if (loginStatus.vpn_reg_result == "19") // login timeout
                {
                    forceStop = true;
                }
            }

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: UT Auth Cancelled, app state {mServiceCommunication.AppState}, reauth no disc: {_reauthCancelNoDisconnect}, forcestop: {forceStop}");

            // if we are in initial tunnel authentication keep sending cancel unless login timeout occurs
            if (!forceStop && AppStateUtils.IsPreLoginAuthenticatingUser(mServiceCommunication.AppState))
            {
                ReportAuthBrowserInactiveForLiveSession();
                // Don't disconnect the tunnel without user intent and stay in states where login UI may be shown
                // to the user again (captive portal) if SendVPNStop is called, state will change to APP_STATE_STOPPING
                SendUnauthTunnelUiLoginResult("", true);
                return;
            }

            if (_reauthCancelNoDisconnect && AppStateUtils.isConnectedReauthenticating(mServiceCommunication.AppState))
            {
                ReportAuthBrowserInactiveForLiveSession();
                // Reauthenticating, don't disconnect
                SendUnauthTunnelUiLoginResult("", true);
                return;
            }

            if ((obj as bool?) ?? true)
            {
                mServiceCommunication.SendVPNStop(false, true);
            }
        }

        private void ConnectionManager_SignIn_UTDone(object obj)
        {
            SignIn_UTEnd();
            
            //Go to connect screen
            EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);

            // obj must be the login JSON string; the cast throws for other types.
            string loginJsonResponse = (string)obj;
            SendUnauthTunnelUiLoginResult(loginJsonResponse);
        }

        /// <summary>
        /// ServiceNotResponding outside always-on pauses communication and leaves it paused,
        /// halting polling and notification handling. Either not-responding state in always-on
        /// publishes Error_ServiceProblem with true without pausing. TunnelNoDevice pauses only
        /// around its publish.
        /// </summary>
        private void ShowErrorIfNeeded()
        {
            if (mServiceCommunication.AppState == AppState.ServiceNotResponding && !AccountsManager.Instance.AlwaysOnMode)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, $"ShowErrorIfNeeded:AppState={mServiceCommunication.AppState}");
                PauseCommunication(true);
                EventManager.Instance.publish(GuiEvents.Error_ServiceProblem, false);
            }
            else if (mServiceCommunication.AppState == AppState.ServiceNotRespondingAlwaysOn ||
                mServiceCommunication.AppState == AppState.ServiceNotResponding)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, $"ShowErrorIfNeeded:AppState={mServiceCommunication.AppState}");
                EventManager.Instance.publish(GuiEvents.Error_ServiceProblem, true);
            }
            else if (mServiceCommunication.AppState == AppState.TunnelNoDevice)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, $"ShowErrorIfNeeded:AppState={mServiceCommunication.AppState}");
                PauseCommunication(true);
                EventManager.Instance.publish(GuiEvents.Error_TunnelDevice, null);
                PauseCommunication(false);
            }
            return;
        }

        private void mStateTimer_Tick(object sender, EventArgs e)
        {
            // Skips polling while a notification is being handled.
            if (_communicationPaused)
            {
                return;
            }

            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Verbose, $"mStateTimer_Tick:{StateTimer.Interval}");

            mServiceCommunication.SendQueryVPNState();
        }

        private void MServiceCommunication_WlanSignalQualityChanged(WlanSignalQuality.QualityType qt)
        {
            EventManager.Instance.publish(GuiEvents.WlanSignalQualityChanged, qt);
        }

        public bool TunnellessOfficeModeActive()
        {
            // True only in tunnelless office mode.
            return (Instance.ServiceCommunication.AppState == AppState.TunnellessOfficeMode);
        }

        /// <summary>
        /// Connect request. Tunnelless mode needs a valid manual PoP; with no selected user outside
        /// VDI the request turns into add-user. A failed VPN start shows an error; on success the
        /// poll interval is reset and queued notifications drained.
        /// </summary>
        private void ConnectRequestProcess(object sender, object data)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: From {sender} {data}");

            if (TunnellessOfficeModeActive() && !AccountsManager.Instance.ValidManualPop())
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error,
                    MethodBase.GetCurrentMethod().Name + ":Tunnelless office mode active but no valid manual pop, ignore connect request");
                return;
            }

            if (!AccountsManager.Instance.HaveSelectedUser && !AccountsManager.Instance.isVdiMode())
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":no user credentials");
                EventManager.Instance.publish(GuiEvents.Request_ConnectAddUser, null);
                return;
            }
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"Send VPN start on connect request...");
            EventManager.Instance.publish(GuiEvents.Request_ConnectExistingUser, null);
            // LastSessionStartTime is now set only in VPN_STATE notification
            if (!SendVPNStart(AccountsManager.Instance.AnyConnectOnBoot, VpnStartCmdType.ManualStart))
            {
                ShowErrorIfNeeded();
                return;
            }
            PauseCommunication(true);
            StateTimer.Interval = mStateTimerInterval;
            PauseCommunication(false);
            return;
        }

        private void ReauthenticateRequestProcess(object sender)
        {
            // Uses the saved reason once, then resets it.
            if (!mServiceCommunication.SendVPNReauthenticateStart(_lastReauthenticateReason))
            {
                ShowErrorIfNeeded();
            }
            _lastReauthenticateReason = 0; //reset for future requests, different apps may need to set proper source
        }

        private void ConnectAddUserRequestProcess(object sender)
        {
            _lastReauthenticateReason = 0; //reset for future requests, different apps may need to set proper source
            if (!SendVPNAddUserStart(AccountsManager.Instance.HaveWinIdentityCredentials))
            {
                ShowErrorIfNeeded();
                return;
            }
            PauseCommunication(true);
            StateTimer.Interval = mStateTimerInterval;
            PauseCommunication(false);
            return;

        }

        /// <summary>
        /// Clears the login guard, reauth reason and pending reconnect so a session switch does not
        /// undo the disconnect; without a selected user the connect screen is shown.
        /// </summary>
        private void DisconnectRequestProcess(object sender, object data)
        {
            Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"{MethodBase.GetCurrentMethod().Name}: From {sender} {data}");
            _utLoginInProgress = false;
            _lastReauthenticateReason = 0; //reset for future requests, different apps may need to set proper source
            ShouldReconnectOnSessionSwitch = false;
            mServiceCommunication.SendVPNStop();

            if (!AccountsManager.Instance.HaveSelectedUser)
            {
                EventManager.Instance.publish(GuiEvents.SetScreen, MainParts.Screen_Connect);
            }
        }

        private void Request_Bypass(object obj)
        {
            // obj is cast with as, so anything other than a BypassRequest leaves bypassReq null
            // here.
            BypassRequest bypassReq = obj as BypassRequest;
            mServiceCommunication.SendBypassRequest(bypassReq.PinCode, bypassReq.UserReasonText);
            return;
        }

        private void EmbBrowserCancelNavigation()
        {
            // Marshals to the UI thread before asking the embedded browser to stop navigating.
            if (PrinoRixMainForm.Instance.InvokeRequired)
            {
                Log.WriteLineEx(PrinoRixMainForm.TraceSwitchForms, TraceLevel.Verbose, MethodBase.GetCurrentMethod().Name + " Invoke");
                PrinoRixMainForm.Instance.Invoke(new MethodInvoker(() => EmbBrowserCancelNavigation()));
                return;
            }

            EventManager.Instance.publish(GuiEvents.BrowserCancelNavigation, false);
        }

        public string alwaysOnStateString()
        {
            // Passes the last AppState and current always-on flags to the overload that builds the
            // text.
            return alwaysOnStateString(_lastAppState, EffectiveAlwaysOn, AlwaysOnFailOpenState, BehindTrustedNetwork, AccountsManager.Instance.AlwaysOnMode);
        }

        /// <summary>
        /// Shape of the jwt2token reply. Every property is Required.Always, so a reply lacking any
        /// of them makes DeserializeObject throw JsonSerializationException, which
        /// AcquireCytelioToken catches.
        /// </summary>
        internal class GetTokenResponse
        {
            [JsonProperty(Required = Required.Always)]
            public string version { get; set; }
            [JsonProperty(Required = Required.Always)]
            public int account_id { get; set; }
            [JsonProperty(Required = Required.Always)]
            public int site_id { get; set; }
            [JsonProperty(Required = Required.Always)]
            public string user_id { get; set; }
            [JsonProperty(Required = Required.Always)]
            public string account { get; set; }
            [JsonProperty(Required = Required.Always)]
            public string tenant_id { get; set; }
            [JsonProperty(Required = Required.Always)]
            public string object_id { get; set; }
            [JsonProperty(Required = Required.Always)]
            public string token { get; set; }
        }

        /// <summary>
        /// Posts the Azure token to jwt2token. The body is the JSON of the token and "azure" pair,
        /// and an HMAC-SHA256 of those exact bytes goes as hex in the HMAC header, so the body must
        /// not change after hashing. Returns the response text, or empty on a non-200 status or
        /// HttpRequestException; other exceptions reach the caller.
        /// </summary>
        async Task<string> queryCytelioTokenFromPop(string aadToken)
        {
            byte[] jsonData;
            Tuple<string, string> dataObject = new Tuple<string, string>(aadToken, "azure");

            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, dataObject);
                    writer.Flush();
                    // Flush comes before ToArray, otherwise JSON still buffered in the writer
                    // would not be in the array.
                    jsonData = ms.ToArray();
                    writer.Close();
                }
                ms.Close();
            }

            byte[] key = new byte[16];
            BitConverter.GetBytes((uint)0x00000000).CopyTo(key, 0x00); // key placeholder
            BitConverter.GetBytes((uint)0x00000000).CopyTo(key, 0x04); // key placeholder
            BitConverter.GetBytes((uint)0x00000000).CopyTo(key, 0x08); // key placeholder
            BitConverter.GetBytes((uint)0x00000000).CopyTo(key, 0x0c); // key placeholder
            byte[] hmacResult;
            using (var hmacsha256 = new HMACSHA256(key))
            {
                hmacResult = hmacsha256.ComputeHash(jsonData);
            }
            string hmac = hmacResult.ToHexString();

            var popClient = new HttpClient { BaseAddress = new Uri("https://tunnel-api.example") };
            var requestContent = new ByteArrayContent(jsonData);
            requestContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            requestContent.Headers.Add("X-Cytelio-UA-HMAC", hmac);
            try
            {
                HttpResponseMessage response = await popClient.PostAsync("jwt2token", requestContent);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, $"Error querying jwt2token {response.StatusCode}");
                    return string.Empty;
                }
                return await response.Content.ReadAsStringAsync();
            }
            catch (HttpRequestException)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error, $"Failed to Post to jwt2token");
                return string.Empty;
            }
        }

        /// <summary>
        /// Exchanges the device's Azure token for a service token: only on device-joined machines,
        /// and for users who are not pure Azure AD only when the hybrid registry value is non-zero.
        /// Each failure logs and returns; on success the token goes to the service through
        /// SendUaData.
        /// </summary>
        internal async Task AcquireCytelioToken()
        {
            Log.WriteLine($"AcquireCytelioToken()");
            if (_azureAdHelper == null ||
                (_azureAdHelper.JoinInfo?.JoinType != AzureADJoinInfo.DSREG_JOIN_TYPE.DSREG_DEVICE_JOIN))
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info, $"AcquireCytelioToken: Join type isn't device joined. Exit without acquiring");
                return;
            }

            // get AAD token
            if (!mServiceCommunication.WindowsUserIsAzureAd &&
                CytelioRegistry.Instance.ReadDraroTixVPNRegistry(RegistryHive.LocalMachine, CytelioRegistry.UaHybridEnabled, CytelioRegistry.UaHybridEnabledDefault) == 0)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Info,
                    $"AcquireCytelioToken: device isn't Azure joined, and UaHybrid is disabled");
                return;
            }
            AzureADTokenInfo info = await _azureAdHelper.getAzureADTokenAsync().ConfigureAwait(false);
            if (info.Result != AzureADTokenInfo.TokenResult.OK)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Warning,
                    $"getAzureADTokenAsync() failed with {info.Result}, {info.Error}");
                return;
            }
            info.DumpToLog(m_TraceSwitchConnectionManager);
            string token = info.Token;
            string tokenResponse = await queryCytelioTokenFromPop(token).ConfigureAwait(false);
            if (string.IsNullOrEmpty(tokenResponse))
            {
                Log.WriteLine($"AcquireCytelioToken: Error quering Cytelio Token from pop");
                return;
            }
            GetTokenResponse response;
            try
            {
                response = JsonConvert.DeserializeObject<GetTokenResponse>(tokenResponse);
            }
            catch (JsonSerializationException e)
            {
                Log.WriteLineEx(m_TraceSwitchConnectionManager, TraceLevel.Error,
                    $"Failed to deserialize response from jwt2token: {e.Message}");
                return;
            }

            mServiceCommunication.SendUaData(response.token);
            Log.WriteLine($"AcquireCytelioToken() exit normally");
        }
    }
}
