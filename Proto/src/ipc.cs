/*
 * Declares four protocol buffer message classes for the IPC channel. Each holds one to three
 * scalar fields, plus any fields read from the wire that the class does not recognise. Writing
 * goes from WriteTo into InternalWriteTo, which emits only fields that differ from their default,
 * and CalculateSize must count exactly the bytes that method writes. Parsing goes from the static
 * Parser or MergeFrom(CodedInputStream) into InternalMergeFrom, which loops over tags until the
 * input ends and keeps unexpected tags so they survive a later write. Each class finds its schema
 * in IpcReflection.Descriptor by a fixed position, so those positions must follow that
 * descriptor's message order.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Request supportassist to collect techsupport for ReferenceID
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class C2sSupportAssistReferenceId : pb::IMessage<C2sSupportAssistReferenceId>, pb::IBufferMessage {
  /// <summary>
  /// One shared parser per type; its factory lambda builds a new empty instance for every parse, so
  /// each parse starts from default field values and never sees state from an earlier message.
  /// </summary>
  private static readonly pb::MessageParser<C2sSupportAssistReferenceId> _parser = new pb::MessageParser<C2sSupportAssistReferenceId>(() => new C2sSupportAssistReferenceId());
  /// <summary>
  /// Holds fields whose tags InternalMergeFrom did not recognise. It stays null until the first
  /// such field arrives, and every method below treats null as an empty set.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<C2sSupportAssistReferenceId> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 4 in the message list of IpcReflection's file descriptor. If messages are added or
    // reordered there, this index and the indexes in the following classes must move with them.
    get { return global::IpcReflection.Descriptor.MessageTypes[4]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // Forwards the interface member to the static descriptor, so reflection through IMessage and
    // direct static access always yield the same descriptor object.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sSupportAssistReferenceId() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sSupportAssistReferenceId(C2sSupportAssistReferenceId other) : this() {
    // The three fields are value types or an immutable string, so plain assignment already gives
    // an independent copy; only the unknown-field set goes through UnknownFieldSet.Clone.
    referenceId_ = other.referenceId_;
    durationMinutes_ = other.durationMinutes_;
    silentMode_ = other.silentMode_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sSupportAssistReferenceId Clone() {
    // Returns a copy made by the copy constructor, so later changes to the clone's fields leave
    // this instance as it was.
    return new C2sSupportAssistReferenceId(this);
  }

  /// <summary>Field number for the "reference_id" field.</summary>
  public const int ReferenceIdFieldNumber = 1;
  /// <summary>
  /// Starts as the empty string rather than null, so the Length checks in GetHashCode,
  /// InternalWriteTo, CalculateSize and MergeFrom can read it without a null test.
  /// </summary>
  private string referenceId_ = "";
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public string ReferenceId {
    get { return referenceId_; }
    set {
      // CheckNotNull throws ArgumentNullException on null, keeping the non-null rule that the
      // Length checks rely on; to clear the field, assign the empty string instead.
      referenceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }

  /// <summary>Field number for the "duration_minutes" field.</summary>
  public const int DurationMinutesFieldNumber = 2;
  /// <summary>
  /// Zero is the default and is treated as unset: it is not written, adds nothing to the hash and
  /// is skipped by MergeFrom, so a value of zero cannot be told apart from an absent field.
  /// </summary>
  private uint durationMinutes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint DurationMinutes {
    get { return durationMinutes_; }
    set {
      durationMinutes_ = value;
    }
  }

  /// <summary>Field number for the "silent_mode" field.</summary>
  public const int SilentModeFieldNumber = 3;
  /// <summary>
  /// False is the default and, like the other fields, is left off the wire, so only true values are
  /// ever encoded.
  /// </summary>
  private bool silentMode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool SilentMode {
    get { return silentMode_; }
    set {
      silentMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast yields null for an object of any other type, and the typed Equals turns that
    // null into false.
    return Equals(other as C2sSupportAssistReferenceId);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(C2sSupportAssistReferenceId other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares every field and then the unknown fields. Fields have no presence flag, so a field
    // never set and one set to its default compare equal. Two null unknown-field sets count as
    // equal because the static Equals accepts nulls.
    if (ReferenceId != other.ReferenceId) return false;
    if (DurationMinutes != other.DurationMinutes) return false;
    if (SilentMode != other.SilentMode) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only the fields that differ from their default, matching what Equals
    // compares. A message with all defaults and no unknown fields hashes to 1.
    int hash = 1;
    if (ReferenceId.Length != 0) hash ^= ReferenceId.GetHashCode();
    if (DurationMinutes != 0) hash ^= DurationMinutes.GetHashCode();
    if (SilentMode != false) hash ^= SilentMode.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Produces JSON text meant for logs and debugging; it is not the wire form and is not read
    // back by any parser here.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage passes control into InternalWriteTo below and writes the fields without a
    // leading length, so a reader must learn the message's end from elsewhere.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Fields go out in ascending field number. Each tag byte is the field number shifted left
    // three bits, ORed with the wire type: 10 is field 1 length-delimited, 16 is field 2 varint,
    // 24 is field 3 varint. A ReferenceId of "ABC" becomes tag 10, length byte 3, then three
    // bytes.
    if (ReferenceId.Length != 0) {
      output.WriteRawTag(10);
      output.WriteString(ReferenceId);
    }
    if (DurationMinutes != 0) {
      output.WriteRawTag(16);
      output.WriteUInt32(DurationMinutes);
    }
    if (SilentMode != false) {
      output.WriteRawTag(24);
      output.WriteBool(SilentMode);
    }
    // Unrecognised fields are written after the known ones, so a message parsed and rewritten by
    // this class still carries fields it does not define.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    // Must agree byte for byte with InternalWriteTo, because a length prefix built from this count
    // would otherwise disagree with the bytes written. ReferenceId "ABC", DurationMinutes 300 and
    // SilentMode true give (1+1+3) + (1+2) + (1+1) = 9 bytes. The value 300 needs two varint
    // bytes, since it exceeds 127.
    int size = 0;
    if (ReferenceId.Length != 0) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ReferenceId);
    }
    if (DurationMinutes != 0) {
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DurationMinutes);
    }
    if (SilentMode != false) {
      // One tag byte plus one varint byte, because a true bool always encodes as the single byte
      // 1.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(C2sSupportAssistReferenceId other) {
    // Merging from null leaves this message untouched instead of throwing.
    if (other == null) {
      return;
    }
    // Copies only fields that differ from their default, so a merge can set fields but never clear
    // them. If this SilentMode is true and other's is false, the result stays true. A non-empty
    // ReferenceId replaces the current string rather than being appended to it.
    if (other.ReferenceId.Length != 0) {
      ReferenceId = other.ReferenceId;
    }
    if (other.DurationMinutes != 0) {
      DurationMinutes = other.DurationMinutes;
    }
    if (other.SilentMode != false) {
      SilentMode = other.SilentMode;
    }
    // Unknown fields from both messages are combined, so neither side's unrecognised data is lost.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom on this instance. Values already set here stay
    // unless the input overwrites them, so parse into a fresh instance for a clean result.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 once the input is exhausted, which ends the loop. A field that appears
    // twice keeps the last value read, as proto3 specifies for scalar fields.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          // Any tag not listed, including a known field number sent with a different wire type,
          // goes to the unknown-field set instead of a property.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Assigned through the property, so the setter's null check also guards values read from
          // the wire.
          ReferenceId = input.ReadString();
          break;
        }
        case 16: {
          DurationMinutes = input.ReadUInt32();
          break;
        }
        case 24: {
          // Any non-zero varint on the wire reads as true.
          SilentMode = input.ReadBool();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Start the VPN termming on command from userland.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class C2sVPNStart : pb::IMessage<C2sVPNStart>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser whose factory gives each parse a new C2sVPNStart with StartCmdType at its
  /// initial value.
  /// </summary>
  private static readonly pb::MessageParser<C2sVPNStart> _parser = new pb::MessageParser<C2sVPNStart>(() => new C2sVPNStart());
  /// <summary>
  /// Null until InternalMergeFrom meets an unlisted tag; each method checks for null before use.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<C2sVPNStart> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 5 in the descriptor's message list, one after C2sSupportAssistReferenceId; it must
    // track that list's order.
    get { return global::IpcReflection.Descriptor.MessageTypes[5]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sVPNStart() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sVPNStart(C2sVPNStart other) : this() {
    // The enum is a value type, so assignment copies it; only the unknown-field set needs
    // UnknownFieldSet.Clone.
    startCmdType_ = other.startCmdType_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sVPNStart Clone() {
    // Clone gives an instance whose StartCmdType can change without touching this one.
    return new C2sVPNStart(this);
  }

  /// <summary>Field number for the "start_cmd_type" field.</summary>
  public const int StartCmdTypeFieldNumber = 1;
  /// <summary>
  /// Must equal the enum's zero value, because every default check in this class compares against
  /// AutoStart.
  /// </summary>
  private global::VpnStartCmdType startCmdType_ = global::VpnStartCmdType.AutoStart;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::VpnStartCmdType StartCmdType {
    // The setter does no range check, so any integer cast to VpnStartCmdType is stored and later
    // written as is.
    get { return startCmdType_; }
    set {
      startCmdType_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // A non-C2sVPNStart argument becomes null through the as-cast and compares unequal.
    return Equals(other as C2sVPNStart);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(C2sVPNStart other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the enum by its underlying number, then the unknown fields, which are equal when
    // both are null.
    if (StartCmdType != other.StartCmdType) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // AutoStart is skipped here just as on write, so an empty message and one explicitly set to
    // AutoStart hash the same, to 1 when no unknown fields exist.
    if (StartCmdType != global::VpnStartCmdType.AutoStart) hash ^= StartCmdType.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // JSON for diagnostics only, separate from the binary encoding below.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Control passes through WriteRawMessage into InternalWriteTo, with no length written ahead of
    // the fields.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // AutoStart is the enum's zero default and is never written. An empty message therefore
    // means an automatic start.
    if (StartCmdType != global::VpnStartCmdType.AutoStart) {
      // Tag 8 is field 1 with varint wire type. The enum is written as its integer; a negative
      // number would be sign-extended to ten bytes, like an int32.
      output.WriteRawTag(8);
      output.WriteEnum((int) StartCmdType);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (StartCmdType != global::VpnStartCmdType.AutoStart) {
      // Must match InternalWriteTo. A StartCmdType whose number is 1 gives 1 + 1 = 2 bytes; a
      // message at AutoStart with no unknown fields is zero bytes long.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) StartCmdType);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(C2sVPNStart other) {
    if (other == null) {
      return;
    }
    // An AutoStart value in other is indistinguishable from unset, so it never overrides a
    // different value already set here.
    if (other.StartCmdType != global::VpnStartCmdType.AutoStart) {
      StartCmdType = other.StartCmdType;
    }
    // Keeps unknown fields from both messages in the combined set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Parses into this instance through InternalMergeFrom; existing values stay unless the input
    // carries a replacement.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Loops until ReadTag returns 0 at the end of input; a repeated tag 8 leaves the last value
    // read.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The cast accepts any integer, so a number with no named VpnStartCmdType member is kept
          // and written back unchanged. Code that switches on StartCmdType needs a default branch
          // for such values.
          StartCmdType = (global::VpnStartCmdType) input.ReadEnum();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Tell the service the helper has started with the specified pid.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class C2sUpgradeHelperStarted : pb::IMessage<C2sUpgradeHelperStarted>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser; each parse begins from a new instance with Pid at 0.
  /// </summary>
  private static readonly pb::MessageParser<C2sUpgradeHelperStarted> _parser = new pb::MessageParser<C2sUpgradeHelperStarted>(() => new C2sUpgradeHelperStarted());
  /// <summary>
  /// Null until an unlisted tag is parsed; all readers below handle null.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<C2sUpgradeHelperStarted> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 6 in the descriptor's message list; it must follow that list's order.
    get { return global::IpcReflection.Descriptor.MessageTypes[6]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sUpgradeHelperStarted() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sUpgradeHelperStarted(C2sUpgradeHelperStarted other) : this() {
    // Pid is a plain int, so assignment copies it; only the unknown fields need an explicit clone.
    pid_ = other.pid_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sUpgradeHelperStarted Clone() {
    // Copy made through the copy constructor; the two instances can then change independently.
    return new C2sUpgradeHelperStarted(this);
  }

  /// <summary>Field number for the "pid" field.</summary>
  public const int PidFieldNumber = 1;
  /// <summary>
  /// Signed 32-bit. Zero is the default and is never written, so a Pid of zero cannot be told apart
  /// from an absent field.
  /// </summary>
  private int pid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int Pid {
    get { return pid_; }
    set {
      pid_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // Objects of other types fail the as-cast and compare unequal.
    return Equals(other as C2sUpgradeHelperStarted);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(C2sUpgradeHelperStarted other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Pid values must match and the unknown-field sets must be equal, with two nulls counting as
    // equal.
    if (Pid != other.Pid) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // A zero Pid adds nothing, so a default message with no unknown fields hashes to 1.
    if (Pid != 0) hash ^= Pid.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // Diagnostic JSON, not the binary form.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes through InternalWriteTo below, with no length ahead of the fields.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (Pid != 0) {
      output.WriteRawTag(8);
      // Tag 8 is field 1 as a varint. Pid 1234 takes two varint bytes, while any negative Pid is
      // sign-extended to ten bytes.
      output.WriteInt32(Pid);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Pid != 0) {
      // Mirrors InternalWriteTo: Pid 1234 gives 1 + 2 = 3 bytes and Pid -1 gives 1 + 10 = 11
      // bytes.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Pid);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(C2sUpgradeHelperStarted other) {
    if (other == null) {
      return;
    }
    // A zero Pid in other is treated as unset, so it never overwrites a non-zero Pid here.
    if (other.Pid != 0) {
      Pid = other.Pid;
    }
    // Unknown fields from other are added to this message's set.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Merges parsed values into this instance through InternalMergeFrom.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Ends when ReadTag returns 0; the last tag-8 value wins if the field repeats.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Reads a varint as int32, so a ten-byte negative encoding comes back as the same
          // negative number.
          Pid = input.ReadInt32();
          break;
        }
      }
    }
  }

}

/// <summary>
/// Tell the service to disable gateway and captive portal detection while the Connector is in office.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class C2sDisableOfficeConnectivityDetection : pb::IMessage<C2sDisableOfficeConnectivityDetection>, pb::IBufferMessage {
  /// <summary>
  /// Shared parser; each parse starts from a new instance with OfficeMode false.
  /// </summary>
  private static readonly pb::MessageParser<C2sDisableOfficeConnectivityDetection> _parser = new pb::MessageParser<C2sDisableOfficeConnectivityDetection>(() => new C2sDisableOfficeConnectivityDetection());
  /// <summary>
  /// Null until an unlisted tag arrives; every use below checks for null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<C2sDisableOfficeConnectivityDetection> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Position 7 in the descriptor's message list, after C2sUpgradeHelperStarted.
    get { return global::IpcReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sDisableOfficeConnectivityDetection() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sDisableOfficeConnectivityDetection(C2sDisableOfficeConnectivityDetection other) : this() {
    // A bool copies by value; only the unknown-field set needs cloning.
    officeMode_ = other.officeMode_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sDisableOfficeConnectivityDetection Clone() {
    // Gives an independent copy through the copy constructor.
    return new C2sDisableOfficeConnectivityDetection(this);
  }

  /// <summary>Field number for the "office_mode" field.</summary>
  public const int OfficeModeFieldNumber = 1;
  /// <summary>
  /// False is the default and is never written, so an empty message reads as OfficeMode false.
  /// </summary>
  private bool officeMode_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool OfficeMode {
    get { return officeMode_; }
    set {
      officeMode_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    // Any other type becomes null through the as-cast and compares unequal.
    return Equals(other as C2sDisableOfficeConnectivityDetection);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(C2sDisableOfficeConnectivityDetection other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equal when OfficeMode matches and the unknown fields are equal, with two nulls counting as
    // equal.
    if (OfficeMode != other.OfficeMode) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Only a true OfficeMode adds to the hash; an all-default message with no unknown fields
    // hashes to 1.
    if (OfficeMode != false) hash ^= OfficeMode.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    // JSON intended for logs, not for the IPC wire.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // Writes the fields through InternalWriteTo below, without a leading length.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // When true, emits tag 8 (field 1, varint) and then the byte 1; when false, nothing is written
    // for this field.
    if (OfficeMode != false) {
      output.WriteRawTag(8);
      output.WriteBool(OfficeMode);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (OfficeMode != false) {
      // Two bytes when true (tag plus value) and zero when false, matching InternalWriteTo.
      size += 1 + 1;
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(C2sDisableOfficeConnectivityDetection other) {
    if (other == null) {
      return;
    }
    // A false in other is treated as unset, so merging can turn OfficeMode on but never off; only
    // direct assignment can clear it.
    if (other.OfficeMode != false) {
      OfficeMode = other.OfficeMode;
    }
    // Unknown fields from both messages are kept together.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // Merges parsed values into this instance; use a fresh instance to get only what the input
    // holds.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // Stops when ReadTag returns 0 at the end of input; a repeated tag 8 leaves the last value.
    while ((tag = input.ReadTag()) != 0) {
    switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // Any non-zero varint on the wire sets OfficeMode to true.
          OfficeMode = input.ReadBool();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
