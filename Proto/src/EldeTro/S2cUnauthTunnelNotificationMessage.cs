/*
 * Holds one protobuf message of eleven scalar fields (six strings, four bools and one 64-bit
 * integer) and converts it to and from the protobuf wire format. Reading goes through Parser or
 * MergeFrom(CodedInputStream), which end in InternalMergeFrom. That method decodes each tag into a
 * property setter and keeps unrecognized fields in _unknownFields. Writing goes through WriteTo
 * into InternalWriteTo, and CalculateSize must give the same byte count for the same content.
 * Write, size, hash and message merge all follow the proto3 rule that a field holding its default
 * ("", false or 0) is treated as absent.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;


public sealed class S2cUnauthTunnelNotificationMessage : pb::IMessage<S2cUnauthTunnelNotificationMessage>
    , pb::IBufferMessage
{
  /// <summary>
  /// A single shared parser whose factory makes an empty instance for each parse; the parse then
  /// fills that instance through InternalMergeFrom.
  /// </summary>
  private static readonly pb::MessageParser<S2cUnauthTunnelNotificationMessage> _parser = new pb::MessageParser<S2cUnauthTunnelNotificationMessage>(() => new S2cUnauthTunnelNotificationMessage());
  /// <summary>
  /// Keeps fields whose tags this class does not recognize, so they survive a parse and rewrite; it
  /// stays null until such a field is read or merged in.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<S2cUnauthTunnelNotificationMessage> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    get { return global::IpcReflection.Descriptor.MessageTypes[53]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  /// <summary>Constructor for empty instances.</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public S2cUnauthTunnelNotificationMessage() {
  }

  /// <summary>
  /// Copies every field from other. Sharing string references is harmless because strings are
  /// immutable, but the unknown-field set is cloned so the two messages never share one mutable
  /// set.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public S2cUnauthTunnelNotificationMessage(S2cUnauthTunnelNotificationMessage other) : this() {
    utLoginUrl_ = other.utLoginUrl_;
    manualPop_ = other.manualPop_;
    authServerIpAddr_ = other.authServerIpAddr_;
    isAddUser_ = other.isAddUser_;
    canUseWinAuth_ = other.canUseWinAuth_;
    jwtAuthJson_ = other.jwtAuthJson_;
    timestamp_ = other.timestamp_;
    noDisconnectOnCancel_ = other.noDisconnectOnCancel_;
    uiRequested_ = other.uiRequested_;
    sourceIp_ = other.sourceIp_;
    silentReauth_ = other.silentReauth_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public S2cUnauthTunnelNotificationMessage Clone() {
    return new S2cUnauthTunnelNotificationMessage(this);
  }

  /// <summary>Field number for the "ut_login_url" field.</summary>
  public const int UtLoginUrlFieldNumber = 1;
  /// <summary>
  /// Each string field starts as "" rather than null, and every setter rejects null, so the Length
  /// checks elsewhere never meet a null string.
  /// </summary>
  private string utLoginUrl_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string UtLoginUrl {
    get { return utLoginUrl_; }
    set {
      // CheckNotNull throws on null, so a caller can clear this field only by assigning "", never
      // null; the other string setters do the same.
      utLoginUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "manual_pop" field.</summary>
  public const int ManualPopFieldNumber = 2;
  private string manualPop_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ManualPop {
    get { return manualPop_; }
    set {
      manualPop_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "auth_server_ip_addr" field.</summary>
  public const int AuthServerIpAddrFieldNumber = 3;
  private string authServerIpAddr_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string AuthServerIpAddr {
    get { return authServerIpAddr_; }
    set {
      authServerIpAddr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "is_add_user" field.</summary>
  public const int IsAddUserFieldNumber = 4;
  private bool isAddUser_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool IsAddUser {
    get { return isAddUser_; }
    set {
      isAddUser_ = value;
    }
  }

  /// <summary>Field number for the "can_use_win_auth" field.</summary>
  public const int CanUseWinAuthFieldNumber = 5;
  private bool canUseWinAuth_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool CanUseWinAuth {
    get { return canUseWinAuth_; }
    set {
      canUseWinAuth_ = value;
    }
  }

  /// <summary>Field number for the "jwt_auth_json" field.</summary>
  public const int JwtAuthJsonFieldNumber = 6;
  private string jwtAuthJson_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string JwtAuthJson {
    get { return jwtAuthJson_; }
    set {
      jwtAuthJson_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "timestamp" field.</summary>
  public const int TimestampFieldNumber = 7;
  /// <summary>
  /// A signed 64-bit value written as a plain varint, so any negative value costs ten bytes on the
  /// wire.
  /// </summary>
  private long timestamp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public long Timestamp {
    get { return timestamp_; }
    set {
      timestamp_ = value;
    }
  }

  /// <summary>Field number for the "no_disconnect_on_cancel" field.</summary>
  public const int NoDisconnectOnCancelFieldNumber = 8;
  private bool noDisconnectOnCancel_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool NoDisconnectOnCancel {
    get { return noDisconnectOnCancel_; }
    set {
      noDisconnectOnCancel_ = value;
    }
  }

  /// <summary>Field number for the "ui_requested" field.</summary>
  public const int UiRequestedFieldNumber = 9;
  private bool uiRequested_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool UiRequested {
    get { return uiRequested_; }
    set {
      uiRequested_ = value;
    }
  }

  /// <summary>Field number for the "source_ip" field.</summary>
  public const int SourceIpFieldNumber = 10;
  private string sourceIp_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string SourceIp {
    get { return sourceIp_; }
    set {
      sourceIp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "silent_reauth" field.</summary>
  public const int SilentReauthFieldNumber = 11;
  private bool silentReauth_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool SilentReauth {
    get { return silentReauth_; }
    set {
      silentReauth_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // A null argument or one of another type becomes null here, and the typed overload returns
    // false for it.
    return Equals(other as S2cUnauthTunnelNotificationMessage);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(S2cUnauthTunnelNotificationMessage other) {
    // The null check comes first, so x.Equals(null) is false, and the same-reference case then
    // returns true without comparing fields.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // The string != operator compares contents rather than references, so two separately parsed
    // messages with the same text are equal.
    if (UtLoginUrl != other.UtLoginUrl) return false;
    if (ManualPop != other.ManualPop) return false;
    if (AuthServerIpAddr != other.AuthServerIpAddr) return false;
    if (IsAddUser != other.IsAddUser) return false;
    if (CanUseWinAuth != other.CanUseWinAuth) return false;
    if (JwtAuthJson != other.JwtAuthJson) return false;
    if (Timestamp != other.Timestamp) return false;
    if (NoDisconnectOnCancel != other.NoDisconnectOnCancel) return false;
    if (UiRequested != other.UiRequested) return false;
    if (SourceIp != other.SourceIp) return false;
    if (SilentReauth != other.SilentReauth) return false;
    // The static object.Equals counts two null sets as equal and a null set as unequal to a
    // non-null one, so a message holding unknown fields never equals one without them.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Each non-default field is mixed in with XOR, so fields left at their default do not change
    // the hash, in step with their being skipped on the wire.
    int hash = 1;
    if (UtLoginUrl.Length != 0) hash ^= UtLoginUrl.GetHashCode();
    if (ManualPop.Length != 0) hash ^= ManualPop.GetHashCode();
    if (AuthServerIpAddr.Length != 0) hash ^= AuthServerIpAddr.GetHashCode();
    if (IsAddUser != false) hash ^= IsAddUser.GetHashCode();
    if (CanUseWinAuth != false) hash ^= CanUseWinAuth.GetHashCode();
    if (JwtAuthJson.Length != 0) hash ^= JwtAuthJson.GetHashCode();
    if (Timestamp != 0L) hash ^= Timestamp.GetHashCode();
    if (NoDisconnectOnCancel != false) hash ^= NoDisconnectOnCancel.GetHashCode();
    if (UiRequested != false) hash ^= UiRequested.GetHashCode();
    if (SourceIp.Length != 0) hash ^= SourceIp.GetHashCode();
    if (SilentReauth != false) hash ^= SilentReauth.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Renders the message as JSON text for logs and debugging, not as the binary wire form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage hands the buffered write context back to InternalWriteTo below, so all the
    // encoding logic lives in that one method.
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields are written in ascending field-number order, and each is skipped when it holds its
    // default, so an all-default message encodes to zero bytes apart from any unknown fields.
    if (UtLoginUrl.Length != 0) {
      // Tag 10 is field 1 shifted left three bits (8) plus wire type 2 (length-delimited); the
      // string tags 18, 26, 50 and 82 follow the same rule for fields 2, 3, 6 and 10.
      output.WriteRawTag(10);
      output.WriteString(UtLoginUrl);
    }
    if (ManualPop.Length != 0) {
      output.WriteRawTag(18);
      output.WriteString(ManualPop);
    }
    if (AuthServerIpAddr.Length != 0) {
      output.WriteRawTag(26);
      output.WriteString(AuthServerIpAddr);
    }
    if (IsAddUser != false) {
      // Tag 32 is field 4 times 8 plus wire type 0 (varint); the bool tags 40, 64, 72 and 88
      // encode fields 5, 8, 9 and 11 the same way.
      output.WriteRawTag(32);
      output.WriteBool(IsAddUser);
    }
    if (CanUseWinAuth != false) {
      output.WriteRawTag(40);
      output.WriteBool(CanUseWinAuth);
    }
    if (JwtAuthJson.Length != 0) {
      output.WriteRawTag(50);
      output.WriteString(JwtAuthJson);
    }
    if (Timestamp != 0L) {
      output.WriteRawTag(56);
      output.WriteInt64(Timestamp);
    }
    if (NoDisconnectOnCancel != false) {
      output.WriteRawTag(64);
      output.WriteBool(NoDisconnectOnCancel);
    }
    if (UiRequested != false) {
      output.WriteRawTag(72);
      output.WriteBool(UiRequested);
    }
    if (SourceIp.Length != 0) {
      output.WriteRawTag(82);
      output.WriteString(SourceIp);
    }
    if (SilentReauth != false) {
      output.WriteRawTag(88);
      output.WriteBool(SilentReauth);
    }
    // Unknown fields are appended after all known fields, so bytes that were read in but not
    // recognized are written back out.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // Must match InternalWriteTo byte for byte, because the size is used to prefix or size the
    // output buffer before writing.
    int size = 0;
    if (UtLoginUrl.Length != 0) {
      // Each tag costs one byte here because every field number is at most 15; ComputeStringSize
      // adds the length varint and the UTF-8 bytes, so "abc" counts 1 + 1 + 3 = 5.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(UtLoginUrl);
    }
    if (ManualPop.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ManualPop);
    }
    if (AuthServerIpAddr.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(AuthServerIpAddr);
    }
    if (IsAddUser != false) {
      // One tag byte plus one varint byte, since true always encodes as the single byte 1.
      size += 1 + 1;
    }
    if (CanUseWinAuth != false) {
      size += 1 + 1;
    }
    if (JwtAuthJson.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(JwtAuthJson);
    }
    if (Timestamp != 0L) {
      // The varint length grows with the value: for example, 300 needs two bytes, giving 3 in
      // total, while any negative value needs ten bytes, giving 11.
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timestamp);
    }
    if (NoDisconnectOnCancel != false) {
      size += 1 + 1;
    }
    if (UiRequested != false) {
      size += 1 + 1;
    }
    if (SourceIp.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceIp);
    }
    if (SilentReauth != false) {
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      // Unknown fields report their own encoded size, which matches what they write in
      // InternalWriteTo.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(S2cUnauthTunnelNotificationMessage other) {
    // Merging from null leaves this message unchanged instead of throwing.
    if (other == null) {
      return;
    }
    // Only non-default values from other overwrite this message. A field that other holds as "" or
    // false cannot clear a value already set here: merging IsAddUser=false into a message with
    // IsAddUser=true keeps it true.
    if (other.UtLoginUrl.Length != 0) {
      UtLoginUrl = other.UtLoginUrl;
    }
    if (other.ManualPop.Length != 0) {
      ManualPop = other.ManualPop;
    }
    if (other.AuthServerIpAddr.Length != 0) {
      AuthServerIpAddr = other.AuthServerIpAddr;
    }
    if (other.IsAddUser != false) {
      IsAddUser = other.IsAddUser;
    }
    if (other.CanUseWinAuth != false) {
      CanUseWinAuth = other.CanUseWinAuth;
    }
    if (other.JwtAuthJson.Length != 0) {
      JwtAuthJson = other.JwtAuthJson;
    }
    if (other.Timestamp != 0L) {
      Timestamp = other.Timestamp;
    }
    if (other.NoDisconnectOnCancel != false) {
      NoDisconnectOnCancel = other.NoDisconnectOnCancel;
    }
    if (other.UiRequested != false) {
      UiRequested = other.UiRequested;
    }
    if (other.SourceIp.Length != 0) {
      SourceIp = other.SourceIp;
    }
    if (other.SilentReauth != false) {
      SilentReauth = other.SilentReauth;
    }
    // Combines the two unknown-field sets; the result stays null only when neither side has any.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage switches to the buffered parse context and calls InternalMergeFrom, so both
    // parse entry points decode the same way.
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which ends the loop; fields already in this
    // instance are overwritten only by fields that appear in the input.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // A tag not listed below, including a known field number sent with an unexpected wire
          // type, is stored as an unknown field instead of being rejected.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        // If the same field appears more than once, each read assigns the property again, so the
        // last value in the stream wins.
        case 10: {
          UtLoginUrl = input.ReadString();
          break;
        }
        case 18: {
          ManualPop = input.ReadString();
          break;
        }
        case 26: {
          AuthServerIpAddr = input.ReadString();
          break;
        }
        case 32: {
          IsAddUser = input.ReadBool();
          break;
        }
        case 40: {
          CanUseWinAuth = input.ReadBool();
          break;
        }
        case 50: {
          JwtAuthJson = input.ReadString();
          break;
        }
        // Tag 56 is field 7 with wire type 0; ReadInt64 reads the full ten-byte varint that
        // negative values produce.
        case 56: {
          Timestamp = input.ReadInt64();
          break;
        }
        case 64: {
          NoDisconnectOnCancel = input.ReadBool();
          break;
        }
        case 72: {
          UiRequested = input.ReadBool();
          break;
        }
        case 82: {
          SourceIp = input.ReadString();
          break;
        }
        // Tag 88 is field 11 (11 × 8 = 88) with wire type 0, and it is the highest field number
        // this class reads.
        case 88: {
          SilentReauth = input.ReadBool();
          break;
        }
      }
    }
  }
}

