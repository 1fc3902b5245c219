/*
 * Defines the contract between the client UI and a service. UI code calls the command methods on
 * IServiceCommunication to send requests, and what the service reports back reaches subscribers
 * through the interface's events, whose handler shapes are the delegates declared first. Most
 * commands return void, so any outcome has to come back some other way, such as an event; a few
 * return bool or a Task for a direct result. An implementation also exposes shared state through
 * properties such as AppState, SignedInAccount and BypassEndTime.
 */
using System;
using Google.Protobuf;

// ReSharper disable once CheckNamespace
namespace DraroTix
{
    /// <summary>
    /// Only this delegate and the two after it follow the (sender, EventArgs) pattern. The rest
    /// pass just the payload, so their handlers get no reference to the instance that raised them.
    /// </summary>
    public delegate void AppStateChangedDelegate(object sender, AppStateChangedEventArgs e);

    public delegate void PushNotificationDelegate(object sender, PushNotificationEventArgs e);

    public delegate void LoggingLevelsDelegate(object sender, EventArgs e);

    public delegate void CoBrandingInfoReceivedDelegate(S2cCoBrandingInfo info);

    public delegate void CommandErrorResponseDelegate(S2cErrorResponse errResp);

    /// <summary>
    /// Handlers get the message plus its actual and permitted length, which is enough to report how
    /// far over the limit it was.
    /// </summary>
    public delegate void CommandErrorTooLongDelegate(string message, int length, int maxlength);

    public delegate void ConnectionTimerRetryErrorDelegate(long retryCount);

    public delegate void CredentialsListReceivedDelegate(CredentialsListForUI list);

    /// <summary>
    /// Carries only a command value, so a handler tells outcomes apart by which ServiceToClient
    /// command arrived.
    /// </summary>
    public delegate void BypassResponseDelegate(ServiceToClient.Types.Commands bypassCmd);

    public delegate void LocalSplitTunnelUploadCompletedDelegate(S2cLocalSplitTunnelResult result);

    public delegate void LogsUploadResponseDelegate();

    public delegate void MigrateCredentialsResponseDelegate(S2cMigrateCredentials result);

    public delegate void ServiceExitReportedDelegate(ServiceExitReason reason);

    public delegate void SupportAssistStatusResponseDelegate(bool isStart);

    public delegate void UserFeedbackConfigReceivedDelegate(S2cUserFeedbackConfig config);

    public delegate void VdiSessionListReceivedDelegate(S2cVDISessionList result);

    public delegate void VpnStateExtraDataDelegate(Proto.SdpClientEnums.AppState state, S2cVPNStateExtra data);

    public delegate void VpnStateUpdateDelegate(S2cVPNState vpnState);

    /// <summary>
    /// Passes both the command and the response data, so a handler can tell which anti-tamper
    /// command a response belongs to.
    /// </summary>
    public delegate void ATCmdRespDelegate(ServiceToClient.Types.Commands atResp, S2cAntiTamperResponse respData);

    public delegate void GetInfoResponseReceivedDelegate(S2cGetInfo result);

    public delegate void DiagnosticsResultDelegate(S2cDiagnosticsResult result);

    public interface IServiceCommunication
    {
        /// <summary>
        /// Returns an AppState directly, so a caller can learn a state without waiting on the
        /// AppStateChanged event.
        /// </summary>
        Proto.SdpClientEnums.AppState SendHello();

        void Close();

        bool SendVPNStartCommand(VpnStartCmdType startCmdType);

        void MigrateCredentials(int refNumber, VPNCredentials credentials);

        void SendRequestCredentialsList();

        void SendRequestVdisessionList();

        void SendCredentialsCommand(ClientToService.Types.Commands command, C2sVPNCredentials vpnCredentials);

        bool SendLegacySplitTunnelConfiguration(string type, bool enabled, System.Collections.Generic.List<string> pairs);

        void UploadSplitTunnelFile(string filePath, bool enabled);

        void SendEnableLocalSplitTunnel(bool enabled);

        void SendQueryVPNState();

        void SendQueryVersion(VersionLibraries type);

        void SendConfirmationPasswordClear();

        /// <summary>
        /// Default argument values are compiled into each call site, so a change to these defaults
        /// only reaches callers once they are rebuilt. A bare call passes false for both flags.
        /// </summary>
        void SendVPNStop(bool exitapp = false, bool reconnectInsteadIfNeverOff = false);

        void SendGPOConnectAtBoot(bool connect);

        void SendVPNEchoCommand();

        void SendVPNSetLogginglevelCommand(System.Collections.Generic.Dictionary<string, string> levels, bool setDefault);

        void SendBypassRequest(uint bypassCode, string bypassReason);

        void SendBypassStop();

        void SendUploadLogsCommand(string fileName, string referenceId, UploadLogsSource source = UploadLogsSource.IgnoreSource);

        void SendUpdateVersionUserResponseCommand(string version, bool approved, UpdateVersionUserAction userAction = UpdateVersionUserAction.Unknown, ulong snoozeUntilEpochSec = 0);

        void SendUpgradeHelperStartedCommand(int processId);

        System.Threading.Tasks.Task<bool> SendCollectDevicePosture();

