#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Coresvc {

  /// <summary>Holder for reflection information generated from coresvc_ipc.proto</summary>
  public static partial class CoresvcIpcReflection {
    #region Descriptor
    /// <summary>File descriptor for coresvc_ipc.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property is what first triggers the static constructor, because the class
      // declares an explicit static constructor and so initializes on first static member access.
      // The first caller therefore pays the whole decoding and linking cost, and every later
      // caller gets the same instance without rebuilding anything. If initialization threw, this
      // getter rethrows TypeInitializationException on every later access for the rest of the
      // process rather than returning null, so a bad descriptor fails loudly and consistently
      // instead of handing callers a missing or half-built schema.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor and read here only through Descriptor. The CLR runs
    /// that constructor once, under its own lock, so no extra synchronization is needed around this
    /// field. The assignment happens only after FromGeneratedCode has returned a complete,
    /// cross-linked descriptor, so a reader never observes a partly built schema. The field is not
    /// readonly, so nothing but convention keeps other code in this class from replacing it after
    /// initialization; changing that would break the one-instance guarantee callers of Descriptor
    /// rely on.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs before any static member of this class is first used, and at most once. The order
    /// inside matters: the descriptor bytes are decoded first, and the dependency descriptor is
    /// read while the argument list for FromGeneratedCode is being built, which forces the common
    /// control-plane reflection class to initialize its own descriptor before this one is linked
    /// against it. Any exception thrown here, from decoding or from linking, leaves the whole class
    /// unusable, because the type initializer is not retried on later access.
    /// </summary>
    static CoresvcIpcReflection() {
      // The serialized descriptor is stored as base64 split across many string literals;
      // string.Concat joins them into one string before decoding, so a chunk boundary may fall
      // anywhere, even inside a four-character group, without changing the decoded bytes. The
      // result is a serialized FileDescriptorProto, the form FromGeneratedCode expects. Malformed
      // base64 from a hand edit would throw FormatException here, which surfaces as a type
      // initialization failure of this class. The data must be replaced as a whole from the
      // schema, never patched piece by piece.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChFjb3Jlc3ZjX2lwYy5wcm90bxIHY29yZXN2YxoaY29udHJvbF9wbGFuZS9j",
            "b21tb24ucHJvdG8i2gYKEkNvbXBvbmVudFRvQ29yZVN2YxIzCgR0eXBlGAEg",
            "ASgOMiAuY29yZXN2Yy5Db21wb25lbnRUb0NvcmVTdmMuVHlwZUgBiAEBEhcK",
            "CnJlcXVlc3RfaWQYAiABKA1IAogBARIzCgZzb3VyY2UYAyABKA4yHi5wcm90",
            "by5jb250cm9sX3BsYW5lLkJsYWRlVHlwZUgDiAEBEjQKEHJlZ2lzdGVyX3Jl",
            "cXVlc3QYCiABKAsyGC5jb3Jlc3ZjLlJlZ2lzdGVyUmVxdWVzdEgAEjkKD2lk",
            "ZW50aXR5X3VwZGF0ZRgLIAEoCzIeLmNvcmVzdmMuSWRlbnRpdHlVcGRhdGVS",
            "ZXF1ZXN0SAASNQoNc3RhdHVzX3VwZGF0ZRgMIAEoCzIcLmNvcmVzdmMuU3Rh",
            "dHVzVXBkYXRlUmVxdWVzdEgAEkMKEWFkYXB0ZXJfaXBfdXBkYXRlGA0gASgL",
            "MiYuY29yZXN2Yy5EZWZhdWx0QWRhcHRlcklwVXBkYXRlUmVxdWVzdEgAEiYK",
            "BWV2ZW50GA4gASgLMhUuY29yZXN2Yy5FdmVudFJlcXVlc3RIABJCChRhY3Rp",
            "b25fc3RhdHVzX3VwZGF0ZRgPIAEoCzIiLmNvcmVzdmMuQWN0aW9uU3RhdHVz",
            "VXBkYXRlUmVxdWVzdEgAEkQKFWxvZ19jb2xsZWN0aW9uX3Jlc3VsdBgQIAEo",
            "CzIjLmNvcmVzdmMuTG9nQ29sbGVjdGlvblJlc3VsdFJlcXVlc3RIABI+ChRh",
            "bnRpX3RhbXBlcmluZ19zdGF0ZRgRIAEoCzIeLmNvcmVzdmMuQW50aVRhbXBl",
            "cmluZ1N0YXRlTXNnSAAitgEKBFR5cGUSCgoGTm90U2V0EAASDAoIUmVnaXN0",
            "ZXIQARISCg5JZGVudGl0eVVwZGF0ZRACEhAKDFN0YXR1c1VwZGF0ZRADEhoK",
            "FkRlZmF1bHRBZGFwdGVySXBVcGRhdGUQBBIJCgVFdmVudBAFEhYKEkFjdGlv",
            "blN0YXR1c1VwZGF0ZRAGEhcKE0xvZ0NvbGxlY3Rpb25SZXN1bHQQBxIWChJB",
            "bnRpVGFtcGVyaW5nU3RhdGUQCEIGCgRib2R5QgcKBV90eXBlQg0KC19yZXF1",
            "ZXN0X2lkQgkKB19zb3VyY2UilwYKEkNvcmVTdmNUb0NvbXBvbmVudBIzCgR0",
            "eXBlGAEgASgOMiAuY29yZXN2Yy5Db3JlU3ZjVG9Db21wb25lbnQuVHlwZUgB",
            "iAEBEhcKCnJlcXVlc3RfaWQYAiABKA1IAogBARIzCgZ0YXJnZXQYAyABKA4y",
            "Hi5wcm90by5jb250cm9sX3BsYW5lLkJsYWRlVHlwZUgDiAEBEjYKEXJlZ2lz",
            "dGVyX3Jlc3BvbnNlGAogASgLMhkuY29yZXN2Yy5SZWdpc3RlclJlc3BvbnNl",
            "SAASPwoUY29uZmlndXJhdGlvbl91cGRhdGUYCyABKAsyHy5jb3Jlc3ZjLkNv",
            "bmZpZ3VyYXRpb25VcGRhdGVNc2dIABIzCg5hY3Rpb25fcmVxdWVzdBgMIAEo",
            "CzIZLmNvcmVzdmMuQWN0aW9uUmVxdWVzdE1zZ0gAEiwKCHJlc3BvbnNlGA0g",
            "ASgLMhguY29yZXN2Yy5HZW5lcmljUmVzcG9uc2VIABJEChRjb250cm9sX3Bs",
            "YW5lX3N0YXR1cxgOIAEoCzIkLmNvcmVzdmMuQ29udHJvbFBsYW5lU3RhdHVz",
            "VXBkYXRlTXNnSAASNwoQYWN0aW9uX3Rlcm1pbmF0ZRgPIAEoCzIbLmNvcmVz",
            "dmMuQWN0aW9uVGVybWluYXRlTXNnSAASMQoNcmVnaW9uYWxfdXJscxgQIAEo",
            "CzIYLmNvcmVzdmMuUmVnaW9uYWxVcmxzTXNnSAAixAEKBFR5cGUSCgoGTm90",
            "U2V0EAASFAoQUmVnaXN0ZXJSZXNwb25zZRABEhUKEUlkZW50aXR5QnJvYWRj",
            "YXN0EAISFwoTQ29uZmlndXJhdGlvblVwZGF0ZRADEhEKDUFjdGlvblJlcXVl",
            "c3QQBBIMCghSZXNwb25zZRAFEhwKGENvbnRyb2xQbGFuZVN0YXR1c1VwZGF0",
            "ZRAGEhMKD0FjdGlvblRlcm1pbmF0ZRAHEhYKElJlZ2lvbmFsVXJsc1VwZGF0",
            "ZRAIQgYKBGJvZHlCBwoFX3R5cGVCDQoLX3JlcXVlc3RfaWRCCQoHX3Rhcmdl",
            "dCIzCg9SZWdpc3RlclJlcXVlc3QSFAoHdmVyc2lvbhgBIAEoCUgAiAEBQgoK",
            "CF92ZXJzaW9uIpABChBSZWdpc3RlclJlc3BvbnNlEhQKB3N1Y2Nlc3MYASAB",
            "KAhIAIgBARIaCg1lcnJvcl9tZXNzYWdlGAIgASgJSAGIAQESGgoNY29ubmVj",
            "dGlvbl9pZBgDIAEoDUgCiAEBQgoKCF9zdWNjZXNzQhAKDl9lcnJvcl9tZXNz",
            "YWdlQhAKDl9jb25uZWN0aW9uX2lkIvkBChVJZGVudGl0eVVwZGF0ZVJlcXVl",
            "c3QSEgoFdG9rZW4YASABKAlIAIgBARIXCgphY2NvdW50X2lkGAIgASgJSAGI",
            "AQESFgoJZm9ybWF0aW9uGAMgASgJSAKIAQESFAoHdXNlcl9pZBgEIAEoDUgD",
            "iAEBEhcKCnVzZXJfZW1haWwYBSABKAlIBIgBARIZCgxhY2NvdW50X25hbWUY",
            "BiABKAlIBYgBAUIICgZfdG9rZW5CDQoLX2FjY291bnRfaWRCDAoKX2Zvcm1h",
            "dGlvbkIKCghfdXNlcl9pZEINCgtfdXNlcl9lbWFpbEIPCg1fYWNjb3VudF9u",
            "YW1lIj8KE1N0YXR1c1VwZGF0ZVJlcXVlc3QSGAoLc3RhdHVzX2pzb24YASAB",
            "KAlIAIgBAUIOCgxfc3RhdHVzX2pzb24icwodRGVmYXVsdEFkYXB0ZXJJcFVw",
            "ZGF0ZVJlcXVlc3QSFwoKaXBfYWRkcmVzcxgBIAEoCUgAiAEBEhkKDGFkYXB0",
            "ZXJfbmFtZRgCIAEoCUgBiAEBQg0KC19pcF9hZGRyZXNzQg8KDV9hZGFwdGVy",
            "X25hbWUiJwoMRXZlbnRSZXF1ZXN0EhcKD2V2ZW50X2RhdGFfanNvbhgCIAMo",
            "CSKRAQoZQWN0aW9uU3RhdHVzVXBkYXRlUmVxdWVzdBIWCglhY3Rpb25faWQY",
            "ASABKAlIAIgBARITCgZzdGF0dXMYAiABKAVIAYgBARIbCg5yZXN1bHRfbWVz",
            "c2FnZRgDIAEoCUgCiAEBQgwKCl9hY3Rpb25faWRCCQoHX3N0YXR1c0IRCg9f",
            "cmVzdWx0X21lc3NhZ2UiUAoWQ29uZmlndXJhdGlvblVwZGF0ZU1zZxIfChJj",
            "b25maWd1cmF0aW9uX2pzb24YASABKAlIAIgBAUIVChNfY29uZmlndXJhdGlv",
            "bl9qc29uIpQBChBBY3Rpb25SZXF1ZXN0TXNnEhYKCWFjdGlvbl9pZBgBIAEo",
            "CUgAiAEBEhgKC2FjdGlvbl90eXBlGAIgASgJSAGIAQESHAoPcGFyYW1ldGVy",
            "c19qc29uGAMgASgJSAKIAQFCDAoKX2FjdGlvbl9pZEIOCgxfYWN0aW9uX3R5",
            "cGVCEgoQX3BhcmFtZXRlcnNfanNvbiJhCg9HZW5lcmljUmVzcG9uc2USFAoH",
            "c3VjY2VzcxgBIAEoCEgAiAEBEhoKDWVycm9yX21lc3NhZ2UYAiABKAlIAYgB",
            "AUIKCghfc3VjY2Vzc0IQCg5fZXJyb3JfbWVzc2FnZSK7AgobQ29udHJvbFBs",
            "YW5lU3RhdHVzVXBkYXRlTXNnEhYKCWNvbm5lY3RlZBgBIAEoCEgAiAEBEhgK",
            "C2VuZHBvaW50X2lkGAIgASgJSAGIAQESJQoYcmVnaXN0cmF0aW9uX3Jlc3Vs",
            "dF9jb2RlGAMgASgFSAKIAQESIAoTcmVnaXN0cmF0aW9uX3JlYXNvbhgEIAEo",
            "CUgDiAEBEhkKDGNlcnRfZXhwaXJlZBgFIAEoCEgEiAEBEhUKCGFnZW50X2lk",
            "GAYgASgJSAWIAQFCDAoKX2Nvbm5lY3RlZEIOCgxfZW5kcG9pbnRfaWRCGwoZ",
            "X3JlZ2lzdHJhdGlvbl9yZXN1bHRfY29kZUIWChRfcmVnaXN0cmF0aW9uX3Jl",
            "YXNvbkIPCg1fY2VydF9leHBpcmVkQgsKCV9hZ2VudF9pZCI6ChJBY3Rpb25U",
            "ZXJtaW5hdGVNc2cSFgoJYWN0aW9uX2lkGAEgASgJSACIAQFCDAoKX2FjdGlv",
            "bl9pZCLEAQoaTG9nQ29sbGVjdGlvblJlc3VsdFJlcXVlc3QSFAoHc3VjY2Vz",
            "cxgBIAEoCEgAiAEBEhkKDGFyY2hpdmVfcGF0aBgCIAEoCUgBiAEBEhkKDHJl",
            "ZmVyZW5jZV9pZBgDIAEoCUgCiAEBEhoKDWVycm9yX21lc3NhZ2UYBCABKAlI",
            "A4gBAUIKCghfc3VjY2Vzc0IPCg1fYXJjaGl2ZV9wYXRoQg8KDV9yZWZlcmVu",
            "Y2VfaWRCEAoOX2Vycm9yX21lc3NhZ2UiQwoVQW50aVRhbXBlcmluZ1N0YXRl",
            "TXNnEhkKDGlzX3Byb3RlY3RlZBgBIAEoCEgAiAEBQg8KDV9pc19wcm90ZWN0",
            "ZWQinAEKD1JlZ2lvbmFsVXJsc01zZxIXCgphY2NvdW50X2lkGAEgASgJSACI",
            "AQESFgoJZm9ybWF0aW9uGAIgASgJSAGIAQESMgoEdXJscxgDIAEoCzIfLmNv",
            "cmVzdmMuUmVnaW9uYWxTZXJ2aWNlVXJsc01zZ0gCiAEBQg0KC19hY2NvdW50",
            "X2lkQgwKCl9mb3JtYXRpb25CBwoFX3VybHMilAUKFlJlZ2lvbmFsU2Vydmlj",
            "ZVVybHNNc2cSHQoQcmVnaXN0cmF0aW9uX3VybBgBIAEoCUgAiAEBEicKGmNl",
            "cnRpZmllZF9yZWdpc3RyYXRpb25fdXJsGAIgASgJSAGIAQESLwoiY2VydGlm",
            "aWVkX3JlZ2lzdHJhdGlvbl9zZXJ2aWNlX3VybBgDIAEoCUgCiAEBEh8KEmNv",
            "bmZpZ19zZXJ2aWNlX3VybBgEIAEoCUgDiAEBEh8KEm9ubGluZV9zZXJ2aWNl",
            "X3VybBgFIAEoCUgEiAEBEicKGmNsaWVudF91cGdyYWRlX3NlcnZpY2VfdXJs",
            "GAYgASgJSAWIAQESIwoWbG9nX3VwbG9hZF9zZXJ2aWNlX3VybBgHIAEoCUgG",
            "iAEBEiIKFXRlbGVtZXRyeV9zZXJ2aWNlX3VybBgIIAEoCUgHiAEBEiAKE2Fj",
            "dGlvbnNfc2VydmljZV91cmwYCSABKAlICIgBARIfChJldmVudHNfc2Vydmlj",
            "ZV91cmwYCiABKAlICYgBAUITChFfcmVnaXN0cmF0aW9uX3VybEIdChtfY2Vy",
            "dGlmaWVkX3JlZ2lzdHJhdGlvbl91cmxCJQojX2NlcnRpZmllZF9yZWdpc3Ry",
            "YXRpb25fc2VydmljZV91cmxCFQoTX2NvbmZpZ19zZXJ2aWNlX3VybEIVChNf",
            "b25saW5lX3NlcnZpY2VfdXJsQh0KG19jbGllbnRfdXBncmFkZV9zZXJ2aWNl",
            "X3VybEIZChdfbG9nX3VwbG9hZF9zZXJ2aWNlX3VybEIYChZfdGVsZW1ldHJ5",
            "X3NlcnZpY2VfdXJsQhYKFF9hY3Rpb25zX3NlcnZpY2VfdXJsQhUKE19ldmVu",
            "dHNfc2VydmljZV91cmxiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes, resolves imports against the dependency array, whose
      // entries must follow the import order recorded in the data, and pairs each message
      // descriptor with the GeneratedClrTypeInfo at the same index, so this list must keep the
      // schema's message order. Each entry gives the class, its parser, property names in field
      // order, oneof names and nested enums. ComponentToCoreSvc, for example, lists eleven
      // properties and four oneofs: Body, plus Type, RequestId and Source, synthetic oneofs
      // backing proto3 optional fields. EventRequest passes null, declaring no oneof. The outer
      // nulls mean no file-level enums or extensions.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Proto.ControlPlane.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.ComponentToCoreSvc), global::Coresvc.ComponentToCoreSvc.Parser, new[]{ "Type", "RequestId", "Source", "RegisterRequest", "IdentityUpdate", "StatusUpdate", "AdapterIpUpdate", "Event", "ActionStatusUpdate", "LogCollectionResult", "AntiTamperingState" }, new[]{ "Body", "Type", "RequestId", "Source" }, new[]{ typeof(global::Coresvc.ComponentToCoreSvc.Types.Type) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.CoreSvcToComponent), global::Coresvc.CoreSvcToComponent.Parser, new[]{ "Type", "RequestId", "Target", "RegisterResponse", "ConfigurationUpdate", "ActionRequest", "Response", "ControlPlaneStatus", "ActionTerminate", "RegionalUrls" }, new[]{ "Body", "Type", "RequestId", "Target" }, new[]{ typeof(global::Coresvc.CoreSvcToComponent.Types.Type) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.RegisterRequest), global::Coresvc.RegisterRequest.Parser, new[]{ "Version" }, new[]{ "Version" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.RegisterResponse), global::Coresvc.RegisterResponse.Parser, new[]{ "Success", "ErrorMessage", "ConnectionId" }, new[]{ "Success", "ErrorMessage", "ConnectionId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.IdentityUpdateRequest), global::Coresvc.IdentityUpdateRequest.Parser, new[]{ "Token", "AccountId", "Formation", "UserId", "UserEmail", "AccountName" }, new[]{ "Token", "AccountId", "Formation", "UserId", "UserEmail", "AccountName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.StatusUpdateRequest), global::Coresvc.StatusUpdateRequest.Parser, new[]{ "StatusJson" }, new[]{ "StatusJson" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.DefaultAdapterIpUpdateRequest), global::Coresvc.DefaultAdapterIpUpdateRequest.Parser, new[]{ "IpAddress", "AdapterName" }, new[]{ "IpAddress", "AdapterName" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.EventRequest), global::Coresvc.EventRequest.Parser, new[]{ "EventDataJson" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.ActionStatusUpdateRequest), global::Coresvc.ActionStatusUpdateRequest.Parser, new[]{ "ActionId", "Status", "ResultMessage" }, new[]{ "ActionId", "Status", "ResultMessage" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.ConfigurationUpdateMsg), global::Coresvc.ConfigurationUpdateMsg.Parser, new[]{ "ConfigurationJson" }, new[]{ "ConfigurationJson" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.ActionRequestMsg), global::Coresvc.ActionRequestMsg.Parser, new[]{ "ActionId", "ActionType", "ParametersJson" }, new[]{ "ActionId", "ActionType", "ParametersJson" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.GenericResponse), global::Coresvc.GenericResponse.Parser, new[]{ "Success", "ErrorMessage" }, new[]{ "Success", "ErrorMessage" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.ControlPlaneStatusUpdateMsg), global::Coresvc.ControlPlaneStatusUpdateMsg.Parser, new[]{ "Connected", "EndpointId", "RegistrationResultCode", "RegistrationReason", "CertExpired", "AgentId" }, new[]{ "Connected", "EndpointId", "RegistrationResultCode", "RegistrationReason", "CertExpired", "AgentId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.ActionTerminateMsg), global::Coresvc.ActionTerminateMsg.Parser, new[]{ "ActionId" }, new[]{ "ActionId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.LogCollectionResultRequest), global::Coresvc.LogCollectionResultRequest.Parser, new[]{ "Success", "ArchivePath", "ReferenceId", "ErrorMessage" }, new[]{ "Success", "ArchivePath", "ReferenceId", "ErrorMessage" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.AntiTamperingStateMsg), global::Coresvc.AntiTamperingStateMsg.Parser, new[]{ "IsProtected" }, new[]{ "IsProtected" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.RegionalUrlsMsg), global::Coresvc.RegionalUrlsMsg.Parser, new[]{ "AccountId", "Formation", "Urls" }, new[]{ "AccountId", "Formation", "Urls" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Coresvc.RegionalServiceUrlsMsg), global::Coresvc.RegionalServiceUrlsMsg.Parser, new[]{ "RegistrationUrl", "CertifiedRegistrationUrl", "CertifiedRegistrationServiceUrl", "ConfigServiceUrl", "OnlineServiceUrl", "ClientUpgradeServiceUrl", "LogUploadServiceUrl", "TelemetryServiceUrl", "ActionsServiceUrl", "EventsServiceUrl" }, new[]{ "RegistrationUrl", "CertifiedRegistrationUrl", "CertifiedRegistrationServiceUrl", "ConfigServiceUrl", "OnlineServiceUrl", "ClientUpgradeServiceUrl", "LogUploadServiceUrl", "TelemetryServiceUrl", "ActionsServiceUrl", "EventsServiceUrl" }, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
