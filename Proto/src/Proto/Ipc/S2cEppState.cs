#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.Ipc {

  /// <summary>
  /// DebuggerNonUserCode makes the debugger step over these members. Implementing IBufferMessage
  /// lets the library call InternalMergeFrom and InternalWriteTo with ParseContext and WriteContext
  /// instead of going through the stream-based overloads.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class S2cEppState : pb::IMessage<S2cEppState>
      , pb::IBufferMessage
  {

    #region Nested types
    /// <summary>Container for nested types declared in the S2CEppState message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// Zero (Unknown) is the default value, so a message that never sets OnboardingStatus reads
      /// back Unknown and the field is not written to the wire. OriginalName keeps the upper-case
      /// names that the JSON formatter and parser use for these values.
      /// </summary>
      public enum OnboardingStatus {
        [pbr::OriginalName("UNKNOWN")] Unknown = 0,
        [pbr::OriginalName("NEEDS_TOKEN")] NeedsToken = 1,
        [pbr::OriginalName("REGISTRATION")] Registration = 2,
        [pbr::OriginalName("FAILED")] Failed = 3,
        [pbr::OriginalName("CERTIFIED")] Certified = 4,
        [pbr::OriginalName("BLOCKED")] Blocked = 5,
        [pbr::OriginalName("BAD_TOKEN")] BadToken = 6,
      }

      /// <summary>
      /// Shared by the four database state fields: MalwareDbState, SignaturesState,
      /// BehavioralDbState and AntiExploitDbState. UnknownState (0) is their default value and is
      /// never written.
      /// </summary>
      public enum DbState {
        [pbr::OriginalName("UNKNOWN_STATE")] UnknownState = 0,
        [pbr::OriginalName("UP_TO_DATE")] UpToDate = 1,
        [pbr::OriginalName("OUTDATED")] Outdated = 2,
        [pbr::OriginalName("UPDATING")] Updating = 3,
        [pbr::OriginalName("OFFLINE")] Offline = 4,
        [pbr::OriginalName("INTERNAL_ERROR")] InternalError = 5,
      }

      /// <summary>
      /// Shared by the five protection fields: RealTimeProtection, BehavioralProtection,
      /// AntiTamperProtection, AntiExploitProtection and EdrProtection. UnknownStatus (0) is the
      /// default and is skipped on the wire.
      /// </summary>
      public enum ModuleStatus {
        [pbr::OriginalName("UNKNOWN_STATUS")] UnknownStatus = 0,
        [pbr::OriginalName("STARTING")] Starting = 1,
        [pbr::OriginalName("RUNNING")] Running = 2,
        [pbr::OriginalName("DISABLED")] Disabled = 3,
        [pbr::OriginalName("CANT_START")] CantStart = 4,
        [pbr::OriginalName("ERROR")] Error = 5,
        [pbr::OriginalName("PARTIAL")] Partial = 6,
      }

    }
    #endregion


    // Private Variables
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// A single static parser serves every caller, and its factory lambda creates a fresh empty
    /// S2cEppState for each parse, so parsed messages share no state.
    /// </summary>
    private static readonly pb::MessageParser<S2cEppState> _parser = new pb::MessageParser<S2cEppState>(() => new S2cEppState());

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<S2cEppState> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Finds the descriptor by position, as entry 28 of the message types listed in
      // IpcReflection.Descriptor. Reflection and the JSON formatter work through this descriptor,
      // so the entry must describe this same message.
      get { return global::Proto.Ipc.IpcReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member just forwards to the static Descriptor, so both paths return
      // the same object.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cEppState() {
    }
    /// <summary>
    /// Makes a deep copy. Scalars and enums are copied by value, and strings are shared, which is
    /// harmless because strings are immutable. The Errors list, the OnDemandProtection message and
    /// the unknown fields are cloned, so later changes to either instance do not reach the other.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cEppState(S2cEppState other) : this() {
      state_ = other.state_;
      connectedToServer_ = other.connectedToServer_;
      malwareDbUpdateTime_ = other.malwareDbUpdateTime_;
      signaturesUpdateTime_ = other.signaturesUpdateTime_;
      currentProfileName_ = other.currentProfileName_;
      onboardingStatus_ = other.onboardingStatus_;
      onboardingReason_ = other.onboardingReason_;
      endUserNotificationMessage_ = other.endUserNotificationMessage_;
      behavioralDbUpdateTime_ = other.behavioralDbUpdateTime_;
      endpointId_ = other.endpointId_;
      accountId_ = other.accountId_;
      realTimeProtection_ = other.realTimeProtection_;
      behavioralProtection_ = other.behavioralProtection_;
      errors_ = other.errors_.Clone();
      // A null OnDemandProtection stays null in the copy, which keeps "absent" distinct from
      // "present but empty".
      onDemandProtection_ = other.onDemandProtection_ != null ? other.onDemandProtection_.Clone() : null;
      antiTamperProtection_ = other.antiTamperProtection_;
      malwareDbState_ = other.malwareDbState_;
      signaturesState_ = other.signaturesState_;
      behavioralDbState_ = other.behavioralDbState_;
      endpointDeleted_ = other.endpointDeleted_;
      certExpired_ = other.certExpired_;
      antiExploitDbUpdateTime_ = other.antiExploitDbUpdateTime_;
      antiExploitDbState_ = other.antiExploitDbState_;
      antiExploitProtection_ = other.antiExploitProtection_;
      edrProtection_ = other.edrProtection_;
      // UnknownFieldSet.Clone is called even when other._unknownFields is null, and the copy ends
      // up with no unknown fields in that case.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cEppState Clone() {
      // Returns an independent copy through the copy constructor. For example, adding a string to
      // the clone's Errors leaves the original list unchanged.
      return new S2cEppState(this);
    }

    /// <summary>Field number for the "state" field.</summary>
    public const int StateFieldNumber = 1;
    /// <summary>
    /// AppState is declared outside this file. Zero is its default and is not serialised, and the
    /// setter accepts any value, including numbers that are not defined in the enum.
    /// </summary>
    private AppState state_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AppState State {
      get { return state_; }
      set {
        state_ = value;
      }
    }

    /// <summary>Field number for the "connected_to_server" field.</summary>
    public const int ConnectedToServerFieldNumber = 2;
    /// <summary>
    /// False is the default for this flag, so only true is written, as tag 16 followed by a single
    /// byte.
    /// </summary>
    private bool connectedToServer_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ConnectedToServer {
      get { return connectedToServer_; }
      set {
        connectedToServer_ = value;
      }
    }

    /// <summary>Field number for the "malware_db_update_time" field.</summary>
    public const int MalwareDbUpdateTimeFieldNumber = 3;
    /// <summary>
    /// Written as an int64 varint. Small positive values take few bytes, but any negative value
    /// takes 10 bytes because the value is sign-extended to 64 bits.
    /// </summary>
    private long malwareDbUpdateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long MalwareDbUpdateTime {
      get { return malwareDbUpdateTime_; }
      set {
        malwareDbUpdateTime_ = value;
      }
    }

    /// <summary>Field number for the "signatures_update_time" field.</summary>
    public const int SignaturesUpdateTimeFieldNumber = 4;
    private long signaturesUpdateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long SignaturesUpdateTime {
      get { return signaturesUpdateTime_; }
      set {
        signaturesUpdateTime_ = value;
      }
    }

    /// <summary>Field number for the "current_profile_name" field.</summary>
    public const int CurrentProfileNameFieldNumber = 5;
    /// <summary>
    /// Strings start as "" rather than null. The setter rejects null, so the Length checks in
    /// GetHashCode, InternalWriteTo and CalculateSize can never throw.
    /// </summary>
    private string currentProfileName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CurrentProfileName {
      get { return currentProfileName_; }
      set {
        // Assigning null throws ArgumentNullException. To clear the field, assign "", which also
        // removes it from the wire output.
        currentProfileName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "onboarding_status" field.</summary>
    public const int OnboardingStatusFieldNumber = 6;
    /// <summary>
    /// The setter stores any integer cast to the enum type without checking it, so values from a
    /// newer peer survive a round trip.
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.OnboardingStatus onboardingStatus_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.OnboardingStatus OnboardingStatus {
      get { return onboardingStatus_; }
      set {
        onboardingStatus_ = value;
      }
    }

    /// <summary>Field number for the "onboarding_reason" field.</summary>
    public const int OnboardingReasonFieldNumber = 7;
    /// <summary>
    /// Null is rejected here as in CurrentProfileName. An empty reason is treated as absent.
    /// </summary>
    private string onboardingReason_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OnboardingReason {
      get { return onboardingReason_; }
      set {
        onboardingReason_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "end_user_notification_message" field.</summary>
    public const int EndUserNotificationMessageFieldNumber = 8;
    /// <summary>
    /// Same rule as the other strings: the setter accepts no null, and "" is the unset value that
    /// is never written.
    /// </summary>
    private string endUserNotificationMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string EndUserNotificationMessage {
      get { return endUserNotificationMessage_; }
      set {
        endUserNotificationMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "behavioral_db_update_time" field.</summary>
    public const int BehavioralDbUpdateTimeFieldNumber = 9;
    /// <summary>
    /// Encoded the same way as the other int64 fields, with tag 72 = (9 &lt;&lt; 3) | 0.
    /// </summary>
    private long behavioralDbUpdateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long BehavioralDbUpdateTime {
      get { return behavioralDbUpdateTime_; }
      set {
        behavioralDbUpdateTime_ = value;
      }
    }

    /// <summary>Field number for the "endpoint_id" field.</summary>
    public const int EndpointIdFieldNumber = 10;
    /// <summary>
    /// The empty string is the unset value. A non-empty id is written under tag 82 = (10 &lt;&lt;
    /// 3) | 2, as a length prefix followed by UTF-8 bytes.
    /// </summary>
    private string endpointId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string EndpointId {
      get { return endpointId_; }
      set {
        endpointId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "account_id" field.</summary>
    public const int AccountIdFieldNumber = 11;
    /// <summary>
    /// Encoded as an int32 varint. A negative AccountId is sign-extended on the wire and costs 10
    /// bytes, while for example 300 costs 2.
    /// </summary>
    private int accountId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int AccountId {
      get { return accountId_; }
      set {
        accountId_ = value;
      }
    }

    /// <summary>Field number for the "real_time_protection" field.</summary>
    public const int RealTimeProtectionFieldNumber = 12;
    /// <summary>
    /// Defaults to UnknownStatus (0). Like every other enum field here, it is written only when it
    /// holds a non-zero value.
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.ModuleStatus realTimeProtection_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.ModuleStatus RealTimeProtection {
      get { return realTimeProtection_; }
      set {
        realTimeProtection_ = value;
      }
    }

    /// <summary>Field number for the "behavioral_protection" field.</summary>
    public const int BehavioralProtectionFieldNumber = 13;
    private global::Proto.Ipc.S2cEppState.Types.ModuleStatus behavioralProtection_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.ModuleStatus BehavioralProtection {
      get { return behavioralProtection_; }
      set {
        behavioralProtection_ = value;
      }
    }

    /// <summary>Field number for the "errors" field.</summary>
    public const int ErrorsFieldNumber = 14;
    /// <summary>
    /// The codec bakes in tag 114, which is (14 &lt;&lt; 3) | 2: field 14 with the length-delimited
    /// wire type. Each list entry is written under that tag, and AddEntriesFrom also uses the codec
    /// to read them back.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_errors_codec
        = pb::FieldCodec.ForString(114);
    /// <summary>
    /// The list is readonly and has no setter. Callers change its contents in place with Add, Clear
    /// and similar calls, and the copy constructor and MergeFrom act on its contents instead of
    /// replacing it.
    /// </summary>
    private readonly pbc::RepeatedField<string> errors_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> Errors {
      get { return errors_; }
    }

    /// <summary>Field number for the "on_demand_protection" field.</summary>
    public const int OnDemandProtectionFieldNumber = 15;
    /// <summary>
    /// Unlike the scalar fields, presence is tracked here by null. Null means the field is absent
    /// and is skipped on the wire, while an empty OnDemandStatus instance is still written as a
    /// zero-length message.
    /// </summary>
    private global::Proto.Ipc.OnDemandStatus onDemandProtection_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.OnDemandStatus OnDemandProtection {
      get { return onDemandProtection_; }
      set {
        onDemandProtection_ = value;
      }
    }

    /// <summary>Field number for the "antiTamperProtection" field.</summary>
    public const int AntiTamperProtectionFieldNumber = 18;
    /// <summary>
    /// Field numbers jump from 15 to 18 here. From 16 upward, each tag needs two varint bytes,
    /// which is why the write and size code for this field and the ones after it use a two-byte
    /// tag.
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.ModuleStatus antiTamperProtection_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.ModuleStatus AntiTamperProtection {
      get { return antiTamperProtection_; }
      set {
        antiTamperProtection_ = value;
      }
    }

    /// <summary>Field number for the "malwareDbState" field.</summary>
    public const int MalwareDbStateFieldNumber = 19;
    /// <summary>
    /// Defaults to UnknownState (0). It is written under field 19 with the two-byte tag (152, 1).
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.DbState malwareDbState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.DbState MalwareDbState {
      get { return malwareDbState_; }
      set {
        malwareDbState_ = value;
      }
    }

    /// <summary>Field number for the "signaturesState" field.</summary>
    public const int SignaturesStateFieldNumber = 20;
    /// <summary>
    /// Same encoding as MalwareDbState, but under field 20, whose tag is (160, 1).
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.DbState signaturesState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.DbState SignaturesState {
      get { return signaturesState_; }
      set {
        signaturesState_ = value;
      }
    }

    /// <summary>Field number for the "behavioralDbState" field.</summary>
    public const int BehavioralDbStateFieldNumber = 21;
    /// <summary>
    /// Field 21, which is written as tag bytes (168, 1) when it is non-zero.
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.DbState behavioralDbState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.DbState BehavioralDbState {
      get { return behavioralDbState_; }
      set {
        behavioralDbState_ = value;
      }
    }

    /// <summary>Field number for the "endpoint_deleted" field.</summary>
    public const int EndpointDeletedFieldNumber = 22;
    /// <summary>
    /// Only true is serialised, as tag bytes (176, 1) followed by a single 1 byte.
    /// </summary>
    private bool endpointDeleted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EndpointDeleted {
      get { return endpointDeleted_; }
      set {
        endpointDeleted_ = value;
      }
    }

    /// <summary>Field number for the "cert_expired" field.</summary>
    public const int CertExpiredFieldNumber = 23;
    /// <summary>
    /// Field 23. Only a true value is written, as three bytes in total.
    /// </summary>
    private bool certExpired_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool CertExpired {
      get { return certExpired_; }
      set {
        certExpired_ = value;
      }
    }

    /// <summary>Field number for the "anti_exploit_db_update_time" field.</summary>
    public const int AntiExploitDbUpdateTimeFieldNumber = 24;
    /// <summary>
    /// The int64 here follows the same varint rules as the other update-time fields, but it carries
    /// the two-byte tag (192, 1).
    /// </summary>
    private long antiExploitDbUpdateTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long AntiExploitDbUpdateTime {
      get { return antiExploitDbUpdateTime_; }
      set {
        antiExploitDbUpdateTime_ = value;
      }
    }

    /// <summary>Field number for the "anti_exploit_db_state" field.</summary>
    public const int AntiExploitDbStateFieldNumber = 25;
    /// <summary>
    /// Field 25, written under tag bytes (200, 1) when it is non-zero.
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.DbState antiExploitDbState_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.DbState AntiExploitDbState {
      get { return antiExploitDbState_; }
      set {
        antiExploitDbState_ = value;
      }
    }

    /// <summary>Field number for the "anti_exploit_protection" field.</summary>
    public const int AntiExploitProtectionFieldNumber = 26;
    /// <summary>
    /// Field 26, written under tag bytes (208, 1) when it is non-zero.
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.ModuleStatus antiExploitProtection_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.ModuleStatus AntiExploitProtection {
      get { return antiExploitProtection_; }
      set {
        antiExploitProtection_ = value;
      }
    }

    /// <summary>Field number for the "edr_protection" field.</summary>
    public const int EdrProtectionFieldNumber = 27;
    /// <summary>
    /// Field 27 is the highest field number in this message. Its tag is 216 = (27 &lt;&lt; 3) | 0,
    /// written as (216, 1).
    /// </summary>
    private global::Proto.Ipc.S2cEppState.Types.ModuleStatus edrProtection_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState.Types.ModuleStatus EdrProtection {
      get { return edrProtection_; }
      set {
        edrProtection_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast turns any object of another type into null, and the typed Equals returns
      // false for null.
      return Equals(other as S2cEppState);
    }

    /// <summary>
    /// Compares field by field and returns false at the first difference. Strings are compared by
    /// ordinal value, Errors element by element in order, and OnDemandProtection through
    /// object.Equals, which also handles null on either side. Unknown fields are compared as well,
    /// so two messages that differ only in unrecognised data are not equal.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(S2cEppState other) {
      // Comparing with null is always false, even for an empty message, because all-default fields
      // are not the same as no message.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // A message always equals itself, and this shortcut skips the field checks in that case.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (State != other.State) return false;
      if (ConnectedToServer != other.ConnectedToServer) return false;
      if (MalwareDbUpdateTime != other.MalwareDbUpdateTime) return false;
      if (SignaturesUpdateTime != other.SignaturesUpdateTime) return false;
      if (CurrentProfileName != other.CurrentProfileName) return false;
      if (OnboardingStatus != other.OnboardingStatus) return false;
      if (OnboardingReason != other.OnboardingReason) return false;
      if (EndUserNotificationMessage != other.EndUserNotificationMessage) return false;
      if (BehavioralDbUpdateTime != other.BehavioralDbUpdateTime) return false;
      if (EndpointId != other.EndpointId) return false;
      if (AccountId != other.AccountId) return false;
      if (RealTimeProtection != other.RealTimeProtection) return false;
      if (BehavioralProtection != other.BehavioralProtection) return false;
      // RepeatedField.Equals requires the same count and equal strings at each index, so ["a","b"]
      // and ["b","a"] are not equal.
      if(!errors_.Equals(other.errors_)) return false;
      // object.Equals returns true when both sides are null, returns false when only one side is
      // null, and otherwise calls OnDemandStatus.Equals.
      if (!object.Equals(OnDemandProtection, other.OnDemandProtection)) return false;
      if (AntiTamperProtection != other.AntiTamperProtection) return false;
      if (MalwareDbState != other.MalwareDbState) return false;
      if (SignaturesState != other.SignaturesState) return false;
      if (BehavioralDbState != other.BehavioralDbState) return false;
      if (EndpointDeleted != other.EndpointDeleted) return false;
      if (CertExpired != other.CertExpired) return false;
      if (AntiExploitDbUpdateTime != other.AntiExploitDbUpdateTime) return false;
      if (AntiExploitDbState != other.AntiExploitDbState) return false;
      if (AntiExploitProtection != other.AntiExploitProtection) return false;
      if (EdrProtection != other.EdrProtection) return false;
      // Compares the unknown-field sets, where null on both sides counts as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each field that differs from its default. Default
      // fields therefore add nothing, which keeps the hash consistent with Equals, since equal
      // messages always produce equal hashes.
      int hash = 1;
      if (State != 0) hash ^= State.GetHashCode();
      if (ConnectedToServer != false) hash ^= ConnectedToServer.GetHashCode();
      if (MalwareDbUpdateTime != 0L) hash ^= MalwareDbUpdateTime.GetHashCode();
      if (SignaturesUpdateTime != 0L) hash ^= SignaturesUpdateTime.GetHashCode();
      if (CurrentProfileName.Length != 0) hash ^= CurrentProfileName.GetHashCode();
      if (OnboardingStatus != 0) hash ^= OnboardingStatus.GetHashCode();
      if (OnboardingReason.Length != 0) hash ^= OnboardingReason.GetHashCode();
      if (EndUserNotificationMessage.Length != 0) hash ^= EndUserNotificationMessage.GetHashCode();
      if (BehavioralDbUpdateTime != 0L) hash ^= BehavioralDbUpdateTime.GetHashCode();
      if (EndpointId.Length != 0) hash ^= EndpointId.GetHashCode();
      if (AccountId != 0) hash ^= AccountId.GetHashCode();
      if (RealTimeProtection != 0) hash ^= RealTimeProtection.GetHashCode();
      if (BehavioralProtection != 0) hash ^= BehavioralProtection.GetHashCode();
      // The list's hash is always mixed in, even when the list is empty, so it does not depend on
      // a presence check.
      hash ^= errors_.GetHashCode();
      // The null check mirrors Equals, where an absent nested message adds nothing to the hash.
      if (onDemandProtection_ != null) hash ^= OnDemandProtection.GetHashCode();
      if (AntiTamperProtection != 0) hash ^= AntiTamperProtection.GetHashCode();
      if (MalwareDbState != 0) hash ^= MalwareDbState.GetHashCode();
      if (SignaturesState != 0) hash ^= SignaturesState.GetHashCode();
      if (BehavioralDbState != 0) hash ^= BehavioralDbState.GetHashCode();
      if (EndpointDeleted != false) hash ^= EndpointDeleted.GetHashCode();
      if (CertExpired != false) hash ^= CertExpired.GetHashCode();
      if (AntiExploitDbUpdateTime != 0L) hash ^= AntiExploitDbUpdateTime.GetHashCode();
      if (AntiExploitDbState != 0) hash ^= AntiExploitDbState.GetHashCode();
      if (AntiExploitProtection != 0) hash ^= AntiExploitProtection.GetHashCode();
      if (EdrProtection != 0) hash ^= EdrProtection.GetHashCode();
      // Unknown fields feed the hash only when some were captured during parsing or merging.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Gives the JSON form from JsonFormatter.ToDiagnosticString, which uses the OriginalName
      // names for enum values. It is meant for logs and debugging, not for parsing.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Serialises this message into an existing CodedOutputStream. WriteRawMessage then calls
      // InternalWriteTo through IBufferMessage.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Writes the fields in ascending field-number order. Each tag is (fieldNumber << 3) |
      // wireType, emitted as a varint. For example, State is field 1 with varint type 0, giving
      // tag 8, and CurrentProfileName is field 5 with length-delimited type 2, giving 42. Fields
      // at their default are skipped entirely, so a reader sees them as unset.
      if (State != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) State);
      }
      if (ConnectedToServer != false) {
        output.WriteRawTag(16);
        output.WriteBool(ConnectedToServer);
      }
      if (MalwareDbUpdateTime != 0L) {
        output.WriteRawTag(24);
        output.WriteInt64(MalwareDbUpdateTime);
      }
      if (SignaturesUpdateTime != 0L) {
        output.WriteRawTag(32);
        output.WriteInt64(SignaturesUpdateTime);
      }
      // Skipping the string when Length is 0 is what makes "" and "never set" identical on the
      // wire.
      if (CurrentProfileName.Length != 0) {
        output.WriteRawTag(42);
        output.WriteString(CurrentProfileName);
      }
      if (OnboardingStatus != 0) {
        output.WriteRawTag(48);
        output.WriteEnum((int) OnboardingStatus);
      }
      if (OnboardingReason.Length != 0) {
        output.WriteRawTag(58);
        output.WriteString(OnboardingReason);
      }
      if (EndUserNotificationMessage.Length != 0) {
        output.WriteRawTag(66);
        output.WriteString(EndUserNotificationMessage);
      }
      if (BehavioralDbUpdateTime != 0L) {
        output.WriteRawTag(72);
        output.WriteInt64(BehavioralDbUpdateTime);
      }
      if (EndpointId.Length != 0) {
        output.WriteRawTag(82);
        output.WriteString(EndpointId);
      }
      if (AccountId != 0) {
        output.WriteRawTag(88);
        output.WriteInt32(AccountId);
      }
      if (RealTimeProtection != 0) {
        output.WriteRawTag(96);
        output.WriteEnum((int) RealTimeProtection);
      }
      if (BehavioralProtection != 0) {
        output.WriteRawTag(104);
        output.WriteEnum((int) BehavioralProtection);
      }
      // Writes one tag-114 entry for each string, in list order, and nothing at all when the list
      // is empty. It sits between fields 13 and 15 to keep the field numbers in order.
      errors_.WriteTo(ref output, _repeated_errors_codec);
      // Tag 122 is (15 << 3) | 2. WriteMessage writes the nested message's length and then its
      // bytes, so a non-null but empty message costs just two bytes.
      if (onDemandProtection_ != null) {
        output.WriteRawTag(122);
        output.WriteMessage(OnDemandProtection);
      }
      if (AntiTamperProtection != 0) {
        // 144 is (18 << 3) | 0. It does not fit in seven bits, so its varint is 0x90 (low bits
        // 0x10 with the continuation bit set) followed by 0x01. The two bytes here are exactly
        // those.
        output.WriteRawTag(144, 1);
        output.WriteEnum((int) AntiTamperProtection);
      }
      if (MalwareDbState != 0) {
        output.WriteRawTag(152, 1);
        output.WriteEnum((int) MalwareDbState);
      }
      if (SignaturesState != 0) {
        output.WriteRawTag(160, 1);
        output.WriteEnum((int) SignaturesState);
      }
      if (BehavioralDbState != 0) {
        output.WriteRawTag(168, 1);
        output.WriteEnum((int) BehavioralDbState);
      }
      if (EndpointDeleted != false) {
        output.WriteRawTag(176, 1);
        output.WriteBool(EndpointDeleted);
      }
      if (CertExpired != false) {
        output.WriteRawTag(184, 1);
        output.WriteBool(CertExpired);
      }
      if (AntiExploitDbUpdateTime != 0L) {
        output.WriteRawTag(192, 1);
        output.WriteInt64(AntiExploitDbUpdateTime);
      }
      if (AntiExploitDbState != 0) {
        output.WriteRawTag(200, 1);
        output.WriteEnum((int) AntiExploitDbState);
      }
      if (AntiExploitProtection != 0) {
        output.WriteRawTag(208, 1);
        output.WriteEnum((int) AntiExploitProtection);
      }
      if (EdrProtection != 0) {
        output.WriteRawTag(216, 1);
        output.WriteEnum((int) EdrProtection);
      }
      // Unknown fields are written last, so data from fields this class does not know about still
      // goes out again after a parse and write round trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must add up to exactly the bytes that InternalWriteTo writes, with the same skip
      // conditions. Each field adds its tag length (1 byte for fields 1 to 15, 2 bytes for 18 to
      // 27) plus its payload size. For example, State = 2 adds 1 + 1 = 2 bytes, and EndpointId =
      // "abc" adds 1 + (1 length byte + 3) = 5 bytes.
      int size = 0;
      if (State != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) State);
      }
      if (ConnectedToServer != false) {
        // The tag is 1 byte, and a bool is always a single varint byte, so no Compute call is
        // needed.
        size += 1 + 1;
      }
      if (MalwareDbUpdateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(MalwareDbUpdateTime);
      }
      if (SignaturesUpdateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SignaturesUpdateTime);
      }
      if (CurrentProfileName.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 byte count, not the number of
        // characters, so multi-byte characters cost more than one byte each.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CurrentProfileName);
      }
      if (OnboardingStatus != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) OnboardingStatus);
      }
      if (OnboardingReason.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OnboardingReason);
      }
      if (EndUserNotificationMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EndUserNotificationMessage);
      }
      if (BehavioralDbUpdateTime != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(BehavioralDbUpdateTime);
      }
      if (EndpointId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(EndpointId);
      }
      if (AccountId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(AccountId);
      }
      if (RealTimeProtection != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) RealTimeProtection);
      }
      if (BehavioralProtection != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) BehavioralProtection);
      }
      // Adds the tag, length prefix and bytes of every list entry using the same codec as the
      // write path. An empty list adds 0.
      size += errors_.CalculateSize(_repeated_errors_codec);
      if (onDemandProtection_ != null) {
        // ComputeMessageSize counts the nested message's own size plus its length prefix, which
        // matches what WriteMessage produces.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(OnDemandProtection);
      }
      if (AntiTamperProtection != 0) {
        // The 2 here is the two-byte tag (144, 1). Fields 18 to 27 all use a 2 instead of a 1 for
        // this reason.
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AntiTamperProtection);
      }
      if (MalwareDbState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) MalwareDbState);
      }
      if (SignaturesState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) SignaturesState);
      }
      if (BehavioralDbState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) BehavioralDbState);
      }
      if (EndpointDeleted != false) {
        // Two tag bytes plus one bool byte, so a true EndpointDeleted costs 3 bytes.
        size += 2 + 1;
      }
      if (CertExpired != false) {
        size += 2 + 1;
      }
      if (AntiExploitDbUpdateTime != 0L) {
        size += 2 + pb::CodedOutputStream.ComputeInt64Size(AntiExploitDbUpdateTime);
      }
      if (AntiExploitDbState != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AntiExploitDbState);
      }
      if (AntiExploitProtection != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AntiExploitProtection);
      }
      if (EdrProtection != 0) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) EdrProtection);
      }
      if (_unknownFields != null) {
        // Without this, a message that kept unknown fields would report a size smaller than the
        // data that InternalWriteTo actually writes.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(S2cEppState other) {
      // Overlays other onto this message. A null other does nothing. A non-default scalar, enum or
      // string in other overwrites the value here, but a default value never clears one. For
      // example, if this.State is 2 and other.State is 0, State stays 2. Errors are appended and
      // nested messages are merged recursively.
      if (other == null) {
        return;
      }
      if (other.State != 0) {
        State = other.State;
      }
      if (other.ConnectedToServer != false) {
        ConnectedToServer = other.ConnectedToServer;
      }
      if (other.MalwareDbUpdateTime != 0L) {
        MalwareDbUpdateTime = other.MalwareDbUpdateTime;
      }
      if (other.SignaturesUpdateTime != 0L) {
        SignaturesUpdateTime = other.SignaturesUpdateTime;
      }
      if (other.CurrentProfileName.Length != 0) {
        CurrentProfileName = other.CurrentProfileName;
      }
      if (other.OnboardingStatus != 0) {
        OnboardingStatus = other.OnboardingStatus;
      }
      if (other.OnboardingReason.Length != 0) {
        OnboardingReason = other.OnboardingReason;
      }
      if (other.EndUserNotificationMessage.Length != 0) {
        EndUserNotificationMessage = other.EndUserNotificationMessage;
      }
      if (other.BehavioralDbUpdateTime != 0L) {
        BehavioralDbUpdateTime = other.BehavioralDbUpdateTime;
      }
      if (other.EndpointId.Length != 0) {
        EndpointId = other.EndpointId;
      }
      if (other.AccountId != 0) {
        AccountId = other.AccountId;
      }
      if (other.RealTimeProtection != 0) {
        RealTimeProtection = other.RealTimeProtection;
      }
      if (other.BehavioralProtection != 0) {
        BehavioralProtection = other.BehavioralProtection;
      }
      // Adds other's strings after the existing ones without removing duplicates, so merging the
      // same message twice doubles every error.
      errors_.Add(other.errors_);
      if (other.onDemandProtection_ != null) {
        // An empty OnDemandStatus is created first so that other's nested fields can be merged in.
        // Unlike the scalar fields, the nested object is not replaced.
        if (onDemandProtection_ == null) {
          OnDemandProtection = new global::Proto.Ipc.OnDemandStatus();
        }
        OnDemandProtection.MergeFrom(other.OnDemandProtection);
      }
      if (other.AntiTamperProtection != 0) {
        AntiTamperProtection = other.AntiTamperProtection;
      }
      if (other.MalwareDbState != 0) {
        MalwareDbState = other.MalwareDbState;
      }
      if (other.SignaturesState != 0) {
        SignaturesState = other.SignaturesState;
      }
      if (other.BehavioralDbState != 0) {
        BehavioralDbState = other.BehavioralDbState;
      }
      if (other.EndpointDeleted != false) {
        EndpointDeleted = other.EndpointDeleted;
      }
      if (other.CertExpired != false) {
        CertExpired = other.CertExpired;
      }
      if (other.AntiExploitDbUpdateTime != 0L) {
        AntiExploitDbUpdateTime = other.AntiExploitDbUpdateTime;
      }
      if (other.AntiExploitDbState != 0) {
        AntiExploitDbState = other.AntiExploitDbState;
      }
      if (other.AntiExploitProtection != 0) {
        AntiExploitProtection = other.AntiExploitProtection;
      }
      if (other.EdrProtection != 0) {
        EdrProtection = other.EdrProtection;
      }
      // Combines the two unknown-field sets. The result stays null only when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads from the stream into this instance without resetting it first. Existing values
      // remain unless the input overwrites them, and ReadRawMessage hands off to
      // InternalMergeFrom.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. Each case matches the whole tag, both field number and wire type. If a scalar field
      // appears more than once, the last value wins. Strings are replaced, list entries are
      // appended and the nested message is merged.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag without a case is stored in _unknownFields. This includes a known field number
          // sent with an unexpected wire type; for example, field 1 sent length-delimited arrives
          // as tag 10, not 8, and ends up here.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The cast does not check the value, so an enum number this side does not define is
            // stored as is and written back unchanged.
            State = (global::Proto.Ipc.AppState) input.ReadEnum();
            break;
          }
          case 16: {
            ConnectedToServer = input.ReadBool();
            break;
          }
          case 24: {
            MalwareDbUpdateTime = input.ReadInt64();
            break;
          }
          case 32: {
            SignaturesUpdateTime = input.ReadInt64();
            break;
          }
          case 42: {
            // ReadString never returns null, so the non-null check in the setter cannot throw
            // here.
            CurrentProfileName = input.ReadString();
            break;
          }
          case 48: {
            OnboardingStatus = (global::Proto.Ipc.S2cEppState.Types.OnboardingStatus) input.ReadEnum();
            break;
          }
          case 58: {
            OnboardingReason = input.ReadString();
            break;
          }
          case 66: {
            EndUserNotificationMessage = input.ReadString();
            break;
          }
          case 72: {
            BehavioralDbUpdateTime = input.ReadInt64();
            break;
          }
          case 82: {
            EndpointId = input.ReadString();
            break;
          }
          case 88: {
            AccountId = input.ReadInt32();
            break;
          }
          case 96: {
            RealTimeProtection = (global::Proto.Ipc.S2cEppState.Types.ModuleStatus) input.ReadEnum();
            break;
          }
          case 104: {
            BehavioralProtection = (global::Proto.Ipc.S2cEppState.Types.ModuleStatus) input.ReadEnum();
            break;
          }
          case 114: {
            // AddEntriesFrom reads the current tag-114 entry and any directly following entries
            // with the same tag, and appends each one to the list.
            errors_.AddEntriesFrom(ref input, _repeated_errors_codec);
            break;
          }
          case 122: {
            // If the nested message appears more than once, every occurrence is merged into the
            // same object instead of replacing it.
            if (onDemandProtection_ == null) {
              OnDemandProtection = new global::Proto.Ipc.OnDemandStatus();
            }
            input.ReadMessage(OnDemandProtection);
            break;
          }
          // ReadTag returns the decoded varint, so the two bytes (144, 1) arrive here as the
          // single value 144, and the same holds for the cases up to 216.
          case 144: {
            AntiTamperProtection = (global::Proto.Ipc.S2cEppState.Types.ModuleStatus) input.ReadEnum();
            break;
          }
          case 152: {
            MalwareDbState = (global::Proto.Ipc.S2cEppState.Types.DbState) input.ReadEnum();
            break;
          }
          case 160: {
            SignaturesState = (global::Proto.Ipc.S2cEppState.Types.DbState) input.ReadEnum();
            break;
          }
          case 168: {
            BehavioralDbState = (global::Proto.Ipc.S2cEppState.Types.DbState) input.ReadEnum();
            break;
          }
          case 176: {
            EndpointDeleted = input.ReadBool();
            break;
          }
          case 184: {
            CertExpired = input.ReadBool();
            break;
          }
          case 192: {
            AntiExploitDbUpdateTime = input.ReadInt64();
            break;
          }
          case 200: {
            AntiExploitDbState = (global::Proto.Ipc.S2cEppState.Types.DbState) input.ReadEnum();
            break;
          }
          case 208: {
            AntiExploitProtection = (global::Proto.Ipc.S2cEppState.Types.ModuleStatus) input.ReadEnum();
            break;
          }
          case 216: {
            // Field 27 is the last known case. Anything with a higher field number falls through
            // to the default branch and is kept as an unknown field.
            EdrProtection = (global::Proto.Ipc.S2cEppState.Types.ModuleStatus) input.ReadEnum();
            break;
          }
        }
      }
    }
  }
}

#endregion
