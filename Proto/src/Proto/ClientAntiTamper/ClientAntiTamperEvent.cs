/*
 * Holds one anti-tamper event as a protobuf message: a timestamp and an event type with explicit
 * presence, an optional current protection state, and at most one of four event-data payloads. The
 * presence of the two scalars is tracked as bits in _hasBits0. The payload lives in the shared
 * eventData_ slot, tagged by eventDataCase_, so the slot and its case must change together,
 * through the property setters. Writing goes through WriteTo and InternalWriteTo, with sizes from
 * CalculateSize. Parsing goes through MergeFrom and InternalMergeFrom, which keep unrecognised
 * fields in _unknownFields so they are written out again.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Proto.ClientAntiTamper {

  /// <summary>
  /// anti tamper events on the client side.
  /// </summary>
  public sealed class ClientAntiTamperEvent : pb::IMessage<ClientAntiTamperEvent>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser; each parse starts from a new empty instance made by the factory lambda.
    /// </summary>
    private static readonly pb::MessageParser<ClientAntiTamperEvent> _parser = new pb::MessageParser<ClientAntiTamperEvent>(() => new ClientAntiTamperEvent());
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence bits for the scalar fields: bit value 1 marks TimeEpochSec as set and bit value 2
    /// marks EventType.
    /// </summary>
    private int _hasBits0;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ClientAntiTamperEvent> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Looks the message up by its position in the file's descriptor, so the index has to follow
      // the message order of that file.
      get { return global::Proto.ClientAntiTamper.ClientAntiTamperReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClientAntiTamperEvent() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClientAntiTamperEvent(ClientAntiTamperEvent other) : this() {
      // Copies the presence bits along with the values, so an unset field stays unset in the copy;
      // the state message and the active payload are cloned deeply rather than shared.
      _hasBits0 = other._hasBits0;
      timeEpochSec_ = other.timeEpochSec_;
      eventType_ = other.eventType_;
      currProtectState_ = other.currProtectState_ != null ? other.currProtectState_.Clone() : null;
      // Only the active payload is cloned; assigning it through its setter also sets
      // eventDataCase_ to the same case.
      switch (other.EventDataCase) {
        case EventDataOneofCase.ProtectStateChange:
          ProtectStateChange = other.ProtectStateChange.Clone();
          break;
        case EventDataOneofCase.Error:
          Error = other.Error.Clone();
          break;
        case EventDataOneofCase.Bypass:
          Bypass = other.Bypass.Clone();
          break;
        case EventDataOneofCase.TamperInfo:
          TamperInfo = other.TamperInfo.Clone();
          break;
      }

      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ClientAntiTamperEvent Clone() {
      return new ClientAntiTamperEvent(this);
    }

    /// <summary>Field number for the "time_epoch_sec" field.</summary>
    public const int TimeEpochSecFieldNumber = 1;
    private readonly static ulong TimeEpochSecDefaultValue = 0UL;

    private ulong timeEpochSec_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ulong TimeEpochSec {
      // Returns the default 0 while bit 1 is clear, even if timeEpochSec_ still holds a value left
      // behind by ClearTimeEpochSec.
      get { if ((_hasBits0 & 1) != 0) { return timeEpochSec_; } else { return TimeEpochSecDefaultValue; } }
      set {
        // Setting any value, 0 included, marks the field present, so it is written on
        // serialization.
        _hasBits0 |= 1;
        timeEpochSec_ = value;
      }
    }
    /// <summary>Gets whether the "time_epoch_sec" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasTimeEpochSec {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "time_epoch_sec" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearTimeEpochSec() {
      // Clears only the presence bit; the stored number stays but the getter hides it.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "event_type" field.</summary>
    public const int EventTypeFieldNumber = 2;
    private readonly static global::Proto.ClientAntiTamper.AntiTamperEventType EventTypeDefaultValue = global::Proto.ClientAntiTamper.AntiTamperEventType.EventTypeNone;

    private global::Proto.ClientAntiTamper.AntiTamperEventType eventType_;
    /// <summary>
    /// event type
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.ClientAntiTamper.AntiTamperEventType EventType {
      // Falls back to EventTypeNone while bit 2 is clear, whatever eventType_ holds.
      get { if ((_hasBits0 & 2) != 0) { return eventType_; } else { return EventTypeDefaultValue; } }
      set {
        _hasBits0 |= 2;
        eventType_ = value;
      }
    }
    /// <summary>Gets whether the "event_type" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasEventType {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "event_type" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearEventType() {
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "curr_protect_state" field.</summary>
    public const int CurrProtectStateFieldNumber = 3;
    /// <summary>
    /// Message field with no presence bit: null means absent, and a non-null instance is written
    /// even when it is empty.
    /// </summary>
    private global::Proto.ClientAntiTamper.ProtectState currProtectState_;
    /// <summary>
    /// current state of the anti tamper protection feature
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.ClientAntiTamper.ProtectState CurrProtectState {
      get { return currProtectState_; }
      set {
        currProtectState_ = value;
      }
    }

    /// <summary>Field number for the "protect_state_change" field.</summary>
    public const int ProtectStateChangeFieldNumber = 4;
    /// <summary>
    /// protect state change
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.ClientAntiTamper.ProtectStateChange ProtectStateChange {
      // Returns null whenever another payload case is active, so at most one payload getter is
      // non-null at a time.
      get { return eventDataCase_ == EventDataOneofCase.ProtectStateChange ? (global::Proto.ClientAntiTamper.ProtectStateChange) eventData_ : null; }
      set {
        eventData_ = value;
        // Assigning null clears the whole oneof, not just this member: with Error active, setting
        // ProtectStateChange to null drops the Error payload and sets the case to None.
        eventDataCase_ = value == null ? EventDataOneofCase.None : EventDataOneofCase.ProtectStateChange;
      }
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.ClientAntiTamper.AntiTamperError Error {
      get { return eventDataCase_ == EventDataOneofCase.Error ? (global::Proto.ClientAntiTamper.AntiTamperError) eventData_ : null; }
      set {
        eventData_ = value;
        eventDataCase_ = value == null ? EventDataOneofCase.None : EventDataOneofCase.Error;
      }
    }

    /// <summary>Field number for the "bypass" field.</summary>
    public const int BypassFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.ClientAntiTamper.AntiTamperBypass Bypass {
      get { return eventDataCase_ == EventDataOneofCase.Bypass ? (global::Proto.ClientAntiTamper.AntiTamperBypass) eventData_ : null; }
      set {
        eventData_ = value;
        eventDataCase_ = value == null ? EventDataOneofCase.None : EventDataOneofCase.Bypass;
      }
    }

    /// <summary>Field number for the "tamper_info" field.</summary>
    public const int TamperInfoFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.ClientAntiTamper.ClientTamperOperationInfo TamperInfo {
      get { return eventDataCase_ == EventDataOneofCase.TamperInfo ? (global::Proto.ClientAntiTamper.ClientTamperOperationInfo) eventData_ : null; }
      set {
        eventData_ = value;
        eventDataCase_ = value == null ? EventDataOneofCase.None : EventDataOneofCase.TamperInfo;
      }
    }

    /// <summary>
    /// Single slot shared by the four payload members; its runtime type matches eventDataCase_.
    /// </summary>
    private object eventData_;
    /// <summary>Enum of possible cases for the "event_data" oneof.</summary>
    public enum EventDataOneofCase {
      None = 0,
      /// <summary>
      /// Each case value equals the field number of its payload member, and GetHashCode mixes the
      /// case in as a plain int.
      /// </summary>
      ProtectStateChange = 4,
      Error = 5,
      Bypass = 6,
      TamperInfo = 7,
    }
    private EventDataOneofCase eventDataCase_ = EventDataOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EventDataOneofCase EventDataCase {
      get { return eventDataCase_; }
    }

    /// <summary>Clears the value of the oneof if it's currently set to the given case</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearEventData() {
      // Resets the payload whatever its case and leaves the other fields untouched.
      eventDataCase_ = EventDataOneofCase.None;
      eventData_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as ClientAntiTamperEvent);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ClientAntiTamperEvent other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares through the getters, so an unset TimeEpochSec and one set to 0 count as equal;
      // presence itself is not compared.
      if (TimeEpochSec != other.TimeEpochSec) return false;
      if (EventType != other.EventType) return false;
      if (!object.Equals(CurrProtectState, other.CurrProtectState)) return false;
      if (!object.Equals(ProtectStateChange, other.ProtectStateChange)) return false;
      if (!object.Equals(Error, other.Error)) return false;
      if (!object.Equals(Bypass, other.Bypass)) return false;
      if (!object.Equals(TamperInfo, other.TamperInfo)) return false;
      if (EventDataCase != other.EventDataCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XORs in each present field, starting from 1. An unset TimeEpochSec adds nothing, and one
      // set to 0 adds the hash of 0, which is 0, so both keep the same hash, in line with Equals.
      int hash = 1;
      if (HasTimeEpochSec) hash ^= TimeEpochSec.GetHashCode();
      if (HasEventType) hash ^= EventType.GetHashCode();
      if (currProtectState_ != null) hash ^= CurrProtectState.GetHashCode();
      if (eventDataCase_ == EventDataOneofCase.ProtectStateChange) hash ^= ProtectStateChange.GetHashCode();
      if (eventDataCase_ == EventDataOneofCase.Error) hash ^= Error.GetHashCode();
      if (eventDataCase_ == EventDataOneofCase.Bypass) hash ^= Bypass.GetHashCode();
      if (eventDataCase_ == EventDataOneofCase.TamperInfo) hash ^= TamperInfo.GetHashCode();
      hash ^= (int) eventDataCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces a diagnostic JSON rendering of the message for logs and debugging.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Passes control to the buffer-based writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is the field number shifted left 3 bits, plus the wire type. 8 is field 1 as
      // a varint (1<<3|0) and 16 is field 2 as a varint. 26, 34, 42, 50 and 58 are fields 3 to 7,
      // length-delimited (for example 3<<3|2 = 26). Fields go out in ascending number, then the
      // unknown fields.
      if (HasTimeEpochSec) {
        output.WriteRawTag(8);
        output.WriteUInt64(TimeEpochSec);
      }
      if (HasEventType) {
        output.WriteRawTag(16);
        output.WriteEnum((int) EventType);
      }
      // A set but empty ProtectState is still written, as its tag and a zero length.
      if (currProtectState_ != null) {
        output.WriteRawTag(26);
        output.WriteMessage(CurrProtectState);
      }
      if (eventDataCase_ == EventDataOneofCase.ProtectStateChange) {
        output.WriteRawTag(34);
        output.WriteMessage(ProtectStateChange);
      }
      if (eventDataCase_ == EventDataOneofCase.Error) {
        output.WriteRawTag(42);
        output.WriteMessage(Error);
      }
      if (eventDataCase_ == EventDataOneofCase.Bypass) {
        output.WriteRawTag(50);
        output.WriteMessage(Bypass);
      }
      if (eventDataCase_ == EventDataOneofCase.TamperInfo) {
        output.WriteRawTag(58);
        output.WriteMessage(TamperInfo);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (HasTimeEpochSec) {
        // The leading 1 is the tag size: every tag here is below 128 and fits in one varint byte.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(TimeEpochSec);
      }
      if (HasEventType) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) EventType);
      }
      if (currProtectState_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CurrProtectState);
      }
      if (eventDataCase_ == EventDataOneofCase.ProtectStateChange) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ProtectStateChange);
      }
      if (eventDataCase_ == EventDataOneofCase.Error) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (eventDataCase_ == EventDataOneofCase.Bypass) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Bypass);
      }
      if (eventDataCase_ == EventDataOneofCase.TamperInfo) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(TamperInfo);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ClientAntiTamperEvent other) {
      // A null source merges nothing.
      if (other == null) {
        return;
      }
      // Scalars are copied only when present in other, so a field unset there never erases a value
      // here.
      if (other.HasTimeEpochSec) {
        TimeEpochSec = other.TimeEpochSec;
      }
      if (other.HasEventType) {
        EventType = other.EventType;
      }
      // Merges into the existing state recursively rather than replacing it, creating an empty
      // target first when there is none.
      if (other.currProtectState_ != null) {
        if (currProtectState_ == null) {
          CurrProtectState = new global::Proto.ClientAntiTamper.ProtectState();
        }
        CurrProtectState.MergeFrom(other.CurrProtectState);
      }
      // If other holds a different payload case, the getter here returns null, so a new instance
      // replaces the current payload; if the case is the same, the two payloads merge.
      switch (other.EventDataCase) {
        case EventDataOneofCase.ProtectStateChange:
          if (ProtectStateChange == null) {
            ProtectStateChange = new global::Proto.ClientAntiTamper.ProtectStateChange();
          }
          ProtectStateChange.MergeFrom(other.ProtectStateChange);
          break;
        case EventDataOneofCase.Error:
          if (Error == null) {
            Error = new global::Proto.ClientAntiTamper.AntiTamperError();
          }
          Error.MergeFrom(other.Error);
          break;
        case EventDataOneofCase.Bypass:
          if (Bypass == null) {
            Bypass = new global::Proto.ClientAntiTamper.AntiTamperBypass();
          }
          Bypass.MergeFrom(other.Bypass);
          break;
        case EventDataOneofCase.TamperInfo:
          if (TamperInfo == null) {
            TamperInfo = new global::Proto.ClientAntiTamper.ClientTamperOperationInfo();
          }
          TamperInfo.MergeFrom(other.TamperInfo);
          break;
      }

      // Combines the unknown fields of both sides.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop; the default branch keeps any
      // unlisted tag, so unknown fields survive a parse.
      while ((tag = input.ReadTag()) != 0) {
        switch (tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            TimeEpochSec = input.ReadUInt64();
            break;
          }
          case 16: {
            // The number read is cast without a range check, so a value missing from
            // AntiTamperEventType is kept as that raw number.
            EventType = (global::Proto.ClientAntiTamper.AntiTamperEventType) input.ReadEnum();
            break;
          }
          case 26: {
            // A repeated field 3 merges into the existing state instead of replacing it.
            if (currProtectState_ == null) {
              CurrProtectState = new global::Proto.ClientAntiTamper.ProtectState();
            }
            input.ReadMessage(CurrProtectState);
            break;
          }
          case 34: {
            // Builds a fresh payload and first merges in the current one, but only if it has the
            // same case. The setter then discards a payload of any other case, so the last payload
            // field in the input wins, and repeats of the same field merge.
            global::Proto.ClientAntiTamper.ProtectStateChange subBuilder = new global::Proto.ClientAntiTamper.ProtectStateChange();
            if (eventDataCase_ == EventDataOneofCase.ProtectStateChange) {
              subBuilder.MergeFrom(ProtectStateChange);
            }
            input.ReadMessage(subBuilder);
            ProtectStateChange = subBuilder;
            break;
          }
          case 42: {
            global::Proto.ClientAntiTamper.AntiTamperError subBuilder = new global::Proto.ClientAntiTamper.AntiTamperError();
            if (eventDataCase_ == EventDataOneofCase.Error) {
              subBuilder.MergeFrom(Error);
            }
            input.ReadMessage(subBuilder);
            Error = subBuilder;
            break;
          }
          case 50: {
            global::Proto.ClientAntiTamper.AntiTamperBypass subBuilder = new global::Proto.ClientAntiTamper.AntiTamperBypass();
            if (eventDataCase_ == EventDataOneofCase.Bypass) {
              subBuilder.MergeFrom(Bypass);
            }
            input.ReadMessage(subBuilder);
            Bypass = subBuilder;
            break;
          }
          case 58: {
            global::Proto.ClientAntiTamper.ClientTamperOperationInfo subBuilder = new global::Proto.ClientAntiTamper.ClientTamperOperationInfo();
            if (eventDataCase_ == EventDataOneofCase.TamperInfo) {
              subBuilder.MergeFrom(TamperInfo);
            }
            input.ReadMessage(subBuilder);
            TamperInfo = subBuilder;
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
