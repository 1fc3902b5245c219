// Stand-in for the VPN background service: the state it keeps and its answer to each command of the
// cytelio-VPN pipe (ClientToService), of the cytelio-EPP pipe (Proto.Ipc.ClientToService) and of its standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Google.Protobuf;
using Proto.SdpClientEnums;
using C2S = ClientToService.Types.Commands;
using S2C = ServiceToClient.Types.Commands;
using Code = S2cErrorMessage.Types.Code;
using EppC2S = Proto.Ipc.ClientToService.Types.Commands;
using EppS2C = Proto.Ipc.ServiceToClient.Types.Commands;
using AT = Proto.ClientAntiTamper;

namespace VpnService
{
    static partial class Program
    {
        static CredentialsListForUI Accounts;
        static AppState State = AppState.WaitingForCredentials;
        static S2cVPNStateExtra Stats;
        static long StartTime;                       // s, when Running began
        static uint? Pincode;
        static AntiTamperProtectLevel AtLevel;
        static long AtBypassStart;                   // ms, 0 while anti-tamper is not bypassed
        static uint AtBypassSec;
        static AT.OverrideReason AtBypassReason;     // the temporary override of the bypass's source
        static S2cAlwaysOnBypassDetails BypassDetails;
        static long SupportAssistEnd;                // ms, 0 while no recording
        static bool LocalSplitTunnel, PaDisabled, LanBypass, Scanning;
        static string LoginUrl = "", UpdateVersion = "", PendingLogin = "";
        static Dictionary<string, string> DefaultLogLevels = new Dictionary<string, string>();
        static Dictionary<string, string> LogLevels;
        static S2cNetworkStateInfo Network;
        static VDISessionList VdiSessions;           // the accounts file's, then the last one pushed
        static readonly SortedDictionary<string, IMessage> Told = new SortedDictionary<string, IMessage>();

        static void Init(uint? pincode)
        {
            Accounts = Section<CredentialsListForUI>("accounts");
            Stats = Section<S2cVPNStateExtra>("stats");
            VdiSessions = Section<VDISessionList>("vdiSessions");
            var f = Settings.Fields;
            if (f.ContainsKey("network")) Network = Section<S2cNetworkStateInfo>("network");
            if (f.ContainsKey("pincode")) Pincode = (uint)f["pincode"].NumberValue;
            Pincode = pincode ?? Pincode;
            if (f.ContainsKey("antiTamperLevel")) AtLevel = Parse<AntiTamperProtectLevel>(f["antiTamperLevel"].StringValue);
            if (f.ContainsKey("loginUrl")) LoginUrl = f["loginUrl"].StringValue;
            if (f.ContainsKey("update")) UpdateVersion = f["update"].StringValue;
            if (f.ContainsKey("logLevels"))
                DefaultLogLevels = f["logLevels"].StructValue.Fields.ToDictionary(e => e.Key, e => e.Value.StringValue);
            LogLevels = new Dictionary<string, string>(DefaultLogLevels);
        }

        static CredentialsForUI Selected() => Accounts.Selected < Accounts.List.Count ? Accounts.List[(int)Accounts.Selected] : null;

        static int Find(string account, string username) =>
            Accounts.List.ToList().FindIndex(a => string.Equals(a.Account, account, StringComparison.OrdinalIgnoreCase)
                                                && string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase));

        // Commands answered by a reply without body.
        static readonly Dictionary<C2S, S2C> Acks = new Dictionary<C2S, S2C>
        {
            { C2S.SelectUseExternalBrowser, S2C.SelectUseExternalBrowserResponse },
            { C2S.SetWebView2AuthBrowserActive, S2C.SetWebView2AuthBrowserActiveResponse },
            { C2S.CollectDevicePosture, S2C.CollectDevicePostureResponse },
            { C2S.Echo, S2C.EchoDone },
        };

