/*
 * Protobuf enums for the messages between client and service. Each member's OriginalName attribute
 * keeps the schema name used by Protobuf reflection and JSON formatting, while the C# name is the
 * converted form, e.g. UPDATE_VERSION_USER_ACTION_APPROVE_NOW becomes ApproveNow. In proto3 an
 * unset enum field reads as its zero member, and a received number with no member is kept as that
 * raw value, so a switch on these types needs a default branch.
 */
using Google.Protobuf;
using Proto;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

#region Enums
/// <summary>
/// Zero is the unset value, so a message with no credential type reads as Utcredentials.
/// </summary>
public enum CredentialType {
  [pbr::OriginalName("UTCredentials")] Utcredentials = 0,
  [pbr::OriginalName("Legacy")] Legacy = 1,
  [pbr::OriginalName("LegacySSO")] LegacySso = 2,
}

/// <summary>
/// Shares InvalidCode and RateLimit with AntiTamperBypassResult, but at different numbers (1 and 2
/// here, 4 and 5 there). Convert between the two by name, not by casting.
/// </summary>
public enum AntiTamperRequestError {
  [pbr::OriginalName("NoError")] NoError = 0,
  [pbr::OriginalName("InvalidCode")] InvalidCode = 1,
  [pbr::OriginalName("RateLimit")] RateLimit = 2,
  [pbr::OriginalName("ControllerIsNull")] ControllerIsNull = 3,
  [pbr::OriginalName("UnknownError")] UnknownError = 4,
}

/// <summary>
/// Upgrade, Uninstall and Manual are 0, 1 and 2 here but 3, 4 and 5 in AntiTamperBypassType, so a
/// cast between them gives the wrong member. An unset source reads as Upgrade.
/// </summary>
public enum AntiTamperBypassSource {
  [pbr::OriginalName("Upgrade")] Upgrade = 0,
  [pbr::OriginalName("Uninstall")] Uninstall = 1,
  [pbr::OriginalName("Manual")] Manual = 2,
  [pbr::OriginalName("Action")] Action = 3,
}

/// <summary>
/// An unset field reads as RequiresAdminCode, the zero member.
/// </summary>
public enum BypassType {
  [pbr::OriginalName("RequiresAdminCode")] RequiresAdminCode = 0,
  [pbr::OriginalName("RequiresUserReason")] RequiresUserReason = 1,
}

public enum GetInfoType {
  [pbr::OriginalName("InvalidInfoType")] InvalidInfoType = 0,
  [pbr::OriginalName("ManagedNetworksConfig")] ManagedNetworksConfig = 1,
  [pbr::OriginalName("ManagedNetworksDetectionResult")] ManagedNetworksDetectionResult = 2,
  [pbr::OriginalName("FqdnRoutingStats")] FqdnRoutingStats = 3,
}

/// <summary>
/// The numbers skip 2, 3 and 10, so these values cannot index an array or be assumed consecutive.
/// </summary>
public enum NotificationType {
  [pbr::OriginalName("InvalidNotificationType")] InvalidNotificationType = 0,
  [pbr::OriginalName("StateUpdate")] StateUpdate = 1,
  [pbr::OriginalName("ConfigurationChanged")] ConfigurationChanged = 4,
  [pbr::OriginalName("ErrorMessage")] ErrorMessage = 5,
  [pbr::OriginalName("CaptivePortal")] CaptivePortal = 6,
  [pbr::OriginalName("UpdateVersionAvailable")] UpdateVersionAvailable = 7,
  [pbr::OriginalName("UpdateProgressNotification")] UpdateProgressNotification = 8,
  [pbr::OriginalName("UnauthenticatedTunnel")] UnauthenticatedTunnel = 9,
  [pbr::OriginalName("UTSession")] Utsession = 11,
  [pbr::OriginalName("CollectAndUploadLogs")] CollectAndUploadLogs = 12,
  [pbr::OriginalName("UserNotification")] UserNotification = 13,
  [pbr::OriginalName("VDISessionListNotification")] VdisessionListNotification = 14,
  [pbr::OriginalName("HeadlessSignIn")] HeadlessSignIn = 15,
  [pbr::OriginalName("DiagnosticsResult")] DiagnosticsResult = 16,
}

public enum ServiceExitReason {
  [pbr::OriginalName("ExitReasonUnknown")] ExitReasonUnknown = 0,
  [pbr::OriginalName("ExitReasonStop")] ExitReasonStop = 1,
  [pbr::OriginalName("ExitReasonOSShutdown")] ExitReasonOsshutdown = 2,
  [pbr::OriginalName("ExitReasonUpgrade")] ExitReasonUpgrade = 3,
}

public enum UpdateVersionPromptType {
  [pbr::OriginalName("UPDATE_VERSION_PROMPT_TYPE_LEGACY")] Legacy = 0,
  [pbr::OriginalName("UPDATE_VERSION_PROMPT_TYPE_SCHEDULE")] Schedule = 1,
  [pbr::OriginalName("UPDATE_VERSION_PROMPT_TYPE_COUNTDOWN")] Countdown = 2,
}

/// <summary>
/// Unknown is zero and is also the default userAction of SendUpdateVersionUserResponseCommand.
/// </summary>
public enum UpdateVersionUserAction {
  [pbr::OriginalName("UPDATE_VERSION_USER_ACTION_UNKNOWN")] Unknown = 0,
  [pbr::OriginalName("UPDATE_VERSION_USER_ACTION_APPROVE_NOW")] ApproveNow = 1,
  [pbr::OriginalName("UPDATE_VERSION_USER_ACTION_SNOOZE_UNTIL")] SnoozeUntil = 2,
  [pbr::OriginalName("UPDATE_VERSION_USER_ACTION_SHORT_SNOOZE")] ShortSnooze = 3,
}

/// <summary>
/// IgnoreSource is zero and is also the default source of SendUploadLogsCommand.
/// </summary>
public enum UploadLogsSource {
  [pbr::OriginalName("IgnoreSource")] IgnoreSource = 0,
  [pbr::OriginalName("UpgradeManagerSource")] UpgradeManagerSource = 1,
  [pbr::OriginalName("ContactSupportBtnSource")] ContactSupportBtnSource = 2,
  [pbr::OriginalName("TunnelWebConsoleCommand")] TunnelWebConsoleCommand = 3,
  [pbr::OriginalName("FeedbackManagerSource")] FeedbackManagerSource = 4,
  [pbr::OriginalName("CliCommand")] CliCommand = 5,
  [pbr::OriginalName("RemoteAction")] RemoteAction = 6,
}

public enum VersionLibraries {
  [pbr::OriginalName("Invalid")] Invalid = 0,
  [pbr::OriginalName("Pbs")] Pbs = 1,
}

/// <summary>
/// AutoStart is zero, so a message with this field unset reads as an automatic start.
/// </summary>
public enum VpnStartCmdType {
  [pbr::OriginalName("VpnStartCmdTypeAutoStart")] AutoStart = 0,
  [pbr::OriginalName("VpnStartCmdTypeManualStart")] ManualStart = 1,
  [pbr::OriginalName("VpnStartCmdTypeReconnectAfterSleep")] ReconnectAfterSleep = 2,
  [pbr::OriginalName("VpnStartCmdTypeDeferredAutoStart")] DeferredAutoStart = 3,
}

#endregion
