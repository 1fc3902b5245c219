/*
 * Protobuf enums for anti-tamper protection: operation kinds, event kinds, error codes, bypass
 * types and bypass outcomes. Every enum keeps zero as its NONE member, which is what an unset
 * proto3 field reads as, so zero never names a real operation, event, error, bypass or result.
 * OriginalName holds the schema name used by reflection and JSON.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.ClientAntiTamper {

  #region Enums
  /// <summary>
  /// Values fall in contiguous ranges by target: 1–3 process and thread operations, 4–13 registry
  /// operations and 14–18 file operations. The enum does not enforce this grouping, so a new member
  /// placed out of range breaks any range check built on it.
  /// </summary>
  public enum ClientTamperOperation {
    [pbr::OriginalName("TAMPER_OPERATION_NONE")] TamperOperationNone = 0,
    [pbr::OriginalName("TAMPER_OPERATION_PROCESS_STOP")] TamperOperationProcessStop = 1,
    [pbr::OriginalName("TAMPER_OPERATION_PROCESS_MEMORY_ACCESS")] TamperOperationProcessMemoryAccess = 2,
    [pbr::OriginalName("TAMPER_OPERATION_CREATE_TREAD")] TamperOperationCreateTread = 3,
    [pbr::OriginalName("TAMPER_OPERATION_REG_DELETE_KEY")] TamperOperationRegDeleteKey = 4,
    [pbr::OriginalName("TAMPER_OPERATION_REG_DELETE_VALUE")] TamperOperationRegDeleteValue = 5,
    [pbr::OriginalName("TAMPER_OPERATION_REG_SET_VALUE")] TamperOperationRegSetValue = 6,
    [pbr::OriginalName("TAMPER_OPERATION_REG_SET_KEY_INFO")] TamperOperationRegSetKeyInfo = 7,
    [pbr::OriginalName("TAMPER_OPERATION_REG_SET_KEY_SECURITY_INFO")] TamperOperationRegSetKeySecurityInfo = 8,
    [pbr::OriginalName("TAMPER_OPERATION_REG_RENAME_KEY")] TamperOperationRegRenameKey = 9,
    [pbr::OriginalName("TAMPER_OPERATION_REG_LOAD_KEY")] TamperOperationRegLoadKey = 10,
    [pbr::OriginalName("TAMPER_OPERATION_REG_UNLOAD_KEY")] TamperOperationRegUnloadKey = 11,
    [pbr::OriginalName("TAMPER_OPERATION_REG_RESTORE_KEY")] TamperOperationRegRestoreKey = 12,
    [pbr::OriginalName("TAMPER_OPERATION_REG_REPLACE_KEY")] TamperOperationRegReplaceKey = 13,
    [pbr::OriginalName("TAMPER_OPERATION_FILE_CREATE")] TamperOperationFileCreate = 14,
    [pbr::OriginalName("TAMPER_OPERATION_FILE_DELETE")] TamperOperationFileDelete = 15,
    [pbr::OriginalName("TAMPER_OPERATION_FILE_WRITE")] TamperOperationFileWrite = 16,
    [pbr::OriginalName("TAMPER_OPERATION_FILE_RENAME")] TamperOperationFileRename = 17,
    [pbr::OriginalName("TAMPER_OPERATION_FILE_SET_SECURITY_INFO")] TamperOperationFileSetSecurityInfo = 18,
  }

  public enum AntiTamperEventType {
    [pbr::OriginalName("EVENT_TYPE_NONE")] EventTypeNone = 0,
    [pbr::OriginalName("EVENT_TYPE_PROTECT_STATE_CHANGE")] EventTypeProtectStateChange = 1,
    [pbr::OriginalName("EVENT_TYPE_ERROR")] EventTypeError = 2,
    [pbr::OriginalName("EVENT_TYPE_BYPASS")] EventTypeBypass = 3,
    [pbr::OriginalName("EVENT_TYPE_TAMPER")] EventTypeTamper = 4,
  }

  /// <summary>
  /// Only ErrorCodeNone means no error. Any nonzero code, including a raw number with no member
  /// here, names a failure kind.
  /// </summary>
  public enum AntiTamperErrorCode {
    [pbr::OriginalName("ERROR_CODE_NONE")] ErrorCodeNone = 0,
    [pbr::OriginalName("ERROR_CODE_PREV_SYS_FAILURE")] ErrorCodePrevSysFailure = 1,
    [pbr::OriginalName("ERROR_CODE_BSOD")] ErrorCodeBsod = 2,
    [pbr::OriginalName("ERROR_CODE_DRIVER_LOAD_FAILURE")] ErrorCodeDriverLoadFailure = 3,
    [pbr::OriginalName("ERROR_CODE_DRIVER_CONFIG_FAILURE")] ErrorCodeDriverConfigFailure = 4,
    [pbr::OriginalName("ERROR_CODE_SYS_EXT_FAILURE")] ErrorCodeSysExtFailure = 5,
    [pbr::OriginalName("ERROR_CODE_API_FAILURE")] ErrorCodeApiFailure = 6,
    [pbr::OriginalName("ERROR_CODE_ENABLE_PRIV_FAILURE")] ErrorCodeEnablePrivFailure = 7,
    [pbr::OriginalName("ERROR_CODE_FILTER_LOAD_FAILURE")] ErrorCodeFilterLoadFailure = 8,
    [pbr::OriginalName("ERROR_CODE_FILTER_CONNECT_COMM_PORT_FAILURE")] ErrorCodeFilterConnectCommPortFailure = 9,
    [pbr::OriginalName("ERROR_CODE_FILTER_SEND_MSG_FAILURE")] ErrorCodeFilterSendMsgFailure = 10,
    [pbr::OriginalName("ERROR_CODE_FILTER_GET_MSG_FAILURE")] ErrorCodeFilterGetMsgFailure = 11,
    [pbr::OriginalName("ERROR_CODE_FILTER_UNLOAD_FAILURE")] ErrorCodeFilterUnloadFailure = 12,
    [pbr::OriginalName("ERROR_CODE_NO_SEEDS")] ErrorCodeNoSeeds = 13,
    [pbr::OriginalName("ERROR_CODE_NOTIFICATION_THREAD_WAIT_API_FAILURE")] ErrorCodeNotificationThreadWaitApiFailure = 14,
    [pbr::OriginalName("ERROR_CODE_NOTIFICATION_THREAD_CANCEL_IO_FAILURE")] ErrorCodeNotificationThreadCancelIoFailure = 15,
  }

  /// <summary>
  /// The names combine scope and code use: a FILE bypass with or without a code, or a TEMP bypass
  /// with a code for upgrade, uninstall or manual. These TEMP values are 3–5, not the 0–2 of
  /// AntiTamperBypassSource, so map between the two with a switch.
  /// </summary>
  public enum AntiTamperBypassType {
    [pbr::OriginalName("BYPASS_TYPE_NONE")] BypassTypeNone = 0,
    [pbr::OriginalName("BYPASS_TYPE_FILE_BYPASS_CODE")] BypassTypeFileBypassCode = 1,
    [pbr::OriginalName("BYPASS_TYPE_FILE_BYPASS_NOCODE")] BypassTypeFileBypassNocode = 2,
    [pbr::OriginalName("BYPASS_TYPE_TEMP_BYPASS_UPGRADE_CODE")] BypassTypeTempBypassUpgradeCode = 3,
    [pbr::OriginalName("BYPASS_TYPE_TEMP_BYPASS_UNINSTALL_CODE")] BypassTypeTempBypassUninstallCode = 4,
    [pbr::OriginalName("BYPASS_TYPE_TEMP_BYPASS_MANUAL_CODE")] BypassTypeTempBypassManualCode = 5,
  }

  /// <summary>
  /// Only BypassResultSuccess (1) reports success. BypassResultNone (0) means no result was set and
  /// 2–5 are failures, so test for equality with Success rather than for a nonzero value.
  /// </summary>
  public enum AntiTamperBypassResult {
    [pbr::OriginalName("BYPASS_RESULT_NONE")] BypassResultNone = 0,
    [pbr::OriginalName("BYPASS_RESULT_SUCCESS")] BypassResultSuccess = 1,
    [pbr::OriginalName("BYPASS_RESULT_ERR_OPEN_FILE")] BypassResultErrOpenFile = 2,
    [pbr::OriginalName("BYPASS_RESULT_ERR_READ_FILE")] BypassResultErrReadFile = 3,
    [pbr::OriginalName("BYPASS_RESULT_ERR_INVALID_CODE")] BypassResultErrInvalidCode = 4,
    [pbr::OriginalName("BYPASS_RESULT_ERR_RATE_LIMIT")] BypassResultErrRateLimit = 5,
  }

  #endregion

}
