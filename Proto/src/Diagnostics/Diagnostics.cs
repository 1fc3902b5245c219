/*
 * Status enums for diagnostics: CheckStatus for each single check and OverallStatus for the run as
 * a whole. Both use zero as Unknown, which is what an unset field reads as.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Diagnostics {

  #region Enums
  public enum CheckStatus {
    /// <summary>UNKNOWN or default on initialization</summary>
    [pbr::OriginalName("CHECK_STATUS_UNKNOWN")] Unknown = 0,
    /// <summary>Check Passed</summary>
    [pbr::OriginalName("CHECK_STATUS_PASS")] Pass = 1,
    /// <summary>Check Passed with Warning</summary>
    [pbr::OriginalName("CHECK_STATUS_WARNING")] Warning = 2,
    /// <summary>Check Failed</summary>
    [pbr::OriginalName("CHECK_STATUS_FAIL")] Fail = 3,
    /// <summary>Check Skipped</summary>
    [pbr::OriginalName("CHECK_STATUS_SKIPPED")] Skipped = 4,
    /// <summary>Is running</summary>
    [pbr::OriginalName("CHECK_STATUS_RUNNING")] Running = 5,
  }

  /// <summary>
  /// NotRun (6) is distinct from Unknown (0). An unset field reads as Unknown, so only an explicit
  /// NotRun carries that status.
  /// </summary>
  public enum OverallStatus {
    [pbr::OriginalName("OVERALL_STATUS_UNKNOWN")] Unknown = 0,
    [pbr::OriginalName("OVERALL_STATUS_READY")] Ready = 1,
    [pbr::OriginalName("OVERALL_STATUS_DEGRADED")] Degraded = 2,
    [pbr::OriginalName("OVERALL_STATUS_BLOCKED")] Blocked = 3,
    [pbr::OriginalName("OVERALL_STATUS_NEEDS_ADMIN_REVIEW")] NeedsAdminReview = 4,
    [pbr::OriginalName("OVERALL_STATUS_INCONCLUSIVE")] Inconclusive = 5,
    [pbr::OriginalName("OVERALL_STATUS_NOT_RUN")] NotRun = 6,
  }

  #endregion

}
