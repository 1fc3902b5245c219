/*
 * Defines four Protocol Buffers message classes exchanged over IPC: a tunnel re-authentication
 * request carrying an integer reason, a co-branding request carrying an unsigned account id, a
 * user-feedback record with a rating and three texts, and a wrapper that nests that record with a
 * proactive flag. Every class follows the same cycle: values are set through properties,
 * CalculateSize and InternalWriteTo produce the wire form while skipping fields at their default,
 * and InternalMergeFrom reads tags back into the same properties. Tags the class does not
 * recognise are kept in an unknown-field set and written back out, so a parse-then-write round
 * trip preserves them. Descriptors for reflection and JSON formatting come from the shared
 * IpcReflection descriptor by fixed position.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
#region Designer generated code

    #region Messages
  /// <summary>
  ///Tunnel Re-Authenticate message
  /// </summary>
  public sealed class C2sUnauthTunnelReauthenticate : pb::IMessage<C2sUnauthTunnelReauthenticate>
      , pb::IBufferMessage {
    /// <summary>
    /// Shared parser whose factory gives each parse a fresh empty instance, which InternalMergeFrom
    /// then fills; parsing through it never reuses a caller's object.
    /// </summary>
    private static readonly pb::MessageParser<C2sUnauthTunnelReauthenticate> _parser = new pb::MessageParser<C2sUnauthTunnelReauthenticate>(() => new C2sUnauthTunnelReauthenticate());
    /// <summary>
    /// Holds any field whose tag this class does not recognise; stays null until one is read or
    /// merged in, and is written after the known field so a round trip keeps it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<C2sUnauthTunnelReauthenticate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 25 is this message's position in the shared descriptor's message list; reflection
      // and ToString rely on that position naming this type.
      get { return global::IpcReflection.Descriptor.MessageTypes[25]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sUnauthTunnelReauthenticate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sUnauthTunnelReauthenticate(C2sUnauthTunnelReauthenticate other) : this() {
      // The copy gets its own unknown-field set, so later merges into the copy do not change the
      // source's unknown fields.
      reauthReason_ = other.reauthReason_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sUnauthTunnelReauthenticate Clone() {
      return new C2sUnauthTunnelReauthenticate(this);
    }

    /// <summary>Field number for the "reauth_reason" field.</summary>
    public const int ReauthReasonFieldNumber = 1;
    /// <summary>
    /// Zero is both the default and the "not set" state: a zero is never written, so after parsing
    /// an explicit zero and an absent field look the same.
    /// </summary>
    private int reauthReason_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int ReauthReason {
      get { return reauthReason_; }
      set {
        // No range check; any int is accepted, including negatives, which cost ten bytes on the
        // wire (see CalculateSize).
        reauthReason_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      // The `as` cast turns null or any other type into null, which the typed overload answers
      // with false.
      return Equals(other as C2sUnauthTunnelReauthenticate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(C2sUnauthTunnelReauthenticate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Known field first, then unknown fields; two messages that differ only in unrecognised data
      // compare unequal.
      if (ReauthReason != other.ReauthReason) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in only non-default values, mirroring Equals: defaults are skipped on
      // both sides, so equal messages always get equal hashes.
      int hash = 1;
      if (ReauthReason != 0) hash ^= ReauthReason.GetHashCode();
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
      // Hands off to the buffer-based write path, which ends in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Tag 8 is field 1 shifted left three bits with wire type 0 (varint); skipping zero means a
      // default message serialises to zero bytes.
      if (ReauthReason != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(ReauthReason);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      // Must mirror InternalWriteTo exactly, since serialisers size buffers from it. Example:
      // ReauthReason 300 gives 1 tag byte + 2 varint bytes = 3; ReauthReason -1 gives 1 + 10 = 11,
      // because a negative int32 is sign-extended to 64 bits before varint encoding.
      int size = 0;
      if (ReauthReason != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ReauthReason);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(C2sUnauthTunnelReauthenticate other) {
      // Merging from null leaves this message unchanged.
      if (other == null) {
        return;
      }
      // Only a non-zero value overwrites, so a merge can never reset the field: this=5 merged with
      // other=0 stays 5.
      if (other.ReauthReason != 0) {
        ReauthReason = other.ReauthReason;
      }
      // Unknown fields from both sides accumulate rather than replace each other.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Routes into InternalMergeFrom through the library's parse context.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag yields 0 at end of input, which ends the loop; fields apply in wire order, so if
      // field 1 appears twice the later value wins.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any other tag, including field 1 sent with the wrong wire type such as tag 10, lands
            // in the unknown-field set instead of ReauthReason.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            ReauthReason = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Co-branding data message
  /// </summary>
  public sealed class C2sGetCoBrandingInfo : pb::IMessage<C2sGetCoBrandingInfo>
      , pb::IBufferMessage {
    /// <summary>
    /// Same fresh-instance parser pattern as the other messages here.
    /// </summary>
    private static readonly pb::MessageParser<C2sGetCoBrandingInfo> _parser = new pb::MessageParser<C2sGetCoBrandingInfo>(() => new C2sGetCoBrandingInfo());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<C2sGetCoBrandingInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 26 in the shared descriptor's message list.
      get { return global::IpcReflection.Descriptor.MessageTypes[26]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sGetCoBrandingInfo() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sGetCoBrandingInfo(C2sGetCoBrandingInfo other) : this() {
      accountId_ = other.accountId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sGetCoBrandingInfo Clone() {
      return new C2sGetCoBrandingInfo(this);
    }

    /// <summary>Field number for the "account_id" field.</summary>
    public const int AccountIdFieldNumber = 1;
    /// <summary>
    /// Unsigned, so no sign extension: zero means absent, and the largest value fits in five varint
    /// bytes.
    /// </summary>
    private uint accountId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint AccountId {
      get { return accountId_; }
      set {
        accountId_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as C2sGetCoBrandingInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(C2sGetCoBrandingInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Unequal ids or differing unknown fields make the messages unequal.
      if (AccountId != other.AccountId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (AccountId != 0) hash ^= AccountId.GetHashCode();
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
      // Tag 8 again means field 1 as a varint; WriteUInt32 writes the plain unsigned value.
      if (AccountId != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(AccountId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (AccountId != 0) {
        // Example: AccountId 127 gives 1 + 1 = 2 bytes, 128 gives 1 + 2 = 3, and uint.MaxValue
        // gives 1 + 5 = 6.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AccountId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(C2sGetCoBrandingInfo other) {
      if (other == null) {
        return;
      }
      // An id of zero in other cannot clear an id already set here.
      if (other.AccountId != 0) {
        AccountId = other.AccountId;
      }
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
      // Tag 0 ends the input; a repeated field 1 leaves the last value read.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Tags other than 8 are preserved as unknown fields, not dropped.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            AccountId = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Data to report user feedback
  /// </summary>
  public sealed class UserFeedbackData : pb::IMessage<UserFeedbackData>
      , pb::IBufferMessage {
    /// <summary>
    /// Fresh-instance parser for the feedback record.
    /// </summary>
    private static readonly pb::MessageParser<UserFeedbackData> _parser = new pb::MessageParser<UserFeedbackData>(() => new UserFeedbackData());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<UserFeedbackData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 27 in the shared descriptor's message list.
      get { return global::IpcReflection.Descriptor.MessageTypes[27]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UserFeedbackData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UserFeedbackData(UserFeedbackData other) : this() {
      // Strings are immutable in .NET, so sharing the references still yields an independent copy.
      rate_ = other.rate_;
      choiceText_ = other.choiceText_;
      freeText_ = other.freeText_;
      logsReferenceId_ = other.logsReferenceId_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public UserFeedbackData Clone() {
      return new UserFeedbackData(this);
    }

    /// <summary>Field number for the "rate" field.</summary>
    public const int RateFieldNumber = 1;
    /// <summary>
    /// No range check on the rating; any uint is stored and zero counts as absent.
    /// </summary>
    private uint rate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public uint Rate {
      get { return rate_; }
      set {
        rate_ = value;
      }
    }

    /// <summary>Field number for the "choice_text" field.</summary>
    public const int ChoiceTextFieldNumber = 2;
    /// <summary>
    /// Starts as "" and the setter rejects null, so the Length checks in sizing, writing and
    /// merging never see null.
    /// </summary>
    private string choiceText_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string ChoiceText {
      get { return choiceText_; }
      set {
        // CheckNotNull throws ArgumentNullException on null; assign "" to clear a text instead.
        choiceText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "free_text" field.</summary>
    public const int FreeTextFieldNumber = 3;
    private string freeText_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string FreeText {
      get { return freeText_; }
      set {
        freeText_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "logs_reference_id" field.</summary>
    public const int LogsReferenceIdFieldNumber = 4;
    private string logsReferenceId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public string LogsReferenceId {
      get { return logsReferenceId_; }
      set {
        logsReferenceId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as UserFeedbackData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(UserFeedbackData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // String != compares by ordinal value, so texts differing only in case are unequal.
      if (Rate != other.Rate) return false;
      if (ChoiceText != other.ChoiceText) return false;
      if (FreeText != other.FreeText) return false;
      if (LogsReferenceId != other.LogsReferenceId) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (Rate != 0) hash ^= Rate.GetHashCode();
      // Empty strings are skipped here just as in Equals and InternalWriteTo, keeping hashes
      // consistent with equality.
      if (ChoiceText.Length != 0) hash ^= ChoiceText.GetHashCode();
      if (FreeText.Length != 0) hash ^= FreeText.GetHashCode();
      if (LogsReferenceId.Length != 0) hash ^= LogsReferenceId.GetHashCode();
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
      // Fields are written in ascending field number, then unknown fields; output order matches
      // the field numbering.
      if (Rate != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Rate);
      }
      if (ChoiceText.Length != 0) {
        // Tag 18 is field 2 with wire type 2 (length-delimited); 26 and 34 are fields 3 and 4 with
        // the same wire type.
        output.WriteRawTag(18);
        output.WriteString(ChoiceText);
      }
      if (FreeText.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(FreeText);
      }
      if (LogsReferenceId.Length != 0) {
        output.WriteRawTag(34);
        output.WriteString(LogsReferenceId);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Rate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Rate);
      }
      if (ChoiceText.Length != 0) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. Example: "héllo" is 6
        // UTF-8 bytes, 1 length byte and 1 tag byte, 8 in all.
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ChoiceText);
      }
      if (FreeText.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(FreeText);
      }
      if (LogsReferenceId.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LogsReferenceId);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(UserFeedbackData other) {
      if (other == null) {
        return;
      }
      if (other.Rate != 0) {
        Rate = other.Rate;
      }
      // Empty texts in other do not overwrite, so a merge can fill texts in but never blank them.
      if (other.ChoiceText.Length != 0) {
        ChoiceText = other.ChoiceText;
      }
      if (other.FreeText.Length != 0) {
        FreeText = other.FreeText;
      }
      if (other.LogsReferenceId.Length != 0) {
        LogsReferenceId = other.LogsReferenceId;
      }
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Unrecognised tags, or known numbers with another wire type, are kept as unknown
            // fields.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 8: {
            Rate = input.ReadUInt32();
            break;
          }
          case 18: {
            // ReadString decodes a length-delimited UTF-8 value; it never returns null, so the
            // setter's check passes.
            ChoiceText = input.ReadString();
            break;
          }
          case 26: {
            FreeText = input.ReadString();
            break;
          }
          case 34: {
            LogsReferenceId = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Data to report user feedback
  /// </summary>
  public sealed class C2sUserFeedbackData : pb::IMessage<C2sUserFeedbackData>
      , pb::IBufferMessage {
    /// <summary>
    /// Fresh-instance parser for the wrapper message.
    /// </summary>
    private static readonly pb::MessageParser<C2sUserFeedbackData> _parser = new pb::MessageParser<C2sUserFeedbackData>(() => new C2sUserFeedbackData());
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pb::MessageParser<C2sUserFeedbackData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Position 28 in the shared descriptor's message list.
      get { return global::IpcReflection.Descriptor.MessageTypes[28]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sUserFeedbackData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sUserFeedbackData(C2sUserFeedbackData other) : this() {
      // The nested record is cloned, so editing the copy's feedback leaves the original untouched;
      // an absent record stays null.
      userFeedbackData_ = other.userFeedbackData_ != null ? other.userFeedbackData_.Clone() : null;
      isProactive_ = other.isProactive_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public C2sUserFeedbackData Clone() {
      return new C2sUserFeedbackData(this);
    }

    /// <summary>Field number for the "user_feedback_data" field.</summary>
    public const int UserFeedbackDataFieldNumber = 1;
    /// <summary>
    /// Null means absent; unlike the string fields, the setter accepts null, which clears the
    /// nested record.
    /// </summary>
    private global::UserFeedbackData userFeedbackData_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public global::UserFeedbackData UserFeedbackData {
      get { return userFeedbackData_; }
      set {
        userFeedbackData_ = value;
      }
    }

    /// <summary>Field number for the "is_proactive" field.</summary>
    public const int IsProactiveFieldNumber = 2;
    private bool isProactive_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool IsProactive {
      get { return isProactive_; }
      set {
        isProactive_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as C2sUserFeedbackData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public bool Equals(C2sUserFeedbackData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals handles null on either side before calling UserFeedbackData.Equals, so a
      // present but empty record is unequal to an absent one.
      if (!object.Equals(UserFeedbackData, other.UserFeedbackData)) return false;
      if (IsProactive != other.IsProactive) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      // Presence, not content, decides whether the nested hash is mixed in, matching Equals.
      if (userFeedbackData_ != null) hash ^= UserFeedbackData.GetHashCode();
      if (IsProactive != false) hash ^= IsProactive.GetHashCode();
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
      if (userFeedbackData_ != null) {
        // Tag 10 is field 1 with wire type 2; WriteMessage writes a length prefix then the nested
        // bytes, so even an empty record is sent as tag plus zero length and its presence survives
        // a round trip.
        output.WriteRawTag(10);
        output.WriteMessage(UserFeedbackData);
      }
      if (IsProactive != false) {
        // Tag 16 is field 2 as a varint; false is skipped as the default.
        output.WriteRawTag(16);
        output.WriteBool(IsProactive);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (userFeedbackData_ != null) {
        // Example: a nested record holding only Rate 5 is 2 bytes, ComputeMessageSize adds 1
        // length byte for 3, and the tag brings the total to 4.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserFeedbackData);
      }
      if (IsProactive != false) {
        // A bool always takes one tag byte plus one value byte.
        size += 1 + 1;
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("protoc", null)]
    public void MergeFrom(C2sUserFeedbackData other) {
      if (other == null) {
        return;
      }
      // The nested record is merged field by field, not replaced: if other's feedback has only
      // FreeText set, this record keeps its Rate and texts apart from FreeText.
      if (other.userFeedbackData_ != null) {
        if (userFeedbackData_ == null) {
          UserFeedbackData = new global::UserFeedbackData();
        }
        UserFeedbackData.MergeFrom(other.UserFeedbackData);
      }
      // A false in other cannot turn a true flag off.
      if (other.IsProactive != false) {
        IsProactive = other.IsProactive;
      }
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
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // A repeated field 1 on the wire merges into the same instance instead of replacing
            // it, matching MergeFrom above.
            if (userFeedbackData_ == null) {
              UserFeedbackData = new global::UserFeedbackData();
            }
            // ReadMessage reads the length prefix and parses the nested record within those bytes
            // only.
            input.ReadMessage(UserFeedbackData);
            break;
          }
          case 16: {
            // The later occurrence wins if field 2 appears more than once.
            IsProactive = input.ReadBool();
            break;
          }
        }
      }
    }

  }

  #endregion


#endregion Designer generated code