        static void Handle(Client c, ClientToService m)
        {
            if (m.Cmd != C2S.QueryVpnstate) Console.WriteLine("VPN " + m.Cmd);
            Told[m.Cmd.ToString()] = m;
            var sel = Selected();
            switch (m.Cmd)
            {
                case C2S.UiRegister:
                case C2S.QueryVpnstate:
                    Send(c, StateMsg());
                    break;
                case C2S.GetCredentialListForUi:
                    Send(c, ListMsg());
                    break;
                case C2S.VdisessionList:
                    var vdi = VdiSessions.Clone();
                    if (vdi.Account == "") vdi.Account = sel?.Account ?? "";
                    Send(c, new ServiceToClient { Cmd = S2C.VdisessionList, VdiSessionList = new S2cVDISessionList { List = vdi } });
                    break;
                case C2S.SetCredentials:
                case C2S.SetSelectedCredentials:
                case C2S.RemoveCredentials:
                case C2S.UpdateCredentialsGuiConnectOnBoot:
                case C2S.UpdateCredentialsManualPop:
                case C2S.UpdateCredentialsAndReconnect:
                    Credentials(c, m.Cmd, m.VpnCredentials.Credentials);
                    break;
                case C2S.MigrateCredentials:
                    var v = m.MigrateCredentials.Credentials;
                    bool ok = v.Account != "" && v.Username != "";
                    if (ok)
                        AddAccount(new CredentialsForUI { Account = v.Account, Username = v.Username, ManualPop = v.ManualPop, AlwaysOn = v.AlwaysOn,
                            AdminConnectAtBoot = v.AdminConnectAtBoot, UserConnectStartup = v.UserConnectStartup, HaveBypass = v.AllowBypass,
                            AccountId = v.AccountId, BypassType = v.BypassType, BypassDurationSec = v.BypassDurationSec });
                    Send(c, new ServiceToClient { Cmd = S2C.MigrateCredentialsResponse, MigrateCredentialsResult = new S2cMigrateCredentials { RefNumber = m.MigrateCredentials.RefNumber, Result = ok } });
                    if (ok) Broadcast(ListMsg());
                    break;
                case C2S.Vpnstart:
                    if (sel == null)
                        Send(c, Error("VPNStart", "no account", Code.WrongCredentials));
                    else if (State == AppState.WaitingForCredentials || State == AppState.Bypass || State == AppState.PreLogin || State == AppState.TunnellessOfficeMode)
                        Connect();
                    else
                        Send(c, StateMsg());
                    break;
                case C2S.Vpnstop:
                    if (State == AppState.WaitingForCredentials) { Send(c, StateMsg()); break; }
                    bool reconnect = m.VpnStop != null && m.VpnStop.ReconnectInsteadIfAlwaysOn && sel != null && sel.AlwaysOn;
                    SetState(AppState.Closing);
                    Later(() => { if (State == AppState.Closing) { if (reconnect) Connect(); else SetState(AppState.WaitingForCredentials); } });
                    break;
                case C2S.VpnaddUserStart:
                    PendingLogin = "add";
                    SetState(AppState.ConnectedUnauthenticated);
                    Send(c, LoginPush(true));
                    break;
                case C2S.UnauthTunnelReauthenticate:
                    PendingLogin = "reauth";
                    Send(c, LoginPush(false));
                    break;
                case C2S.UnauthTunnelUiLoginResult:
                    bool add = PendingLogin == "add";
                    PendingLogin = "";
                    if (m.UiLogin.Failure)
                    {
                        if (add) SetState(AppState.WaitingForCredentials); else Send(c, StateMsg());
                        break;
                    }
                    string user = JsonText(m.UiLogin.Json, "user"), account = JsonText(m.UiLogin.Json, "account");
                    if (add && user != "" && account != "")
                    {
                        AddAccount(new CredentialsForUI { Account = account, Username = user });
                        Broadcast(ListMsg());
                    }
                    StartTime = Now() / 1000;
                    SetState(AppState.Running);
                    break;
                case C2S.BypassStart:
                    if (sel == null || !sel.AlwaysOn)
                        Send(c, Reply(S2C.NotAlwaysOnMode));
                    else if (sel.BypassType == BypassType.RequiresAdminCode && m.BypassStart.Pincode != Pincode)
                        Send(c, Reply(S2C.BypassDisabled));
                    else
                    {
                        BypassDetails = new S2cAlwaysOnBypassDetails
                        {
                            BypassStartTimestamp = Now(),
                            BypassDurationSec = sel.BypassDurationSec != 0 ? sel.BypassDurationSec : (uint)Constants.DefaultBypassTimeout,
                            BypassType = sel.BypassType == BypassType.RequiresAdminCode ? AlwaysOnBypassType.AdminCode : AlwaysOnBypassType.UserReason
                        };
                        Send(c, Reply(S2C.BypassEnabled));
                        SetState(AppState.Bypass);
                    }
                    break;
                case C2S.BypassStop:
                    Send(c, Reply(S2C.BypassStopDone));
                    if (State == AppState.Bypass) Connect();
                    break;
                case C2S.AntiTamperRequest:
                    var at = m.AntiTamperRequest;
                    if (!at.Enabled && at.BypassCode != Pincode)
                    {
                        Send(c, new ServiceToClient { Cmd = S2C.AtreqFailed, AntiTamperResponse = new S2cAntiTamperResponse { ReqErr = AntiTamperRequestError.InvalidCode } });
                        break;
                    }
                    if (at.Enabled) { AtLevel = at.ProtectionLevel; AtBypassStart = 0; }
                    else
                    {
                        AtBypassStart = Now(); AtBypassSec = at.RequestTimeout != 0 ? at.RequestTimeout : (uint)Constants.DefaultBypassTimeout;
                        AtBypassReason = at.BypassSource == AntiTamperBypassSource.Upgrade ? AT.OverrideReason.TempBypassUpgradeCode
                            : at.BypassSource == AntiTamperBypassSource.Uninstall ? AT.OverrideReason.TempBypassUninstallCode
                            : at.BypassSource == AntiTamperBypassSource.Action ? AT.OverrideReason.TempBypassAction : AT.OverrideReason.TempBypassManualCode;
                    }
                    Send(c, new ServiceToClient { Cmd = S2C.AtreqSucceeded, AntiTamperResponse = new S2cAntiTamperResponse { Success = true } });
                    Broadcast(StateMsg());
                    break;
                case C2S.SupportAssistStart:
                    // The GUI asks for 0 minutes, the service's own length; BraraLin's default is 20.
                    uint minutes = m.SupportAssistReferenceId.DurationMinutes;
                    SupportAssistEnd = Now() + (minutes != 0 ? minutes : 20) * 60000L;
                    Send(c, Reply(S2C.SupportAssistResponseStartOk));
                    Broadcast(StateMsg());
                    break;
                case C2S.SupportAssistStop:
                    SupportAssistEnd = 0;
                    Send(c, Reply(S2C.SupportAssistResponseStopOk));
                    Broadcast(StateMsg());
                    break;
                case C2S.Logging:
                case C2S.DefaultLogging:
                    if (m.Cmd == C2S.DefaultLogging) LogLevels = new Dictionary<string, string>(DefaultLogLevels);
                    else foreach (var e in m.Logging.Entries) LogLevels[e.Key] = e.Value;
                    Send(c, new ServiceToClient { Cmd = S2C.Logging, Logging = new S2cLogging { Data = string.Join("\n", LogLevels.Select(e => e.Key + "=" + e.Value)) } });
                    break;
                case C2S.SplitTunnel:
                    Send(c, SplitTunnelDone(true, ""));
                    break;
                case C2S.SplitTunnelUpload:
                    bool found = !m.UploadStFile.Enabled || File.Exists(m.UploadStFile.Filepath);
                    Send(c, SplitTunnelDone(found, found ? "" : "file not found: " + m.UploadStFile.Filepath));
                    break;
                case C2S.LocalSplitTunnelEnable:
                    LocalSplitTunnel = m.EnableLocalSt.Enabled;
                    Broadcast(StateMsg());
                    break;
                case C2S.PrivateAccessButtonStateUpdate:
                    PaDisabled = m.DisablePaButtonState.Disabled;
                    Broadcast(StateMsg());
                    break;
                case C2S.UserLanBlockingBypassStateUpdate:
                    LanBypass = m.UserLbBypassState.BypassActive;
                    Broadcast(StateMsg());
                    break;
                case C2S.UploadLogs:
                    Send(c, File.Exists(m.UploadLogs.Filename) ? Reply(S2C.LogsUploaded)
                                                                : Error("LogsUploaded", "file not found: " + m.UploadLogs.Filename, Code.FileNotFound));
                    break;
                case C2S.UserCheckForUpgrade:
                    if (UpdateVersion != "") Send(c, UpdatePush());
                    break;
                case C2S.UpdateVersionUserResponse:
                    if (m.UpdateVersionUserResponse.Approved)
                        Send(c, Push(NotificationType.UpdateProgressNotification, new S2cNotificationMessageExtra
                        { UpdateProgressStatus = S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.DownloadStarted, UpdateTargetVersion = m.UpdateVersionUserResponse.Version }));
                    break;
                case C2S.Version:
                    var version = Section<S2cVersion>("version");
                    version.Type = m.Version.Type;
                    Send(c, new ServiceToClient { Cmd = S2C.Version, Version = version });
                    break;
                case C2S.GetInfo:
                    var info = Settings.Fields.TryGetValue("info", out var infoSection) && infoSection.StructValue != null && infoSection.StructValue.Fields.TryGetValue(m.Info.InfoType.ToString(), out var infoValue)
                        ? JsonFormatter.Default.Format(infoValue) : "{}";
                    Send(c, new ServiceToClient { Cmd = S2C.GetInfo, GetInfo = new S2cGetInfo { InfoType = m.Info.InfoType, Info = info } });
                    break;
                case C2S.GetCoBrandingInfo:
                    var coBranding = Section<S2cCoBrandingInfo>("coBranding");
                    coBranding.AccountId = m.GetCoBrandingInfo.AccountId;
                    Send(c, new ServiceToClient { Cmd = S2C.CoBrandingInfo, CoBrandingInfo = coBranding });
                    break;
                case C2S.GetUserFeedbackConfig:
                    Send(c, new ServiceToClient { Cmd = S2C.UserFeedbackConfig, UserFeedbackConfig = Section<S2cUserFeedbackConfig>("feedback") });
                    break;
                case C2S.RunDiagnostics:
                    // A run that succeeds is reported as a push (the client completes its wait for a log report only
                    // on that); the DiagnosticsResult reply is the client's path for a failed run.
                    bool running = State == AppState.Running;
                    Send(c, Push(NotificationType.DiagnosticsResult, new S2cNotificationMessageExtra { DiagnosticsResult = new S2cDiagnosticsResult
                    {
                        Success = true,
                        OverallStatus = running ? "ready" : "degraded",
                        ResultsJson = "[{\"status\":\"" + (running ? "pass" : "warn") + "\",\"title\":\"VPN state\",\"summary\":\"" + State + "\",\"show_in_ui\":true}]",
                        ReportText = JsonFormatter.Default.Format(StateMsg().VpnState)
                    } }));
                    break;
                default:
                    if (Acks.TryGetValue(m.Cmd, out var ack)) Send(c, Reply(ack));
                    else if (!Enum.IsDefined(typeof(C2S), m.Cmd)) Send(c, Reply(S2C.UndefinedCommand));
                    break;   // the others (PasswordsClear, GPOConnectAtBoot, UserFeedbackData, ...) await no answer: kept in Told
            }
        }

