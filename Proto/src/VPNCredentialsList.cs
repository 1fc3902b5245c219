/*
 * Defines a protobuf message holding an unsigned "selected" number (field 1) and a repeated list
 * of VPNCredentials messages (field 2), with copying, equality, hashing and binary read and write.
 * Writing goes through WriteTo to InternalWriteTo, and size is computed the same way by
 * CalculateSize, so these two must stay in step. Parsing goes through MergeFrom(CodedInputStream)
 * to InternalMergeFrom, which loops over tags until the input ends. Fields it does not recognise
 * are kept in _unknownFields and written back out, so they survive a read and write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
using scm = global::System.Collections.ObjectModel;
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
public sealed class VPNCredentialsList : pb::IMessage<VPNCredentialsList>, pb::IBufferMessage {
  /// <summary>
  /// One shared parser builds each new instance with the empty constructor and then merges input
  /// into it.
  /// </summary>
  private static readonly pb::MessageParser<VPNCredentialsList> _parser = new pb::MessageParser<VPNCredentialsList>(() => new VPNCredentialsList());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pb::MessageParser<VPNCredentialsList> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // The descriptor is looked up by position, as the second message type of the generated
    // reflection class, so the order of messages in the schema must not change.
    get { return global::AccountmanagerReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public VPNCredentialsList() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public VPNCredentialsList(VPNCredentialsList other) : this() {
    selected_ = other.selected_;
    // The list is cloned, not shared, so adding to or removing from the copy's list leaves the
    // source's list as it was.
    list_ = other.list_.Clone();
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public VPNCredentialsList Clone() {
    return new VPNCredentialsList(this);
  }

  /// <summary>Field number for the "selected" field.</summary>
  public const int SelectedFieldNumber = 1;
  private uint selected_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public uint Selected {
    get { return selected_; }
    set {
      selected_ = value;
    }
  }

  /// <summary>Field number for the "list" field.</summary>
  public const int ListFieldNumber = 2;
  private static readonly pb::FieldCodec<global::VPNCredentials> _repeated_list_codec
      = pb::FieldCodec.ForMessage(18, global::VPNCredentials.Parser);
  private readonly pbc::RepeatedField<global::VPNCredentials> list_ = new pbc::RepeatedField<global::VPNCredentials>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public pbc::RepeatedField<global::VPNCredentials> List {
    get { return list_; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override bool Equals(object other) {
    return Equals(other as VPNCredentialsList);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public bool Equals(VPNCredentialsList other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equality compares Selected, then the list element by element in order, then the unknown
    // fields, so the same credentials in another order are not equal.
    if (Selected != other.Selected) return false;
    if(!list_.Equals(other.list_)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public override int GetHashCode() {
    int hash = 1;
    // Zero is skipped, matching serialization, where zero is the default and is not written.
    if (Selected != 0) hash ^= Selected.GetHashCode();
    hash ^= list_.GetHashCode();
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
    if (Selected != 0) {
      // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint), as the protobuf
      // encoding requires.
      output.WriteRawTag(8);
      output.WriteUInt32(Selected);
    }
    // Each element is written with tag 18, that is field 2 with wire type 2 (length-delimited),
    // followed by its length and its bytes.
    list_.WriteTo(ref output, _repeated_list_codec);
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public int CalculateSize() {
    int size = 0;
    if (Selected != 0) {
      // One byte for the tag plus the varint length of the value; for example Selected = 300 needs
      // 2 varint bytes, giving 3, while Selected = 5 gives 2.
      size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Selected);
    }
    size += list_.CalculateSize(_repeated_list_codec);
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
  public void MergeFrom(VPNCredentialsList other) {
    if (other == null) {
      return;
    }
    // A zero Selected in the source counts as unset, so it cannot clear a nonzero value already
    // here.
    if (other.Selected != 0) {
      Selected = other.Selected;
    }
    // List entries are appended, not replaced, so merging the same message twice doubles its
    // entries.
    list_.Add(other.list_);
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
    // ReadTag returns 0 at the end of the input, which ends the loop.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognised tags are stored rather than dropped, so WriteTo emits them again.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 8: {
          // If field 1 appears more than once, each read overwrites the last, so the final value
          // wins.
          Selected = input.ReadUInt32();
          break;
        }
        case 18: {
          // Each occurrence of tag 18 adds entries to the list, so entries from repeated
          // occurrences accumulate in input order.
          list_.AddEntriesFrom(ref input, _repeated_list_codec);
          break;
        }
      }
    }
  }
}

#endregion Designer generated code
