/*
 * Defines a protobuf message that carries a single enum field, info_type, and keeps any fields it
 * does not recognise. Serialization goes from WriteTo through the library into InternalWriteTo,
 * and CalculateSize must report the same byte count that InternalWriteTo writes. Parsing goes from
 * MergeFrom(CodedInputStream) or Parser through the library into InternalMergeFrom. Both paths,
 * along with Equals, GetHashCode and merging, treat InvalidInfoType as "not set".
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Request information from Cytelio.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class C2sGetInfo : pb::IMessage<C2sGetInfo>
    , pb::IBufferMessage
{
  /// <summary>
  /// The factory builds an empty instance, and the parser then fills it through the merge path, so
  /// parsing and MergeFrom on a new message give the same result.
  /// </summary>
  private static readonly pb::MessageParser<C2sGetInfo> _parser = new pb::MessageParser<C2sGetInfo>(() => new C2sGetInfo());
  /// <summary>
  /// This stays null until an unrecognised tag is read or merged in. The null checks below let a
  /// message with no unknown fields skip them when writing, sizing and hashing.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<C2sGetInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The index must match this message's position in the descriptor's message list, or reflection
    // and JSON formatting would describe a different type.
    get { return global::IpcReflection.Descriptor.MessageTypes[37]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sGetInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sGetInfo(C2sGetInfo other) : this() {
    infoType_ = other.infoType_;
    // The enum is a value type, so it is copied directly. The unknown field set is cloned so that
    // later changes to either message do not affect the other.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public C2sGetInfo Clone() {
    return new C2sGetInfo(this);
  }

  /// <summary>Field number for the "info_type" field.</summary>
  public const int InfoTypeFieldNumber = 1;
  /// <summary>
  /// The default is GetInfoType.InvalidInfoType, the enum's zero member; every presence check below
  /// compares against it, so a value equal to InvalidInfoType is never written and reads back as the
  /// default.
  /// </summary>
  private global::GetInfoType infoType_ = global::GetInfoType.InvalidInfoType;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public global::GetInfoType InfoType {
    get { return infoType_; }
    set {
      infoType_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as C2sGetInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(C2sGetInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (InfoType != other.InfoType) return false;
    // Unknown fields take part in equality, so two messages with the same InfoType but different
    // unrecognised data are not equal. The static Equals treats two null sets as equal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Skipping the default keeps the hash equal for two messages that Equals treats as the same,
    // since an unset field and one set to InvalidInfoType compare equal.
    if (InfoType != global::GetInfoType.InvalidInfoType) hash ^= InfoType.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    output.WriteRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    if (InfoType != global::GetInfoType.InvalidInfoType) {
      // Tag 8 is field number 1 shifted left by three bits, OR'd with wire type 0 for varint: (1
      // << 3) | 0 = 8.
      output.WriteRawTag(8);
      output.WriteEnum((int) InfoType);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (InfoType != global::GetInfoType.InvalidInfoType) {
      // This counts one byte for tag 8 plus the varint length of the value. For example, an enum
      // value of 3 gives 1 + 1 = 2 bytes, and a negative value is sign-extended to a 10-byte
      // varint.
      size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) InfoType);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(C2sGetInfo other) {
    if (other == null) {
      return;
    }
    // Merge only copies a non-default value, so merging from a message whose field is InvalidInfoType leaves
    // this field unchanged instead of resetting it.
    if (other.InfoType != global::GetInfoType.InvalidInfoType) {
      InfoType = other.InfoType;
    }
    // The library returns the combined set, creating one only if either side has unknown fields.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    input.ReadRawMessage(this);
  }
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, which is what ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag other than 8 is stored rather than dropped, including field 1 sent with a
          // different wire type, so it is written back out unchanged.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // The raw number is cast without checking it against GetInfoType's members, so undefined
          // values are kept as they are. If field 1 appears more than once, the last value read
          // wins.
          InfoType = (global::GetInfoType) input.ReadEnum();
          break;
        }
      }
    }
  }
}
#endregion

#endregion Designer generated code