        static void Credentials(Client c, C2S cmd, CredentialsForUI r)
        {
            int i = Find(r.Account, r.Username);
            if (i < 0 && cmd == C2S.SetCredentials) i = AddAccount(r.Clone());
            if (i < 0) { Send(c, Error(cmd.ToString(), "no such account", Code.WrongCredentials)); return; }
            var a = Accounts.List[i];
            switch (cmd)
            {
                case C2S.SetCredentials:
                    a.ManualPop = r.ManualPop;
                    a.UserConnectStartup = r.UserConnectStartup;
                    Accounts.Selected = (uint)i;
                    break;
                case C2S.SetSelectedCredentials:
                    Accounts.Selected = (uint)i;
                    break;
                case C2S.RemoveCredentials:
                    Accounts.List.RemoveAt(i);
                    if (Accounts.Selected > i) Accounts.Selected--;
                    else if (Accounts.Selected == i) Accounts.Selected = 0;
                    Send(c, Reply(S2C.RemoveCredentialsDone));
                    break;
                case C2S.UpdateCredentialsGuiConnectOnBoot:
                    a.UserConnectStartup = r.UserConnectStartup;
                    break;
                default:   // UpdateCredentialsManualPop, UpdateCredentialsAndReconnect
                    a.ManualPop = r.ManualPop;
                    break;
            }
            Broadcast(ListMsg());
            if (cmd == C2S.UpdateCredentialsAndReconnect && State == AppState.Running) Connect();
        }

