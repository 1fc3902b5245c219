#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using Proto.SdpClientEnums;
/// <summary>
/// Static holder with no instances. Its only state is the descriptor field, which is written once
/// by the static constructor and only read afterwards.
/// </summary>
public static class AccountmanagerReflection {

  #region Descriptor
  /// <summary>
  /// Entry point for protobuf reflection over these messages. The first read runs the static
  /// constructor, so callers always see a fully built descriptor. If that constructor throws, every
  /// later access throws TypeInitializationException instead of returning null.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only inside the static constructor. Nothing else writes to it, so no locking is
  /// needed when it is read.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The CLR runs this at most once, under its own type-initialization lock, before the first
  /// access to Descriptor. Concurrent first reads therefore all wait for the same single build.
  /// </summary>
  static AccountmanagerReflection() {
    // The string pieces are joined before decoding because Base64 must be decoded as one
    // continuous string. A piece boundary need not line up with a four-character group. Malformed
    // text would throw FormatException here, which then surfaces as a type-initialization failure.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "ChRhY2NvdW50bWFuYWdlci5wcm90bxoWc2RwX2NsaWVudF9lbnVtcy5wcm90",
          "byKjCwoOVlBOQ3JlZGVudGlhbHMSCgoCd3MYASABKAkSFAoMdXRzdGF0ZXRv",
          "a2VuGAIgASgJEg8KB2FjY291bnQYAyABKAkSEgoKbWFudWFsX3BvcBgEIAEo",
          "CRIdChVhZG1pbl9jb25uZWN0X2F0X2Jvb3QYBSABKAgSEQoJYWx3YXlzX29u",
          "GAYgASgIEhAKCHVzZXJuYW1lGAcgASgJEhAKCHBhc3N3b3JkGAggASgJEhIK",
          "CnNzb19jb29raWUYCSABKAkSFQoNYnlwYXNzX3NlY3JldBgKIAEoCRIUCgxh",
          "bGxvd19ieXBhc3MYCyABKAgSHAoUdXNlcl9jb25uZWN0X3N0YXJ0dXAYDCAB",
          "KAgSGgoSYWRtaW5fc3BsaXRfdHVubmVsGA0gASgIEiIKGmFkbWluX2xhbl9i",
          "bG9ja2luZ19lbmFibGVkGA4gASgIEhIKCmFjY291bnRfaWQYDyABKA0SDwoH",
          "dXNlcl9pZBgQIAEoDRITCgtjb19icmFuZGluZxgRIAEoCBIWCg5hZG1pbl9z",
          "dGVlcmluZxgSIAEoCBIaChJhZG1pbl9zdGVlcmluZ191cmwYFCABKAkSIwob",
          "ZW5hYmxlX3VzZXJfYXdhcmVuZXNzX2FnZW50GBUgASgIEh4KFmRpc2FibGVf",
          "dGNwX2Nvbm5lY3Rpb24YFiABKAgSHAoUZm9yY2VfdGNwX2Nvbm5lY3Rpb24Y",
          "FyABKAgSDgoGaXNfc3NvGBggASgIEhgKEHdpbmRvd3NfaWRlbnRpdHkYGSAB",
          "KAgSFgoOYXp1cmVhZF90ZW5hbnQYGiABKAkSEwoLYXp1cmVhZF91aWQYGyAB",
          "KAkSIwobdHJ1c3RlZF9uZXR3b3Jrc19wcmVkaWNhdGVzGBwgASgJEhcKD3N0",
          "YXJ0X21pbmltaXplZBgdIAEoCBIgCgtieXBhc3NfdHlwZRgeIAEoDjILLkJ5",
          "cGFzc1R5cGUSGwoTYnlwYXNzX2R1cmF0aW9uX3NlYxgfIAEoDRIXCg9hbGxv",
          "d19mYWlsX29wZW4YICABKAgSFAoMcGFjX2ZpbGVfdXJsGCEgASgJEhQKDHN1",
          "cHBvcnRfdHlwZRgiIAEoBRITCgtzdXBwb3J0X21zZxgjIAEoCRIaChJhenVy",
          "ZWFkX29ucHJlbV9zaWQYJCABKAkSGgoSbGFzdF9mb3JtYXRpb25fc3RyGCUg",
          "ASgJEicKH211bHRpX3JlZ2lvbl9jbGllbnRfdXBncmFkZV91cmwYJiABKAkS",
          "KQohbXVsdGlfcmVnaW9uX2NsaWVudF90ZWxlbWV0cnlfdXJsGCcgASgJEisK",
          "I211bHRpX3JlZ2lvbl9jbGllbnRfbG9nc191cGxvYWRfdXJsGCggASgJEi8K",
          "J211bHRpX3JlZ2lvbl9jbGllbnRfZmVlZGJhY2tfdXBsb2FkX3VybBgpIAEo",
          "CRInCh9hbnRpX3RhbXBlcl9ieXBhc3NfdXBncmFkZV9zZWVkGCogASgJEikK",
          "IWFudGlfdGFtcGVyX2J5cGFzc191bmluc3RhbGxfc2VlZBgrIAEoCRJRChlh",
          "bnRpX3RhbXBlcl9wcm90ZWN0X2xldmVsGCwgASgOMi4ucHJvdG8uc2RwX2Ns",
          "aWVudF9lbnVtcy5BbnRpVGFtcGVyUHJvdGVjdExldmVsEiQKHHByaXZhdGVf",
          "YWNjZXNzX3VzZXJfZGlzYWJsZWQYLSABKAgSKAogZW5hYmxlX2VkaXRfbWFu",
          "dWFsX3BvcF9zZWxlY3Rpb24YLiABKAgSFAoMZXBzdGF0ZXRva2VuGC8gASgJ",
          "EiMKG2FudGlfdGFtcGVyX2V4Y2x1c2lvbl9ydWxlcxgwIAEoCRISCgplbmFi",
          "bGVfcHFjGDEgASgIEiYKHmZhaWxfb3Blbl93YXRjaGRvZ190aW1lb3V0X3Nl",
          "YxgyIAEoDSJFChJWUE5DcmVkZW50aWFsc0xpc3QSEAoIc2VsZWN0ZWQYASAB",
          "KA0SHQoEbGlzdBgCIAMoCzIPLlZQTkNyZWRlbnRpYWxzIpcEChBDcmVkZW50",
          "aWFsc0ZvclVJEg8KB2FjY291bnQYASABKAkSEAoIdXNlcm5hbWUYAiABKAkS",
          "EgoKbWFudWFsX3BvcBgDIAEoCRIdCgR0eXBlGAQgASgOMg8uQ3JlZGVudGlh",
          "bFR5cGUSHQoVYWRtaW5fY29ubmVjdF9hdF9ib290GAUgASgIEhwKFHVzZXJf",
          "Y29ubmVjdF9zdGFydHVwGAYgASgIEhoKEmFkbWluX3NwbGl0X3R1bm5lbBgH",
          "IAEoCBIRCglhbHdheXNfb24YCCABKAgSEgoKaGF2ZUJ5cGFzcxgJIAEoCBIS",
          "CgphY2NvdW50X2lkGAogASgNEhMKC2NvX2JyYW5kaW5nGAsgASgIEg4KBmlz",
          "X3NzbxgMIAEoCBIYChB3aW5kb3dzX2lkZW50aXR5GA0gASgIEhcKD3N0YXJ0",
          "X21pbmltaXplZBgOIAEoCBIgCgtieXBhc3NfdHlwZRgPIAEoDjILLkJ5cGFz",
          "c1R5cGUSGwoTYnlwYXNzX2R1cmF0aW9uX3NlYxgQIAEoDRIXCg9hbGxvd19m",
          "YWlsX29wZW4YESABKAgSFAoMcGFjX2ZpbGVfdXJsGBIgASgJEhQKDHN1cHBv",
          "cnRfdHlwZRgTIAEoBRITCgtzdXBwb3J0X21zZxgUIAEoCRIoCiBlbmFibGVf",
          "ZWRpdF9tYW51YWxfcG9wX3NlbGVjdGlvbhgVIAEoCCJJChRDcmVkZW50aWFs",
          "c0xpc3RGb3JVSRIQCghzZWxlY3RlZBgBIAEoDRIfCgRsaXN0GAIgAygLMhEu",
          "Q3JlZGVudGlhbHNGb3JVSSJICgpWRElTZXNzaW9uEhAKCHVzZXJuYW1lGAEg",
          "ASgJEhMKC3Nlc3Npb25fa2V5GAIgASgNEhMKC2Nvbm5lY3RUaW1lGAMgASgD",
          "IjwKDlZESVNlc3Npb25MaXN0Eg8KB2FjY291bnQYASABKAkSGQoEbGlzdBgC",
          "IAMoCzILLlZESVNlc3Npb24qPgoOQ3JlZGVudGlhbFR5cGUSEQoNVVRDcmVk",
          "ZW50aWFscxAAEgoKBkxlZ2FjeRABEg0KCUxlZ2FjeVNTTxACKjsKCkJ5cGFz",
          "c1R5cGUSFQoRUmVxdWlyZXNBZG1pbkNvZGUQABIWChJSZXF1aXJlc1VzZXJS",
          "ZWFzb24QAWIGcHJvdG8z"));
    // The dependency array must contain the SdpClientEnums descriptor so type references in this
    // file can be resolved while it is built. The first typeof array lists the file's top-level
    // enums, CredentialType and BypassType, and the null after it means no extensions. The message
    // entries must follow the order in which the descriptor declares its messages, and each name
    // array must follow that message's field order, because names are matched to fields by
    // position. For example, VPNCredentialsList maps its two fields to Selected and List. The
    // trailing nulls on every entry mean no oneofs, nested enums, extensions or nested messages.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Proto.SdpClientEnums.SdpClientEnumsReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CredentialType), typeof(global::BypassType), }, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::VPNCredentials), global::VPNCredentials.Parser, new[]{ "Ws", "Utstatetoken", "Account", "ManualPop", "AdminConnectAtBoot", "AlwaysOn", "Username", "Password", "SsoCookie", "BypassSecret", "AllowBypass", "UserConnectStartup", "AdminSplitTunnel", "AdminLanBlockingEnabled", "AccountId", "UserId", "CoBranding", "AdminSteering", "AdminSteeringUrl", "EnableUserAwarenessAgent", "DisableTcpConnection", "ForceTcpConnection", "IsSso", "WindowsIdentity", "AzureadTenant", "AzureadUid", "TrustedNetworksPredicates", "StartMinimized", "BypassType", "BypassDurationSec", "AllowFailOpen", "PacFileUrl", "SupportType", "SupportMsg", "AzureadOnpremSid", "LastFormationStr", "MultiRegionClientUpgradeUrl", "MultiRegionClientTelemetryUrl", "MultiRegionClientLogsUploadUrl", "MultiRegionClientFeedbackUploadUrl", "AntiTamperBypassUpgradeSeed", "AntiTamperBypassUninstallSeed", "AntiTamperProtectLevel", "PrivateAccessUserDisabled", "EnableEditManualPopSelection", "Epstatetoken", "AntiTamperExclusionRules", "EnablePqc", "FailOpenWatchdogTimeoutSec" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::VPNCredentialsList), global::VPNCredentialsList.Parser, new[]{ "Selected", "List" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CredentialsForUI), global::CredentialsForUI.Parser, new[]{ "Account", "Username", "ManualPop", "Type", "AdminConnectAtBoot", "UserConnectStartup", "AdminSplitTunnel", "AlwaysOn", "HaveBypass", "AccountId", "CoBranding", "IsSso", "WindowsIdentity", "StartMinimized", "BypassType", "BypassDurationSec", "AllowFailOpen", "PacFileUrl", "SupportType", "SupportMsg", "EnableEditManualPopSelection" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::CredentialsListForUI), global::CredentialsListForUI.Parser, new[]{ "Selected", "List" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::VDISession), global::VDISession.Parser, new[]{ "Username", "SessionKey", "ConnectTime" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::VDISessionList), global::VDISessionList.Parser, new[]{ "Account", "List" }, null, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
