/*
 * Protobuf-generated C# enums for the IPC contract. Each value's OriginalName attribute keeps the
 * name used in the .proto definition, which the library uses for reflection and JSON text. C# code
 * uses the shortened member names. Only the numbers go on the wire, so renumbering a value changes
 * what is sent and read. A field parsed from the wire may also hold a number that is not listed
 * here.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.Ipc {

  #region Messages

  /// <summary>
  /// = tunnel version (g_State.tunnelState);
  /// </summary>
  public enum AppState {
    /// <summary>
    /// The member names drop the AppState prefix found in the proto names.
    /// </summary>
    [pbr::OriginalName("AppStateTunnelNoDevice")] TunnelNoDevice = 0,
    [pbr::OriginalName("AppStateWaitingForCredentials")] WaitingForCredentials = 1,
    [pbr::OriginalName("AppStateReady")] Ready = 2,
    [pbr::OriginalName("AppStateCytelioConnecting")] CytelioConnecting = 3,
    [pbr::OriginalName("AppStateWaitUserInput")] WaitUserInput = 4,
    [pbr::OriginalName("AppStateCytelioReconnecting")] CytelioReconnecting = 5,
    [pbr::OriginalName("AppStateClosing")] Closing = 6,
    [pbr::OriginalName("AppStateRunning")] Running = 7,
    [pbr::OriginalName("AppStateDeviceRevoked")] DeviceRevoked = 8,
    [pbr::OriginalName("AppStateBypass")] Bypass = 9,
    [pbr::OriginalName("AppStateUnknown")] Unknown = 10,
    [pbr::OriginalName("AppStateNotificationMessage")] NotificationMessage = 11,
    [pbr::OriginalName("AppStateServiceNotResponding")] ServiceNotResponding = 12,
    [pbr::OriginalName("AppStateServiceNotRespondingNeverOff")] ServiceNotRespondingNeverOff = 13,
    [pbr::OriginalName("AppStateConnectedUnauthenticated")] ConnectedUnauthenticated = 14,
    [pbr::OriginalName("AppStateConnectedUnauthenticatedUIPending")] ConnectedUnauthenticatedUipending = 15,
    [pbr::OriginalName("AppStateConnectedReauthenticating")] ConnectedReauthenticating = 16,
    [pbr::OriginalName("AppStateConnectedReauthenticatingUIPending")] ConnectedReauthenticatingUipending = 17,
    [pbr::OriginalName("AppStateEppProtected")] EppProtected = 18,
    [pbr::OriginalName("AppStateEppNotProtected")] EppNotProtected = 19,
    [pbr::OriginalName("AppStateEppNeedAttention")] EppNeedAttention = 20,
    /// <summary>
    /// EppStarting at 21 is the highest state here; UnittestMax follows it at 22.
    /// </summary>
    [pbr::OriginalName("AppStateEppStarting")] EppStarting = 21,
    /// <summary>
    /// Replace with the highest value before values from tunnel
    /// </summary>
    [pbr::OriginalName("AppStateUnittestMax")] UnittestMax = 22,
  }

  public enum Constants {
    /// <summary>
    /// Proto3 enums need a zero value first, and Dummy fills that slot so the real constants keep
    /// their own numbers.
    /// </summary>
    [pbr::OriginalName("Dummy")] Dummy = 0,
    /// <summary>
    /// excl. null terminate, should not be used outside native part so assume UTF-8.
    /// </summary>
    [pbr::OriginalName("MaxUserAccountNameLength")] MaxUserAccountNameLength = 113,
    /// <summary>
    /// This has the same number, 113, as MaxUserAccountNameLength, which makes it an alias.
    /// PreferredAlias = false means the other name is used when the value is turned back into a
    /// name.
    /// </summary>
    [pbr::OriginalName("MaxPasswordLen", PreferredAlias = false)] MaxPasswordLen = 113,
    /// <summary>
    /// This is 8192, half the 16384-byte read buffer in VelleTecunicator.
    /// </summary>
    [pbr::OriginalName("MaxIpcMessageSize")] MaxIpcMessageSize = 8192,
    [pbr::OriginalName("NoMfaPinCode")] NoMfaPinCode = 1000000,
  }

  public enum CertificateActions {
    /// <summary>
    /// Add is 0, the default value, so an unset action field reads as Add.
    /// </summary>
    [pbr::OriginalName("Add")] Add = 0,
    [pbr::OriginalName("Delete")] Delete = 1,
  }

  public enum RegistrationStatus {
    /// <summary>
    /// Success is 0, the default value, so an unset status field reads as Success.
    /// </summary>
    [pbr::OriginalName("success")] Success = 0,
    [pbr::OriginalName("general_failure")] GeneralFailure = 1,
    [pbr::OriginalName("connection_error")] ConnectionError = 2,
    [pbr::OriginalName("bad_token")] BadToken = 3,
  }

  public enum NotificationType {
    /// <summary>
    /// Numbers 1 to 3 are unused. If one arrives on the wire, it still parses and is kept as the
    /// raw number.
    /// </summary>
    [pbr::OriginalName("CookieNo")] CookieNo = 0,
    [pbr::OriginalName("ConfigurationChanged")] ConfigurationChanged = 4,
    [pbr::OriginalName("ErrorMessage")] ErrorMessage = 5,
    [pbr::OriginalName("CaptivePortal")] CaptivePortal = 6,
    [pbr::OriginalName("UpdateVersionAvailable")] UpdateVersionAvailable = 7,
    [pbr::OriginalName("UpdateProgressNotification")] UpdateProgressNotification = 8,
    [pbr::OriginalName("UnauthenticatedTunnel")] UnauthenticatedTunnel = 9,
    [pbr::OriginalName("UnauthenticatedTunnelTokenUpdate")] UnauthenticatedTunnelTokenUpdate = 10,
    [pbr::OriginalName("UTSession")] Utsession = 11,
  }

  public enum VersionLibraries {
    [pbr::OriginalName("Pbs")] Pbs = 0,
    /// <summary>
    /// Invalid is 2, one past CytelioLib.
    /// </summary>
    [pbr::OriginalName("CytelioLib")] CytelioLib = 1,
    /// <summary>
    /// This should be last enum entry.
    /// </summary>
    [pbr::OriginalName("Invalid")] Invalid = 2,
  }

  #endregion

}

#endregion Designer generated code
