/*
 * Two enums carried as plain numbers in control plane messages: BladeType names the app running a
 * control plane task, and ControlPlaneActionsErrorCodes reports why an action failed. Each
 * member's OriginalName attribute keeps its name from the protobuf schema, and Google.Protobuf's
 * JSON formatter writes and reads that name instead of the C# member name. Renumbering a member
 * changes what it means on the wire for any peer still using the old number.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.ControlPlane {

  #region Enums
  /// <summary>
  ///  Blade type for the app executing the control plane task </summary>
  public enum BladeType {
    /// <summary>
    /// Zero is what a reader gets when the field was never set, so an unset blade type and an
    /// explicit Unknown look the same.
    /// </summary>
    [pbr::OriginalName("UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("CORE")] Core = 1,
    [pbr::OriginalName("EPP")] Epp = 2,
    [pbr::OriginalName("SDP")] Sdp = 3,
  }

  /// <summary>
  /// Codes are banded by action family, as the range comments below mark; the family follows from
  /// the band, e.g. 133 falls in 131-140 and is a ForceUpgrade error. Each family uses only part of
  /// its band, e.g. Always-on Bypass uses 101-105 of 101-110, so new codes can be added inside a
  /// family's band without moving others.
  /// </summary>
  public enum ControlPlaneActionsErrorCodes {
    /*
      generic internal errors 0-99
    */
    [pbr::OriginalName("ActionsErrorUnknown")] ActionsErrorUnknown = 0,
    /// <summary>
    /// The generic internal band spans 0-99, but only 0-12 are taken.
    /// </summary>
    [pbr::OriginalName("ActionsErrorInternal")] ActionsErrorInternal = 1,
    [pbr::OriginalName("ActionsErrorInternalRestartWhileRunning")] ActionsErrorInternalRestartWhileRunning = 2,
    [pbr::OriginalName("ActionsErrorInternalTimeout")] ActionsErrorInternalTimeout = 3,
    [pbr::OriginalName("ActionsErrorInternalUnSupportedActionType")] ActionsErrorInternalUnSupportedActionType = 4,
    [pbr::OriginalName("ActionsErrorInternalFailedToStart")] ActionsErrorInternalFailedToStart = 5,
    [pbr::OriginalName("ActionsErrorInternalFailedToTerminate")] ActionsErrorInternalFailedToTerminate = 6,
    [pbr::OriginalName("ActionsErrorInternalFailedToCancel")] ActionsErrorInternalFailedToCancel = 7,
    [pbr::OriginalName("ActionsErrorInternalFailedToGetParams")] ActionsErrorInternalFailedToGetParams = 8,
    /// <summary>
    /// The four hash codes, 9 through 12, each name a different hash failure, so a caller can tell
    /// a missing hash from a mismatch.
    /// </summary>
    [pbr::OriginalName("ActionsErrorInternalHashMissing")] ActionsErrorInternalHashMissing = 9,
    [pbr::OriginalName("ActionsErrorInternalHashIdentityUnavailable")] ActionsErrorInternalHashIdentityUnavailable = 10,
    [pbr::OriginalName("ActionsErrorInternalHashComputationFailed")] ActionsErrorInternalHashComputationFailed = 11,
    [pbr::OriginalName("ActionsErrorInternalHashMismatch")] ActionsErrorInternalHashMismatch = 12,
    /*
      Always-on Bypass 101-110
    */
    [pbr::OriginalName("ActionsErrorAlwaysOnBypassInternal")] ActionsErrorAlwaysOnBypassInternal = 101,
    /// <summary>
    /// A second start request while a bypass is running reports this code rather than a generic
    /// internal error.
    /// </summary>
    [pbr::OriginalName("ActionsErrorAlwaysOnBypassAlreadyRunning")] ActionsErrorAlwaysOnBypassAlreadyRunning = 102,
    [pbr::OriginalName("ActionsErrorAlwaysOnBypassInternalPollingTimeout")] ActionsErrorAlwaysOnBypassInternalPollingTimeout = 103,
    [pbr::OriginalName("ActionsErrorAlwaysOnBypassAlwaysOnDisabled")] ActionsErrorAlwaysOnBypassAlwaysOnDisabled = 104,
    [pbr::OriginalName("ActionsErrorAlwaysOnBypassInternalRejected")] ActionsErrorAlwaysOnBypassInternalRejected = 105,
    /*
      Anti-tamper Bypass 111-120
    */
    [pbr::OriginalName("ActionsErrorAntiTamperBypassInternal")] ActionsErrorAntiTamperBypassInternal = 111,
    /// <summary>
    /// Anti-tamper bypass uses only 111-113 of its 111-120 band.
    /// </summary>
    [pbr::OriginalName("ActionsErrorAntiTamperBypassFailed")] ActionsErrorAntiTamperBypassFailed = 112,
    [pbr::OriginalName("ActionsErrorAntiTamperBypassInternalPollingTimeout")] ActionsErrorAntiTamperBypassInternalPollingTimeout = 113,
    /*
      LogCollection 121-130
    */
    [pbr::OriginalName("ActionsErrorLogCollectionInternal")] ActionsErrorLogCollectionInternal = 121,
    /// <summary>
    /// A canceled log collection has its own code, 123, separate from the upload failure.
    /// </summary>
    [pbr::OriginalName("ActionsErrorLogCollectionFailedToUpload")] ActionsErrorLogCollectionFailedToUpload = 122,
    [pbr::OriginalName("ActionsErrorLogCollectionCanceled")] ActionsErrorLogCollectionCanceled = 123,
    /*
      ForceUpgrade 131-140
    */
    [pbr::OriginalName("ActionsErrorForceUpgradeInternal")] ActionsErrorForceUpgradeInternal = 131,
    /// <summary>
    /// ForceUpgrade uses 131-139, nearly its whole 131-140 band, leaving one free number, 140.
    /// </summary>
    [pbr::OriginalName("ActionsErrorForceUpgradeCheckFailed")] ActionsErrorForceUpgradeCheckFailed = 132,
    [pbr::OriginalName("ActionsErrorForceUpgradeDownloadFailed")] ActionsErrorForceUpgradeDownloadFailed = 133,
    [pbr::OriginalName("ActionsErrorForceUpgradeInstallerLaunchFailed")] ActionsErrorForceUpgradeInstallerLaunchFailed = 134,
    [pbr::OriginalName("ActionsErrorForceUpgradeInstallFailed")] ActionsErrorForceUpgradeInstallFailed = 135,
    [pbr::OriginalName("ActionsErrorForceUpgradeUnsupported")] ActionsErrorForceUpgradeUnsupported = 136,
    [pbr::OriginalName("ActionsErrorForceUpgradeTimeout")] ActionsErrorForceUpgradeTimeout = 137,
    [pbr::OriginalName("ActionsErrorForceUpgradeAlreadyInProgress")] ActionsErrorForceUpgradeAlreadyInProgress = 138,
    [pbr::OriginalName("ActionsErrorForceUpgradeTerminated")] ActionsErrorForceUpgradeTerminated = 139,
  }

  #endregion

}

#endregion Designer generated code
