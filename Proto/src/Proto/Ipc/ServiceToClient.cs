/*
 * Defines one message passed from a service to a client. It carries a command code plus at most
 * one body drawn from twelve message kinds, and it converts to and from the protobuf wire format.
 * Setting a body property writes the shared body_ and bodyCase_ pair, so setting another body
 * member replaces the first. Writing goes through WriteTo and then InternalWriteTo, and
 * CalculateSize must count exactly the bytes InternalWriteTo emits. Parsing goes through Parser or
 * MergeFrom(CodedInputStream) into InternalMergeFrom, which keeps unrecognised fields in
 * _unknownFields so they are written back unchanged.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.Ipc {

  #region Messages
  public sealed class ServiceToClient : pb::IMessage<ServiceToClient>, pb::IBufferMessage {
    /// <summary>
    /// The factory lambda gives the parser a fresh empty instance for every parse, so parsed
    /// messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<ServiceToClient> _parser = new pb::MessageParser<ServiceToClient>(() => new ServiceToClient());
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<ServiceToClient> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in the file-level list of message types,
      // so the index has to match where this message sits in that list.
      get { return global::Proto.Ipc.IpcReflection.Descriptor.MessageTypes[46]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Stays null until parsing or merging meets a field this class does not recognise.
    /// Serialising, sizing, equality and hashing all treat null as "no extra fields".
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServiceToClient() {
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServiceToClient(ServiceToClient other) : this() {
      // Cmd is an enum value, so plain assignment is enough. Only the active body member is
      // copied, through its own Clone. If BodyCase is None the switch matches nothing and the
      // copy's body stays empty.
      cmd_ = other.cmd_;
      switch (other.BodyCase) {
        case BodyOneofCase.VpnState:
          VpnState = other.VpnState.Clone();
          break;
        case BodyOneofCase.NotificationMessage:
          NotificationMessage = other.NotificationMessage.Clone();
          break;
        case BodyOneofCase.ErrorResponse:
          ErrorResponse = other.ErrorResponse.Clone();
          break;
        case BodyOneofCase.Logging:
          Logging = other.Logging.Clone();
          break;
        case BodyOneofCase.Version:
          Version = other.Version.Clone();
          break;
        case BodyOneofCase.Certificate:
          Certificate = other.Certificate.Clone();
          break;
        case BodyOneofCase.UserNotification:
          UserNotification = other.UserNotification.Clone();
          break;
        case BodyOneofCase.UpdatedUtToken:
          UpdatedUtToken = other.UpdatedUtToken.Clone();
          break;
        case BodyOneofCase.FinishedUploadLogs:
          FinishedUploadLogs = other.FinishedUploadLogs.Clone();
          break;
        case BodyOneofCase.BeginUploadLogs:
          BeginUploadLogs = other.BeginUploadLogs.Clone();
          break;
        case BodyOneofCase.QuarantineFilesList:
          QuarantineFilesList = other.QuarantineFilesList.Clone();
          break;
        case BodyOneofCase.RegistrationRequestReceived:
          RegistrationRequestReceived = other.RegistrationRequestReceived.Clone();
          break;
      }

      // Copying unknown fields as well means a cloned message re-serialises to the same fields as
      // the original.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ServiceToClient Clone() {
      // Delegates to the copy constructor, so any change to how a copy is built is made there.
      return new ServiceToClient(this);
    }

    /// <summary>Field number for the "Cmd" field.</summary>
    public const int CmdFieldNumber = 1;
    /// <summary>
    /// Field 1 sits outside the Body oneof, so Cmd can be set or cleared without touching the body,
    /// and the reverse. Zero is NotSet, which counts as "not present" in serialising, sizing,
    /// hashing and merging.
    /// </summary>
    private global::Proto.Ipc.ServiceToClient.Types.Commands cmd_ = 0;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.ServiceToClient.Types.Commands Cmd {
      get { return cmd_; }
      set {
        // Any integer cast to Commands is accepted, including values with no named member. The
        // parser relies on this to keep numbers it does not know.
        cmd_ = value;
      }
    }

    /// <summary>Field number for the "VpnState" field.</summary>
    public const int VpnStateFieldNumber = 2;
    /// <summary>
    /// Each body getter returns the stored object only while bodyCase_ names its own case, and null
    /// otherwise. Each setter overwrites body_ and the case together. Assigning null to any body
    /// property therefore clears whichever body is active: VpnState = null while Logging is set
    /// leaves BodyCase at None.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cEppState VpnState {
      get { return bodyCase_ == BodyOneofCase.VpnState ? (global::Proto.Ipc.S2cEppState) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.VpnState;
      }
    }

    /// <summary>Field number for the "NotificationMessage" field.</summary>
    public const int NotificationMessageFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cNotificationMessage NotificationMessage {
      get { return bodyCase_ == BodyOneofCase.NotificationMessage ? (global::Proto.Ipc.S2cNotificationMessage) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.NotificationMessage;
      }
    }

    /// <summary>Field number for the "ErrorResponse" field.</summary>
    public const int ErrorResponseFieldNumber = 4;
    /// <summary>
    /// Like every body member, assigning a non-null ErrorResponse silently drops any other body
    /// already set, because they all share one slot.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cErrorResponse ErrorResponse {
      get { return bodyCase_ == BodyOneofCase.ErrorResponse ? (global::Proto.Ipc.S2cErrorResponse) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ErrorResponse;
      }
    }

    /// <summary>Field number for the "Logging" field.</summary>
    public const int LoggingFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cLogging Logging {
      get { return bodyCase_ == BodyOneofCase.Logging ? (global::Proto.Ipc.S2cLogging) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.Logging;
      }
    }

    /// <summary>Field number for the "Version" field.</summary>
    public const int VersionFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cVersion Version {
      get { return bodyCase_ == BodyOneofCase.Version ? (global::Proto.Ipc.S2cVersion) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.Version;
      }
    }

    /// <summary>Field number for the "Certificate" field.</summary>
    public const int CertificateFieldNumber = 7;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cCertificate Certificate {
      get { return bodyCase_ == BodyOneofCase.Certificate ? (global::Proto.Ipc.S2cCertificate) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.Certificate;
      }
    }

    /// <summary>Field number for the "UserNotification" field.</summary>
    public const int UserNotificationFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cUserNotification UserNotification {
      get { return bodyCase_ == BodyOneofCase.UserNotification ? (global::Proto.Ipc.S2cUserNotification) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.UserNotification;
      }
    }

    /// <summary>Field number for the "UpdatedUtToken" field.</summary>
    public const int UpdatedUtTokenFieldNumber = 10;
    /// <summary>
    /// Field numbers go from 8 straight to 10, and no body member uses 9. A field 9 tag in the
    /// input therefore matches no branch in InternalMergeFrom and lands in the unknown-field set.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cUpdatedUtToken UpdatedUtToken {
      get { return bodyCase_ == BodyOneofCase.UpdatedUtToken ? (global::Proto.Ipc.S2cUpdatedUtToken) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.UpdatedUtToken;
      }
    }

    /// <summary>Field number for the "FinishedUploadLogs" field.</summary>
    public const int FinishedUploadLogsFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cFinishedUploadLogs FinishedUploadLogs {
      get { return bodyCase_ == BodyOneofCase.FinishedUploadLogs ? (global::Proto.Ipc.S2cFinishedUploadLogs) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.FinishedUploadLogs;
      }
    }

    /// <summary>Field number for the "BeginUploadLogs" field.</summary>
    public const int BeginUploadLogsFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cBeginUploadLogs BeginUploadLogs {
      get { return bodyCase_ == BodyOneofCase.BeginUploadLogs ? (global::Proto.Ipc.S2cBeginUploadLogs) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.BeginUploadLogs;
      }
    }

    /// <summary>Field number for the "QuarantineFilesList" field.</summary>
    public const int QuarantineFilesListFieldNumber = 13;
    /// <summary>
    /// The property is named QuarantineFilesList, but its type is S2cQuarantineFileList and its
    /// case is BodyOneofCase.QuarantineFilesList. Renaming any one of these means matching it in
    /// the switch statements below.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cQuarantineFileList QuarantineFilesList {
      get { return bodyCase_ == BodyOneofCase.QuarantineFilesList ? (global::Proto.Ipc.S2cQuarantineFileList) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.QuarantineFilesList;
      }
    }

    /// <summary>Field number for the "RegistrationRequestReceived" field.</summary>
    public const int RegistrationRequestReceivedFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.Ipc.S2cRegistrationRequestReceived RegistrationRequestReceived {
      get { return bodyCase_ == BodyOneofCase.RegistrationRequestReceived ? (global::Proto.Ipc.S2cRegistrationRequestReceived) body_ : null; }
      set {
        body_ = value;
        bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.RegistrationRequestReceived;
      }
    }

    /// <summary>
    /// Single storage slot for whichever body member is active, typed only as object. The property
    /// getters cast it according to bodyCase_. Through the setters and ClearBody, body_ is non-null
    /// exactly when bodyCase_ is not None.
    /// </summary>
    private object body_;
    /// <summary>Enum of possible cases for the "Body" oneof.</summary>
    public enum BodyOneofCase {
      /// <summary>
      /// Every non-None value equals the field number of its body member. That lets GetHashCode mix
      /// in (int)bodyCase_ directly, and None = 0 matches the default of bodyCase_.
      /// </summary>
      None = 0,
      VpnState = 2,
      NotificationMessage = 3,
      ErrorResponse = 4,
      Logging = 5,
      Version = 6,
      Certificate = 7,
      UserNotification = 8,
      UpdatedUtToken = 10,
      FinishedUploadLogs = 11,
      BeginUploadLogs = 12,
      QuarantineFilesList = 13,
      RegistrationRequestReceived = 14,
    }
    /// <summary>
    /// Starts at None, so a new or empty message reports no body, and every body getter returns
    /// null until a setter or the parser assigns one.
    /// </summary>
    private BodyOneofCase bodyCase_ = BodyOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public BodyOneofCase BodyCase {
      get { return bodyCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearBody() {
      // Resets both halves of the oneof together and leaves Cmd and unknown fields alone.
      // Afterwards CalculateSize and InternalWriteTo emit no body bytes.
      bodyCase_ = BodyOneofCase.None;
      body_ = null;
    }
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The "as" cast turns an argument of any other type into null, which the typed overload
      // answers with false.
      return Equals(other as ServiceToClient);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(ServiceToClient other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // This shortcut returns true before any field is compared, including for a message compared
      // with itself.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Body members are compared through their getters. For inactive cases both sides return null
      // and object.Equals(null, null) is true, so only the active member's own Equals decides the
      // body.
      if (Cmd != other.Cmd) return false;
      if (!object.Equals(VpnState, other.VpnState)) return false;
      if (!object.Equals(NotificationMessage, other.NotificationMessage)) return false;
      if (!object.Equals(ErrorResponse, other.ErrorResponse)) return false;
      if (!object.Equals(Logging, other.Logging)) return false;
      if (!object.Equals(Version, other.Version)) return false;
      if (!object.Equals(Certificate, other.Certificate)) return false;
      if (!object.Equals(UserNotification, other.UserNotification)) return false;
      if (!object.Equals(UpdatedUtToken, other.UpdatedUtToken)) return false;
      if (!object.Equals(FinishedUploadLogs, other.FinishedUploadLogs)) return false;
      if (!object.Equals(BeginUploadLogs, other.BeginUploadLogs)) return false;
      if (!object.Equals(QuarantineFilesList, other.QuarantineFilesList)) return false;
      if (!object.Equals(RegistrationRequestReceived, other.RegistrationRequestReceived)) return false;
      // Checked after the member comparisons, so two messages with empty bodies still have to
      // agree that their case is None.
      if (BodyCase != other.BodyCase) return false;
      // Uses static object.Equals, so two null unknown-field sets count as equal and a null set
      // never equals a non-null one.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starting at 1 and XOR-ing keeps the result stable for equal messages. Cmd is mixed in only
      // when non-zero, and the body only for its active case, matching what Equals compares.
      int hash = 1;
      if (Cmd != 0) hash ^= Cmd.GetHashCode();
      if (bodyCase_ == BodyOneofCase.VpnState) hash ^= VpnState.GetHashCode();
      if (bodyCase_ == BodyOneofCase.NotificationMessage) hash ^= NotificationMessage.GetHashCode();
      if (bodyCase_ == BodyOneofCase.ErrorResponse) hash ^= ErrorResponse.GetHashCode();
      if (bodyCase_ == BodyOneofCase.Logging) hash ^= Logging.GetHashCode();
      if (bodyCase_ == BodyOneofCase.Version) hash ^= Version.GetHashCode();
      if (bodyCase_ == BodyOneofCase.Certificate) hash ^= Certificate.GetHashCode();
      if (bodyCase_ == BodyOneofCase.UserNotification) hash ^= UserNotification.GetHashCode();
      if (bodyCase_ == BodyOneofCase.UpdatedUtToken) hash ^= UpdatedUtToken.GetHashCode();
      if (bodyCase_ == BodyOneofCase.FinishedUploadLogs) hash ^= FinishedUploadLogs.GetHashCode();
      if (bodyCase_ == BodyOneofCase.BeginUploadLogs) hash ^= BeginUploadLogs.GetHashCode();
      if (bodyCase_ == BodyOneofCase.QuarantineFilesList) hash ^= QuarantineFilesList.GetHashCode();
      if (bodyCase_ == BodyOneofCase.RegistrationRequestReceived) hash ^= RegistrationRequestReceived.GetHashCode();
      // The case number is mixed in as well. For example, an active VpnState contributes its own
      // hash XOR 2.
      hash ^= (int) bodyCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces a JSON rendering for logs and debugging. It is not the wire format, so nothing
      // should parse it back.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage routes to InternalWriteTo below. The stream may first ask CalculateSize
      // for the length, so the two must stay in step.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // A zero Cmd is skipped, so a message with NotSet and no body writes zero bytes.
      if (Cmd != 0) {
        output.WriteRawTag(8);
        output.WriteEnum((int) Cmd);
      }
      if (bodyCase_ == BodyOneofCase.VpnState) {
        // Each raw tag is (field number << 3) | wire type. VpnState is field 2 with
        // length-delimited type 2, so (2 << 3) | 2 = 18. WriteMessage then adds the length prefix
        // and the sub-message bytes.
        output.WriteRawTag(18);
        output.WriteMessage(VpnState);
      }
      if (bodyCase_ == BodyOneofCase.NotificationMessage) {
        output.WriteRawTag(26);
        output.WriteMessage(NotificationMessage);
      }
      if (bodyCase_ == BodyOneofCase.ErrorResponse) {
        output.WriteRawTag(34);
        output.WriteMessage(ErrorResponse);
      }
      if (bodyCase_ == BodyOneofCase.Logging) {
        output.WriteRawTag(42);
        output.WriteMessage(Logging);
      }
      if (bodyCase_ == BodyOneofCase.Version) {
        output.WriteRawTag(50);
        output.WriteMessage(Version);
      }
      if (bodyCase_ == BodyOneofCase.Certificate) {
        output.WriteRawTag(58);
        output.WriteMessage(Certificate);
      }
      if (bodyCase_ == BodyOneofCase.UserNotification) {
        output.WriteRawTag(66);
        output.WriteMessage(UserNotification);
      }
      if (bodyCase_ == BodyOneofCase.UpdatedUtToken) {
        // UpdatedUtToken is field 10: (10 << 3) | 2 = 82. Every tag here stays below 128, so each
        // one fits in a single varint byte.
        output.WriteRawTag(82);
        output.WriteMessage(UpdatedUtToken);
      }
      if (bodyCase_ == BodyOneofCase.FinishedUploadLogs) {
        output.WriteRawTag(90);
        output.WriteMessage(FinishedUploadLogs);
      }
      if (bodyCase_ == BodyOneofCase.BeginUploadLogs) {
        output.WriteRawTag(98);
        output.WriteMessage(BeginUploadLogs);
      }
      if (bodyCase_ == BodyOneofCase.QuarantineFilesList) {
        output.WriteRawTag(106);
        output.WriteMessage(QuarantineFilesList);
      }
      if (bodyCase_ == BodyOneofCase.RegistrationRequestReceived) {
        output.WriteRawTag(114);
        output.WriteMessage(RegistrationRequestReceived);
      }
      // Unrecognised fields are written after the known ones, so a parse followed by a write keeps
      // data this class cannot read.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Mirrors InternalWriteTo branch by branch. Any field added to or removed from one method
      // has to be matched in the other, or the length prefixes around nested messages will be
      // wrong.
      int size = 0;
      if (Cmd != 0) {
        // The leading 1 is the one-byte tag. For example, Cmd = RegistrationRequestReceived (33)
        // is a one-byte varint, so this adds 1 + 1 = 2 bytes.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Cmd);
      }
      if (bodyCase_ == BodyOneofCase.VpnState) {
        // ComputeMessageSize counts the length prefix plus the nested size. A VpnState whose own
        // size is 5 counts 1 + 5 = 6, plus the tag byte, for 7 bytes in total.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VpnState);
      }
      if (bodyCase_ == BodyOneofCase.NotificationMessage) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(NotificationMessage);
      }
      if (bodyCase_ == BodyOneofCase.ErrorResponse) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ErrorResponse);
      }
      if (bodyCase_ == BodyOneofCase.Logging) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Logging);
      }
      if (bodyCase_ == BodyOneofCase.Version) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Version);
      }
      if (bodyCase_ == BodyOneofCase.Certificate) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Certificate);
      }
      if (bodyCase_ == BodyOneofCase.UserNotification) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserNotification);
      }
      if (bodyCase_ == BodyOneofCase.UpdatedUtToken) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UpdatedUtToken);
      }
      if (bodyCase_ == BodyOneofCase.FinishedUploadLogs) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(FinishedUploadLogs);
      }
      if (bodyCase_ == BodyOneofCase.BeginUploadLogs) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(BeginUploadLogs);
      }
      if (bodyCase_ == BodyOneofCase.QuarantineFilesList) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(QuarantineFilesList);
      }
      if (bodyCase_ == BodyOneofCase.RegistrationRequestReceived) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(RegistrationRequestReceived);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(ServiceToClient other) {
      // Merging null is a no-op rather than an error.
      if (other == null) {
        return;
      }
      // Cmd is copied only when the other message's value is non-zero, so merging cannot reset Cmd
      // back to NotSet.
      if (other.Cmd != 0) {
        Cmd = other.Cmd;
      }
      // Nothing happens when the other body is None. When both messages have the same active case,
      // the other body is merged into the existing object in place. When the cases differ, the
      // current body is replaced.
      switch (other.BodyCase) {
        case BodyOneofCase.VpnState:
          // The getter returns null both when no body is set and when a different case is active.
          // In either case a new empty instance is assigned first, which switches bodyCase_ before
          // the merge.
          if (VpnState == null) {
            VpnState = new global::Proto.Ipc.S2cEppState();
          }
          VpnState.MergeFrom(other.VpnState);
          break;
        case BodyOneofCase.NotificationMessage:
          if (NotificationMessage == null) {
            NotificationMessage = new global::Proto.Ipc.S2cNotificationMessage();
          }
          NotificationMessage.MergeFrom(other.NotificationMessage);
          break;
        case BodyOneofCase.ErrorResponse:
          if (ErrorResponse == null) {
            ErrorResponse = new global::Proto.Ipc.S2cErrorResponse();
          }
          ErrorResponse.MergeFrom(other.ErrorResponse);
          break;
        case BodyOneofCase.Logging:
          if (Logging == null) {
            Logging = new global::Proto.Ipc.S2cLogging();
          }
          Logging.MergeFrom(other.Logging);
          break;
        case BodyOneofCase.Version:
          if (Version == null) {
            Version = new global::Proto.Ipc.S2cVersion();
          }
          Version.MergeFrom(other.Version);
          break;
        case BodyOneofCase.Certificate:
          if (Certificate == null) {
            Certificate = new global::Proto.Ipc.S2cCertificate();
          }
          Certificate.MergeFrom(other.Certificate);
          break;
        case BodyOneofCase.UserNotification:
          if (UserNotification == null) {
            UserNotification = new global::Proto.Ipc.S2cUserNotification();
          }
          UserNotification.MergeFrom(other.UserNotification);
          break;
        case BodyOneofCase.UpdatedUtToken:
          if (UpdatedUtToken == null) {
            UpdatedUtToken = new global::Proto.Ipc.S2cUpdatedUtToken();
          }
          UpdatedUtToken.MergeFrom(other.UpdatedUtToken);
          break;
        case BodyOneofCase.FinishedUploadLogs:
          if (FinishedUploadLogs == null) {
            FinishedUploadLogs = new global::Proto.Ipc.S2cFinishedUploadLogs();
          }
          FinishedUploadLogs.MergeFrom(other.FinishedUploadLogs);
          break;
        case BodyOneofCase.BeginUploadLogs:
          if (BeginUploadLogs == null) {
            BeginUploadLogs = new global::Proto.Ipc.S2cBeginUploadLogs();
          }
          BeginUploadLogs.MergeFrom(other.BeginUploadLogs);
          break;
        case BodyOneofCase.QuarantineFilesList:
          if (QuarantineFilesList == null) {
            QuarantineFilesList = new global::Proto.Ipc.S2cQuarantineFileList();
          }
          QuarantineFilesList.MergeFrom(other.QuarantineFilesList);
          break;
        case BodyOneofCase.RegistrationRequestReceived:
          if (RegistrationRequestReceived == null) {
            RegistrationRequestReceived = new global::Proto.Ipc.S2cRegistrationRequestReceived();
          }
          RegistrationRequestReceived.MergeFrom(other.RegistrationRequestReceived);
          break;
      }

      // Unknown fields from the other message are added to this one's set, which is created if it
      // is still null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage drives InternalMergeFrom. Fields read from the stream are merged into the
      // current contents rather than replacing the whole message.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. Each recognised branch
      // ends with continue, so only unmatched tags reach the unknown-field step at the bottom.
      while ((tag = input.ReadTag()) != 0) {
        // The tags are split around 50 (Version, field 6) so each tag is compared against only a
        // few values. Above 50, a second split at 82 separates fields 7, 8 and 10 from fields 11
        // to 14.
        if(tag > 50) {
          if (tag <= 82) {
            if (tag == 58) {
              // Each body branch builds a new instance. It first copies in the current body only
              // when that same case is already active, so repeated occurrences of a field merge
              // together while a different earlier body is discarded.
              global::Proto.Ipc.S2cCertificate subBuilder = new global::Proto.Ipc.S2cCertificate();
              if (bodyCase_ == BodyOneofCase.Certificate) {
                subBuilder.MergeFrom(Certificate);
              }
              input.ReadMessage(subBuilder);
              // Assigning through the setter is what records the case. Had the data been read into
              // the existing object instead, bodyCase_ would not switch when another case was
              // active.
              Certificate = subBuilder;
              continue;
            }

            if (tag == 66) {
              global::Proto.Ipc.S2cUserNotification subBuilder = new global::Proto.Ipc.S2cUserNotification();
              if (bodyCase_ == BodyOneofCase.UserNotification) {
                subBuilder.MergeFrom(UserNotification);
              }
              input.ReadMessage(subBuilder);
              UserNotification = subBuilder;
              continue;
            }

            if (tag == 82) {
              global::Proto.Ipc.S2cUpdatedUtToken subBuilder = new global::Proto.Ipc.S2cUpdatedUtToken();
              if (bodyCase_ == BodyOneofCase.UpdatedUtToken) {
                subBuilder.MergeFrom(UpdatedUtToken);
              }
              input.ReadMessage(subBuilder);
              UpdatedUtToken = subBuilder;
              continue;
            }
          } else {
            if (tag == 90) {
              global::Proto.Ipc.S2cFinishedUploadLogs subBuilder = new global::Proto.Ipc.S2cFinishedUploadLogs();
              if (bodyCase_ == BodyOneofCase.FinishedUploadLogs) {
                subBuilder.MergeFrom(FinishedUploadLogs);
              }
              input.ReadMessage(subBuilder);
              FinishedUploadLogs = subBuilder;
              continue;
            }

            if (tag == 98) {
              global::Proto.Ipc.S2cBeginUploadLogs subBuilder = new global::Proto.Ipc.S2cBeginUploadLogs();
              if (bodyCase_ == BodyOneofCase.BeginUploadLogs) {
                subBuilder.MergeFrom(BeginUploadLogs);
              }
              input.ReadMessage(subBuilder);
              BeginUploadLogs = subBuilder;
              continue;
            }

            if (tag == 106) {
              global::Proto.Ipc.S2cQuarantineFileList subBuilder = new global::Proto.Ipc.S2cQuarantineFileList();
              if (bodyCase_ == BodyOneofCase.QuarantineFilesList) {
                subBuilder.MergeFrom(QuarantineFilesList);
              }
              input.ReadMessage(subBuilder);
              QuarantineFilesList = subBuilder;
              continue;
            }

            // RegistrationRequestReceived is field 14: (14 << 3) | 2 = 112 + 2 = 114.
            if (tag == 114) {
              global::Proto.Ipc.S2cRegistrationRequestReceived subBuilder = new global::Proto.Ipc.S2cRegistrationRequestReceived();
              if (bodyCase_ == BodyOneofCase.RegistrationRequestReceived) {
                subBuilder.MergeFrom(RegistrationRequestReceived);
              }
              input.ReadMessage(subBuilder);
              RegistrationRequestReceived = subBuilder;
              continue;
            }
          }
        } else {
          // Tag 8 is field 1 with varint wire type 0: (1 << 3) | 0. A later occurrence of the tag
          // overwrites an earlier Cmd.
          if (tag == 8) {
            // The raw integer is cast without checking, so a command number missing from Commands
            // is kept as its numeric value, not rejected.
            Cmd = (global::Proto.Ipc.ServiceToClient.Types.Commands) input.ReadEnum();
            continue;
          }

          if (tag == 18) {
            global::Proto.Ipc.S2cEppState subBuilder = new global::Proto.Ipc.S2cEppState();
            if (bodyCase_ == BodyOneofCase.VpnState) {
              subBuilder.MergeFrom(VpnState);
            }
            input.ReadMessage(subBuilder);
            VpnState = subBuilder;
            continue;
          }

          if (tag == 26) {
            global::Proto.Ipc.S2cNotificationMessage subBuilder = new global::Proto.Ipc.S2cNotificationMessage();
            if (bodyCase_ == BodyOneofCase.NotificationMessage) {
              subBuilder.MergeFrom(NotificationMessage);
            }
            input.ReadMessage(subBuilder);
            NotificationMessage = subBuilder;
            continue;
          }

          if (tag == 34) {
            global::Proto.Ipc.S2cErrorResponse subBuilder = new global::Proto.Ipc.S2cErrorResponse();
            if (bodyCase_ == BodyOneofCase.ErrorResponse) {
              subBuilder.MergeFrom(ErrorResponse);
            }
            input.ReadMessage(subBuilder);
            ErrorResponse = subBuilder;
            continue;
          }

          if (tag == 42) {
            global::Proto.Ipc.S2cLogging subBuilder = new global::Proto.Ipc.S2cLogging();
            if (bodyCase_ == BodyOneofCase.Logging) {
              subBuilder.MergeFrom(Logging);
            }
            input.ReadMessage(subBuilder);
            Logging = subBuilder;
            continue;
          }

          if (tag == 50) {
            global::Proto.Ipc.S2cVersion subBuilder = new global::Proto.Ipc.S2cVersion();
            if (bodyCase_ == BodyOneofCase.Version) {
              subBuilder.MergeFrom(Version);
            }
            input.ReadMessage(subBuilder);
            Version = subBuilder;
            continue;
          }
        }
        // Reached by any tag not matched above, such as unknown field numbers or a known number
        // with an unexpected wire type. The field is read and stored, so parsing carries on.
        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
      }
    }

    #region Nested types
    /// <summary>Container for nested types declared in the ServiceToClient message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// Values of Cmd. Nothing in this class ties a command value to a particular body case, so
      /// which combinations are valid is decided by the code that builds or reads the message.
      /// </summary>
      public enum Commands {
        /// <summary>
        /// NotSet is the zero default. A message holding it writes no Cmd field at all, and a
        /// reader sees the same NotSet.
        /// </summary>
        [pbr::OriginalName("NotSet")] NotSet = 0,
        [pbr::OriginalName("NotificationMessage")] NotificationMessage = 1,
        [pbr::OriginalName("Logging")] Logging = 2,
        [pbr::OriginalName("FailedReceivingCredentials")] FailedReceivingCredentials = 3,
        [pbr::OriginalName("Version")] Version = 4,
        [pbr::OriginalName("Certificate")] Certificate = 5,
        /// <summary>
        /// The OriginalName attributes keep the schema spellings, such as VPNState for the C# name
        /// Vpnstate. Name-based formatting such as the ToString JSON uses these spellings, not the
        /// C# names.
        /// </summary>
        [pbr::OriginalName("VPNState")] Vpnstate = 8,
        [pbr::OriginalName("DeviceRevoked")] DeviceRevoked = 9,
        [pbr::OriginalName("VPNStateAndStats")] VpnstateAndStats = 10,
        [pbr::OriginalName("UndefinedCommand")] UndefinedCommand = 11,
        [pbr::OriginalName("Error")] Error = 12,
        [pbr::OriginalName("RemoveCredentialsDone")] RemoveCredentialsDone = 13,
        [pbr::OriginalName("SetPinCodeDone")] SetPinCodeDone = 14,
        [pbr::OriginalName("EchoDone")] EchoDone = 15,
        [pbr::OriginalName("EchoFail")] EchoFail = 16,
        [pbr::OriginalName("EraseCookieDone")] EraseCookieDone = 17,
        [pbr::OriginalName("SplitTunnelDone")] SplitTunnelDone = 18,
        [pbr::OriginalName("BypassSaveReport")] BypassSaveReport = 19,
        [pbr::OriginalName("BypassEnabled")] BypassEnabled = 20,
        [pbr::OriginalName("BypassDisabled")] BypassDisabled = 21,
        [pbr::OriginalName("NotNeverOffMode")] NotNeverOffMode = 22,
        [pbr::OriginalName("BypassStopDone")] BypassStopDone = 23,
        [pbr::OriginalName("BypassReportDone")] BypassReportDone = 24,
        [pbr::OriginalName("LogsUploaded")] LogsUploaded = 25,
        [pbr::OriginalName("CommandParseError")] CommandParseError = 26,
        [pbr::OriginalName("UpdatedUtToken")] UpdatedUtToken = 27,
        [pbr::OriginalName("GetPlatformLogData")] GetPlatformLogData = 28,
        [pbr::OriginalName("FinishedUploadLogs")] FinishedUploadLogs = 29,
        [pbr::OriginalName("UserNotification")] UserNotification = 30,
        [pbr::OriginalName("StopGui")] StopGui = 31,
        [pbr::OriginalName("QuarantineFileList")] QuarantineFileList = 32,
        /// <summary>
        /// The numbers travel on the wire, so existing values have to keep their numbers. A new
        /// command needs a number not already used here.
        /// </summary>
        [pbr::OriginalName("RegistrationRequestReceived")] RegistrationRequestReceived = 33,
      }

    }
    #endregion

  }

  #endregion

}

#endregion Designer generated code