        System.Threading.Tasks.Task<bool> SendSelectUseExternalBrowser(bool useExternalBrowser, bool sourceIsCC2);

        void SendSetWebView2AuthBrowserActive(bool active, bool isEngineDecision, uint configuredEngine, uint activeEngine, uint fallbackReason);

        /// <summary>
        /// Returns a bool at once, while SendRunDiagnosticsForLogs returns a Task whose string
        /// result must be awaited.
        /// </summary>
        bool SendRunDiagnostics();
        System.Threading.Tasks.Task<string> SendRunDiagnosticsForLogs();

        /// <summary>
        /// Unlike the Send members, this takes an incoming S2cDiagnosticsResult. Its parameter
        /// matches DiagnosticsResultDelegate, so the value can be handed straight on to
        /// DiagnosticsResultReceived handlers.
        /// </summary>
        void OnDiagnosticsResultPushNotification(S2cDiagnosticsResult result);

        bool SendVPNAddUserStart(string aadUpn, string aadToken, string onpremSid);

        void SendUnauthTunnelUiLoginResult(string loginJsonResponse, bool failure, bool usedJwtJson);

        bool SendVPNReauthenticateStart(int reauth_reason);

        void SendCoBrandingInfoRequest(uint accountId);

        void SendUserFeedbackConfigRequest();

        void SendUserFeedbackData(uint rate, string choiceText, string freeText, string refId, bool proActive);

        void SendClientSelfServiceCommand(bool enableRun, string refId, uint durationMinutes = 0, bool silentMode = false);

        void SendEnableThreadPerfStats(bool enable);

        void SendJWT(string jwtToken, C2SSendJWT.Types.Reason reason);

        void SendUaData(string uaToken);

        void SendSerializeForUpgrade();

        void SendHybridUpdate(string tenantId, string userId, string onpremSid);

        bool CheckLoggedInAccount(string signedin);

        void ResetStateToUnknown();

        void SendCheckForNewVersion();

        bool SendAntiTamperRequest(C2sAntiTamperRequest antiTamperRequest);

        void SendInfoRequest(GetInfoType infoType);

        void SendPrivateAccessButtonState(bool isDisabled);

        void SendLanBlockingUserOverrideState(bool isActive);

        /// <summary>
        /// All of these are read-only to callers except AppState and BypassEndTime, which have
        /// setters, so outside code can overwrite the current state and the bypass end time.
        /// </summary>
        string SignedInAccount { get; }
        bool SendVPNStartDone { get; }
        bool IsAddUserInProgress { get; }
        GetVersionMessage ServiceVersion { get; }
        string LastResponse { get; }
        Proto.SdpClientEnums.AppState RowAppState { get; }
        Proto.SdpClientEnums.AppState AppState { get; set; }
        S2cVPNStateExtra AppStateExtra { get; }

        bool WindowsUserIsAzureAd { get; }
        string WindowsUserAzureAdUpn { get; }

        DateTime BypassEndTime { get; set; }

        event AppStateChangedDelegate AppStateChanged;

        event PushNotificationDelegate PushNotificationArrived;

        event LoggingLevelsDelegate LoggingLevels;

        event BypassResponseDelegate BypassResponse;

        event VpnStateUpdateDelegate VpnStateUpdate;

        event VpnStateExtraDataDelegate VpnStateExtraData;

        event LogsUploadResponseDelegate LogsUploadResponse;

        event SupportAssistStatusResponseDelegate SupportAssistStatus;

        event ConnectionTimerRetryErrorDelegate ConnectionTimerRetryError;

        event CommandErrorTooLongDelegate CommandErrorTooLong;

        event ServiceExitReportedDelegate ServiceExitReported;

        event CommandErrorResponseDelegate CommandErrorResponse;

        event CredentialsListReceivedDelegate CredentialsListReceived;

        event CoBrandingInfoReceivedDelegate CoBrandingInfoReceived;

        event UserFeedbackConfigReceivedDelegate UserFeedbackConfigReceived;

        event MigrateCredentialsResponseDelegate MigrateCredentialsResponse;

        event LocalSplitTunnelUploadCompletedDelegate LocalSplitTunnelUploadCompleted;

        event VdiSessionListReceivedDelegate VdiSessionListReceived;

        event ATCmdRespDelegate AtResp;

        event GetInfoResponseReceivedDelegate GetInfoResponse;

        event DiagnosticsResultDelegate DiagnosticsResultReceived;
    }

    /// <summary>
    /// Const values are copied into every assembly that uses them, so a change here needs those
    /// callers rebuilt.
    /// </summary>
    public static class CytelioApiConst
    {
        public const string RedirUriScheme = "catoias";

        /// <summary>
        /// Percent-encoded form of RedirUriScheme followed by ://result. It repeats the scheme
        /// literally, so renaming RedirUriScheme does not update it.
        /// </summary>
        public const string RedirUri = "catoias%3A%2F%2Fresult";
        /// <summary>
        /// Windows gives Azure AD accounts SIDs that begin with S-1-12-1-, so this prefix tells
        /// such a SID apart by plain string comparison.
        /// </summary>
        public const string azureADSidPrefix = "S-1-12-1-";
        public const uint _1 = 856637745U;
    }
}
