/*
 * Enums for the SDP client's anti-tamper level, app connection state, control plane registration,
 * network access level and always-on bypass kind, each sent as a number in protobuf messages. The
 * OriginalName strings are what JSON output uses. They keep a prefix such as "AppState" that the
 * C# members drop.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.SdpClientEnums {

  #region Enums
  /// <summary>
  /// ANTI-TAMPER
  /// </summary>
  public enum AntiTamperProtectLevel {
    /// <summary>
    /// The numbers 0-3 match ProtectLevel in Proto.ClientAntiTamper, so an int cast between the two
    /// enums keeps the same level. Their OriginalName strings differ, "Off" here against
    /// "PROTECT_LEVEL_OFF" there, so their JSON forms do not match.
    /// </summary>
    [pbr::OriginalName("Off")] Off = 0,
    [pbr::OriginalName("Silent")] Silent = 1,
    [pbr::OriginalName("Monitor")] Monitor = 2,
    [pbr::OriginalName("Protect")] Protect = 3,
  }

  /// <summary>
  ///* State of client API communications, as observed by the client. </summary>
  public enum AppState {
    /// <summary>
    /// Zero is the default for an unset field, so a message that omits the state reads as Unknown.
    /// </summary>
    [pbr::OriginalName("AppStateUnknown")] Unknown = 0,
    [pbr::OriginalName("AppStateWaitingForCredentials")] WaitingForCredentials = 1,
    [pbr::OriginalName("AppStateReady")] Ready = 2,
    [pbr::OriginalName("AppStateCytelioConnecting")] CytelioConnecting = 3,
    [pbr::OriginalName("AppStateWaitUserInput")] WaitUserInput = 4,
    [pbr::OriginalName("AppStateCytelioReconnectingWaitAdapter")] CytelioReconnectingWaitAdapter = 5,
    [pbr::OriginalName("AppStateClosing")] Closing = 6,
    [pbr::OriginalName("AppStateRunning")] Running = 7,
    [pbr::OriginalName("AppStateDeviceRevoked")] DeviceRevoked = 8,
    [pbr::OriginalName("AppStateBypass")] Bypass = 9,
    [pbr::OriginalName("AppStateTunnelNoDevice")] TunnelNoDevice = 10,
    [pbr::OriginalName("AppStateNotificationMessage")] NotificationMessage = 11,
    [pbr::OriginalName("AppStateServiceNotResponding")] ServiceNotResponding = 12,
    [pbr::OriginalName("AppStateServiceNotRespondingAlwaysOn")] ServiceNotRespondingAlwaysOn = 13,
    [pbr::OriginalName("AppStateConnectedUnauthenticated")] ConnectedUnauthenticated = 14,
    /// <summary>
    /// The C# name writes "Uipending", but JSON uses the schema name with "UIPending", so code
    /// matching on JSON strings must use the OriginalName form.
    /// </summary>
    [pbr::OriginalName("AppStateConnectedUnauthenticatedUIPending")] ConnectedUnauthenticatedUipending = 15,
    [pbr::OriginalName("AppStateConnectedReauthenticating")] ConnectedReauthenticating = 16,
    [pbr::OriginalName("AppStateConnectedReauthenticatingUIPending")] ConnectedReauthenticatingUipending = 17,
    [pbr::OriginalName("AppStatePreLogin")] PreLogin = 18,
    [pbr::OriginalName("AppStatePreLoginAuthenticatingUser")] PreLoginAuthenticatingUser = 19,
    [pbr::OriginalName("AppStatePreLoginAuthenticatingUserUIPending")] PreLoginAuthenticatingUserUipending = 20,
    [pbr::OriginalName("AppStateAuthenticatedUserReturningToPreLogin")] AuthenticatedUserReturningToPreLogin = 21,
    [pbr::OriginalName("AppStateTunnellessOfficeMode")] TunnellessOfficeMode = 22,
    [pbr::OriginalName("AppStateWaitAdapter")] WaitAdapter = 23,
    [pbr::OriginalName("AppStateFastReconnecting")] FastReconnecting = 24,
    [pbr::OriginalName("AppStateConnectingCaptivePortal")] ConnectingCaptivePortal = 25,
    /// <summary>
    /// UnittestMax holds the highest number in this enum, 26.
    /// </summary>
    [pbr::OriginalName("AppStateUnittestMax")] UnittestMax = 26,
  }

  /// <summary>
  ///* Values are sent to the central controller; must match exactly to the controller definition. </summary>
  public enum ControlPlaneRegistrationStatus {
    /// <summary>
    /// An unset status reads as Unknown, zero, and is sent as that number. On JSON the value
    /// appears with its full prefixed name, e.g. "ControlPlaneRegistrationStatusCertified" for
    /// Certified.
    /// </summary>
    [pbr::OriginalName("ControlPlaneRegistrationStatusUnknown")] Unknown = 0,
    [pbr::OriginalName("ControlPlaneRegistrationStatusNeedsToken")] NeedsToken = 1,
    [pbr::OriginalName("ControlPlaneRegistrationStatusFailed")] Failed = 2,
    [pbr::OriginalName("ControlPlaneRegistrationStatusCertified")] Certified = 3,
    [pbr::OriginalName("ControlPlaneRegistrationStatusBlocked")] Blocked = 4,
    [pbr::OriginalName("ControlPlaneRegistrationStatusBadToken")] BadToken = 5,
    [pbr::OriginalName("ControlPlaneRegistrationStatusDeleted")] Deleted = 6,
  }

  public enum SdpAccessLevel {
    /// <summary>
    /// Here zero is Full, so an unset access level reads as full access, not as no access.
    /// </summary>
    [pbr::OriginalName("SdpAccessLevelFull")] Full = 0,
    [pbr::OriginalName("SdpAccessLevelInternetOnly")] InternetOnly = 1,
    [pbr::OriginalName("SdpAccessLevelWanOnly")] WanOnly = 2,
    /// <summary>
    /// None is 3, not the zero default, so a reader only sees None when a sender sets it
    /// explicitly.
    /// </summary>
    [pbr::OriginalName("SdpAccessLevelNone")] None = 3,
  }

  public enum AlwaysOnBypassType {
    /// <summary>
    /// These OriginalName strings carry no prefix, so in JSON the bypass type appears as just
    /// "Unknown", "AdminCode", "UserReason" or "Action".
    /// </summary>
    [pbr::OriginalName("Unknown")] Unknown = 0,
    [pbr::OriginalName("AdminCode")] AdminCode = 1,
    [pbr::OriginalName("UserReason")] UserReason = 2,
    [pbr::OriginalName("Action")] Action = 3,
  }

  #endregion

}

#endregion Designer generated code