        // Adds the account, or replaces the one of the same account and user name, and selects it.
        static int AddAccount(CredentialsForUI a)
        {
            int i = Find(a.Account, a.Username);
            if (i < 0) { Accounts.List.Add(a); i = Accounts.List.Count - 1; }
            else Accounts.List[i] = a;
            Accounts.Selected = (uint)i;
            return i;
        }

        static void Connect()
        {
            SetState(AppState.CytelioConnecting);
            Later(() => { if (State == AppState.CytelioConnecting) { StartTime = Now() / 1000; SetState(AppState.Running); } });
        }

        static void Later(Action action) => Task.Delay(1000).ContinueWith(_ => { lock (Sync) action(); });

        static void SetState(AppState s)
        {
            State = s;
            Broadcast(StateMsg());
        }

        static ServiceToClient StateMsg()
        {
            long now = Now();
            if (AtBypassStart != 0 && now >= AtBypassStart + AtBypassSec * 1000L) AtBypassStart = 0;
            if (now >= SupportAssistEnd) SupportAssistEnd = 0;
            var sel = Selected();
            var s = new S2cVPNState
            {
                State = State,
                EffectiveAlwaysOn = sel != null && sel.AlwaysOn,
                IsLocalSplitTunnelEnabled = LocalSplitTunnel,
                NetworkInfo = Network,
                SupportAssistStatus = new S2cVPNStateSupportAssistStatus { IsActive = SupportAssistEnd != 0, Timeout = SupportAssistEnd == 0 ? 0 : (SupportAssistEnd - now) / 1000 },
                AntiTamperStatus = new S2cVPNStateAntiTamperStatus
                {
                    ProtectionLevel = AtLevel,
                    IsActive = AtLevel != AntiTamperProtectLevel.Off && AtBypassStart == 0,
                    Timeout = AtBypassStart == 0 ? 0 : (AtBypassStart + AtBypassSec * 1000L - now) / 1000,
                    BypassStartTimestamp = AtBypassStart,
                    BypassDurationSec = AtBypassStart == 0 ? 0 : AtBypassSec,
                    ProtectState = new AT.ProtectState { ConfigProtectLevel = (AT.ProtectLevel)AtLevel, OverrideReason = AtBypassStart == 0 ? AT.OverrideReason.None : AtBypassReason }
                }
            };
            if (State == AppState.Bypass) s.AlwaysOnBypassDetails = BypassDetails;
            if (State == AppState.DeviceRevoked)
            {
                s.DeviceRevokeDetails = new S2cVPNStateDeviceRevokeDetails { Account = sel?.Account ?? "", Username = sel?.Username ?? "" };
                return new ServiceToClient { Cmd = S2C.DeviceRevoked, VpnState = s };
            }
            if (State != AppState.Running) return new ServiceToClient { Cmd = S2C.Vpnstate, VpnState = s };
            var extra = Stats.Clone();
            extra.NowTime = now / 1000;
            extra.StartTime = StartTime;
            extra.AccountName = sel?.Account ?? "";
            extra.AccountId = sel?.AccountId ?? 0;
            extra.SplitTunnelEnabled = LocalSplitTunnel;
            extra.UserPrivateAccessButtonDisabledState = PaDisabled;
            extra.UserLanBlockingBypassEnabled = LanBypass;
            s.Extra = extra;
            return new ServiceToClient { Cmd = S2C.VpnstateAndStats, VpnState = s };
        }

