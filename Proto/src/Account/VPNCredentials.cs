/*
 * Holds 49 scalar settings as one proto3 message: strings, bools, unsigned and signed integers and
 * two enums. The Google.Protobuf runtime copies, compares, hashes, serializes and parses it. Bytes
 * come in through Parser or MergeFrom(CodedInputStream), which reach InternalMergeFrom and then
 * the property setters. Bytes go out through WriteTo, which reaches InternalWriteTo, and
 * CalculateSize must predict that output to the byte. GetHashCode, CalculateSize, InternalWriteTo
 * and MergeFrom(VPNCredentials) skip any field that holds its default, so a field explicitly set
 * to its default cannot be told apart from one never set.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

  #region Messages
  /// <summary>
  /// Sealed message type. Implementing IBufferMessage lets the runtime call the ref-struct
  /// InternalWriteTo and InternalMergeFrom directly instead of going through a stream. Those two
  /// methods, CalculateSize, Equals, GetHashCode, MergeFrom and the copy constructor each list the
  /// fields one by one, so a field added to one of them has to be added to all of them to keep the
  /// message consistent.
  /// </summary>
  public sealed class VPNCredentials : pb::IMessage<VPNCredentials>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Holds fields read from the wire whose tag matches no case in InternalMergeFrom. It stays
    /// null until the first such field arrives or is merged in, which is why GetHashCode,
    /// InternalWriteTo and CalculateSize test it for null before use.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Static parser shared by every caller. Its factory lambda builds a fresh empty VPNCredentials
    /// for each parse, so a parsed message starts from all defaults and shares no field storage
    /// with any existing instance.
    /// </summary>
    private static readonly pb::MessageParser<VPNCredentials> _parser = new pb::MessageParser<VPNCredentials>(() => new VPNCredentials());

    /// <summary>
    /// Entry point for reading messages from bytes or streams, for example
    /// VPNCredentials.Parser.ParseFrom(bytes); it returns the same static _parser instance on every
    /// call.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<VPNCredentials> Parser { get { return _parser; } }

    /// <summary>
    /// Looks the reflection descriptor up by position, as entry 0 of AccountmanagerReflection's
    /// message list, so the result depends on this message's place in that list and not on its
    /// name.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::AccountmanagerReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit IMessage implementation that forwards to the static Descriptor, so reflection
    /// through the interface and through the type reach the same descriptor object.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Leaves every field at its initializer value: empty strings, false, zero,
    /// BypassType.RequiresAdminCode and AntiTamperProtectLevel.Off, with _unknownFields null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public VPNCredentials() {
    }

    /// <summary>
    /// Copy constructor used by Clone. Chaining to this() runs the field initializers first, then
    /// each of the 49 fields is overwritten from other. The other argument must not be null,
    /// because its fields are read with no check and a null reference would throw.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public VPNCredentials(VPNCredentials other) : this() {
      // Plain assignment is enough for these fields: strings are immutable and the rest are value
      // types, so the copy and the source cannot affect each other through any of them.
      ws_ = other.ws_;
      utstatetoken_ = other.utstatetoken_;
      account_ = other.account_;
      manualPop_ = other.manualPop_;
      adminConnectAtBoot_ = other.adminConnectAtBoot_;
      alwaysOn_ = other.alwaysOn_;
      username_ = other.username_;
      password_ = other.password_;
      ssoCookie_ = other.ssoCookie_;
      bypassSecret_ = other.bypassSecret_;
      allowBypass_ = other.allowBypass_;
      userConnectStartup_ = other.userConnectStartup_;
      adminSplitTunnel_ = other.adminSplitTunnel_;
      adminLanBlockingEnabled_ = other.adminLanBlockingEnabled_;
      accountId_ = other.accountId_;
      userId_ = other.userId_;
      coBranding_ = other.coBranding_;
      adminSteering_ = other.adminSteering_;
      adminSteeringUrl_ = other.adminSteeringUrl_;
      enableUserAwarenessAgent_ = other.enableUserAwarenessAgent_;
      disableTcpConnection_ = other.disableTcpConnection_;
      forceTcpConnection_ = other.forceTcpConnection_;
      isSso_ = other.isSso_;
      windowsIdentity_ = other.windowsIdentity_;
      azureadTenant_ = other.azureadTenant_;
      azureadUid_ = other.azureadUid_;
      trustedNetworksPredicates_ = other.trustedNetworksPredicates_;
      startMinimized_ = other.startMinimized_;
      bypassType_ = other.bypassType_;
      bypassDurationSec_ = other.bypassDurationSec_;
      allowFailOpen_ = other.allowFailOpen_;
      pacFileUrl_ = other.pacFileUrl_;
      supportType_ = other.supportType_;
      supportMsg_ = other.supportMsg_;
      azureadOnpremSid_ = other.azureadOnpremSid_;
      lastFormationStr_ = other.lastFormationStr_;
      multiRegionClientUpgradeUrl_ = other.multiRegionClientUpgradeUrl_;
      multiRegionClientTelemetryUrl_ = other.multiRegionClientTelemetryUrl_;
      multiRegionClientLogsUploadUrl_ = other.multiRegionClientLogsUploadUrl_;
      multiRegionClientFeedbackUploadUrl_ = other.multiRegionClientFeedbackUploadUrl_;
      antiTamperBypassUpgradeSeed_ = other.antiTamperBypassUpgradeSeed_;
      antiTamperBypassUninstallSeed_ = other.antiTamperBypassUninstallSeed_;
      antiTamperProtectLevel_ = other.antiTamperProtectLevel_;
      privateAccessUserDisabled_ = other.privateAccessUserDisabled_;
      enableEditManualPopSelection_ = other.enableEditManualPopSelection_;
      epstatetoken_ = other.epstatetoken_;
      antiTamperExclusionRules_ = other.antiTamperExclusionRules_;
      enablePqc_ = other.enablePqc_;
      failOpenWatchdogTimeoutSec_ = other.failOpenWatchdogTimeoutSec_;
      // Goes through UnknownFieldSet.Clone instead of a plain assignment because, unlike every
      // other field here, the unknown-field set is a mutable object that later parses and merges
      // add to.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Returns a new instance built by the copy constructor. Each field has its own storage in the
    /// new object, so setting a property on the clone leaves this message unchanged and the
    /// reverse.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public VPNCredentials Clone() {
      return new VPNCredentials(this);
    }

    /// <summary>Field number for the "ws" field.</summary>
    public const int WsFieldNumber = 1;
    /// <summary>
    /// Like every string field in this class, starts as the empty string rather than null. The
    /// .Length checks in GetHashCode, InternalWriteTo, CalculateSize and MergeFrom rely on that,
    /// and the empty string is what marks the field as unset.
    /// </summary>
    private string ws_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Ws {
      get { return ws_; }
      // ProtoPreconditions.CheckNotNull throws ArgumentNullException for null and otherwise
      // returns the value. To clear the field, assign the empty string instead. Every other string
      // property in this class uses the same setter.
      set {
        ws_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "utstatetoken" field.</summary>
    public const int UtstatetokenFieldNumber = 2;
    private string utstatetoken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Utstatetoken {
      get { return utstatetoken_; }
      set {
        utstatetoken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "account" field.</summary>
    public const int AccountFieldNumber = 3;
    private string account_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Account {
      get { return account_; }
      set {
        account_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "manual_pop" field.</summary>
    public const int ManualPopFieldNumber = 4;
    private string manualPop_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ManualPop {
      get { return manualPop_; }
      set {
        manualPop_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "admin_connect_at_boot" field.</summary>
    public const int AdminConnectAtBootFieldNumber = 5;
    /// <summary>
    /// Bool fields have no setter check. False is both the initial value and the value treated as
    /// absent, so only true ever reaches the wire, as a tag followed by a single byte.
    /// </summary>
    private bool adminConnectAtBoot_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AdminConnectAtBoot {
      get { return adminConnectAtBoot_; }
      set {
        adminConnectAtBoot_ = value;
      }
    }

    /// <summary>Field number for the "always_on" field.</summary>
    public const int AlwaysOnFieldNumber = 6;
    private bool alwaysOn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AlwaysOn {
      get { return alwaysOn_; }
      set {
        alwaysOn_ = value;
      }
    }

    /// <summary>Field number for the "username" field.</summary>
    public const int UsernameFieldNumber = 7;
    private string username_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Username {
      get { return username_; }
      set {
        username_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "password" field.</summary>
    public const int PasswordFieldNumber = 8;
    private string password_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Password {
      get { return password_; }
      set {
        password_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "sso_cookie" field.</summary>
    public const int SsoCookieFieldNumber = 9;
    private string ssoCookie_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SsoCookie {
      get { return ssoCookie_; }
      set {
        ssoCookie_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "bypass_secret" field.</summary>
    public const int BypassSecretFieldNumber = 10;
    private string bypassSecret_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string BypassSecret {
      get { return bypassSecret_; }
      set {
        bypassSecret_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "allow_bypass" field.</summary>
    public const int AllowBypassFieldNumber = 11;
    private bool allowBypass_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AllowBypass {
      get { return allowBypass_; }
      set {
        allowBypass_ = value;
      }
    }

    /// <summary>Field number for the "user_connect_startup" field.</summary>
    public const int UserConnectStartupFieldNumber = 12;
    private bool userConnectStartup_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool UserConnectStartup {
      get { return userConnectStartup_; }
      set {
        userConnectStartup_ = value;
      }
    }

    /// <summary>Field number for the "admin_split_tunnel" field.</summary>
    public const int AdminSplitTunnelFieldNumber = 13;
    private bool adminSplitTunnel_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AdminSplitTunnel {
      get { return adminSplitTunnel_; }
      set {
        adminSplitTunnel_ = value;
      }
    }

    /// <summary>Field number for the "admin_lan_blocking_enabled" field.</summary>
    public const int AdminLanBlockingEnabledFieldNumber = 14;
    private bool adminLanBlockingEnabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AdminLanBlockingEnabled {
      get { return adminLanBlockingEnabled_; }
      set {
        adminLanBlockingEnabled_ = value;
      }
    }

    /// <summary>Field number for the "account_id" field.</summary>
    public const int AccountIdFieldNumber = 15;
    /// <summary>
    /// Unsigned 32-bit field carried as a varint, so its wire size grows with the value: 5 takes
    /// one value byte, 300 takes two (0xAC 0x02), and uint.MaxValue takes five. Zero is the unset
    /// value and is never written.
    /// </summary>
    private uint accountId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint AccountId {
      get { return accountId_; }
      set {
        accountId_ = value;
      }
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first whose tag no longer fits in one byte: (16 &lt;&lt; 3) | 0 = 128, which
    /// as a varint is the two bytes 128, 1. That is why its writer passes two tag bytes and
    /// CalculateSize charges 2 for the tag.
    /// </summary>
    private uint userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint UserId {
      get { return userId_; }
      set {
        userId_ = value;
      }
    }

    /// <summary>Field number for the "co_branding" field.</summary>
    public const int CoBrandingFieldNumber = 17;
    private bool coBranding_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool CoBranding {
      get { return coBranding_; }
      set {
        coBranding_ = value;
      }
    }

    /// <summary>Field number for the "admin_steering" field.</summary>
    public const int AdminSteeringFieldNumber = 18;
    private bool adminSteering_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AdminSteering {
      get { return adminSteering_; }
      set {
        adminSteering_ = value;
      }
    }

    /// <summary>Field number for the "admin_steering_url" field.</summary>
    public const int AdminSteeringUrlFieldNumber = 20;
    /// <summary>
    /// Numbering jumps from 18 to 20 here, and no field in this class uses 19. A field-19 tag read
    /// from the wire therefore goes to the default branch of InternalMergeFrom and is kept in
    /// _unknownFields. This field's tag is (20 &lt;&lt; 3) | 2 = 162, written as the bytes 162, 1.
    /// </summary>
    private string adminSteeringUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AdminSteeringUrl {
      get { return adminSteeringUrl_; }
      set {
        adminSteeringUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "enable_user_awareness_agent" field.</summary>
    public const int EnableUserAwarenessAgentFieldNumber = 21;
    private bool enableUserAwarenessAgent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool EnableUserAwarenessAgent {
      get { return enableUserAwarenessAgent_; }
      set {
        enableUserAwarenessAgent_ = value;
      }
    }

    /// <summary>Field number for the "disable_tcp_connection" field.</summary>
    public const int DisableTcpConnectionFieldNumber = 22;
    private bool disableTcpConnection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool DisableTcpConnection {
      get { return disableTcpConnection_; }
      set {
        disableTcpConnection_ = value;
      }
    }

    /// <summary>Field number for the "force_tcp_connection" field.</summary>
    public const int ForceTcpConnectionFieldNumber = 23;
    private bool forceTcpConnection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool ForceTcpConnection {
      get { return forceTcpConnection_; }
      set {
        forceTcpConnection_ = value;
      }
    }

    /// <summary>Field number for the "is_sso" field.</summary>
    public const int IsSsoFieldNumber = 24;
    private bool isSso_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsSso {
      get { return isSso_; }
      set {
        isSso_ = value;
      }
    }

    /// <summary>Field number for the "windows_identity" field.</summary>
    public const int WindowsIdentityFieldNumber = 25;
    private bool windowsIdentity_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool WindowsIdentity {
      get { return windowsIdentity_; }
      set {
        windowsIdentity_ = value;
      }
    }

    /// <summary>Field number for the "azuread_tenant" field.</summary>
    public const int AzureadTenantFieldNumber = 26;
    private string azureadTenant_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AzureadTenant {
      get { return azureadTenant_; }
      set {
        azureadTenant_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "azuread_uid" field.</summary>
    public const int AzureadUidFieldNumber = 27;
    private string azureadUid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AzureadUid {
      get { return azureadUid_; }
      set {
        azureadUid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "trusted_networks_predicates" field.</summary>
    public const int TrustedNetworksPredicatesFieldNumber = 28;
    private string trustedNetworksPredicates_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string TrustedNetworksPredicates {
      get { return trustedNetworksPredicates_; }
      set {
        trustedNetworksPredicates_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "start_minimized" field.</summary>
    public const int StartMinimizedFieldNumber = 29;
    private bool startMinimized_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool StartMinimized {
      get { return startMinimized_; }
      set {
        startMinimized_ = value;
      }
    }

    /// <summary>Field number for the "bypass_type" field.</summary>
    public const int BypassTypeFieldNumber = 30;
    /// <summary>
    /// The default is RequiresAdminCode. That value is never serialized and never overwrites another value
    /// during a merge.
    /// </summary>
    private global::BypassType bypassType_ = global::BypassType.RequiresAdminCode;
    /// <summary>
    /// The setter takes any BypassType value without a range check, and parsing casts the raw int
    /// the same way. A number outside the declared members can therefore be held, compared, hashed
    /// and written back unchanged.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::BypassType BypassType {
      get { return bypassType_; }
      set {
        bypassType_ = value;
      }
    }

    /// <summary>Field number for the "bypass_duration_sec" field.</summary>
    public const int BypassDurationSecFieldNumber = 31;
    /// <summary>
    /// Seconds as an unsigned varint. Zero counts as unset, so a zero duration is not written, and
    /// in MergeFrom it cannot overwrite a non-zero value.
    /// </summary>
    private uint bypassDurationSec_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint BypassDurationSec {
      get { return bypassDurationSec_; }
      set {
        bypassDurationSec_ = value;
      }
    }

    /// <summary>Field number for the "allow_fail_open" field.</summary>
    public const int AllowFailOpenFieldNumber = 32;
    private bool allowFailOpen_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool AllowFailOpen {
      get { return allowFailOpen_; }
      set {
        allowFailOpen_ = value;
      }
    }

    /// <summary>Field number for the "pac_file_url" field.</summary>
    public const int PacFileUrlFieldNumber = 33;
    private string pacFileUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string PacFileUrl {
      get { return pacFileUrl_; }
      set {
        pacFileUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "support_type" field.</summary>
    public const int SupportTypeFieldNumber = 34;
    /// <summary>
    /// Signed int32, unlike the uint fields. A negative value is written sign-extended to ten
    /// varint bytes, so SupportType = -1 costs 2 tag bytes plus 10, while 1 costs 2 plus 1.
    /// </summary>
    private int supportType_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int SupportType {
      get { return supportType_; }
      set {
        supportType_ = value;
      }
    }

    /// <summary>Field number for the "support_msg" field.</summary>
    public const int SupportMsgFieldNumber = 35;
    private string supportMsg_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string SupportMsg {
      get { return supportMsg_; }
      set {
        supportMsg_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "azuread_onprem_sid" field.</summary>
    public const int AzureadOnpremSidFieldNumber = 36;
    private string azureadOnpremSid_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AzureadOnpremSid {
      get { return azureadOnpremSid_; }
      set {
        azureadOnpremSid_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "last_formation_str" field.</summary>
    public const int LastFormationStrFieldNumber = 37;
    private string lastFormationStr_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LastFormationStr {
      get { return lastFormationStr_; }
      set {
        lastFormationStr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "multi_region_client_upgrade_url" field.</summary>
    public const int MultiRegionClientUpgradeUrlFieldNumber = 38;
    private string multiRegionClientUpgradeUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string MultiRegionClientUpgradeUrl {
      get { return multiRegionClientUpgradeUrl_; }
      set {
        multiRegionClientUpgradeUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "multi_region_client_telemetry_url" field.</summary>
    public const int MultiRegionClientTelemetryUrlFieldNumber = 39;
    private string multiRegionClientTelemetryUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string MultiRegionClientTelemetryUrl {
      get { return multiRegionClientTelemetryUrl_; }
      set {
        multiRegionClientTelemetryUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "multi_region_client_logs_upload_url" field.</summary>
    public const int MultiRegionClientLogsUploadUrlFieldNumber = 40;
    private string multiRegionClientLogsUploadUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string MultiRegionClientLogsUploadUrl {
      get { return multiRegionClientLogsUploadUrl_; }
      set {
        multiRegionClientLogsUploadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "multi_region_client_feedback_upload_url" field.</summary>
    public const int MultiRegionClientFeedbackUploadUrlFieldNumber = 41;
    private string multiRegionClientFeedbackUploadUrl_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string MultiRegionClientFeedbackUploadUrl {
      get { return multiRegionClientFeedbackUploadUrl_; }
      set {
        multiRegionClientFeedbackUploadUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "anti_tamper_bypass_upgrade_seed" field.</summary>
    public const int AntiTamperBypassUpgradeSeedFieldNumber = 42;
    private string antiTamperBypassUpgradeSeed_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AntiTamperBypassUpgradeSeed {
      get { return antiTamperBypassUpgradeSeed_; }
      set {
        antiTamperBypassUpgradeSeed_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "anti_tamper_bypass_uninstall_seed" field.</summary>
    public const int AntiTamperBypassUninstallSeedFieldNumber = 43;
    private string antiTamperBypassUninstallSeed_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AntiTamperBypassUninstallSeed {
      get { return antiTamperBypassUninstallSeed_; }
      set {
        antiTamperBypassUninstallSeed_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "anti_tamper_protect_level" field.</summary>
    public const int AntiTamperProtectLevelFieldNumber = 44;
    /// <summary>
    /// The default is Off. That value is never serialized and never overwrites another value
    /// during a merge.
    /// </summary>
    private global::Proto.SdpClientEnums.AntiTamperProtectLevel antiTamperProtectLevel_ = global::Proto.SdpClientEnums.AntiTamperProtectLevel.Off;
    /// <summary>
    /// Follows the same rules as BypassType: no range check on set, Off counts as unset, and any
    /// other value, declared member or not, is kept and written.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::Proto.SdpClientEnums.AntiTamperProtectLevel AntiTamperProtectLevel {
      get { return antiTamperProtectLevel_; }
      set {
        antiTamperProtectLevel_ = value;
      }
    }

    /// <summary>Field number for the "private_access_user_disabled" field.</summary>
    public const int PrivateAccessUserDisabledFieldNumber = 45;
    private bool privateAccessUserDisabled_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool PrivateAccessUserDisabled {
      get { return privateAccessUserDisabled_; }
      set {
        privateAccessUserDisabled_ = value;
      }
    }

    /// <summary>Field number for the "enable_edit_manual_pop_selection" field.</summary>
    public const int EnableEditManualPopSelectionFieldNumber = 46;
    private bool enableEditManualPopSelection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool EnableEditManualPopSelection {
      get { return enableEditManualPopSelection_; }
      set {
        enableEditManualPopSelection_ = value;
      }
    }

    /// <summary>Field number for the "epstatetoken" field.</summary>
    public const int EpstatetokenFieldNumber = 47;
    private string epstatetoken_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string Epstatetoken {
      get { return epstatetoken_; }
      set {
        epstatetoken_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "anti_tamper_exclusion_rules" field.</summary>
    public const int AntiTamperExclusionRulesFieldNumber = 48;
    private string antiTamperExclusionRules_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string AntiTamperExclusionRules {
      get { return antiTamperExclusionRules_; }
      set {
        antiTamperExclusionRules_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "enable_pqc" field.</summary>
    public const int EnablePqcFieldNumber = 49;
    private bool enablePqc_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool EnablePqc {
      get { return enablePqc_; }
      set {
        enablePqc_ = value;
      }
    }

    /// <summary>Field number for the "fail_open_watchdog_timeout_sec" field.</summary>
    public const int FailOpenWatchdogTimeoutSecFieldNumber = 50;
    /// <summary>
    /// Highest field number in the message, 50. Its tag (50 &lt;&lt; 3) | 0 = 400 is written as the
    /// varint bytes 144, 3 and is matched as case 400 when parsing.
    /// </summary>
    private uint failOpenWatchdogTimeoutSec_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint FailOpenWatchdogTimeoutSec {
      get { return failOpenWatchdogTimeoutSec_; }
      set {
        failOpenWatchdogTimeoutSec_ = value;
      }
    }

    /// <summary>
    /// The as cast yields null for null and for any object that is not a VPNCredentials, and the
    /// typed overload then returns false.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as VPNCredentials);
    }

    /// <summary>
    /// Compares field by field and returns false at the first difference. Strings are compared by
    /// value through the string != operator, so two separately parsed messages holding the same
    /// text are equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(VPNCredentials other) {
      // Null is never equal. The same reference is equal without any field being read.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Defaults are compared like any other value here. Since an unset field holds its default,
      // an unset field and one explicitly set to the default compare equal.
      if (Ws != other.Ws) return false;
      if (Utstatetoken != other.Utstatetoken) return false;
      if (Account != other.Account) return false;
      if (ManualPop != other.ManualPop) return false;
      if (AdminConnectAtBoot != other.AdminConnectAtBoot) return false;
      if (AlwaysOn != other.AlwaysOn) return false;
      if (Username != other.Username) return false;
      if (Password != other.Password) return false;
      if (SsoCookie != other.SsoCookie) return false;
      if (BypassSecret != other.BypassSecret) return false;
      if (AllowBypass != other.AllowBypass) return false;
      if (UserConnectStartup != other.UserConnectStartup) return false;
      if (AdminSplitTunnel != other.AdminSplitTunnel) return false;
      if (AdminLanBlockingEnabled != other.AdminLanBlockingEnabled) return false;
      if (AccountId != other.AccountId) return false;
      if (UserId != other.UserId) return false;
      if (CoBranding != other.CoBranding) return false;
      if (AdminSteering != other.AdminSteering) return false;
      if (AdminSteeringUrl != other.AdminSteeringUrl) return false;
      if (EnableUserAwarenessAgent != other.EnableUserAwarenessAgent) return false;
      if (DisableTcpConnection != other.DisableTcpConnection) return false;
      if (ForceTcpConnection != other.ForceTcpConnection) return false;
      if (IsSso != other.IsSso) return false;
      if (WindowsIdentity != other.WindowsIdentity) return false;
      if (AzureadTenant != other.AzureadTenant) return false;
      if (AzureadUid != other.AzureadUid) return false;
      if (TrustedNetworksPredicates != other.TrustedNetworksPredicates) return false;
      if (StartMinimized != other.StartMinimized) return false;
      if (BypassType != other.BypassType) return false;
      if (BypassDurationSec != other.BypassDurationSec) return false;
      if (AllowFailOpen != other.AllowFailOpen) return false;
      if (PacFileUrl != other.PacFileUrl) return false;
      if (SupportType != other.SupportType) return false;
      if (SupportMsg != other.SupportMsg) return false;
      if (AzureadOnpremSid != other.AzureadOnpremSid) return false;
      if (LastFormationStr != other.LastFormationStr) return false;
      if (MultiRegionClientUpgradeUrl != other.MultiRegionClientUpgradeUrl) return false;
      if (MultiRegionClientTelemetryUrl != other.MultiRegionClientTelemetryUrl) return false;
      if (MultiRegionClientLogsUploadUrl != other.MultiRegionClientLogsUploadUrl) return false;
      if (MultiRegionClientFeedbackUploadUrl != other.MultiRegionClientFeedbackUploadUrl) return false;
      if (AntiTamperBypassUpgradeSeed != other.AntiTamperBypassUpgradeSeed) return false;
      if (AntiTamperBypassUninstallSeed != other.AntiTamperBypassUninstallSeed) return false;
      if (AntiTamperProtectLevel != other.AntiTamperProtectLevel) return false;
      if (PrivateAccessUserDisabled != other.PrivateAccessUserDisabled) return false;
      if (EnableEditManualPopSelection != other.EnableEditManualPopSelection) return false;
      if (Epstatetoken != other.Epstatetoken) return false;
      if (AntiTamperExclusionRules != other.AntiTamperExclusionRules) return false;
      if (EnablePqc != other.EnablePqc) return false;
      if (FailOpenWatchdogTimeoutSec != other.FailOpenWatchdogTimeoutSec) return false;
      // Resolves to the static object.Equals(object, object): true when both sets are null, false
      // when only one is, and otherwise the set's own Equals. Two messages with identical known
      // fields can therefore still differ through their unknown fields.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1, then XORs in the hash of each field that is not at its default, plus the
      // unknown-field set. For example, with only AccountId = 5 set the result is 1 ^ 5 = 4, since
      // uint.GetHashCode returns the value itself.
      int hash = 1;
      // Skipping defaults keeps the hash in line with Equals: messages that Equals treats as equal
      // have the same non-default fields, so they produce the same XOR.
      if (Ws.Length != 0) hash ^= Ws.GetHashCode();
      if (Utstatetoken.Length != 0) hash ^= Utstatetoken.GetHashCode();
      if (Account.Length != 0) hash ^= Account.GetHashCode();
      if (ManualPop.Length != 0) hash ^= ManualPop.GetHashCode();
      // With XOR, identical contributions cancel. true.GetHashCode() is 1, so with both
      // AdminConnectAtBoot and AlwaysOn true the result is 1 ^ 1 ^ 1 = 1, the same as with neither
      // set. A hash may collide like this, and Equals still tells the two messages apart.
      if (AdminConnectAtBoot != false) hash ^= AdminConnectAtBoot.GetHashCode();
      if (AlwaysOn != false) hash ^= AlwaysOn.GetHashCode();
      if (Username.Length != 0) hash ^= Username.GetHashCode();
      if (Password.Length != 0) hash ^= Password.GetHashCode();
      if (SsoCookie.Length != 0) hash ^= SsoCookie.GetHashCode();
      if (BypassSecret.Length != 0) hash ^= BypassSecret.GetHashCode();
      if (AllowBypass != false) hash ^= AllowBypass.GetHashCode();
      if (UserConnectStartup != false) hash ^= UserConnectStartup.GetHashCode();
      if (AdminSplitTunnel != false) hash ^= AdminSplitTunnel.GetHashCode();
      if (AdminLanBlockingEnabled != false) hash ^= AdminLanBlockingEnabled.GetHashCode();
      if (AccountId != 0) hash ^= AccountId.GetHashCode();
      if (UserId != 0) hash ^= UserId.GetHashCode();
      if (CoBranding != false) hash ^= CoBranding.GetHashCode();
      if (AdminSteering != false) hash ^= AdminSteering.GetHashCode();
      if (AdminSteeringUrl.Length != 0) hash ^= AdminSteeringUrl.GetHashCode();
      if (EnableUserAwarenessAgent != false) hash ^= EnableUserAwarenessAgent.GetHashCode();
      if (DisableTcpConnection != false) hash ^= DisableTcpConnection.GetHashCode();
      if (ForceTcpConnection != false) hash ^= ForceTcpConnection.GetHashCode();
      if (IsSso != false) hash ^= IsSso.GetHashCode();
      if (WindowsIdentity != false) hash ^= WindowsIdentity.GetHashCode();
      if (AzureadTenant.Length != 0) hash ^= AzureadTenant.GetHashCode();
      if (AzureadUid.Length != 0) hash ^= AzureadUid.GetHashCode();
      if (TrustedNetworksPredicates.Length != 0) hash ^= TrustedNetworksPredicates.GetHashCode();
      if (StartMinimized != false) hash ^= StartMinimized.GetHashCode();
      // Enum fields are skipped at their default member rather than at zero, which matches the
      // checks in InternalWriteTo, CalculateSize and MergeFrom.
      if (BypassType != global::BypassType.RequiresAdminCode) hash ^= BypassType.GetHashCode();
      if (BypassDurationSec != 0) hash ^= BypassDurationSec.GetHashCode();
      if (AllowFailOpen != false) hash ^= AllowFailOpen.GetHashCode();
      if (PacFileUrl.Length != 0) hash ^= PacFileUrl.GetHashCode();
      if (SupportType != 0) hash ^= SupportType.GetHashCode();
      if (SupportMsg.Length != 0) hash ^= SupportMsg.GetHashCode();
      if (AzureadOnpremSid.Length != 0) hash ^= AzureadOnpremSid.GetHashCode();
      if (LastFormationStr.Length != 0) hash ^= LastFormationStr.GetHashCode();
      if (MultiRegionClientUpgradeUrl.Length != 0) hash ^= MultiRegionClientUpgradeUrl.GetHashCode();
      if (MultiRegionClientTelemetryUrl.Length != 0) hash ^= MultiRegionClientTelemetryUrl.GetHashCode();
      if (MultiRegionClientLogsUploadUrl.Length != 0) hash ^= MultiRegionClientLogsUploadUrl.GetHashCode();
      if (MultiRegionClientFeedbackUploadUrl.Length != 0) hash ^= MultiRegionClientFeedbackUploadUrl.GetHashCode();
      if (AntiTamperBypassUpgradeSeed.Length != 0) hash ^= AntiTamperBypassUpgradeSeed.GetHashCode();
      if (AntiTamperBypassUninstallSeed.Length != 0) hash ^= AntiTamperBypassUninstallSeed.GetHashCode();
      if (AntiTamperProtectLevel != global::Proto.SdpClientEnums.AntiTamperProtectLevel.Off) hash ^= AntiTamperProtectLevel.GetHashCode();
      if (PrivateAccessUserDisabled != false) hash ^= PrivateAccessUserDisabled.GetHashCode();
      if (EnableEditManualPopSelection != false) hash ^= EnableEditManualPopSelection.GetHashCode();
      if (Epstatetoken.Length != 0) hash ^= Epstatetoken.GetHashCode();
      if (AntiTamperExclusionRules.Length != 0) hash ^= AntiTamperExclusionRules.GetHashCode();
      if (EnablePqc != false) hash ^= EnablePqc.GetHashCode();
      if (FailOpenWatchdogTimeoutSec != 0) hash ^= FailOpenWatchdogTimeoutSec.GetHashCode();
      // The unknown-field set is hashed only when present, so a message that never received an
      // unknown tag hashes from its known fields alone.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override string ToString() {
      // Returns the message as JSON text built by JsonFormatter.ToDiagnosticString, which is meant
      // for logs and debugging rather than for exchange with other code.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to WriteRawMessage, which reaches InternalWriteTo through IBufferMessage.
      // The field-by-field encoding exists only in InternalWriteTo.
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Must write exactly the number of bytes CalculateSize reports, because callers that allocate
    /// an output buffer size it from CalculateSize first. A field written here needs a matching
    /// term there.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, and each is written only when it
      // differs from its proto3 default: empty string, false, 0, BypassType.RequiresAdminCode or
      // AntiTamperProtectLevel.Off. A message holding only defaults therefore serializes to
      // zero bytes, and parsing it back yields an equal message. Each raw tag is (field number <<
      // 3) | wire type. For example, Ws is field 1 with length-delimited wire type 2, giving 1*8+2
      // = 10.
      if (Ws.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Ws);
      }
      if (Utstatetoken.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Utstatetoken);
      }
      if (Account.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(Account);
      }
      if (ManualPop.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(ManualPop);
      }
      if (AdminConnectAtBoot != false) {
        // Varint-typed fields end in wire type 0: AdminConnectAtBoot is field 5, so its tag is 5 *
        // 8 + 0 = 40.
        output.WriteRawTag(40);
        output.WriteBool(AdminConnectAtBoot);
      }
      if (AlwaysOn != false) {
        output.WriteRawTag(48);
        output.WriteBool(AlwaysOn);
      }
      if (Username.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(Username);
      }
      if (Password.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(Password);
      }
      if (SsoCookie.Length != 0) {
        output.WriteRawTag(74);
        output.WriteString(SsoCookie);
      }
      if (BypassSecret.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(BypassSecret);
      }
      if (AllowBypass != false) {
        output.WriteRawTag(88);
        output.WriteBool(AllowBypass);
      }
      if (UserConnectStartup != false) {
        output.WriteRawTag(96);
        output.WriteBool(UserConnectStartup);
      }
      if (AdminSplitTunnel != false) {
        output.WriteRawTag(104);
        output.WriteBool(AdminSplitTunnel);
      }
      if (AdminLanBlockingEnabled != false) {
        output.WriteRawTag(112);
        output.WriteBool(AdminLanBlockingEnabled);
      }
      if (AccountId != 0) {
        // 120 is the largest single-byte tag in this message. Field 15 with wire type 0 gives 15 *
        // 8 = 120, and field 16 already needs more than the seven bits one varint byte carries.
        output.WriteRawTag(120);
        output.WriteUInt32(AccountId);
      }
      if (UserId != 0) {
        // From here to field 50, every tag takes two varint bytes. The first byte is the low seven
        // bits with the continuation bit set, and the second is the remaining bits. For UserId,
        // 128 becomes 0x80 followed by 1.
        output.WriteRawTag(128, 1);
        output.WriteUInt32(UserId);
      }
      if (CoBranding != false) {
        output.WriteRawTag(136, 1);
        output.WriteBool(CoBranding);
      }
      if (AdminSteering != false) {
        output.WriteRawTag(144, 1);
        output.WriteBool(AdminSteering);
      }
      if (AdminSteeringUrl.Length != 0) {
        output.WriteRawTag(162, 1);
        output.WriteString(AdminSteeringUrl);
      }
      if (EnableUserAwarenessAgent != false) {
        output.WriteRawTag(168, 1);
        output.WriteBool(EnableUserAwarenessAgent);
      }
      if (DisableTcpConnection != false) {
        output.WriteRawTag(176, 1);
        output.WriteBool(DisableTcpConnection);
      }
      if (ForceTcpConnection != false) {
        output.WriteRawTag(184, 1);
        output.WriteBool(ForceTcpConnection);
      }
      if (IsSso != false) {
        output.WriteRawTag(192, 1);
        output.WriteBool(IsSso);
      }
      if (WindowsIdentity != false) {
        output.WriteRawTag(200, 1);
        output.WriteBool(WindowsIdentity);
      }
      if (AzureadTenant.Length != 0) {
        output.WriteRawTag(210, 1);
        output.WriteString(AzureadTenant);
      }
      if (AzureadUid.Length != 0) {
        output.WriteRawTag(218, 1);
        output.WriteString(AzureadUid);
      }
      if (TrustedNetworksPredicates.Length != 0) {
        output.WriteRawTag(226, 1);
        output.WriteString(TrustedNetworksPredicates);
      }
      if (StartMinimized != false) {
        output.WriteRawTag(232, 1);
        output.WriteBool(StartMinimized);
      }
      if (BypassType != global::BypassType.RequiresAdminCode) {
        // Enums are written as their int value, and the default member is never written. Any value
        // that is not RequiresAdminCode, including one outside the declared members, is emitted as a varint.
        output.WriteRawTag(240, 1);
        output.WriteEnum((int) BypassType);
      }
      if (BypassDurationSec != 0) {
        output.WriteRawTag(248, 1);
        output.WriteUInt32(BypassDurationSec);
      }
      if (AllowFailOpen != false) {
        // Field 32 is where the second tag byte becomes 2: (32 << 3) | 0 = 256. Its low seven bits
        // are 0, written as 128 with the continuation bit, and its high part is 256 >> 7 = 2.
        output.WriteRawTag(128, 2);
        output.WriteBool(AllowFailOpen);
      }
      if (PacFileUrl.Length != 0) {
        // Length-delimited field 33: (33 << 3) | 2 = 266. Then 266 & 127 = 10, which becomes 138
        // with the continuation bit, and 266 >> 7 = 2, so the bytes are 138, 2.
        output.WriteRawTag(138, 2);
        output.WriteString(PacFileUrl);
      }
      if (SupportType != 0) {
        output.WriteRawTag(144, 2);
        // Uses WriteInt32 to match the signed field, so the reader's ReadInt32 recovers negative
        // values. CalculateSize must size this field with ComputeInt32Size for the two to agree.
        output.WriteInt32(SupportType);
      }
      if (SupportMsg.Length != 0) {
        output.WriteRawTag(154, 2);
        output.WriteString(SupportMsg);
      }
      if (AzureadOnpremSid.Length != 0) {
        output.WriteRawTag(162, 2);
        output.WriteString(AzureadOnpremSid);
      }
      if (LastFormationStr.Length != 0) {
        output.WriteRawTag(170, 2);
        output.WriteString(LastFormationStr);
      }
      if (MultiRegionClientUpgradeUrl.Length != 0) {
        output.WriteRawTag(178, 2);
        output.WriteString(MultiRegionClientUpgradeUrl);
      }
      if (MultiRegionClientTelemetryUrl.Length != 0) {
        output.WriteRawTag(186, 2);
        output.WriteString(MultiRegionClientTelemetryUrl);
      }
      if (MultiRegionClientLogsUploadUrl.Length != 0) {
        output.WriteRawTag(194, 2);
        output.WriteString(MultiRegionClientLogsUploadUrl);
      }
      if (MultiRegionClientFeedbackUploadUrl.Length != 0) {
        output.WriteRawTag(202, 2);
        output.WriteString(MultiRegionClientFeedbackUploadUrl);
      }
      if (AntiTamperBypassUpgradeSeed.Length != 0) {
        output.WriteRawTag(210, 2);
        output.WriteString(AntiTamperBypassUpgradeSeed);
      }
      if (AntiTamperBypassUninstallSeed.Length != 0) {
        output.WriteRawTag(218, 2);
        output.WriteString(AntiTamperBypassUninstallSeed);
      }
      if (AntiTamperProtectLevel != global::Proto.SdpClientEnums.AntiTamperProtectLevel.Off) {
        output.WriteRawTag(224, 2);
        // The enum is cast to int before writing because the wire format carries enums as varint
        // numbers. The reader casts the number back with no range check.
        output.WriteEnum((int) AntiTamperProtectLevel);
      }
      if (PrivateAccessUserDisabled != false) {
        output.WriteRawTag(232, 2);
        output.WriteBool(PrivateAccessUserDisabled);
      }
      if (EnableEditManualPopSelection != false) {
        output.WriteRawTag(240, 2);
        output.WriteBool(EnableEditManualPopSelection);
      }
      if (Epstatetoken.Length != 0) {
        output.WriteRawTag(250, 2);
        output.WriteString(Epstatetoken);
      }
      if (AntiTamperExclusionRules.Length != 0) {
        // The second tag byte reaches 3 at field 48: (48 << 3) | 2 = 386. Then 386 & 127 = 2,
        // which becomes 130 with the continuation bit, followed by 386 >> 7 = 3.
        output.WriteRawTag(130, 3);
        output.WriteString(AntiTamperExclusionRules);
      }
      if (EnablePqc != false) {
        output.WriteRawTag(136, 3);
        output.WriteBool(EnablePqc);
      }
      if (FailOpenWatchdogTimeoutSec != 0) {
        output.WriteRawTag(144, 3);
        output.WriteUInt32(FailOpenWatchdogTimeoutSec);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known fields. If a parsed message had unknown
        // fields between known ones, re-serializing moves them to the end, so the bytes can differ
        // from the input even though the content is kept.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Sums the tag length plus the encoded value length for each non-default field, then adds
      // the unknown fields. The tag length is 1 for fields 1 to 15 and 2 for fields 16 to 50,
      // which is where the constant 1 or 2 in each term comes from.
      int size = 0;
      if (Ws.Length != 0) {
        // ComputeStringSize counts the varint length prefix plus the UTF-8 bytes, not UTF-16
        // chars. For Ws = "abc" the size is 1 tag + 1 length + 3 bytes = 5. A 200-char ASCII
        // string needs a 2-byte length prefix, giving 1 + 2 + 200 = 203.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Ws);
      }
      if (Utstatetoken.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Utstatetoken);
      }
      if (Account.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Account);
      }
      if (ManualPop.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ManualPop);
      }
      if (AdminConnectAtBoot != false) {
        // A true bool encodes as one varint byte, so each set flag costs one tag byte plus one.
        // False is skipped, so it adds nothing.
        size += 1 + 1;
      }
      if (AlwaysOn != false) {
        size += 1 + 1;
      }
      if (Username.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Username);
      }
      if (Password.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Password);
      }
      if (SsoCookie.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(SsoCookie);
      }
      if (BypassSecret.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(BypassSecret);
      }
      if (AllowBypass != false) {
        size += 1 + 1;
      }
      if (UserConnectStartup != false) {
        size += 1 + 1;
      }
      if (AdminSplitTunnel != false) {
        size += 1 + 1;
      }
      if (AdminLanBlockingEnabled != false) {
        size += 1 + 1;
      }
      if (AccountId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccountId);
      }
      if (UserId != 0) {
        // Two tag bytes from field 16 onward, plus the varint size of the value. For example,
        // UserId = 300 adds 2 + 2 = 4 bytes.
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(UserId);
      }
      if (CoBranding != false) {
        size += 2 + 1;
      }
      if (AdminSteering != false) {
        size += 2 + 1;
      }
      if (AdminSteeringUrl.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AdminSteeringUrl);
      }
      if (EnableUserAwarenessAgent != false) {
        size += 2 + 1;
      }
      if (DisableTcpConnection != false) {
        size += 2 + 1;
      }
      if (ForceTcpConnection != false) {
        size += 2 + 1;
      }
      if (IsSso != false) {
        size += 2 + 1;
      }
      if (WindowsIdentity != false) {
        size += 2 + 1;
      }
      if (AzureadTenant.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AzureadTenant);
      }
      if (AzureadUid.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AzureadUid);
      }
      if (TrustedNetworksPredicates.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(TrustedNetworksPredicates);
      }
      if (StartMinimized != false) {
        size += 2 + 1;
      }
      if (BypassType != global::BypassType.RequiresAdminCode) {
        // ComputeEnumSize sizes the int value as a varint, mirroring the WriteEnum call, so an
        // enum member with a number below 128 takes one value byte.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) BypassType);
      }
      if (BypassDurationSec != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(BypassDurationSec);
      }
      if (AllowFailOpen != false) {
        size += 2 + 1;
      }
      if (PacFileUrl.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(PacFileUrl);
      }
      if (SupportType != 0) {
        // Must use ComputeInt32Size to match WriteInt32. It returns 10 for any negative value, so
        // SupportType = -5 adds 2 + 10 = 12 bytes.
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(SupportType);
      }
      if (SupportMsg.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(SupportMsg);
      }
      if (AzureadOnpremSid.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AzureadOnpremSid);
      }
      if (LastFormationStr.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(LastFormationStr);
      }
      if (MultiRegionClientUpgradeUrl.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MultiRegionClientUpgradeUrl);
      }
      if (MultiRegionClientTelemetryUrl.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MultiRegionClientTelemetryUrl);
      }
      if (MultiRegionClientLogsUploadUrl.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MultiRegionClientLogsUploadUrl);
      }
      if (MultiRegionClientFeedbackUploadUrl.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(MultiRegionClientFeedbackUploadUrl);
      }
      if (AntiTamperBypassUpgradeSeed.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AntiTamperBypassUpgradeSeed);
      }
      if (AntiTamperBypassUninstallSeed.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AntiTamperBypassUninstallSeed);
      }
      if (AntiTamperProtectLevel != global::Proto.SdpClientEnums.AntiTamperProtectLevel.Off) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AntiTamperProtectLevel);
      }
      if (PrivateAccessUserDisabled != false) {
        size += 2 + 1;
      }
      if (EnableEditManualPopSelection != false) {
        size += 2 + 1;
      }
      if (Epstatetoken.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(Epstatetoken);
      }
      if (AntiTamperExclusionRules.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(AntiTamperExclusionRules);
      }
      if (EnablePqc != false) {
        size += 2 + 1;
      }
      if (FailOpenWatchdogTimeoutSec != 0) {
        size += 2 + pb::CodedOutputStream.ComputeUInt32Size(FailOpenWatchdogTimeoutSec);
      }
      if (_unknownFields != null) {
        // Unknown fields contribute the size of their own stored tags and values. A null set adds
        // nothing.
        size += _unknownFields.CalculateSize();
      }
      // The total is correct only for the field values at the time of the call. A property changed
      // between sizing and writing makes it disagree with what InternalWriteTo emits.
      return size;
    }

    /// <summary>
    /// Overlays other onto this message field by field. A field that is not at its default in other
    /// replaces the value here, and a default in other leaves this field alone. For example, with
    /// this.Password = "x" and other.Password = "", Password stays "x"; with other.Password = "y"
    /// it becomes "y". A merge therefore cannot clear a field.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(VPNCredentials other) {
      // Merging from null does nothing instead of throwing.
      if (other == null) {
        return;
      }
      // A non-empty string in other replaces the whole string here. Strings are overwritten by a
      // merge, never joined.
      if (other.Ws.Length != 0) {
        Ws = other.Ws;
      }
      if (other.Utstatetoken.Length != 0) {
        Utstatetoken = other.Utstatetoken;
      }
      if (other.Account.Length != 0) {
        Account = other.Account;
      }
      if (other.ManualPop.Length != 0) {
        ManualPop = other.ManualPop;
      }
      // A merge can only turn a bool on. True in other sets true here, while false in other is
      // skipped, so a true value here stays true through any merge.
      if (other.AdminConnectAtBoot != false) {
        AdminConnectAtBoot = other.AdminConnectAtBoot;
      }
      if (other.AlwaysOn != false) {
        AlwaysOn = other.AlwaysOn;
      }
      if (other.Username.Length != 0) {
        Username = other.Username;
      }
      if (other.Password.Length != 0) {
        Password = other.Password;
      }
      if (other.SsoCookie.Length != 0) {
        SsoCookie = other.SsoCookie;
      }
      if (other.BypassSecret.Length != 0) {
        BypassSecret = other.BypassSecret;
      }
      if (other.AllowBypass != false) {
        AllowBypass = other.AllowBypass;
      }
      if (other.UserConnectStartup != false) {
        UserConnectStartup = other.UserConnectStartup;
      }
      if (other.AdminSplitTunnel != false) {
        AdminSplitTunnel = other.AdminSplitTunnel;
      }
      if (other.AdminLanBlockingEnabled != false) {
        AdminLanBlockingEnabled = other.AdminLanBlockingEnabled;
      }
      // Zero in other is skipped, so a merge can replace a numeric field with any non-zero value
      // but can never set it back to zero.
      if (other.AccountId != 0) {
        AccountId = other.AccountId;
      }
      if (other.UserId != 0) {
        UserId = other.UserId;
      }
      if (other.CoBranding != false) {
        CoBranding = other.CoBranding;
      }
      if (other.AdminSteering != false) {
        AdminSteering = other.AdminSteering;
      }
      if (other.AdminSteeringUrl.Length != 0) {
        AdminSteeringUrl = other.AdminSteeringUrl;
      }
      if (other.EnableUserAwarenessAgent != false) {
        EnableUserAwarenessAgent = other.EnableUserAwarenessAgent;
      }
      if (other.DisableTcpConnection != false) {
        DisableTcpConnection = other.DisableTcpConnection;
      }
      if (other.ForceTcpConnection != false) {
        ForceTcpConnection = other.ForceTcpConnection;
      }
      if (other.IsSso != false) {
        IsSso = other.IsSso;
      }
      if (other.WindowsIdentity != false) {
        WindowsIdentity = other.WindowsIdentity;
      }
      if (other.AzureadTenant.Length != 0) {
        AzureadTenant = other.AzureadTenant;
      }
      if (other.AzureadUid.Length != 0) {
        AzureadUid = other.AzureadUid;
      }
      if (other.TrustedNetworksPredicates.Length != 0) {
        TrustedNetworksPredicates = other.TrustedNetworksPredicates;
      }
      if (other.StartMinimized != false) {
        StartMinimized = other.StartMinimized;
      }
      if (other.BypassType != global::BypassType.RequiresAdminCode) {
        BypassType = other.BypassType;
      }
      if (other.BypassDurationSec != 0) {
        BypassDurationSec = other.BypassDurationSec;
      }
      if (other.AllowFailOpen != false) {
        AllowFailOpen = other.AllowFailOpen;
      }
      if (other.PacFileUrl.Length != 0) {
        PacFileUrl = other.PacFileUrl;
      }
      if (other.SupportType != 0) {
        SupportType = other.SupportType;
      }
      if (other.SupportMsg.Length != 0) {
        SupportMsg = other.SupportMsg;
      }
      if (other.AzureadOnpremSid.Length != 0) {
        AzureadOnpremSid = other.AzureadOnpremSid;
      }
      if (other.LastFormationStr.Length != 0) {
        LastFormationStr = other.LastFormationStr;
      }
      if (other.MultiRegionClientUpgradeUrl.Length != 0) {
        MultiRegionClientUpgradeUrl = other.MultiRegionClientUpgradeUrl;
      }
      if (other.MultiRegionClientTelemetryUrl.Length != 0) {
        MultiRegionClientTelemetryUrl = other.MultiRegionClientTelemetryUrl;
      }
      if (other.MultiRegionClientLogsUploadUrl.Length != 0) {
        MultiRegionClientLogsUploadUrl = other.MultiRegionClientLogsUploadUrl;
      }
      if (other.MultiRegionClientFeedbackUploadUrl.Length != 0) {
        MultiRegionClientFeedbackUploadUrl = other.MultiRegionClientFeedbackUploadUrl;
      }
      if (other.AntiTamperBypassUpgradeSeed.Length != 0) {
        AntiTamperBypassUpgradeSeed = other.AntiTamperBypassUpgradeSeed;
      }
      if (other.AntiTamperBypassUninstallSeed.Length != 0) {
        AntiTamperBypassUninstallSeed = other.AntiTamperBypassUninstallSeed;
      }
      if (other.AntiTamperProtectLevel != global::Proto.SdpClientEnums.AntiTamperProtectLevel.Off) {
        AntiTamperProtectLevel = other.AntiTamperProtectLevel;
      }
      if (other.PrivateAccessUserDisabled != false) {
        PrivateAccessUserDisabled = other.PrivateAccessUserDisabled;
      }
      if (other.EnableEditManualPopSelection != false) {
        EnableEditManualPopSelection = other.EnableEditManualPopSelection;
      }
      if (other.Epstatetoken.Length != 0) {
        Epstatetoken = other.Epstatetoken;
      }
      if (other.AntiTamperExclusionRules.Length != 0) {
        AntiTamperExclusionRules = other.AntiTamperExclusionRules;
      }
      if (other.EnablePqc != false) {
        EnablePqc = other.EnablePqc;
      }
      if (other.FailOpenWatchdogTimeoutSec != 0) {
        FailOpenWatchdogTimeoutSec = other.FailOpenWatchdogTimeoutSec;
      }
      // Unknown fields from both sides are combined rather than replaced, so unrecognized data
      // from either message is kept in the result.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Parses from the stream's current position into this instance by way of ReadRawMessage and
    /// InternalMergeFrom. Fields already set here remain unless the input carries them, so calling
    /// this on a non-empty message merges rather than replaces.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Reads tag after tag until ReadTag returns 0, which marks the end of the input or of the
    /// current length limit. It dispatches on the whole tag value, field number and wire type
    /// together.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // Because the full tag is matched, a known field number that arrives with an unexpected wire
      // type does not reach its case. For example, Ws encoded as a varint would have tag (1 << 3)
      // | 0 = 8, which falls to default and is kept as unknown.
      switch(tag) {
          default:
            // Passes the field to UnknownFieldSet.MergeFieldFrom together with the current set and
            // stores the set it returns. This is how _unknownFields goes from null to non-null.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // If the same field appears more than once, each occurrence overwrites the one before,
            // so the last value in the input wins. Every case below is a plain assignment and
            // follows the same rule.
            Ws = input.ReadString();
            break;
          }
          case 18: {
            Utstatetoken = input.ReadString();
            break;
          }
          case 26: {
            Account = input.ReadString();
            break;
          }
          case 34: {
            ManualPop = input.ReadString();
            break;
          }
          case 40: {
            // ReadBool reads a varint and yields true for any non-zero value, so a value byte of 2
            // parses as true and is written back as 1.
            AdminConnectAtBoot = input.ReadBool();
            break;
          }
          case 48: {
            AlwaysOn = input.ReadBool();
            break;
          }
          case 58: {
            Username = input.ReadString();
            break;
          }
          case 66: {
            Password = input.ReadString();
            break;
          }
          case 74: {
            SsoCookie = input.ReadString();
            break;
          }
          case 82: {
            BypassSecret = input.ReadString();
            break;
          }
          case 88: {
            AllowBypass = input.ReadBool();
            break;
          }
          case 96: {
            UserConnectStartup = input.ReadBool();
            break;
          }
          case 104: {
            AdminSplitTunnel = input.ReadBool();
            break;
          }
          case 112: {
            AdminLanBlockingEnabled = input.ReadBool();
            break;
          }
          case 120: {
            AccountId = input.ReadUInt32();
            break;
          }
          // ReadTag returns the decoded tag, so the two wire bytes 128, 1 that InternalWriteTo
          // emits for UserId arrive here as the single value 128.
          case 128: {
            UserId = input.ReadUInt32();
            break;
          }
          case 136: {
            CoBranding = input.ReadBool();
            break;
          }
          case 144: {
            AdminSteering = input.ReadBool();
            break;
          }
          case 162: {
            AdminSteeringUrl = input.ReadString();
            break;
          }
          case 168: {
            EnableUserAwarenessAgent = input.ReadBool();
            break;
          }
          case 176: {
            DisableTcpConnection = input.ReadBool();
            break;
          }
          case 184: {
            ForceTcpConnection = input.ReadBool();
            break;
          }
          case 192: {
            IsSso = input.ReadBool();
            break;
          }
          case 200: {
            WindowsIdentity = input.ReadBool();
            break;
          }
          case 210: {
            AzureadTenant = input.ReadString();
            break;
          }
          case 218: {
            AzureadUid = input.ReadString();
            break;
          }
          case 226: {
            TrustedNetworksPredicates = input.ReadString();
            break;
          }
          case 232: {
            StartMinimized = input.ReadBool();
            break;
          }
          case 240: {
            // ReadEnum returns the raw int and the cast accepts any value. A number the BypassType
            // enum does not declare is stored as is, and InternalWriteTo writes it back unchanged.
            BypassType = (global::BypassType) input.ReadEnum();
            break;
          }
          case 248: {
            BypassDurationSec = input.ReadUInt32();
            break;
          }
          // Tag 256 is field 32 with wire type 0, the decoded form of the bytes 128, 2 that
          // InternalWriteTo emits.
          case 256: {
            AllowFailOpen = input.ReadBool();
            break;
          }
          case 266: {
            PacFileUrl = input.ReadString();
            break;
          }
          case 272: {
            // ReadInt32 reverses the sign extension used by WriteInt32, so the ten-byte encoding
            // of -1 comes back as -1.
            SupportType = input.ReadInt32();
            break;
          }
          case 282: {
            SupportMsg = input.ReadString();
            break;
          }
          case 290: {
            AzureadOnpremSid = input.ReadString();
            break;
          }
          case 298: {
            LastFormationStr = input.ReadString();
            break;
          }
          case 306: {
            MultiRegionClientUpgradeUrl = input.ReadString();
            break;
          }
          case 314: {
            MultiRegionClientTelemetryUrl = input.ReadString();
            break;
          }
          case 322: {
            MultiRegionClientLogsUploadUrl = input.ReadString();
            break;
          }
          case 330: {
            MultiRegionClientFeedbackUploadUrl = input.ReadString();
            break;
          }
          case 338: {
            AntiTamperBypassUpgradeSeed = input.ReadString();
            break;
          }
          case 346: {
            AntiTamperBypassUninstallSeed = input.ReadString();
            break;
          }
          case 352: {
            // Uses the same unchecked cast as BypassType, so values outside the declared
            // AntiTamperProtectLevel members survive a parse-and-write round trip.
            AntiTamperProtectLevel = (global::Proto.SdpClientEnums.AntiTamperProtectLevel) input.ReadEnum();
            break;
          }
          case 360: {
            PrivateAccessUserDisabled = input.ReadBool();
            break;
          }
          case 368: {
            EnableEditManualPopSelection = input.ReadBool();
            break;
          }
          case 378: {
            Epstatetoken = input.ReadString();
            break;
          }
          case 386: {
            AntiTamperExclusionRules = input.ReadString();
            break;
          }
          case 392: {
            EnablePqc = input.ReadBool();
            break;
          }
          case 400: {
            // This is the last known case. No case matches a tag above 400, so any such tag goes
            // to the default branch and ends up in _unknownFields.
            FailOpenWatchdogTimeoutSec = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  #endregion


#endregion Designer generated code
