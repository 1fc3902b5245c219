/*
 * Defines two protobuf message classes that carry data from the server to the client:
 * S2cUTSessionMessage holds ten scalar, enum and string fields describing a session, and
 * S2cErrorMessage holds an error code and optional extra text. Each class turns its fields into
 * protobuf wire bytes and back: writing goes through WriteTo into InternalWriteTo, parsing goes
 * through Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, and CalculateSize predicts
 * the written length. Fields left at their default value (zero, false, empty string, Code.None)
 * are never written, and MergeFrom never copies them. Tags the code does not recognise are kept in
 * _unknownFields, so they survive a parse-and-write round trip and take part in equality and
 * hashing.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;

  #region Messages
  /// <summary>
  /// Session message with fields numbered 1 to 10; fields 1 to 8 and 10 are varints and field 9 is
  /// a length-delimited string.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class S2cUTSessionMessage : pb::IMessage<S2cUTSessionMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A single shared parser whose factory creates a fresh, empty message for every parse, so
    /// parsed instances never share state.
    /// </summary>
    private static readonly pb::MessageParser<S2cUTSessionMessage> _parser = new pb::MessageParser<S2cUTSessionMessage>(() => new S2cUTSessionMessage());
    /// <summary>
    /// Holds every field whose tag InternalMergeFrom does not match; it stays null until such a
    /// field is read or merged in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<S2cUTSessionMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in the message-type list of
      // IpcReflection's file descriptor, so the index must match the order of messages in that
      // descriptor.
      get { return global::IpcReflection.Descriptor.MessageTypes[54]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The interface member returns the same static descriptor, so reflection over an instance
      // and over the type agree.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUTSessionMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUTSessionMessage(S2cUTSessionMessage other) : this() {
      // Every field is a value type or an immutable string, so assigning it is enough for a copy
      // that does not change when the source changes later.
      reason_ = other.reason_;
      sessionTimeout_ = other.sessionTimeout_;
      canUseWinAuth_ = other.canUseWinAuth_;
      notifySuppressed_ = other.notifySuppressed_;
      lowConfidence_ = other.lowConfidence_;
      accessLevel_ = other.accessLevel_;
      accessLevelForHC_ = other.accessLevelForHC_;
      confidenceLevelsSupported_ = other.confidenceLevelsSupported_;
      policyMessage_ = other.policyMessage_;
      earlyBrowserReauthPending_ = other.earlyBrowserReauthPending_;
      // Unknown fields are a mutable set, so they are cloned rather than shared between the two
      // messages.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUTSessionMessage Clone() {
      // Clone is a deep copy through the copy constructor above; editing the clone leaves this
      // message unchanged.
      return new S2cUTSessionMessage(this);
    }

    /// <summary>Field number for the "reason" field.</summary>
    public const int ReasonFieldNumber = 1;
    /// <summary>
    /// Zero is the default and is left off the wire; a negative value is written as a ten-byte
    /// varint because int32 values are sign-extended to 64 bits.
    /// </summary>
    private int reason_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Reason {
      get { return reason_; }
      set {
        reason_ = value;
      }
    }

    /// <summary>Field number for the "session_timeout" field.</summary>
    public const int SessionTimeoutFieldNumber = 2;
    private long sessionTimeout_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long SessionTimeout {
      get { return sessionTimeout_; }
      set {
        sessionTimeout_ = value;
      }
    }

    /// <summary>Field number for the "can_use_win_auth" field.</summary>
    public const int CanUseWinAuthFieldNumber = 3;
    private bool canUseWinAuth_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool CanUseWinAuth {
      get { return canUseWinAuth_; }
      set {
        canUseWinAuth_ = value;
      }
    }

    /// <summary>Field number for the "notify_suppressed" field.</summary>
    public const int NotifySuppressedFieldNumber = 4;
    private bool notifySuppressed_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool NotifySuppressed {
      get { return notifySuppressed_; }
      set {
        notifySuppressed_ = value;
      }
    }

    /// <summary>Field number for the "low_confidence" field.</summary>
    public const int LowConfidenceFieldNumber = 5;
    private bool lowConfidence_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool LowConfidence {
      get { return lowConfidence_; }
      set {
        lowConfidence_ = value;
      }
    }

    /// <summary>Field number for the "access_level" field.</summary>
    public const int AccessLevelFieldNumber = 6;
    /// <summary>
    /// Starts at enum value 0, the wire default; any int read from the wire is cast and kept, even
    /// one with no named member.
    /// </summary>
    private global::Proto.SdpClientEnums.SdpAccessLevel accessLevel_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.SdpClientEnums.SdpAccessLevel AccessLevel {
      get { return accessLevel_; }
      set {
        accessLevel_ = value;
      }
    }

    /// <summary>Field number for the "access_level_for_hc" field.</summary>
    public const int AccessLevelForHCFieldNumber = 7;
    private global::Proto.SdpClientEnums.SdpAccessLevel accessLevelForHC_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.SdpClientEnums.SdpAccessLevel AccessLevelForHC {
      get { return accessLevelForHC_; }
      set {
        accessLevelForHC_ = value;
      }
    }

    /// <summary>Field number for the "confidence_levels_supported" field.</summary>
    public const int ConfidenceLevelsSupportedFieldNumber = 8;
    private bool confidenceLevelsSupported_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool ConfidenceLevelsSupported {
      get { return confidenceLevelsSupported_; }
      set {
        confidenceLevelsSupported_ = value;
      }
    }

    /// <summary>Field number for the "policy_message" field.</summary>
    public const int PolicyMessageFieldNumber = 9;
    /// <summary>
    /// Starts as an empty string rather than null, so Length checks in GetHashCode, CalculateSize
    /// and the writer never hit null.
    /// </summary>
    private string policyMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string PolicyMessage {
      get { return policyMessage_; }
      set {
        // Null is rejected with an exception, keeping the field non-null at all times; use an
        // empty string to clear it.
        policyMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "early_browser_reauth_pending" field.</summary>
    public const int EarlyBrowserReauthPendingFieldNumber = 10;
    private bool earlyBrowserReauthPending_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool EarlyBrowserReauthPending {
      get { return earlyBrowserReauthPending_; }
      set {
        earlyBrowserReauthPending_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A different type or null turns into null through the as cast, and the typed overload then
      // returns false.
      return Equals(other as S2cUTSessionMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(S2cUTSessionMessage other) {
      // A null argument is never equal; a reference to this same instance is equal without
      // comparing any field.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares fields one by one in field-number order and stops at the first difference;
      // strings compare by value.
      if (Reason != other.Reason) return false;
      if (SessionTimeout != other.SessionTimeout) return false;
      if (CanUseWinAuth != other.CanUseWinAuth) return false;
      if (NotifySuppressed != other.NotifySuppressed) return false;
      if (LowConfidence != other.LowConfidence) return false;
      if (AccessLevel != other.AccessLevel) return false;
      if (AccessLevelForHC != other.AccessLevelForHC) return false;
      if (ConfidenceLevelsSupported != other.ConfidenceLevelsSupported) return false;
      if (PolicyMessage != other.PolicyMessage) return false;
      if (EarlyBrowserReauthPending != other.EarlyBrowserReauthPending) return false;
      // Unknown fields count too, so two messages with the same known fields but different unknown
      // tags are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each non-default field, so a field left at its
      // default adds nothing, which agrees with Equals because equal messages have the same
      // non-default fields.
      int hash = 1;
      if (Reason != 0) hash ^= Reason.GetHashCode();
      if (SessionTimeout != 0L) hash ^= SessionTimeout.GetHashCode();
      if (CanUseWinAuth != false) hash ^= CanUseWinAuth.GetHashCode();
      if (NotifySuppressed != false) hash ^= NotifySuppressed.GetHashCode();
      if (LowConfidence != false) hash ^= LowConfidence.GetHashCode();
      if (AccessLevel != 0) hash ^= AccessLevel.GetHashCode();
      if (AccessLevelForHC != 0) hash ^= AccessLevelForHC.GetHashCode();
      if (ConfidenceLevelsSupported != false) hash ^= ConfidenceLevelsSupported.GetHashCode();
      // Tests Length rather than null, since the setter and the initial value keep PolicyMessage
      // non-null.
      if (PolicyMessage.Length != 0) hash ^= PolicyMessage.GetHashCode();
      if (EarlyBrowserReauthPending != false) hash ^= EarlyBrowserReauthPending.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Returns the message in JSON form for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // The stream calls back into InternalWriteTo below, which does the actual field encoding.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Proto3 rule: a field equal to its default is skipped, so an all-default message writes
      // zero bytes.
      if (Reason != 0) {
        // Each tag is the field number shifted left three bits plus the wire type; for field 1 as
        // a varint this is 1 << 3 | 0 = 8.
        output.WriteRawTag(8);
        output.WriteInt32(Reason);
      }
      if (SessionTimeout != 0L) {
        output.WriteRawTag(16);
        output.WriteInt64(SessionTimeout);
      }
      if (CanUseWinAuth != false) {
        output.WriteRawTag(24);
        output.WriteBool(CanUseWinAuth);
      }
      if (NotifySuppressed != false) {
        output.WriteRawTag(32);
        output.WriteBool(NotifySuppressed);
      }
      if (LowConfidence != false) {
        output.WriteRawTag(40);
        output.WriteBool(LowConfidence);
      }
      if (AccessLevel != 0) {
        output.WriteRawTag(48);
        // The enum is written as its underlying int, so values without a named member are written
        // unchanged.
        output.WriteEnum((int) AccessLevel);
      }
      if (AccessLevelForHC != 0) {
        output.WriteRawTag(56);
        output.WriteEnum((int) AccessLevelForHC);
      }
      if (ConfidenceLevelsSupported != false) {
        output.WriteRawTag(64);
        output.WriteBool(ConfidenceLevelsSupported);
      }
      if (PolicyMessage.Length != 0) {
        // Field 9 uses wire type 2 for a length-prefixed string: 9 << 3 | 2 = 74; WriteString
        // writes the UTF-8 byte length and then the bytes.
        output.WriteRawTag(74);
        output.WriteString(PolicyMessage);
      }
      if (EarlyBrowserReauthPending != false) {
        // Field 10 as a varint gives 10 << 3 = 80, still one byte as a tag because it is below
        // 128.
        output.WriteRawTag(80);
        output.WriteBool(EarlyBrowserReauthPending);
      }
      // Unknown fields are written after all known ones, so a parse-and-write round trip keeps
      // them but places them at the end.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must use the same skip rules as InternalWriteTo, or the size given to callers will not
      // match the bytes actually written.
      int size = 0;
      if (Reason != 0) {
        // One byte for the tag (every tag here is below 128) plus the varint length of the value;
        // for example, Reason = 300 gives 1 + 2 = 3 bytes.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Reason);
      }
      if (SessionTimeout != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(SessionTimeout);
      }
      if (CanUseWinAuth != false) {
        // A true bool is always one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (NotifySuppressed != false) {
        size += 1 + 1;
      }
      if (LowConfidence != false) {
        size += 1 + 1;
      }
      if (AccessLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AccessLevel);
      }
      if (AccessLevelForHC != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) AccessLevelForHC);
      }
      if (ConfidenceLevelsSupported != false) {
        size += 1 + 1;
      }
      if (PolicyMessage.Length != 0) {
        // ComputeStringSize counts the length prefix and the UTF-8 bytes; for a
        // five-ASCII-character message that is 1 + 5, so the field adds 1 + 6 = 7 bytes.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(PolicyMessage);
      }
      if (EarlyBrowserReauthPending != false) {
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        // Unknown fields report their own encoded size, which includes their original tags.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(S2cUTSessionMessage other) {
      // Merging from null does nothing and raises no error.
      if (other == null) {
        return;
      }
      // Only non-default values overwrite this message, so a merge can set a field but can never
      // reset it to zero, false or empty.
      if (other.Reason != 0) {
        Reason = other.Reason;
      }
      if (other.SessionTimeout != 0L) {
        SessionTimeout = other.SessionTimeout;
      }
      if (other.CanUseWinAuth != false) {
        CanUseWinAuth = other.CanUseWinAuth;
      }
      if (other.NotifySuppressed != false) {
        NotifySuppressed = other.NotifySuppressed;
      }
      if (other.LowConfidence != false) {
        LowConfidence = other.LowConfidence;
      }
      if (other.AccessLevel != 0) {
        AccessLevel = other.AccessLevel;
      }
      if (other.AccessLevelForHC != 0) {
        AccessLevelForHC = other.AccessLevelForHC;
      }
      if (other.ConfidenceLevelsSupported != false) {
        ConfidenceLevelsSupported = other.ConfidenceLevelsSupported;
      }
      // A non-empty policy message from the other side replaces this one outright; strings are not
      // joined.
      if (other.PolicyMessage.Length != 0) {
        PolicyMessage = other.PolicyMessage;
      }
      if (other.EarlyBrowserReauthPending != false) {
        EarlyBrowserReauthPending = other.EarlyBrowserReauthPending;
      }
      // Unknown fields from both messages are combined rather than replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // The stream calls back into InternalMergeFrom; existing field values stay unless the input
      // overwrites them.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop; each pass handles exactly
      // one field.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          // Any tag not listed, including a known field number sent with an unexpected wire type,
          // is stored as an unknown field instead of failing.
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // A field that appears more than once is assigned each time, so the last value read
            // wins; for example, reading Reason 3 and then Reason 5 leaves 5.
            Reason = input.ReadInt32();
            break;
          }
          case 16: {
            SessionTimeout = input.ReadInt64();
            break;
          }
          case 24: {
            CanUseWinAuth = input.ReadBool();
            break;
          }
          case 32: {
            NotifySuppressed = input.ReadBool();
            break;
          }
          case 40: {
            LowConfidence = input.ReadBool();
            break;
          }
          case 48: {
            // ReadEnum returns a raw int, and the cast keeps values the enum does not name.
            AccessLevel = (global::Proto.SdpClientEnums.SdpAccessLevel) input.ReadEnum();
            break;
          }
          case 56: {
            AccessLevelForHC = (global::Proto.SdpClientEnums.SdpAccessLevel) input.ReadEnum();
            break;
          }
          case 64: {
            ConfidenceLevelsSupported = input.ReadBool();
            break;
          }
          case 74: {
            // Tag 74 is field 9 with wire type 2; the string is read as UTF-8 after its length
            // prefix.
            PolicyMessage = input.ReadString();
            break;
          }
          case 80: {
            EarlyBrowserReauthPending = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Error message with an enum code in field 1 and an optional text in field 2; it uses the same
  /// write, size, merge and parse pattern as the session message.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed class S2cErrorMessage : pb::IMessage<S2cErrorMessage>
      , pb::IBufferMessage
  {
    /// <summary>
    /// A shared parser whose factory creates a fresh, empty error message for every parse.
    /// </summary>
    private static readonly pb::MessageParser<S2cErrorMessage> _parser = new pb::MessageParser<S2cErrorMessage>(() => new S2cErrorMessage());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<S2cErrorMessage> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks up this message's descriptor by its position in IpcReflection's message-type list,
      // the entry after the session message.
      get { return global::IpcReflection.Descriptor.MessageTypes[55]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cErrorMessage() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cErrorMessage(S2cErrorMessage other) : this() {
      // The enum and the immutable string are copied by assignment; only the unknown fields below
      // need a clone.
      errorCode_ = other.errorCode_;
      additionalInfo_ = other.additionalInfo_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cErrorMessage Clone() {
      return new S2cErrorMessage(this);
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int ErrorCodeFieldNumber = 1;
    /// <summary>
    /// Defaults to Code.None, value 0, which is the value that is never written to the wire.
    /// </summary>
    private global::S2cErrorMessage.Types.Code errorCode_ = global::S2cErrorMessage.Types.Code.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::S2cErrorMessage.Types.Code ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "additional_info" field.</summary>
    public const int AdditionalInfoFieldNumber = 2;
    private string additionalInfo_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string AdditionalInfo {
      get { return additionalInfo_; }
      set {
        // Null is rejected with an exception, so AdditionalInfo is always a string, empty when
        // unset.
        additionalInfo_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-S2cErrorMessage argument becomes null through the as cast and compares unequal.
      return Equals(other as S2cErrorMessage);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(S2cErrorMessage other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ErrorCode != other.ErrorCode) return false;
      if (AdditionalInfo != other.AdditionalInfo) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // A None code and an empty text add nothing to the hash, matching how they are left off the
      // wire.
      if (ErrorCode != global::S2cErrorMessage.Types.Code.None) hash ^= ErrorCode.GetHashCode();
      if (AdditionalInfo.Length != 0) hash ^= AdditionalInfo.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A None code produces no bytes; any other code is written with tag 8, which is field 1 as a
      // varint.
      if (ErrorCode != global::S2cErrorMessage.Types.Code.None) {
        output.WriteRawTag(8);
        output.WriteEnum((int) ErrorCode);
      }
      if (AdditionalInfo.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (2 << 3 | 2), a length-prefixed UTF-8 string.
        output.WriteRawTag(18);
        output.WriteString(AdditionalInfo);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (ErrorCode != global::S2cErrorMessage.Types.Code.None) {
        // One tag byte plus the varint size of the code; every named code is below 128, so a named
        // code costs 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
      }
      if (AdditionalInfo.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(AdditionalInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(S2cErrorMessage other) {
      if (other == null) {
        return;
      }
      // A None code in the other message leaves this code as it is, so merging cannot clear an
      // error code.
      if (other.ErrorCode != global::S2cErrorMessage.Types.Code.None) {
        ErrorCode = other.ErrorCode;
      }
      if (other.AdditionalInfo.Length != 0) {
        AdditionalInfo = other.AdditionalInfo;
      }
      // Unknown fields from the other message are added to this one's set.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // Reads tags until ReadTag returns 0 at the end of the input; unmatched tags go to
      // _unknownFields.
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            // The raw int is cast without checking, so a code this enum does not name is kept and
            // written back unchanged.
            ErrorCode = (global::S2cErrorMessage.Types.Code) input.ReadEnum();
            break;
          }
          case 18: {
            // A repeated field 2 replaces the earlier text instead of appending to it.
            AdditionalInfo = input.ReadString();
            break;
          }
        }
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the S2cErrorMessage message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// The numbers are the values sent on the wire, so renumbering an entry changes how existing
      /// peers read it; OriginalName gives the name used in the JSON form.
      /// </summary>
      public enum Code {
        /// <summary>
        /// Zero is the default and means no error; the writer, the hash and MergeFrom all treat it
        /// as unset.
        /// </summary>
        [pbr::OriginalName("None")] None = 0,
        [pbr::OriginalName("ErrUnknown")] ErrUnknown = 1,
        [pbr::OriginalName("ConnectionFailed")] ConnectionFailed = 2,
        [pbr::OriginalName("NoAdapter")] NoAdapter = 3,
        [pbr::OriginalName("NoAdapterIp")] NoAdapterIp = 4,
        [pbr::OriginalName("NoGateway")] NoGateway = 5,
        [pbr::OriginalName("SsoNotAllowed")] SsoNotAllowed = 6,
        [pbr::OriginalName("WrongUserDomain")] WrongUserDomain = 7,
        [pbr::OriginalName("DevCert")] DevCert = 8,
        [pbr::OriginalName("DevCertNocert")] DevCertNocert = 9,
        [pbr::OriginalName("DevCertExpired")] DevCertExpired = 10,
        [pbr::OriginalName("DevCertRevoked")] DevCertRevoked = 11,
        [pbr::OriginalName("DevCertNopkey")] DevCertNopkey = 12,
        [pbr::OriginalName("DevCertDecryptfailed")] DevCertDecryptfailed = 13,
        [pbr::OriginalName("OsBlacklisted")] OsBlacklisted = 14,
        [pbr::OriginalName("ErrPostureCollectFailed")] ErrPostureCollectFailed = 15,
        [pbr::OriginalName("ErrPosturePolicyFailed")] ErrPosturePolicyFailed = 16,
        [pbr::OriginalName("ErrPostureCriticalFailed")] ErrPostureCriticalFailed = 17,
        [pbr::OriginalName("ErrPostureReportFailed")] ErrPostureReportFailed = 18,
        [pbr::OriginalName("SslError")] SslError = 19,
        [pbr::OriginalName("RegAccessDenied")] RegAccessDenied = 20,
        [pbr::OriginalName("SiteInBlacklist")] SiteInBlacklist = 21,
        [pbr::OriginalName("ErrAuthFailure")] ErrAuthFailure = 22,
        [pbr::OriginalName("ErrIdpFailure")] ErrIdpFailure = 23,
        [pbr::OriginalName("ErrUserNotFound")] ErrUserNotFound = 24,
        [pbr::OriginalName("ErrBadRegCode")] ErrBadRegCode = 25,
        [pbr::OriginalName("ErrUnknownWorkspace")] ErrUnknownWorkspace = 26,
        [pbr::OriginalName("InternalError")] InternalError = 27,
        [pbr::OriginalName("WrongCredentials")] WrongCredentials = 28,
        [pbr::OriginalName("ErrSaveCredentials")] ErrSaveCredentials = 29,
        [pbr::OriginalName("PopNotAllowedForAccount")] PopNotAllowedForAccount = 30,
        [pbr::OriginalName("ConnectionFailedResolve")] ConnectionFailedResolve = 31,
        [pbr::OriginalName("NoSdpLicense")] NoSdpLicense = 32,
        [pbr::OriginalName("FileNotFound")] FileNotFound = 33,
        [pbr::OriginalName("LimitExceeded")] LimitExceeded = 34,
        /// <summary>
        /// The highest named value; a value above it read from the wire still parses and is stored
        /// as an unnamed Code.
        /// </summary>
        [pbr::OriginalName("HeadlessSignInExpired")] HeadlessSignInExpired = 35,
      }

    }
    #endregion

  }

  #endregion


#endregion Designer generated code