        static ServiceToClient Reply(S2C cmd) => new ServiceToClient { Cmd = cmd };

        static ServiceToClient ListMsg() =>
            new ServiceToClient { Cmd = S2C.UiCredentialList, Credentiallist = new S2cUiCredentialList { List = Accounts.Clone() } };

        static ServiceToClient Error(string failedCmd, string text, Code code) =>
            new ServiceToClient { Cmd = S2C.Error, ErrorResponse = new S2cErrorResponse { Description = new S2cErrorDescription { FailedCmd = failedCmd, Description = text, ErrorCode = code } } };

        static ServiceToClient SplitTunnelDone(bool ok, string text) =>
            new ServiceToClient { Cmd = S2C.SplitTunnelDone, LocalSplitTunnelResult = new S2cLocalSplitTunnelResult { UploadSuccess = ok, ErrorMessage = text } };

        static ServiceToClient Push(NotificationType type, S2cNotificationMessageExtra extra) =>
            new ServiceToClient { Cmd = S2C.PushNotification, PushNotification = new S2cPushNotification { Type = type, Extra = extra } };

        static ServiceToClient LoginPush(bool addUser) =>
            Push(NotificationType.UnauthenticatedTunnel, new S2cNotificationMessageExtra { UnauthTunnel = new S2cUnauthTunnelNotificationMessage
            { UtLoginUrl = LoginUrl, IsAddUser = addUser, ManualPop = Selected()?.ManualPop ?? "", Timestamp = Now(), UiRequested = true } });

