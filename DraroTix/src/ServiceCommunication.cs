/*
 * Connects a desktop UI process to a local service over a named pipe, sends it protobuf
 * ClientToService commands and turns its ServiceToClient replies into events and shared state.
 * Each Send method builds a message with CreateBasicMessage, fills in one body field and passes it
 * to SendCommand, which writes it to the pipe; if the pipe is down, it recreates the pipe and
 * reruns the hello handshake before retrying. Reading is asynchronous. SendHello posts the first
 * BeginRead, and ReadCallback splits each read into messages, dispatches them through
 * HandleServiceData, posts the next read and signals a static wait event that several senders
 * block on briefly. AppState is the central shared value, guarded by a lock; its setter completes
 * the pending hello task and raises AppStateChanged. A one-second Windows Forms timer watches two
 * failure counters and marks the service as not responding.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Pipes;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.Collections;
using SdpClientEnums = Proto.SdpClientEnums;
using Version = System.Version;
using System.Windows.Forms;

namespace DraroTix
{
    /// <summary>
    /// One instance owns the pipe, the shared receive buffer, both timers and all pending request
    /// tasks. Events dispatched from HandleServiceData run on whatever thread completes the pipe
    /// read, and AppStateChanged runs on whichever thread assigns AppState. Handlers that touch
    /// controls therefore cannot assume they run on the UI thread.
    /// </summary>
    public class ServiceCommunication : IServiceCommunication
    {
        // Windows pipe error codes (as HRESULT)
        private const uint ERROR_PIPE_NO_DATA = 0x800700E8;      // The pipe is being closed
        /// <summary>
        /// SendCommand compares IOException.HResult against these two codes. On a second failed
        /// write with either code it gives up; any other IOException code falls through to another
        /// reconnect attempt.
        /// </summary>
        private const uint ERROR_PIPE_NOT_CONNECTED = 0x800700E9; // No process is on the other end of the pipe
        
        /// <summary>
        /// initNamedPipe replaces this field on every reconnect, so each use reads the current
        /// stream from the field rather than a saved reference.
        /// </summary>
        protected System.IO.Pipes.NamedPipeClientStream _namedPipe = null;
        /// <summary>
        /// A single buffer is reused by every BeginRead. ReadCallback parses all frames out of it
        /// before posting the next read, so a new read never overwrites bytes that are still being
        /// parsed.
        /// </summary>
        protected byte[] namedPipeBuffer = new byte[maxMessageSize];
        /// <summary>
        /// The same limit bounds outgoing data. SendCommand(byte[]) rejects any payload whose
        /// length is equal to or greater than this value.
        /// </summary>
        protected const int maxMessageSize = (int)Constants.MaxIpcMessageSize;
        /// <summary>
        /// Static, so every instance logs through one switch. Its level comes from the standard
        /// TraceSwitch configuration under the name "ServiceCommunication", and it filters every
        /// Log.WriteLineEx call in this class.
        /// </summary>
        protected static System.Diagnostics.TraceSwitch m_TraceSwitchServiceCommunication = new System.Diagnostics.TraceSwitch("ServiceCommunication", "ServiceCommunication:");

        /// <summary>
        /// Raised by the AppState setter only when the stored value actually changes, after the new
        /// value and the previous one have both been captured.
        /// </summary>
        public event AppStateChangedDelegate AppStateChanged;
        /// <summary>
        /// Raised for every PushNotification message. A diagnostics result carried inside the
        /// notification is first handed to CompleteDiagnosticsForLogs, so a pending logs request
        /// completes before subscribers see it.
        /// </summary>
        public event PushNotificationDelegate PushNotificationArrived;
        public event LoggingLevelsDelegate LoggingLevels;
        public event BypassResponseDelegate BypassResponse;
        public event VpnStateUpdateDelegate VpnStateUpdate;
        public event VpnStateExtraDataDelegate VpnStateExtraData;
        public event LogsUploadResponseDelegate LogsUploadResponse;
        public event SupportAssistStatusResponseDelegate SupportAssistStatus;
        /// <summary>
        /// Raised from the UI timer tick with the current retry count. It fires once per second for
        /// as long as mRetryCount stays above maxRetries, which continues until an incoming message
        /// resets the count.
        /// </summary>
        public event ConnectionTimerRetryErrorDelegate ConnectionTimerRetryError;
        /// <summary>
        /// Raised synchronously by SendCommand(byte[]) before anything is written, with the
        /// formatted text, the rejected length and the limit.
        /// </summary>
        public event CommandErrorTooLongDelegate CommandErrorTooLong;
        public event ServiceExitReportedDelegate ServiceExitReported;
        public event CommandErrorResponseDelegate CommandErrorResponse;
        public event CredentialsListReceivedDelegate CredentialsListReceived;
        public event CoBrandingInfoReceivedDelegate CoBrandingInfoReceived;
        public event UserFeedbackConfigReceivedDelegate UserFeedbackConfigReceived;
        public event MigrateCredentialsResponseDelegate MigrateCredentialsResponse;
        public event LocalSplitTunnelUploadCompletedDelegate LocalSplitTunnelUploadCompleted;
        public event VdiSessionListReceivedDelegate VdiSessionListReceived;
        public event ATCmdRespDelegate AtResp;

        public event GetInfoResponseReceivedDelegate GetInfoResponse;
        /// <summary>
        /// Raised from two paths: a DiagnosticsResult command in HandleServiceData, and
        /// OnDiagnosticsResultPushNotification.
        /// </summary>
        public event DiagnosticsResultDelegate DiagnosticsResultReceived;

        /// <summary>
        /// Forces the state back to Unknown without going through the AppState setter. No
        /// AppStateChanged is raised, Updated is not signalled and no pending hello is completed.
        /// Only the connection timer is restarted; the start-done timer stays stopped until
        /// SendVPNStartCommand starts it again.
        /// </summary>
        public void ResetStateToUnknown()
        {
            // Following calls cause GUI flickering. It's impossible to stop them from being sent in rapid
            // succession, so we have to try stopping and then restarting it. To keep it from constantly polling,
            // it's stopped when the screens go out of focus.

            mConnectionTimer.Stop();
            SendVPNStartDone_Timer.Stop();

            lock (mSyncStateObj)
            {
                // Both fields are written together under the state lock, so RowAppState and
                // AppState agree immediately after a reset.
                RowAppState = mAppState = Proto.SdpClientEnums.AppState.Unknown;
                GUI_available = true;
            }

            mConnectionTimer.Start();
        }

        /// <summary>
        /// Holds the most recent value handed to the setter. The setter writes it in a first locked
        /// block and writes mAppState in a second, so between those two blocks RowAppState can
        /// briefly be newer than AppState.
        /// </summary>
        public SdpClientEnums.AppState RowAppState { get; private set; }

        public SdpClientEnums.AppState AppState 
        {
            // Read without taking mSyncStateObj; callers may see a value that is about to change.
            get { return mAppState; }
            set
            {
                // Signalled on every assignment, including ones that leave the value unchanged.
                Updated.Set();
                lock (mSyncStateObj)
                {
                    RowAppState = value;
                    // Only a non-Unknown value ends the hello wait. SendHello itself assigns
                    // Unknown at the start, so its own reset cannot complete the task. For
                    // example, a Vpnstate reply carrying Running completes the pending task with
                    // Running.
                    if (value != Proto.SdpClientEnums.AppState.Unknown
                        && _helloCompletedTcs != null
                        && !_helloCompletedTcs.Task.IsCompleted)
                    {
                        // The IsCompleted check keeps a second non-Unknown update from calling
                        // SetResult twice on the same source. That matters before SendHello
                        // creates a fresh source, because a second SetResult would throw.
                        _helloCompletedTcs.SetResult(value);
                    }
                }

                Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Verbose, "Set AppState:" + value);
                bool stateChanged = false;
                SdpClientEnums.AppState oldState = SdpClientEnums.AppState.Unknown;
                // The comparison and the swap share one lock, so oldState and stateChanged
                // describe the same transition. The event is raised after the lock is released, so
                // handlers never run while holding mSyncStateObj.
                lock (mSyncStateObj)
                {
                    stateChanged = (mAppState != value);
                    oldState = mAppState;
                    mAppState = value;
                }

                if (stateChanged)
                {
                    AppStateChangedEventArgs args = new AppStateChangedEventArgs();
                    args.PrevState = oldState;
                    args.NewState = value;

                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "AppState:" + args.PrevState + " -> " + args.NewState);

                    // The first transition into Running marks the start as done even if the
                    // five-second fallback timer has not fired yet.
                    if((value == SdpClientEnums.AppState.Running) && !SendVPNStartDone)
                    {
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Set SendVPNStartDone=true");
                        
                        SendVPNStartDone = true;
                    }

                    // Invoked on the thread that assigned AppState: the read thread for service
                    // messages, the UI thread for the timer tick, or the caller of SendHello.
                    AppStateChanged?.Invoke(this, args);
                }
            }
        }

        /// <summary>
        /// Becomes true on the first transition into Running, or when the five-second timer started
        /// by SendVPNStartCommand elapses. SendVPNStop and a BypassEnabled message set it back to
        /// false.
        /// </summary>
        public bool SendVPNStartDone { get; private set; }

        /// <summary>
        /// Read once per instance from the "serviceAliveCounter" setting, defaulting to "300".
        /// Convert.ToInt32 throws on non-numeric text, which makes the constructor fail.
        /// </summary>
        private int maxRetries = Convert.ToInt32(Utils.ReadSetting("serviceAliveCounter", "300"));

        private SdpClientEnums.AppState mAppState;

        /// <summary>
        /// Incremented under mSyncObj once for each send attempt that leads to a reconnect, and
        /// reset to 0 for every parsed incoming message. The timer compares it against maxRetries.
        /// </summary>
        private long mRetryCount;
        /// <summary>
        /// Incremented for each exception in ReadCallback and reset to 0 by every parsed message.
        /// The timer tick treats a value above 15 as a dead service.
        /// </summary>
        private long mRejectConnectionCount;

        /// <summary>
        /// Starts as an empty message. Each VpnstateAndStats message that carries Extra replaces
        /// the reference rather than mutating the existing object.
        /// </summary>
        private S2cVPNStateExtra mAppStateExtra = new S2cVPNStateExtra();
        public S2cVPNStateExtra AppStateExtra
        {
            get { return mAppStateExtra; }
        }

        /// <summary>
        /// SendQueryVersion sets this to null before sending, and the Version reply in
        /// HandleServiceData sets it again. A non-null value is what ends that method's wait loop.
        /// </summary>
        public GetVersionMessage ServiceVersion { get; private set; }

        /// <summary>
        /// Manual-reset: once the setter signals it, it stays signalled until something resets it.
        /// </summary>
        EventWaitHandle Updated = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// A Windows Forms timer raises Tick through the message loop of the thread it was created
        /// on. The constructor therefore has to run on a thread that pumps messages, or the health
        /// checks never run.
        /// </summary>
        private System.Windows.Forms.Timer mConnectionTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Also serves as the one-second wait in SendVPNStop. SendQueryVersion splits it into ten
        /// waits of 1000 / 10 = 100 ms each.
        /// </summary>
        const int PollingIntervalMs = 1000;
        /// <summary>
        /// Guards mRetryCount, which is written both from sending threads and from the read
        /// callback.
        /// </summary>
        object mSyncObj = new object();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a pool thread and repeats by default. Its
        /// handler stops the timer on the first tick, which turns it into a one-shot five-second
        /// fallback.
        /// </summary>
        private System.Timers.Timer SendVPNStartDone_Timer = new System.Timers.Timer(5000);  //5sec
        
        /// <summary>
        /// Set to true by SendVPNAddUserStart after its state check passes, and to false by
        /// SendVPNStartCommand. The property below only reports it.
        /// </summary>
        bool _utAddUserInProgress = false;
        public string SignedInAccount { get; private set; } = string.Empty;
        public bool IsAddUserInProgress
        {
            get { return _utAddUserInProgress; }
        }

        /// <summary>
        /// Initialised to the UTC time at construction. The public setter accepts any value without
        /// checks.
        /// </summary>
        DateTime _bypassEndTime = DateTime.UtcNow;  // Assume no session timeout
        public DateTime BypassEndTime
        {
            get { return _bypassEndTime; }
            set { _bypassEndTime = value; }
        }

        /// <summary>
        /// The process id, session id, user SID and AAD UPN below are captured once in the
        /// constructor and sent unchanged in every UI register message.
        /// </summary>
        private uint _processId;
        private uint _sessionId;
        private string _userSidString;
        private bool _isAadUser;
        private string _aadUserUpn = String.Empty;
        /// <summary>
        /// Replaced by each SendCollectDevicePosture call. The CollectDevicePostureResponse handler
        /// completes whichever source is stored when the reply arrives.
        /// </summary>
        private TaskCompletionSource<bool> _collectDevicePostureTcs;
        private TaskCompletionSource<bool> _selectUseExternalBrowserTcs;
        /// <summary>
        /// At most one diagnostics-for-logs request is pending at a time. The field and its
        /// transitions are guarded by _diagnosticsForLogsLock, and the field is set back to null
        /// whenever the task is completed, faulted or canceled.
        /// </summary>
        private TaskCompletionSource<string> _diagnosticsForLogsTcs;
        private readonly object _diagnosticsForLogsLock = new object();

        public bool WindowsUserIsAzureAd
        {
            get
            {
                return _isAadUser;
            }
        }

        public string WindowsUserAzureAdUpn
        {
            get
            {
                return _aadUserUpn;
            }
        }

        /// <summary>
        /// Guards mAppState, RowAppState, GUI_available and the creation and completion of
        /// _helloCompletedTcs.
        /// </summary>
        object mSyncStateObj = new object();
        // Last response from the service
        public string LastResponse { get; private set; } = string.Empty;

        // Last logging levels response
        public string LoggingLevelsResponse { get; private set; } = string.Empty;

        /// <summary>
        /// Creates an unconnected pipe, captures the caller's identity and starts the health timer.
        /// No connection is made here; the first SendHello, or a send that reconnects, performs it.
        /// </summary>
        public ServiceCommunication()
        {
            initNamedPipe();

            SecurityIdentifier sid = null;
            // Hosts without Windows accounts (Mono) have no SID for the user; the service then gets an empty one.
            try { sid = WindowsIdentity.GetCurrent().User; } catch (NotImplementedException) { }
            // Both ids come from the current process and are later sent to the service in the UI
            // register message.
            _processId = (uint)Process.GetCurrentProcess().Id;
            _sessionId = (uint)Process.GetCurrentProcess().SessionId;
            _userSidString = sid?.ToString() ?? string.Empty;
            // The flag is set only when the SID string starts with the prefix "S-1-12-1-". An
            // empty SID leaves it false.
            _isAadUser = _userSidString.StartsWith("S-1-12-1-");

            if (_isAadUser)
            {
                string signedInUser;
                string signedInUpn;
                // The UPN is adopted only when Utils.getUserNames succeeds and its user name
                // equals the current Windows identity name under ordinal, case-sensitive
                // comparison. Otherwise _aadUserUpn stays empty.
                if (Utils.getUserNames(out signedInUser, out signedInUpn) && signedInUser == WindowsIdentity.GetCurrent().Name)
                {
                    _aadUserUpn = signedInUpn;
                }
            }

            // The handler is attached before Start so the first one-second tick already finds it.
            mConnectionTimer.Tick += new EventHandler(MConnectionTimer_Tick);
            mConnectionTimer.Interval = ServiceCommunication.PollingIntervalMs;
            mConnectionTimer.Start();

            // The handler is only attached here; the timer first runs when SendVPNStartCommand
            // starts it.
            SendVPNStartDone_Timer.Elapsed += new System.Timers.ElapsedEventHandler(this.SendVPNStartDone_Timer_Elapsed);
        }

        /// <summary>
        /// Closes and disposes any previous stream, then creates a new, unconnected duplex client
        /// on the local machine. PipeOptions.Asynchronous is what lets BeginRead use overlapped I/O
        /// instead of blocking a thread.
        /// </summary>
        private void initNamedPipe()
        {
            if (_namedPipe != null)
            {
                _namedPipe.Close();
                _namedPipe.Dispose();
            }
            
            _namedPipe = new NamedPipeClientStream(".", "cytelio-VPN", PipeDirection.InOut, PipeOptions.Asynchronous);
        }

        /// <summary>
        /// Stops both timers and cancels any pending diagnostics-for-logs task, so awaiting callers
        /// see cancellation instead of waiting forever. The pipe itself stays open here;
        /// SendVPNStop with exitapp closes it.
        /// </summary>
        public void Close()
        {
            mConnectionTimer.Stop();
            SendVPNStartDone_Timer.Stop();
            lock (_diagnosticsForLogsLock)
            {
                if (_diagnosticsForLogsTcs != null)
                {
                    _diagnosticsForLogsTcs.TrySetCanceled();
                    _diagnosticsForLogsTcs = null;
                }
            }
        }

        /// <summary>
        /// Stopping the timer first makes the fallback fire once per SendVPNStartCommand.
        /// </summary>
        private void SendVPNStartDone_Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            SendVPNStartDone_Timer.Stop();
            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Verbose, "SendVPNStartDone=true");

            SendVPNStartDone = true;
        }

        /// <summary>
        /// Removing freshly created delegates works because delegates with the same target and
        /// method compare equal, so each -= detaches the handler added in the constructor.
        /// </summary>
        ~ServiceCommunication()
        {
            mConnectionTimer.Stop();
            mConnectionTimer.Tick -= new EventHandler(MConnectionTimer_Tick);
            SendVPNStartDone_Timer.Stop();
            SendVPNStartDone_Timer.Elapsed -= new System.Timers.ElapsedEventHandler(this.SendVPNStartDone_Timer_Elapsed);
        }

        /// <summary>
        /// Static, so reads and waits of every instance share it. As an AutoResetEvent, each Set
        /// from ReadCallback releases a single waiting sender.
        /// </summary>
        private static AutoResetEvent mNetworkWaitEvent = new AutoResetEvent(false);
        /// <summary>
        /// A static counter shared by all instances. The first echo carries "Echo id=0", and the
        /// counter is incremented after each send.
        /// </summary>
        private static long nEchoId = 0;

        /// <summary>
        /// Replaced by each SendHello under mSyncStateObj. The AppState setter completes it with
        /// the first non-Unknown state.
        /// </summary>
        private TaskCompletionSource<SdpClientEnums.AppState> _helloCompletedTcs;
        private bool GUI_available;

        /// <summary>
        /// Returns the first non-Unknown state the service reports after registering, or
        /// ServiceNotResponding when the connection cannot be made. Connect(2000) throws after two
        /// seconds without a server; that exception, and any failure to start reading, lands in the
        /// catch.
        /// </summary>
        public SdpClientEnums.AppState SendHello()
        {
            lock (mSyncStateObj)
            {
                _helloCompletedTcs = new TaskCompletionSource<SdpClientEnums.AppState>();
            }

            if (!_namedPipe.IsConnected)
            {
                try
                {
                    _namedPipe.Connect(2000);
                    // Clearing the state before the first read is posted means no state from an
                    // earlier connection can complete the new hello task.
                    AppState = SdpClientEnums.AppState.Unknown;

                    PipeTransmissionMode transmissionMode = _namedPipe.ReadMode;
                    // Message mode can only be set once the pipe is connected, which is why it
                    // follows Connect. Each BeginRead then yields exactly one service message.
                    // Where only byte mode exists (Mono), the pipe stays in it and the service writes one message at a time.
                    try { _namedPipe.ReadMode = PipeTransmissionMode.Message; } catch (PlatformNotSupportedException) { }

                    // Async
                    _namedPipe.BeginRead(namedPipeBuffer, 0, ServiceCommunication.maxMessageSize, ReadCallback, null);
                }
                catch (Exception ex)
                {
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":" + ex.Message);
                    // ServiceNotResponding is not Unknown, so this assignment also completes the
                    // hello task just created. The early return then reports the same value.
                    AppState = SdpClientEnums.AppState.ServiceNotResponding;
                    return AppState;
                }
            }
            else // Asked the service to send details about the current stats.
            {
                // On an already connected pipe the state is only reset, and the register messages
                // below ask the service to report its state again.
                AppState = SdpClientEnums.AppState.Unknown;
            }

            // Handle the case where the service missed the first register message.
            // Send hello several times until we get a response.
            Task<SdpClientEnums.AppState> helloCompletedTask = _helloCompletedTcs.Task;
            // The first round blocks without pumping. Pumping starts only after a wait has already
            // gone unanswered.
            bool pump = false;
            do
            {
                // Re-sent every round, about every two seconds. The loop has no upper bound and
                // ends only when a non-Unknown state arrives or a failed connect sets
                // ServiceNotResponding.
                sendUiRegisterCommand();
                // A send that reconnects runs a hello of its own, with a new task: the wait follows that one.
                helloCompletedTask = _helloCompletedTcs.Task;
                // The task is completed by ReadCallback on a pool thread, whose event handlers may wait in
                // Control.Invoke for the UI thread; a blocked wait does not run them (Mono). Once a wait on
                // the UI thread went unanswered, the next ones run the window's messages meanwhile.
                Task delay = Task.Delay(2000);
                // WaitAny returns -1 when its timeout passes. With pumping on, each 50 ms slice
                // without an answer runs Application.DoEvents, so an unanswered two-second round
                // makes about 40 pump calls; without pumping, the single wait lasts until the
                // reply or the delay.
                while (Task.WaitAny(new Task[] { helloCompletedTask, delay }, pump ? 50 : -1) < 0)
                    Application.DoEvents();
                if (!helloCompletedTask.IsCompleted)
                {
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Warning,
                        "Still no answer to Hello, will try sending UI Register again");
                    // Pumping is enabled only on a thread with a Windows Forms synchronization
                    // context. On any other thread the rounds keep blocking without pumping.
                    pump = SynchronizationContext.Current is WindowsFormsSynchronizationContext;
                }
            } while (!helloCompletedTask.IsCompleted);

            // The state that ended the hello: the AppState property is set only after the task completes.
            return helloCompletedTask.Result;
        }

        /// <summary>
        /// Only the logged copy has its password replaced with "*"; the message actually sent keeps
        /// the real credentials.
        /// </summary>
        public void MigrateCredentials(int refNumber, VPNCredentials credentials)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.MigrateCredentials);

            req.MigrateCredentials = new C2sMigrateVPNCredentials
            { RefNumber = refNumber, Credentials = credentials };

            SendCommand(req);
        }

        public void SendRequestCredentialsList()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.GetCredentialListForUi);
            SendCommand(req);
        }

        public void SendRequestVdisessionList()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.VdisessionList);
            SendCommand(req);
        }

        // Return true if any communication initiated
        public bool SendVPNStartCommand(VpnStartCmdType startCmdType)
        {
            // Set the flag, might change while starting
            _utAddUserInProgress = false;

            // Clears the add-user flag, sends the start command, arms the five-second fallback
            // that marks the start as done, then blocks the caller for up to 500 ms on the shared
            // read event. That event is released by any incoming message, not only by a reply to
            // this command.
            var req = CreateBasicMessage(ClientToService.Types.Commands.Vpnstart);
            req.VpnStart = new C2sVPNStart() { StartCmdType = startCmdType };
            SendCommand(req);

            // Even if Running is never reported, SendVPNStartDone becomes true five seconds from
            // now unless ResetStateToUnknown or Close stops the timer first.
            SendVPNStartDone_Timer.Start();

            mNetworkWaitEvent.WaitOne(500);

            return true;
        }

        public void SendCredentialsCommand(ClientToService.Types.Commands command, C2sVPNCredentials vpnCredentials)
        {
            // Blocks the caller for up to 500 ms after sending, with the same any-message wake-up
            // as SendVPNStartCommand.
            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info,MethodInfo.GetCurrentMethod().Name + ": Start");

            ClientToService req = CreateBasicMessage(command);
            req.VpnCredentials = vpnCredentials;

            string reqStr = ClientMessageToStringCensored(req);
            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info,MethodInfo.GetCurrentMethod().Name + ": Sending " + reqStr);

            SendCommand(req);

            mNetworkWaitEvent.WaitOne(500);
        }

        // Legacy Split Tunnel configuration
        public bool SendLegacySplitTunnelConfiguration(string type, bool enabled, List<string> pairs)
        {
            // Enable is sent as true only when the caller enables it and at least one pair is
            // given. For example, enabled = true with an empty list sends Enable = false and no
            // pairs. A null list throws at pairs.Count.
            var req = CreateBasicMessage(ClientToService.Types.Commands.SplitTunnel);
            req.UploadSplitTunnelConfiguration = new C2sUploadSplitTunnelConfiguration
            {
                Type = type,
                Enable = enabled && pairs.Count > 0
            };
            req.UploadSplitTunnelConfiguration.Pairs.AddRange(pairs);
            SendCommand(req);
            return true;
        }

        public void UploadSplitTunnelFile(string filePath, bool enabled)
        {
            // Only the path and the enabled flag are sent.
            var req = CreateBasicMessage(ClientToService.Types.Commands.SplitTunnelUpload);
            req.UploadStFile = new C2sUploadSplitTunnelFile
            {
                Filepath = filePath,
                Enabled = enabled
            };
            SendCommand(req);
        }

        public void SendEnableLocalSplitTunnel(bool enabled)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.LocalSplitTunnelEnable);
            req.EnableLocalSt = new C2sEnableLocalSplitTunnel 
            { 
                Enabled = enabled 
            };

            SendCommand(req);
        }

        /// <summary>
        /// Sends the state query, which SendCommand logs only at Verbose level, then gives the
        /// reply up to 100 ms. A reply updates AppState on the read thread.
        /// </summary>
        public void SendQueryVPNState()
        {
            SendQueryStateCommand();
            mNetworkWaitEvent.WaitOne(100);
        }

        public void SendQueryVersion(VersionLibraries type)
        {
            // The version type selects which library's version the reply describes, and
            // HandleServiceData copies it into ServiceVersion.
            var req = CreateBasicMessage(ClientToService.Types.Commands.Version);
            req.Version = new C2sVersion { Type = type };
            // Cleared before sending so the loop below can recognise a fresh reply. A reply to any
            // earlier query that is still on its way also ends the wait.
            ServiceVersion = null;
            SendCommand(req);

            // Any message ends one wait (the hello's reply may still be on its way): wait up to 1 s for this reply.
            for (int i = 0; i < 10 && ServiceVersion == null; i++)
                mNetworkWaitEvent.WaitOne(ServiceCommunication.PollingIntervalMs / 10);
        }

        /// <summary>
        /// Blocks the calling thread for 1.1 seconds before sending the clear command, so a
        /// UI-thread caller freezes for that time.
        /// </summary>
        public void SendConfirmationPasswordClear()
        {
            // Must wait to clear password from memory
            System.Threading.Thread.Sleep(1100);
            SendCommand(CreateBasicMessage(ClientToService.Types.Commands.PasswordsClear));
        }

        /// <summary>
        /// Clears the start-done flag before sending the stop. With exitapp the pipe is closed
        /// straight after the write without waiting for a reply; later sends then find it
        /// disconnected and go through the reconnect path. Otherwise the caller waits up to one
        /// second for any incoming message.
        /// </summary>
        public void SendVPNStop(bool exitapp = false, bool reconnectInsteadIfNeverOff = false)
        {
            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Verbose, "SendVPNStartDone=false");

            SendVPNStartDone = false;

            SendVPNStopCommand(reconnectInsteadIfNeverOff);

            if (exitapp)
            {
                _namedPipe.Close();
            }
            else
            {
                mNetworkWaitEvent.WaitOne(ServiceCommunication.PollingIntervalMs);
            }
        }

        public void SendGPOConnectAtBoot(bool connect)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.GpoconnectAtBoot);
            req.GpoConnectAtBoot = new C2sGPOConnectAtBoot
            {
                GpoConnectAtBoot = connect
            };
            SendCommand(req);
        }

        public void SendPrivateAccessButtonState(bool isDisabled)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.PrivateAccessButtonStateUpdate);
            req.DisablePaButtonState = new C2sDisablePrivateAccessButtonStateUpdate
            {
                Disabled = isDisabled
            };
            SendCommand(req);
        }

        public void SendLanBlockingUserOverrideState(bool isActive)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UserLanBlockingBypassStateUpdate);
            req.UserLbBypassState = new C2sUserLanBlockingBypassActive
            {
                BypassActive = isActive
            };
            SendCommand(req);
        }

        public void SendVPNEchoCommand()
        {
            // Each call sends a distinct id from the shared static counter.
            var req = CreateBasicMessage(ClientToService.Types.Commands.Echo);
            req.Echo = new C2sEcho { EchoMessage = "Echo id=" + nEchoId };
            SendCommand(req);
            ++nEchoId;
        }

        /// <summary>
        /// setDefault switches the command to DefaultLogging; the entries are attached in either
        /// case. A null dictionary sends an empty entry list.
        /// </summary>
        public void SendVPNSetLogginglevelCommand(Dictionary<string, string> levels, bool setDefault)
        {
            ClientToService.Types.Commands cmd = ClientToService.Types.Commands.Logging;

            if (setDefault == true)
            {
                cmd = ClientToService.Types.Commands.DefaultLogging;
            }

            var req = CreateBasicMessage(cmd);
            req.Logging = new C2sLogging();

            if (levels != null)
            {
                foreach (var entry in levels)
                {
                    req.Logging.Entries.Add(new C2sLogLevel() { Key = entry.Key, Value = entry.Value });
                }
            }
            // Cleared so that the Logging reply, which sets LastResponse, can be told apart from
            // other messages. The loop allows five waits of 100 ms.
            LastResponse = null;
            SendCommand(req);
            // Any message ends one wait: wait up to 500 ms for the reply itself.
            for (int i = 0; i < 5 && LastResponse == null; i++)
                mNetworkWaitEvent.WaitOne(100);
        }

        public void SendBypassRequest(uint bypassCode, string bypassReason)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.BypassStart);
            // Only the logged copy has its PIN code replaced with 0.
            req.BypassStart = new C2sBypassStart { Pincode = bypassCode, UserReason = bypassReason };
            SendCommand(req);
        }

        public void SendBypassStop()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.BypassStop);
            SendCommand(req);
        }
        
        /// <summary>
        /// Returns a task, which gets a {true} once we get the response from the service.
        /// </summary>
        /// <param name="useExternalBrowser"></param>
        /// <param name="sourceIsCC2">whether the request emanates form the CC2 or the GUI.</param>
        /// <returns></returns>
        public Task<bool> SendSelectUseExternalBrowser(bool useExternalBrowser, bool sourceIsCC2)
        {
            // Each call stores a new source. The reply handler completes whichever source is
            // stored when the SelectUseExternalBrowserResponse arrives, with true.
            _selectUseExternalBrowserTcs = new TaskCompletionSource<bool>();
            
            var req = CreateBasicMessage(ClientToService.Types.Commands.SelectUseExternalBrowser);
            req.SelectUseExternalBrowser = new C2sSelectUseExternalBrowser
            { 
                UseExternalBrowser =  useExternalBrowser,
                FromCC2 = sourceIsCC2
            };

            SendCommand(req);
            return _selectUseExternalBrowserTcs.Task;
        }

        /// <summary>
        /// Sends the 'SetWebView2AuthBrowserActive' command to the service.
        /// When the service receives this command, it starts or stops the browser redirection mechanism that is used
        /// for detecting used credentials when the WebView2 authentication engine is active.
        /// An explicit user request (see gui::AdvancedSettings), or an engine decision
        /// that is communicate to the service in a push notification (see sdpclient::SendAuthActiveEngineNotificationToUI_IfNeeded)
        /// are two examples when the command is used.
        /// </summary>
        /// <param name="active"></param>
        /// <param name="isEngineDecision"></param>
        /// <param name="configuredEngine"></param>
        /// <param name="activeEngine"></param>
        /// <param name="fallbackReason"></param>
        public void SendSetWebView2AuthBrowserActive(
            bool active,
            bool isEngineDecision,
            uint configuredEngine,
            uint activeEngine,
            uint fallbackReason)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.SetWebView2AuthBrowserActive);
            req.SetWebView2AuthBrowserActive = new C2sSetWebView2AuthBrowserActive
            { 
                Active = active,
                IsEngineDecision = isEngineDecision,
                ConfiguredEngine = configuredEngine,
                ActiveEngine = activeEngine,
                FallbackReason = fallbackReason,
            };
            SendCommand(req);
        }

        public void SendUpdatedProxyBypassList(string updatedBypassList)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UpdateGlobalProxyBypassList);
            req.UpdateGlobalProxyBypassList = new C2sUpdateGlobalProxyBypassList
            {
                UpdatedBypassList = updatedBypassList
            };
            SendCommand(req);
        }

        public void SendJWT(string jwtToken, C2SSendJWT.Types.Reason reason)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.SendJwt);
            // When the token is non-empty, the logged copy shows "*" in its place.
            req.Jwt = new C2SSendJWT
            {
                AadToken = jwtToken,
                Reason = reason
            };
            SendCommand(req);
        }

        public void SendUaData(string uaToken)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.SendUaData);
            req.UaData = new C2sUaData
            {
                UaToken = uaToken
            };
            SendCommand(req);
        }

        public void SendCheckForNewVersion()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UserCheckForUpgrade);
            SendCommand(req);
        }

        /// <summary>
        /// Returns SendCommand's result: false for an oversized message, a pipe that stays
        /// disconnected, an unrecognised exception or a reconnect that fails. Only the logged copy
        /// has its BypassCode zeroed.
        /// </summary>
        public bool SendAntiTamperRequest(C2sAntiTamperRequest antiTamperRequest)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.AntiTamperRequest);
            req.AntiTamperRequest = antiTamperRequest;

            return SendCommand(req);
        }

        public void SendInfoRequest(GetInfoType infoType)
        {
            // The reply arrives as a GetInfo message and is passed to GetInfoResponse without a
            // body check.
            var req = CreateBasicMessage(ClientToService.Types.Commands.GetInfo);
            req.Info = new C2sGetInfo
            { 
                InfoType = infoType
            };
            SendCommand(req);
        }

        public void SendSerializeForUpgrade()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.SerializeForUpgrade);
            SendCommand(req);
        }

        /// <summary>
        /// Returns whether the command was written. The result comes back either as a
        /// DiagnosticsResult message or inside a push notification, and both paths reach the
        /// pending logs request.
        /// </summary>
        public bool SendRunDiagnostics()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.RunDiagnostics);
            req.RunDiagnostics = new C2sRunDiagnostics( );
            return SendCommand(req);
        }

        /// <summary>
        /// Returns null when the pipe is down or a run is already pending. Otherwise it returns a
        /// task that completes with the report text, faults if the send fails or the service
        /// reports failure, and is canceled by Close.
        /// </summary>
        public Task<string> SendRunDiagnosticsForLogs()
        {
            lock (_diagnosticsForLogsLock)
            {
                if (!_namedPipe.IsConnected)
                {
                    _diagnosticsForLogsTcs = null;
                    // Clearing the slot on a dead pipe keeps a stale pending request from blocking
                    // a later call once the pipe is back.
                    return null;
                }

                // A request still in flight makes this call return null rather than start a second
                // run.
                if (_diagnosticsForLogsTcs != null && !_diagnosticsForLogsTcs.Task.IsCompleted)
                {
                    return null;
                }

                // The source is created before sending, and the lock is held across the send. A
                // reply arriving on the read thread therefore waits at CompleteDiagnosticsForLogs
                // until the source has been returned.
                _diagnosticsForLogsTcs = new TaskCompletionSource<string>();
                if (!SendRunDiagnostics())
                {
                    // The caller still receives a task, already faulted with an IOException, and
                    // the cleared slot lets the next call try again.
                    _diagnosticsForLogsTcs.TrySetException(new System.IO.IOException("Failed to send diagnostics command"));
                    var failedTask = _diagnosticsForLogsTcs.Task;
                    _diagnosticsForLogsTcs = null;
                    return failedTask;
                }

                return _diagnosticsForLogsTcs.Task;
            }
        }

        /// <summary>
        /// Completes the pending logs request with the report text. When a report file path is
        /// given, the file's contents replace the inline ReportText. For example, ReportText "abc"
        /// with a readable file yields the file text; an unreadable file keeps "abc"; a null result
        /// yields an empty string.
        /// </summary>
        private void CompleteDiagnosticsForLogs(S2cDiagnosticsResult result)
        {
            try
            {
                lock (_diagnosticsForLogsLock)
                {
                    // With no pending request the result is ignored here; callers still forward it
                    // to their events.
                    if (_diagnosticsForLogsTcs == null)
                    {
                        return;
                    }

                    string reportText = result?.ReportText ?? string.Empty;
                    string reportPath = result?.ReportFilePath;
                    if (!string.IsNullOrEmpty(reportPath))
                    {
                        try
                        {
                            reportText = System.IO.File.ReadAllText(reportPath);
                        }
                        catch (Exception readEx)
                        {
                            Log.WriteLineEx(
                                m_TraceSwitchServiceCommunication,
                                TraceLevel.Error,
                                $"Failed to read diagnostics report from '[redacted]': {readEx.GetType().Name}");
                        }
                    }

                    // TrySetResult does not throw if the task was already canceled by Close or
                    // completed by another path.
                    _diagnosticsForLogsTcs.TrySetResult(reportText);
                    _diagnosticsForLogsTcs = null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(
                    m_TraceSwitchServiceCommunication,
                    TraceLevel.Error,
                    $"Failed to complete diagnostics for logs: {ex.Message}");
            }
        }

        /// <summary>
        /// Completes any pending logs request before raising DiagnosticsResultReceived, and logs
        /// handler exceptions instead of throwing them. If the same result also reached
        /// CompleteDiagnosticsForLogs through HandleServiceData, the second call finds no pending
        /// request.
        /// </summary>
        public void OnDiagnosticsResultPushNotification(S2cDiagnosticsResult result)
        {
            try
            {
                CompleteDiagnosticsForLogs(result);
                DiagnosticsResultReceived?.Invoke(result);
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(
                    m_TraceSwitchServiceCommunication,
                    TraceLevel.Error,
                    $"DiagnosticsResult push notification handler error: {ex.Message}");
            }
        }

        public void SendHybridUpdate(string tenantId, string userId, string onpremSid)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.SendHybridUpdate);
            req.HybridUpdate = new C2SSendHybridUpdate
            {
                TenantId = tenantId,
                UserId = userId,
                OnpremSid = onpremSid
            };
            SendCommand(req);
        }

        public void SendCoBrandingInfoRequest(uint accountId)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.GetCoBrandingInfo);
            req.GetCoBrandingInfo = new C2sGetCoBrandingInfo
            {
                AccountId = accountId
            };
            SendCommand(req);
        }

        /// <summary>
        /// Every outgoing message starts here, with a millisecond timestamp from Utils.timeStampMs
        /// and the command. Callers then fill in at most one body field.
        /// </summary>
        ClientToService CreateBasicMessage(ClientToService.Types.Commands cmd)
        {
            return new ClientToService()
            {
                Timestamp = Utils.timeStampMs(),
                Cmd = cmd
            };
        }

        /// <summary>
        /// Runs once a second on the UI thread. It turns accumulated read failures into
        /// ServiceNotResponding and reports long send-retry streaks.
        /// </summary>
        void MConnectionTimer_Tick(object sender, EventArgs e)
        {
            //  Don't step on try to reconnect
            if (this.AppState == Proto.SdpClientEnums.AppState.ServiceNotResponding)
                return;

            // A value above 15 means 16 or more failed reads with no message parsed in between.
            // Once the state is set, the check at the top skips later ticks until some other code
            // or message changes AppState.
            if (mRejectConnectionCount > 15)
            {
                Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, String.Format("MConnectionTimer_Tick: no connection {0}", mRejectConnectionCount));
                this.AppState = Proto.SdpClientEnums.AppState.ServiceNotResponding;
            }

            // With the default setting of 300, the event starts on the first tick after 301 send
            // attempts that led to reconnects without any incoming message.
            if (mRetryCount > maxRetries)
            {
                ConnectionTimerRetryError?.Invoke(mRetryCount);
            }
        }

        // Async
        private void ReadCallback(IAsyncResult ar)
        {
            int nBytesRead = 0;
            try
            {
                // A zero-byte read means the service closed its end. This path returns before the
                // next BeginRead, so reading stops until a later SendHello connects and starts a
                // new chain.
                nBytesRead = _namedPipe.EndRead(ar);
                if (nBytesRead == 0)
                {
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, MethodBase.GetCurrentMethod().Name + ":pipe was closed by service");
                    this.AppState = Proto.SdpClientEnums.AppState.ServiceNotResponding;

                    return;
                }
            
                // In Message read mode each read returns one whole pipe message; in byte mode (Mono)
                // the messages sent while a handler ran arrive in one read, so each is handled in
                // turn. A service message longer than 16384 bytes would not fit in the buffer and
                // reaches the catch below instead of being parsed.
                foreach (var frame in Messages(namedPipeBuffer, nBytesRead))
                {
                    ServiceToClient msg = ServiceToClient.Parser.ParseFrom(namedPipeBuffer, frame.Offset, frame.Count);
                    // Every successfully parsed message resets both failure counters, whatever its
                    // command.
                    mRejectConnectionCount = 0;
                    lock (mSyncObj) { mRetryCount = 0; }

                    string toStr = ServiceMessageToStringCensored(msg);
                    TraceLevel traceLevel = TraceLevel.Info;
                    if (msg.Cmd == ServiceToClient.Types.Commands.VpnstateAndStats || msg.Cmd == ServiceToClient.Types.Commands.Vpnstate)
                    {
                        // To not chock the log with VPN state messages (firewall check every sec)
                        traceLevel = TraceLevel.Verbose;
                    }
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, traceLevel, "Receive " + toStr);
                    // Handlers run synchronously here before the next read is posted, so a slow
                    // event subscriber delays every later message.
                    HandleServiceData(msg);
                }
            }
            catch (Exception ex)
            {
                // Counts this failure for the timer tick; the outer attempt to post the next read
                // still runs below.
                mRejectConnectionCount++;
                try
                { 
                    // So many exceptions - should avoid guiserver eating up a CPU    
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication,TraceLevel.Error, "ReceiveCallback:3:" + ex.Message);
                }
                catch(Exception) { }
            }

            // The next read is posted after both success and failure. If BeginRead itself throws,
            // for example on a closed pipe, the chain ends and the event below is not set.
            try
            {
                // Continue reading data from pipe
                _namedPipe.BeginRead(namedPipeBuffer, 0, ServiceCommunication.maxMessageSize, ReadCallback, null);

                // Set after the next read is posted, so a released sender sees the state already
                // updated by this batch's handlers.
                mNetworkWaitEvent.Set();
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, "ReceiveCallback2:" + ex.Message);
            }
        }

        // The messages in a read: each starts with its cmd (field 1), which protobuf writes first.
        private static IEnumerable<ArraySegment<byte>> Messages(byte[] buffer, int length)
        {
            var input = new CodedInputStream(buffer, 0, length);
            int start = 0;
            while (!input.IsAtEnd)
            {
                int position = (int)input.Position;
                if (WireFormat.GetTagFieldNumber(input.ReadTag()) == 1 && position > start)
                {
                    yield return new ArraySegment<byte>(buffer, start, position - start);
                    start = position;
                }
                input.SkipLastField();
            }
            // The final segment is always yielded, so a read holding one message produces exactly
            // one frame covering all its bytes.
            yield return new ArraySegment<byte>(buffer, start, length - start);
        }

        /// <summary>
        /// Logs a censored copy and then sends the serialized bytes. State queries are logged at
        /// Verbose level, every other command at Info. The censored string is built for every send,
        /// even when the switch filters it out.
        /// </summary>
        public bool SendCommand(ClientToService protobufMsg)
        {
            string msgStr = ClientMessageToStringCensored(protobufMsg);
            TraceLevel traceLevel = TraceLevel.Info;
            if (protobufMsg.Cmd == ClientToService.Types.Commands.QueryVpnstate) {
                // To not chock the log with VPN state messages (FW check every sec)
                traceLevel = TraceLevel.Verbose;
            }
            Log.WriteLineEx(m_TraceSwitchServiceCommunication, traceLevel, "Sending " + msgStr);

            // Serialises the message and returns whether the byte overload wrote it.
            return SendCommand(protobufMsg.ToByteArray());
        }

        /// <summary>
        /// Returns true only after a successful write and flush. When the pipe is disconnected or
        /// an IOException occurs, it recreates the pipe through tryReconnectPipe and loops until it
        /// writes, gives up, or the reconnect reports an unusable state.
        /// </summary>
        public bool SendCommand(byte[] data)
        {
            // The check uses >=, so a payload exactly as long as the limit is rejected too. With a
            // limit of N, N - 1 bytes are sent and N bytes raise CommandErrorTooLong and return
            // false.
            if (data.Length >= maxMessageSize)
            {
                String oversizeMsg = String.Format("Message can't be send to service due to length limit:\n{0} instead of {1}", 
                                                    data.Length, maxMessageSize);
                CommandErrorTooLong?.Invoke(oversizeMsg, data.Length, maxMessageSize);
                return false;
            }

            bool bAlreadyReconnected = false;
            do
            {
                try
                {
                    // On the first pass a disconnected pipe only logs and falls through to
                    // reconnect. On the pass after a reconnect it returns false.
                    if (_namedPipe.IsConnected)
                    {
                        // The write and flush happen synchronously on the caller's thread.
                        _namedPipe.Write(data, 0, data.Length);
                        _namedPipe.Flush();
                        return true;
                    }
                    else
                    {
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, "Message can't be sent to service since pipe is not connected");
                    }
                    if (bAlreadyReconnected)
                        return false;
                }
                catch (System.IO.IOException ex)
                {
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, "SendCommand:I/O error: " + ex.Message);
                    
                    // Check for specific Windows pipe error codes
                    uint hResult = unchecked((uint)ex.HResult);
                    // Reinterpreting the signed HResult as unsigned lets it match the two
                    // constants.
                    if (hResult == ERROR_PIPE_NO_DATA || hResult == ERROR_PIPE_NOT_CONNECTED)
                    {
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Warning, 
                            "SendCommand:I/O error: will try to reconnect");
                        
                        if (bAlreadyReconnected)
                            return false; // Already tried once, give up
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, "SendCommand:" + ex.Message);
                    return false;
                }
                // Reached after a disconnected pipe or an IOException. The attempt is counted
                // toward mRetryCount before the reconnect.
                bAlreadyReconnected = true;
                
                lock (mSyncObj)
                {
                    mRetryCount++;
                }
            } while (tryReconnectPipe());

            return false;
        }
        
        /// <summary>
        /// Recreates the pipe and runs a full SendHello. Any resulting state other than the three
        /// listed tells SendCommand to try the write again. Because SendHello registers through
        /// SendCommand, a reconnect can nest another send-and-reconnect inside this one.
        /// </summary>
        private bool tryReconnectPipe()
        {
            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Warning, "Trying to init and reconnect named pipe to service");
            
            initNamedPipe();   // Recreate pipe
            SdpClientEnums.AppState hello = SendHello();

            switch (hello)
            {
            case SdpClientEnums.AppState.Unknown:
            case SdpClientEnums.AppState.ServiceNotResponding:
                return false;     // fatal

            case SdpClientEnums.AppState.ServiceNotRespondingAlwaysOn:
                return false;     // Can't recover
            default:
                return true;     // Maybe
            }
        }

        /// <summary>
        /// Works on a copy so the message actually sent keeps its values; the protobuf copy
        /// constructor clones nested messages. Only the listed body cases are masked, and every
        /// other body is logged as is.
        /// </summary>
        private static String ClientMessageToStringCensored(ClientToService msg)
        {
            ClientToService copy = new ClientToService(msg);
            switch (copy.BodyCase)
            {
                case ClientToService.BodyOneofCase.AntiTamperRequest:
                    copy.AntiTamperRequest.BypassCode = 0;
                    break;
                case ClientToService.BodyOneofCase.BypassStart:
                    copy.BypassStart.Pincode = 0;
                    break;
                case ClientToService.BodyOneofCase.MigrateCredentials:
                    copy.MigrateCredentials.Credentials.Password = "*";
                    break;
                case ClientToService.BodyOneofCase.AddUserInfo:
                    if (!String.IsNullOrEmpty(copy.AddUserInfo.AadToken))
                    {
                        copy.AddUserInfo.AadToken = "*";
                    }
                    break;
                case ClientToService.BodyOneofCase.Jwt:
                    if (!String.IsNullOrEmpty(copy.Jwt.AadToken))
                    {
                        copy.Jwt.AadToken = "*";
                    }
                    break;
                case ClientToService.BodyOneofCase.UiLogin:
                    {
                        // The first call masks the "token" value, and the second masks "ep_token"
                        // in the already masked text, so both values are hidden in the logged
                        // JSON.
                        var tokenCensored = RegexUtilities.JSONStringValueHashWeak(copy.UiLogin.Json, "token");
                        copy.UiLogin.Json = RegexUtilities.JSONStringValueHashWeak(tokenCensored, "ep_token");
                    }
                    break;
            }

            return copy.ToString();
        }

        /// <summary>
        /// Diagnostics results, whether sent directly or nested in a push notification's Extra, are
        /// reduced to their lengths, and their paths and dumps are removed. For example, a
        /// 1200-character ResultsJson is logged as "[omitted, 1200 chars]", and a null one as
        /// "[omitted, 0 chars]".
        /// </summary>
        private static String ServiceMessageToStringCensored(ServiceToClient msg)
        {
            var copy = new ServiceToClient(msg);

            Action<S2cDiagnosticsResult> censorDiagnosticsResult = (dr) =>
            {
                dr.ResultsJson = $"[omitted, {dr.ResultsJson?.Length ?? 0} chars]";
                dr.ReportText = $"[omitted, {dr.ReportText?.Length ?? 0} chars]";
                // DiagnosticRun, driverLogs can contain the full report with site IP addresses - not needed for logging
                dr.DiagnosticRun = null;
                dr.ReportFilePath = "[redacted]";
                dr.ResultsFilePath = "[redacted]";
                dr.PostureDumpPaths.Clear();
            };

            if (copy.Cmd == ServiceToClient.Types.Commands.DiagnosticsResult &&
                copy.DiagnosticsResult != null)
            {
                censorDiagnosticsResult(copy.DiagnosticsResult);
            }

            if (copy.Cmd == ServiceToClient.Types.Commands.PushNotification)
            {
                if (copy.PushNotification?.Extra?.DiagnosticsResult != null)
                {
                    censorDiagnosticsResult(copy.PushNotification.Extra.DiagnosticsResult);
                }
            }

            return copy.ToString();
        }

     
        /// <summary>
        /// Sent without waiting; SendQueryVPNState adds the short wait.
        /// </summary>
        void SendQueryStateCommand() {
            SendCommand(CreateBasicMessage(ClientToService.Types.Commands.QueryVpnstate));

        }

        /// <summary>
        /// Acts as the hello message. The reply that sets a non-Unknown AppState completes
        /// SendHello's task. If this send finds the pipe down, SendCommand reconnects and runs a
        /// nested SendHello.
        /// </summary>
        private void sendUiRegisterCommand()
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UiRegister);
            req.UiRegister = new C2sUiRegister
            {
                UiProcessId = _processId,
                UiSessionId = _sessionId,
                UserSidString = _userSidString,
                AadUserUpn = _aadUserUpn
            };
            SendCommand(req);
        }

        public void SendUserFeedbackConfigRequest( )
        {
            SendCommand(CreateBasicMessage(ClientToService.Types.Commands.GetUserFeedbackConfig));
        }

        public void SendUserFeedbackData(uint rate, string choiceText, string freeText, string refId, bool proActive)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UserFeedbackData);
            // The nested UserFeedbackData holds the rating and texts; IsProactive sits on the
            // outer message.
            req.UserFeedbackData = new C2sUserFeedbackData
            {
                UserFeedbackData = new UserFeedbackData
                {
                    Rate = rate,
                    ChoiceText = choiceText,
                    FreeText = freeText,
                    LogsReferenceId = refId
                },
                IsProactive = proActive
            };
            SendCommand(req);
        }

        /// <summary>
        /// Dispatches one parsed message by its command. Most cases first check that the body case
        /// matches and throw when it does not. The throw is caught either by the case's own try or
        /// by the outer catch, so it is logged and the read chain continues. Commands without a
        /// case are ignored, and exceptions from event subscribers are caught the same way.
        /// </summary>
        private void HandleServiceData(ServiceToClient msg)
        {
            try
            {
                switch (msg.Cmd)
                {
                    case ServiceToClient.Types.Commands.Vpnstate:
                        try
                        {
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.VpnState)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            // AppState is assigned before VpnStateUpdate fires, so subscribers
                            // already see the new state.
                            AppState = msg.VpnState.State;
                            VpnStateUpdate?.Invoke(msg.VpnState);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, ex.Message ?? "");
                        }
                        break;
                    case ServiceToClient.Types.Commands.VpnstateAndStats:
                        try
                        {
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.VpnState)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            AppState = msg.VpnState.State;
                            VpnStateUpdate?.Invoke(msg.VpnState);

                            // State and VpnStateUpdate have already been applied at this point. A
                            // message without Extra is still logged as an error and leaves
                            // AppStateExtra and VpnStateExtraData untouched.
                            if(msg.VpnState.OptionalCase != S2cVPNState.OptionalOneofCase.Extra)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.VpnState.OptionalCase));
                            }

                            mAppStateExtra = msg.VpnState.Extra;
                            VpnStateExtraData?.Invoke(AppState, msg.VpnState.Extra);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, ex.Message ?? "");
                        }
                        break;
                    case ServiceToClient.Types.Commands.DeviceRevoked:
                        try { 
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.VpnState)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            if (msg.VpnState.OptionalCase != S2cVPNState.OptionalOneofCase.DeviceRevokeDetails)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.VpnState.OptionalCase));
                            }

                            // Only the fixed DeviceRevoked state is applied. The revoke details
                            // are checked for presence but not passed on.
                            AppState = Proto.SdpClientEnums.AppState.DeviceRevoked;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, ex.ToString());
                        }
                        break;
                    case ServiceToClient.Types.Commands.PushNotification:
                        {
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.PushNotification)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            // A diagnostics result inside the notification completes a pending
                            // logs request before PushNotificationArrived fires.
                            if (msg.PushNotification.Type == NotificationType.DiagnosticsResult &&
                                msg.PushNotification.Extra != null &&
                                msg.PushNotification.Extra.ContentCase == S2cNotificationMessageExtra.ContentOneofCase.DiagnosticsResult)
                            {
                                CompleteDiagnosticsForLogs(msg.PushNotification.Extra.DiagnosticsResult);
                            }

                            PushNotificationArrived?.Invoke(this, new PushNotificationEventArgs(msg.PushNotification));
                            break;
                        }
                    case ServiceToClient.Types.Commands.Version:
                        {
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.Version)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            // Assigning a non-null value ends the wait loop in SendQueryVersion.
                            ServiceVersion = new GetVersionMessage
                            {
                                type = msg.Version.Type,
                                major = msg.Version.Major,
                                minor = msg.Version.Minor,
                                git = msg.Version.Git,
                                date = msg.Version.Date,
                                time = msg.Version.Time
                            };
                            break;
                        }
                    case ServiceToClient.Types.Commands.Logging:
                        {
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.Logging)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            // Both properties receive the same text. A non-null LastResponse ends
                            // the wait in SendVPNSetLogginglevelCommand.
                            this.LoggingLevelsResponse = LastResponse = msg.Logging.Data;
                            LoggingLevels?.Invoke(this, new EventArgs());
                            break;
                        }
                    case ServiceToClient.Types.Commands.BypassEnabled:
                        // Don't let connect during bypass
                        SendVPNStartDone = false;
                        BypassResponse?.Invoke(msg.Cmd);
                        break;
                    case ServiceToClient.Types.Commands.BypassDisabled:
                    case ServiceToClient.Types.Commands.NotAlwaysOnMode:
                    case ServiceToClient.Types.Commands.BypassStopDone:
                        BypassResponse?.Invoke(msg.Cmd);
                        break;
                    case ServiceToClient.Types.Commands.AtreqSucceeded:
                    case ServiceToClient.Types.Commands.AtreqFailed:
                        // When the body case is None, the protobuf oneof getter returns null, so
                        // AtResp receives a null response.
                        if (msg.BodyCase != ServiceToClient.BodyOneofCase.AntiTamperResponse &&
                            msg.BodyCase != ServiceToClient.BodyOneofCase.None)    // Case succeeded may be without result
                        {
                            throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                        }
                                            
                        AtResp?.Invoke(msg.Cmd, msg.AntiTamperResponse);
                        break;
                    case ServiceToClient.Types.Commands.LogsUploaded:
                        LogsUploadResponse?.Invoke();
                        break;
                    case ServiceToClient.Types.Commands.UiCredentialList:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received UiCredentialList ");
                        if (msg.BodyCase != ServiceToClient.BodyOneofCase.Credentiallist)
                        {
                            throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                        }

                        CredentialsListReceived?.Invoke(msg.Credentiallist.List);
                        break;
                    case ServiceToClient.Types.Commands.MigrateCredentialsResponse:
                        if (msg.BodyCase != ServiceToClient.BodyOneofCase.MigrateCredentialsResult)
                        {
                            throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                        }
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info,
                            String.Format("Received MigrateCredentialsResponse: ref {0} result {1}",
                                                msg.MigrateCredentialsResult.RefNumber, msg.MigrateCredentialsResult.Result));
                        MigrateCredentialsResponse?.Invoke(msg.MigrateCredentialsResult);
                        break;
                    
                    case ServiceToClient.Types.Commands.CollectDevicePostureResponse:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received CollectDevicePostureResponse");
                        // A second response for the same source makes SetResult throw; the outer
                        // catch logs it.
                        if (_collectDevicePostureTcs != null)
                        {
                            _collectDevicePostureTcs.SetResult(true);
                        }
                        break;

                    case ServiceToClient.Types.Commands.GetInfo:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received GetInfo response");
                        GetInfoResponse?.Invoke(msg.GetInfo);
                        break;

                    case ServiceToClient.Types.Commands.SelectUseExternalBrowserResponse:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received SelectUseExternalBrowserResponse");
                        if (_selectUseExternalBrowserTcs != null)
                        {
                            _selectUseExternalBrowserTcs.SetResult(true);
                        }
                        break;
                    
                    case ServiceToClient.Types.Commands.SupportAssistResponseStartOk:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received SupportAssistResponseStartOk");
                        SupportAssistStatus?.Invoke(true);
                        break;
                    case ServiceToClient.Types.Commands.SupportAssistResponseStopOk:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received SupportAssistResponseStopOk");
                        SupportAssistStatus?.Invoke(false);
                        break;

                    case ServiceToClient.Types.Commands.CoBrandingInfo:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received co-branding info");
                        CoBrandingInfoReceived?.Invoke(msg.CoBrandingInfo);
                        break;

                    case ServiceToClient.Types.Commands.UserFeedbackConfig:
                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received user feedback config");
                        UserFeedbackConfigReceived?.Invoke(msg.UserFeedbackConfig);
                        break;
                    
                    case ServiceToClient.Types.Commands.SplitTunnelDone:
                        if (msg.BodyCase != ServiceToClient.BodyOneofCase.LocalSplitTunnelResult)
                        {
                            throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                        }

                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received local split tunnel upload complete");
                        LocalSplitTunnelUploadCompleted?.Invoke(msg.LocalSplitTunnelResult);
                        break;
                    
                    case ServiceToClient.Types.Commands.ServiceExit:
                        if (msg.BodyCase != ServiceToClient.BodyOneofCase.ServiceExit)
                        {
                            throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                        }

                        // The exit reason is logged and passed to subscribers; the state is not
                        // changed here.
                        ServiceExitReason reason = msg.ServiceExit.ExitReason;

                        Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Info, "Received service exit notification (with reason: " + reason + ")");

                        ServiceExitReported?.Invoke(reason);
                        break;

                    case ServiceToClient.Types.Commands.Error:
                        try
                        {
                            if (msg.BodyCase != ServiceToClient.BodyOneofCase.ErrorResponse)
                            {
                                throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                            }

                            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Warning, "Failed command '" + msg.ErrorResponse.Description.FailedCmd + "': " + msg.ErrorResponse.Description.Description);
                            CommandErrorResponse?.Invoke(msg.ErrorResponse);
                        }
                        catch (Exception) { }
                        break;
                    case ServiceToClient.Types.Commands.VdisessionList:
                        if (msg.BodyCase != ServiceToClient.BodyOneofCase.VdiSessionList)
                        {
                            throw new Exception(String.Format("Invalid body for message ({0})", msg.BodyCase));
                        }

                        VdiSessionListReceived?.Invoke(msg.VdiSessionList);
                        break;
                    case ServiceToClient.Types.Commands.DiagnosticsResult:
                        try
                        {
                            var result = msg.DiagnosticsResult;
                            // A failed result faults the pending logs request, using ReportText as
                            // the exception message, or "Diagnostics failed" when that is null.
                            // Subscribers are notified afterwards in every case.
                            if (result != null && !result.Success)
                            {
                                lock (_diagnosticsForLogsLock)
                                {
                                    if (_diagnosticsForLogsTcs != null)
                                    {
                                        _diagnosticsForLogsTcs.TrySetException(
                                            new InvalidOperationException(result.ReportText ?? "Diagnostics failed"));
                                        _diagnosticsForLogsTcs = null;
                                    }
                                }
                            }

                            DiagnosticsResultReceived?.Invoke(result);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, "DiagnosticsResult handler error: " + ex.Message);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, ex.Message ?? "");
            }
        }

        /// <summary>
        /// Builds "DOMAIN.user" from the environment and compares it case-insensitively. For
        /// example, domain CORP and user alice give "CORP.alice", which equals "corp.ALICE".
        /// </summary>
        public bool CheckLoggedInAccount(String signedin)
        {
            String loggedin = Environment.UserDomainName + "." + Environment.UserName;
            return loggedin.Equals(signedin, StringComparison.InvariantCultureIgnoreCase);
        }

        private void SendVPNStopCommand(bool reconnectInsteadIfAlwaysOn = false)
        {
            // The flag asks the service to reconnect instead of stopping; what it does with the
            // flag depends on the service.
            var req = CreateBasicMessage(ClientToService.Types.Commands.Vpnstop);
            req.VpnStop = new C2sVPNStop
            {
                ReconnectInsteadIfAlwaysOn = reconnectInsteadIfAlwaysOn
            };

            SendCommand(req);
        }

        public void SendUploadLogsCommand(String fileName, string referenceId, UploadLogsSource source = UploadLogsSource.IgnoreSource)
        {
            // The default source is IgnoreSource when the caller does not pass one.
            var req = CreateBasicMessage(ClientToService.Types.Commands.UploadLogs);
            req.UploadLogs = new C2sUploadLogs
            {
                Filename = fileName,
                ReferenceId = referenceId,
                Source = source
            };
            SendCommand(req);
        }

        public void SendUpgradeHelperStartedCommand(int processId)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UpgradeHelperStarted);
            req.UpgradeHelperStarted = new C2sUpgradeHelperStarted
            {
                Pid = processId
            };
            SendCommand(req);
        }

        public void SendDisableOffConnDetectionCommand(bool officeMode)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.DisableOfficeConnectivityDetection);
            req.DisableOfficeConnectivityDetection = new C2sDisableOfficeConnectivityDetection
            {
                OfficeMode = officeMode
            };
            SendCommand(req);
        }

        public void SendUpdateVersionUserResponseCommand(string ver, bool approved, UpdateVersionUserAction userAction = UpdateVersionUserAction.Unknown, ulong snoozeUntilEpochSec = 0)
        {
            // The user action defaults to Unknown and the snooze time to 0 when not supplied.
            var req = CreateBasicMessage(ClientToService.Types.Commands.UpdateVersionUserResponse);
            req.UpdateVersionUserResponse = new C2sUpdateVersionUserResponse
            {
                Version = ver,
                Approved = approved, 
                UserAction = userAction, 
                SnoozeUntilEpochSec = snoozeUntilEpochSec
            };
            SendCommand(req);
        }

        public void SendClientSelfServiceCommand(bool enableRun, string refId, uint durationMinutes = 0, bool silentMode = false)
        {
            // enableRun chooses between the start and stop commands. Both carry the same
            // reference, duration and silent-mode body.
            ClientToService.Types.Commands cmd = (enableRun == true) ? ClientToService.Types.Commands.SupportAssistStart : ClientToService.Types.Commands.SupportAssistStop;
            var req = CreateBasicMessage(cmd);
            req.SupportAssistReferenceId = new C2sSupportAssistReferenceId { ReferenceId = refId, DurationMinutes = durationMinutes, SilentMode = silentMode };
            SendCommand(req);
        }
                
        public void SendEnableThreadPerfStats(Boolean enable)
        {
            ClientToService.Types.Commands cmd = (enable == true) ? ClientToService.Types.Commands.ThreadUtilizationStatsEnabled : ClientToService.Types.Commands.ThreadUtilizationStatsEnabled;
            var req = CreateBasicMessage(cmd);
            req.EnableThreadStats = new C2sEnableThreadUtilizationStatsEnabled { Enabled = enable };
            SendCommand(req);
        }

        /// <summary>
        /// Sends only while AppState is Running. In any other state it logs and returns false
        /// without sending; otherwise it returns true whether or not the write succeeded.
        /// </summary>
        public bool SendVPNReauthenticateStart(int reauth_reason)
        {
            if (AppState != Proto.SdpClientEnums.AppState.Running)
            {
                Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error, String.Format("{0}: Wrong state {1}", MethodInfo.GetCurrentMethod().Name, AppState));
                return false;
            }

            var req = CreateBasicMessage(ClientToService.Types.Commands.UnauthTunnelReauthenticate);
            req.UnauthTunnelReauthenticate = new C2sUnauthTunnelReauthenticate { ReauthReason = reauth_reason };
            SendCommand(req);
            return true;
        }

        public bool SendVPNAddUserStart(string aadUpn, string aadToken, string onpremSid)
        {
            // The state gate is AppStateUtils.IsVPNStartAllowed. When it refuses, nothing is sent
            // and the add-user flag is left as it was.
            if (!AppStateUtils.IsVPNStartAllowed(AppState))
            {
                Log.WriteLineEx(m_TraceSwitchServiceCommunication, TraceLevel.Error,
                    String.Format("{0}: Wrong state {1}", MethodInfo.GetCurrentMethod().Name, AppState));
                return false;
            }
            // Set the flag, might change while starting
            _utAddUserInProgress = true;

            var req = CreateBasicMessage(ClientToService.Types.Commands.VpnaddUserStart);
            // The add-user body is attached only when both the UPN and the token are non-empty;
            // otherwise the command goes out with no body. When attached, the logged copy masks
            // the token.
            if (!String.IsNullOrEmpty(aadUpn) && !String.IsNullOrEmpty(aadToken))
            {
                req.AddUserInfo = new C2sAddUserInfo
                {
                    AadUserUpn = aadUpn,
                    AadToken = aadToken,
                    OnpremSid = onpremSid
                };
            }
            SendCommand(req);
            return true;
        }

        public void SendUnauthTunnelUiLoginResult(string loginJsonResponse, bool failure, bool usedJwtJson)
        {
            var req = CreateBasicMessage(ClientToService.Types.Commands.UnauthTunnelUiLoginResult);
            // The login JSON goes out unchanged. Only the logged copy masks its "token" and
            // "ep_token" values.
            req.UiLogin = new C2sUiLoginResult
            {
                Json = loginJsonResponse,
                Failure = failure,
                UsedJwtJson = usedJwtJson
            };
            SendCommand(req);
        }

        /// <summary>
        /// Returns null when the pipe is down. Otherwise each call stores a new source and returns
        /// its task, which completes with true when the CollectDevicePostureResponse arrives.
        /// </summary>
        public Task<bool> SendCollectDevicePosture()
        {
            if (!_namedPipe.IsConnected)
            {
                _collectDevicePostureTcs = null;
                return null;
            }

            _collectDevicePostureTcs = new TaskCompletionSource<bool>();

            var req = CreateBasicMessage(ClientToService.Types.Commands.CollectDevicePosture);
            SendCommand(req);

            return _collectDevicePostureTcs.Task;
        }
    }
}
