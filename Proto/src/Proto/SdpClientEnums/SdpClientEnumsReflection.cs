/*
 * Builds, once per process, the file descriptor for five enums (AppState, AntiTamperProtectLevel,
 * AlwaysOnBypassType, SdpAccessLevel and ControlPlaneRegistrationStatus) and exposes it through
 * Descriptor. The static constructor runs before any static member is first used, so Descriptor is
 * never read before it is assigned. The descriptor bytes are embedded as base64 text and linked to
 * the CLR enum types at that point.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.SdpClientEnums {

  /// <summary>Holder for reflection information generated from sdp_client_enums.proto</summary>
  public static class SdpClientEnumsReflection {

    #region Descriptor
    /// <summary>File descriptor for sdp_client_enums.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the single instance built in the static constructor; every caller shares it.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SdpClientEnumsReflection() {
      // Joins the text pieces in order and base64-decodes them into the serialized descriptor
      // bytes. Any change to a piece changes those bytes and can make decoding or descriptor
      // parsing throw during type initialization, which leaves this class unusable.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChZzZHBfY2xpZW50X2VudW1zLnByb3RvEhZwcm90by5zZHBfY2xpZW50X2Vu",
            "dW1zKvsGCghBcHBTdGF0ZRITCg9BcHBTdGF0ZVVua25vd24QABIhCh1BcHBT",
            "dGF0ZVdhaXRpbmdGb3JDcmVkZW50aWFscxABEhEKDUFwcFN0YXRlUmVhZHkQ",
            "AhIaChZBcHBTdGF0ZUNhdG9Db25uZWN0aW5nEAMSGQoVQXBwU3RhdGVXYWl0",
            "VXNlcklucHV0EAQSJwojQXBwU3RhdGVDYXRvUmVjb25uZWN0aW5nV2FpdEFk",
            "YXB0ZXIQBRITCg9BcHBTdGF0ZUNsb3NpbmcQBhITCg9BcHBTdGF0ZVJ1bm5p",
            "bmcQBxIZChVBcHBTdGF0ZURldmljZVJldm9rZWQQCBISCg5BcHBTdGF0ZUJ5",
            "cGFzcxAJEhoKFkFwcFN0YXRlVHVubmVsTm9EZXZpY2UQChIfChtBcHBTdGF0",
            "ZU5vdGlmaWNhdGlvbk1lc3NhZ2UQCxIgChxBcHBTdGF0ZVNlcnZpY2VOb3RS",
            "ZXNwb25kaW5nEAwSKAokQXBwU3RhdGVTZXJ2aWNlTm90UmVzcG9uZGluZ0Fs",
            "d2F5c09uEA0SJAogQXBwU3RhdGVDb25uZWN0ZWRVbmF1dGhlbnRpY2F0ZWQQ",
            "DhItCilBcHBTdGF0ZUNvbm5lY3RlZFVuYXV0aGVudGljYXRlZFVJUGVuZGlu",
            "ZxAPEiUKIUFwcFN0YXRlQ29ubmVjdGVkUmVhdXRoZW50aWNhdGluZxAQEi4K",
            "KkFwcFN0YXRlQ29ubmVjdGVkUmVhdXRoZW50aWNhdGluZ1VJUGVuZGluZxAR",
            "EhQKEEFwcFN0YXRlUHJlTG9naW4QEhImCiJBcHBTdGF0ZVByZUxvZ2luQXV0",
            "aGVudGljYXRpbmdVc2VyEBMSLworQXBwU3RhdGVQcmVMb2dpbkF1dGhlbnRp",
            "Y2F0aW5nVXNlclVJUGVuZGluZxAUEjAKLEFwcFN0YXRlQXV0aGVudGljYXRl",
            "ZFVzZXJSZXR1cm5pbmdUb1ByZUxvZ2luEBUSIAocQXBwU3RhdGVUdW5uZWxs",
            "ZXNzT2ZmaWNlTW9kZRAWEhcKE0FwcFN0YXRlV2FpdEFkYXB0ZXIQFxIcChhB",
            "cHBTdGF0ZUZhc3RSZWNvbm5lY3RpbmcQGBIjCh9BcHBTdGF0ZUNvbm5lY3Rp",
            "bmdDYXB0aXZlUG9ydGFsEBkSFwoTQXBwU3RhdGVVbml0dGVzdE1heBAaKkcK",
            "FkFudGlUYW1wZXJQcm90ZWN0TGV2ZWwSBwoDT2ZmEAASCgoGU2lsZW50EAES",
            "CwoHTW9uaXRvchACEgsKB1Byb3RlY3QQAypMChJBbHdheXNPbkJ5cGFzc1R5",
            "cGUSCwoHVW5rbm93bhAAEg0KCUFkbWluQ29kZRABEg4KClVzZXJSZWFzb24Q",
            "AhIKCgZBY3Rpb24QAyp7Cg5TZHBBY2Nlc3NMZXZlbBIWChJTZHBBY2Nlc3NM",
            "ZXZlbEZ1bGwQABIeChpTZHBBY2Nlc3NMZXZlbEludGVybmV0T25seRABEhkK",
            "FVNkcEFjY2Vzc0xldmVsV2FuT25seRACEhYKElNkcEFjY2Vzc0xldmVsTm9u",
            "ZRADKtICCh5Db250cm9sUGxhbmVSZWdpc3RyYXRpb25TdGF0dXMSKQolQ29u",
            "dHJvbFBsYW5lUmVnaXN0cmF0aW9uU3RhdHVzVW5rbm93bhAAEiwKKENvbnRy",
            "b2xQbGFuZVJlZ2lzdHJhdGlvblN0YXR1c05lZWRzVG9rZW4QARIoCiRDb250",
            "cm9sUGxhbmVSZWdpc3RyYXRpb25TdGF0dXNGYWlsZWQQAhIrCidDb250cm9s",
            "UGxhbmVSZWdpc3RyYXRpb25TdGF0dXNDZXJ0aWZpZWQQAxIpCiVDb250cm9s",
            "UGxhbmVSZWdpc3RyYXRpb25TdGF0dXNCbG9ja2VkEAQSKgomQ29udHJvbFBs",
            "YW5lUmVnaXN0cmF0aW9uU3RhdHVzQmFkVG9rZW4QBRIpCiVDb250cm9sUGxh",
            "bmVSZWdpc3RyYXRpb25TdGF0dXNEZWxldGVkEAZCbwoeY29tLmNhdG9uZXR3",
            "b3Jrcy5nZW5lcmF0ZWRfcGJzQg5TZHBDbGllbnRFbnVtc1o9Z2l0aHViLmNv",
            "bS9jYXRvLW5ldHdvcmtzL3Bicy1zaGFyZWQtZ28vcHJvdG8vc2RwX2NsaWVu",
            "dF9lbnVtc2IGcHJvdG8z"));
      // The empty dependency array means the descriptor refers to no other file. The CLR enum
      // types are paired by position with the enums the descriptor declares, so their order
      // matters. The two nulls register no extensions and no message types.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Proto.SdpClientEnums.AppState), typeof(global::Proto.SdpClientEnums.AntiTamperProtectLevel), typeof(global::Proto.SdpClientEnums.AlwaysOnBypassType), typeof(global::Proto.SdpClientEnums.SdpAccessLevel), typeof(global::Proto.SdpClientEnums.ControlPlaneRegistrationStatus), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