        static ServiceToClient UpdatePush() =>
            Push(NotificationType.UpdateVersionAvailable, new S2cNotificationMessageExtra { UpdateVersionAvailable = new S2cUpdateVersionAvailableNotificationMessage { Version = UpdateVersion } });

        // A string value of the sign-in page's result JSON (UTLoginStatus: "user", "account").
        static string JsonText(string json, string key) => Regex.Match(json ?? "", "\"" + key + "\"\\s*:\\s*\"([^\"]*)\"").Groups[1].Value;

        static void HandleEpp(Client c, Proto.Ipc.ClientToService m)
        {
            if (m.Cmd != EppC2S.QueryEppState) Console.WriteLine("EPP " + m.Cmd);
            Told["EPP " + m.Cmd] = m;
            switch (m.Cmd)
            {
                case EppC2S.QueryEppState:
                    break;
                case EppC2S.StartOnDemandScan:
                case EppC2S.StopOnDemandScan:
                    Scanning = m.Cmd == EppC2S.StartOnDemandScan;
                    break;
                case EppC2S.UploadLogs:
                    Send(c, new Proto.Ipc.ServiceToClient { Cmd = EppS2C.FinishedUploadLogs, FinishedUploadLogs = new Proto.Ipc.S2cFinishedUploadLogs { ReferenceId = Now().ToString(), FromGui = true } });
                    return;
                case EppC2S.GetQuarantineFiles:
                    Send(c, new Proto.Ipc.ServiceToClient { Cmd = EppS2C.QuarantineFileList, QuarantineFilesList = Section<Proto.Ipc.S2cQuarantineFileList>("quarantine") });
                    return;
                default:
                    Send(c, new Proto.Ipc.ServiceToClient { Cmd = EppS2C.UndefinedCommand });
                    return;
            }
            var epp = Settings.Fields.ContainsKey("epp") ? Section<Proto.Ipc.S2cEppState>("epp") : new Proto.Ipc.S2cEppState { State = Proto.Ipc.AppState.EppProtected };
            epp.OnDemandProtection = new Proto.Ipc.OnDemandStatus { IsInProgress = Scanning };
            Send(c, new Proto.Ipc.ServiceToClient { Cmd = EppS2C.VpnstateAndStats, VpnState = epp });
        }

