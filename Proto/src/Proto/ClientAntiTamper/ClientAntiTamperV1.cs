#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.ClientAntiTamper {

  #region Enums
  /// <summary>
  ///* ProtectLevel specifies what actions to take if the protection application is tampered with. </summary>
  public enum ProtectLevel {
    /// <summary>
    /// Numeric values are what travels on the wire, so renumbering or reusing a value breaks
    /// messages exchanged with the management service; OriginalName carries the schema name used in
    /// JSON form.
    /// </summary>
    [pbr::OriginalName("PROTECT_LEVEL_OFF")] Off = 0,
    [pbr::OriginalName("PROTECT_LEVEL_SILENT")] Silent = 1,
    [pbr::OriginalName("PROTECT_LEVEL_MONITOR")] Monitor = 2,
    [pbr::OriginalName("PROTECT_LEVEL_PROTECT")] Protect = 3,
  }

  /// <summary>
  /// Values not defined here can still arrive from a newer peer; protobuf keeps them as plain
  /// integers, so a switch over this enum needs a default branch.
  /// </summary>
  public enum OverrideReason {
    [pbr::OriginalName("OVERRIDE_REASON_NONE")] None = 0,
    [pbr::OriginalName("OVERRIDE_REASON_FORCED")] Forced = 1,
    [pbr::OriginalName("OVERRIDE_REASON_NO_SEEDS")] NoSeeds = 2,
    [pbr::OriginalName("OVERRIDE_REASON_NO_ALWAYSON")] NoAlwayson = 3,
    [pbr::OriginalName("OVERRIDE_REASON_SYS_CRASH")] SysCrash = 4,
    /// <summary>
    ///* Bypass password was provided. </summary>
    [pbr::OriginalName("OVERRIDE_REASON_FILE_BYPASS_CODE")] FileBypassCode = 5,
    /// <summary>
    ///* Bypass password was skipped. </summary>
    [pbr::OriginalName("OVERRIDE_REASON_FILE_BYPASS_NOCODE")] FileBypassNocode = 6,
    /// <summary>
    /// Values 7 to 9 and 11 are all temporary bypasses; a new reason should take the next free
    /// number rather than fill a gap.
    /// </summary>
    [pbr::OriginalName("OVERRIDE_REASON_TEMP_BYPASS_UPGRADE_CODE")] TempBypassUpgradeCode = 7,
    /// <summary>
    ///* Bypass until agent is uninstalled. </summary>
    [pbr::OriginalName("OVERRIDE_REASON_TEMP_BYPASS_UNINSTALL_CODE")] TempBypassUninstallCode = 8,
    [pbr::OriginalName("OVERRIDE_REASON_TEMP_BYPASS_MANUAL_CODE")] TempBypassManualCode = 9,
    [pbr::OriginalName("OVERRIDE_REASON_API_ERROR")] ApiError = 10,
    /// <summary>
    ///* Bypass until action is complete or fails </summary>
    [pbr::OriginalName("OVERRIDE_REASON_TEMP_BYPASS_ACTION")] TempBypassAction = 11,
  }

  #endregion

}

#endregion Designer generated code