        static void Command(string line)
        {
            var words = line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
            string what = words.Length > 0 ? words[0] : "", kind = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
            var args = rest.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
            switch (what + " " + (what == "push" ? kind : ""))
            {
                case "push error":
                    Broadcast(Push(NotificationType.ErrorMessage, new S2cNotificationMessageExtra
                    { Error = new S2cErrorMessage { ErrorCode = Parse<Code>(args[0]), AdditionalInfo = args.Length > 1 ? args[1] : "" } }));
                    break;
                case "push notification":
                    Broadcast(Push(NotificationType.UserNotification, new S2cNotificationMessageExtra { UserNotification = new S2cUserNotification { Body = rest } }));
                    Broadcast(new Proto.Ipc.ServiceToClient { Cmd = EppS2C.UserNotification, UserNotification = new Proto.Ipc.S2cUserNotification { Message = rest } }, true);
                    break;
                case "push update":
                    UpdateVersion = rest;
                    Broadcast(UpdatePush());
                    break;
                case "push session":
                    Broadcast(Push(NotificationType.Utsession, new S2cNotificationMessageExtra
                    { UtSession = new S2cUTSessionMessage { SessionTimeout = long.Parse(args[0]), Reason = args.Length > 1 ? int.Parse(args[1]) : 0 } }));
                    break;
                case "push extra":
                    var extra = args.Length > 1 ? JsonParser.Default.Parse<S2cNotificationMessageExtra>(args[1]) : new S2cNotificationMessageExtra();
                    if (extra.VDISessionList != null) VdiSessions = extra.VDISessionList;
                    Broadcast(Push(Parse<NotificationType>(args[0]), extra));
                    break;
                case "push progress":
                    Broadcast(Push(NotificationType.UpdateProgressNotification, new S2cNotificationMessageExtra
                    {
                        UpdateProgressStatus = Parse<S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus>(args[0]),
                        UpdateDownloadPercent = args.Length > 1 ? uint.Parse(args[1]) : 0,
                        UpdateTargetVersion = UpdateVersion
                    }));
                    break;
                case "state ":
                    if (kind == "Running") StartTime = Now() / 1000;
                    SetState(Parse<AppState>(kind));
                    break;
                case "network ":
                    Network = JsonParser.Default.Parse<S2cNetworkStateInfo>(kind + " " + rest);
                    Broadcast(StateMsg());
                    break;
                case "show ":
                    Console.WriteLine(JsonFormatter.Default.Format(StateMsg().VpnState));
                    Console.WriteLine(JsonFormatter.Default.Format(Accounts));
                    Console.WriteLine("log levels: " + string.Join(", ", LogLevels.Select(e => e.Key + "=" + e.Value)));
                    foreach (var e in Told) Console.WriteLine(e.Key + ": " + JsonFormatter.Default.Format(e.Value));
                    break;
                case "drop ":
                    lock (Clients) foreach (var c in Clients) if (kind != "epp" || c.Epp) c.Pipe.Dispose();
                    break;
                case "exit ":
                    Broadcast(new ServiceToClient { Cmd = S2C.ServiceExit, ServiceExit = new S2cServiceExit { ExitReason = ServiceExitReason.ExitReasonStop } });
                    Task.Delay(500).ContinueWith(_ => Environment.Exit(0));
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }
}
