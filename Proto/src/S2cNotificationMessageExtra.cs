/*
 * Defines a protobuf message that holds at most one of fifteen payloads in a single shared object
 * slot, tagged by a case enum, plus two independent fields: a download percent and a target
 * version string. The payloads are three strings, two enum values and ten nested messages. Every
 * payload setter writes the slot and the tag together, so reading a payload that is not the active
 * case yields null, an empty string or an enum default instead of stale data. Serialization runs
 * from WriteTo into InternalWriteTo, and CalculateSize must predict exactly the bytes that method
 * emits. Parsing runs from MergeFrom(CodedInputStream) into InternalMergeFrom, which dispatches on
 * wire tags and keeps unrecognised tags in an unknown-field set so they survive a round trip.
 * Equality, hashing, copying and message merging all walk the same list of cases.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
/// <summary>
/// Implementing IBufferMessage lets the protobuf runtime drive the context-based InternalWriteTo
/// and InternalMergeFrom below, instead of only the stream-based WriteTo and MergeFrom.
/// </summary>
public sealed class S2cNotificationMessageExtra : pb::IMessage<S2cNotificationMessageExtra>
    , pb::IBufferMessage
{
    /// <summary>
    /// Shared by all callers; its factory hands the parser a new empty instance for every parse, so
    /// parsed messages never share state.
    /// </summary>
    private static readonly pb::MessageParser<S2cNotificationMessageExtra> _parser = new pb::MessageParser<S2cNotificationMessageExtra>(() => new S2cNotificationMessageExtra());
    /// <summary>
    /// Stays null until parsing meets an unrecognised tag or a copy or merge brings unknown fields
    /// in; every method that touches it checks for null first.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>
    /// Each value equals the wire field number of its payload, and None means no payload is set.
    /// The jump from 6 to 8 exists because field 7, the download percent, is a plain field outside
    /// this group.
    /// </summary>
    public enum ContentOneofCase
    {
        None = 0,
        Error = 1,
        Message = 2,
        CaptivePortalUrl = 3,
        UpdateProgressStatus = 4,
        ConfigurationUpdate = 5,
        UpdateVersionAvailable = 6,
        UnauthTunnel = 8,
        JsonWithUpdatedToken = 9,
        UtSession = 10,
        StateUpdate = 11,
        LogMsg = 12,
        UserNotification = 13,
        VDISessionList = 14,
        HeadlessSignIn = 15,
        DiagnosticsResult = 16,
    }

    /// <summary>
    /// Entry point for parsing this type from bytes or streams through the protobuf runtime.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<S2cNotificationMessageExtra> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
        // Looks the descriptor up by position in the file-level reflection list, so the index must
        // match this message's place among that file's message declarations.
        get { return global::IpcReflection.Descriptor.MessageTypes[58]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        // Routes the interface's descriptor request to the static property so both return the same
        // object.
        get { return Descriptor; }
    }

    /// <summary>
    /// A new instance has no payload (case None), a download percent of 0 and an empty target
    /// version.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cNotificationMessageExtra() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cNotificationMessageExtra(S2cNotificationMessageExtra other) : this() {
      // Both non-payload fields can be assigned directly: one is a value type and the other an
      // immutable string.
      updateDownloadPercent_ = other.updateDownloadPercent_;
      updateTargetVersion_ = other.updateTargetVersion_;
      // Makes a deep copy of the active payload. Nested messages are cloned so that editing the
      // copy never changes the source, while strings and enums are assigned as they are. Assigning
      // through the property also sets the case tag. If the source has no payload, no branch
      // matches and the copy keeps its initial None case.
      switch (other.ContentCase) {
        case ContentOneofCase.Error:
          Error = other.Error.Clone();
          break;
        case ContentOneofCase.Message:
          Message = other.Message;
          break;
        case ContentOneofCase.CaptivePortalUrl:
          CaptivePortalUrl = other.CaptivePortalUrl;
          break;
        case ContentOneofCase.UpdateProgressStatus:
          UpdateProgressStatus = other.UpdateProgressStatus;
          break;
        case ContentOneofCase.ConfigurationUpdate:
          ConfigurationUpdate = other.ConfigurationUpdate.Clone();
          break;
        case ContentOneofCase.UpdateVersionAvailable:
          UpdateVersionAvailable = other.UpdateVersionAvailable.Clone();
          break;
        case ContentOneofCase.UnauthTunnel:
          UnauthTunnel = other.UnauthTunnel.Clone();
          break;
        case ContentOneofCase.JsonWithUpdatedToken:
          JsonWithUpdatedToken = other.JsonWithUpdatedToken;
          break;
        case ContentOneofCase.UtSession:
          UtSession = other.UtSession.Clone();
          break;
        case ContentOneofCase.StateUpdate:
          StateUpdate = other.StateUpdate;
          break;
        case ContentOneofCase.LogMsg:
          LogMsg = other.LogMsg.Clone();
          break;
        case ContentOneofCase.UserNotification:
          UserNotification = other.UserNotification.Clone();
          break;
        case ContentOneofCase.VDISessionList:
          VDISessionList = other.VDISessionList.Clone();
          break;
        case ContentOneofCase.HeadlessSignIn:
          HeadlessSignIn = other.HeadlessSignIn.Clone();
          break;
        case ContentOneofCase.DiagnosticsResult:
          DiagnosticsResult = other.DiagnosticsResult.Clone();
          break;
      }

      // Copies the unknown fields too, so data this type did not recognise is still written out
      // from the copy.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cNotificationMessageExtra Clone() {
      // Returns a deep copy made by the copy constructor, with nested payload messages cloned.
      return new S2cNotificationMessageExtra(this);
    }

    /// <summary>Field number for the "error" field.</summary>
    public const int ErrorFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cErrorMessage Error {
      // Returns null both when nothing is set and when a different payload is active; check
      // ContentCase to tell these apart.
      get { return contentCase_ == ContentOneofCase.Error ? (S2cErrorMessage) content_ : null; }
      set {
        content_ = value;
        // Assigning null clears the whole payload slot, even when a different payload was active,
        // because the slot and tag are shared.
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.Error;
      }
    }

    /// <summary>Field number for the "message" field.</summary>
    public const int MessageFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Message {
      // Returns "" when another payload or none is active, so an empty result does not show that
      // this field is set; use HasMessage for that.
      get { return HasMessage ? (string) content_ : ""; }
      set {
        // Null is rejected with an exception instead of clearing the slot. Assigning "" still
        // marks this case as active, so a zero-length string is then serialized.
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        contentCase_ = ContentOneofCase.Message;
      }
    }
    /// <summary>Gets whether the "message" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMessage {
      get { return contentCase_ == ContentOneofCase.Message; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "message"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMessage() {
      // The guard makes clearing a no-op when a different payload is active, so that payload is
      // not wiped by mistake.
      if (HasMessage) {
        ClearContent();
      }
    }

    /// <summary>Field number for the "CaptivePortalUrl" field.</summary>
    public const int CaptivePortalUrlFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string CaptivePortalUrl {
      // Same rule as Message: returns "" unless this case is the active one.
      get { return HasCaptivePortalUrl ? (string) content_ : ""; }
      set {
        // Rejects null; an empty string still makes this the active case and is written to the
        // wire.
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        contentCase_ = ContentOneofCase.CaptivePortalUrl;
      }
    }
    /// <summary>Gets whether the "CaptivePortalUrl" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasCaptivePortalUrl {
      get { return contentCase_ == ContentOneofCase.CaptivePortalUrl; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "CaptivePortalUrl"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearCaptivePortalUrl() {
      // Clears only when this case is active; otherwise the current payload stays.
      if (HasCaptivePortalUrl) {
        ClearContent();
      }
    }

    /// <summary>Field number for the "update_progress_status" field.</summary>
    public const int UpdateProgressStatusFieldNumber = 4;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus UpdateProgressStatus {
      // Falls back to None (0) when inactive, which is also a legal stored value;
      // HasUpdateProgressStatus is the only way to know whether it was set.
      get { return HasUpdateProgressStatus ? (global::S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus) content_ : global::S2cNotificationMessageExtra.Types.UpdateProgressNotificationStatus.None; }
      set {
        // Every value, None included, is boxed into the shared slot and marks this case active. So
        // setting None still causes tag 32 to be written with value 0.
        content_ = value;
        contentCase_ = ContentOneofCase.UpdateProgressStatus;
      }
    }
    /// <summary>Gets whether the "update_progress_status" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasUpdateProgressStatus {
      get { return contentCase_ == ContentOneofCase.UpdateProgressStatus; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "update_progress_status"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearUpdateProgressStatus() {
      // Leaves any other active payload untouched.
      if (HasUpdateProgressStatus) {
        ClearContent();
      }
    }

    /// <summary>Field number for the "configuration_update" field.</summary>
    public const int ConfigurationUpdateFieldNumber = 5;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cConfigurationNotificationMessage ConfigurationUpdate {
      // Cast back from the shared slot only when the tag matches, so a payload of another type is
      // never cast to this type.
      get { return contentCase_ == ContentOneofCase.ConfigurationUpdate ? (S2cConfigurationNotificationMessage) content_ : null; }
      set {
        content_ = value;
        // As with the other message payloads, null resets the tag to None and empties the slot.
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.ConfigurationUpdate;
      }
    }

    /// <summary>Field number for the "update_version_available" field.</summary>
    public const int UpdateVersionAvailableFieldNumber = 6;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUpdateVersionAvailableNotificationMessage UpdateVersionAvailable {
      // Returns null unless this is the active payload.
      get { return contentCase_ == ContentOneofCase.UpdateVersionAvailable ? (S2cUpdateVersionAvailableNotificationMessage) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.UpdateVersionAvailable;
      }
    }

    /// <summary>Field number for the "unauth_tunnel" field.</summary>
    public const int UnauthTunnelFieldNumber = 8;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUnauthTunnelNotificationMessage UnauthTunnel {
      // Returns null unless this is the active payload; its field number is 8 because 7 lies
      // outside the group.
      get { return contentCase_ == ContentOneofCase.UnauthTunnel ? (S2cUnauthTunnelNotificationMessage) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.UnauthTunnel;
      }
    }

    /// <summary>Field number for the "json_with_updated_token" field.</summary>
    public const int JsonWithUpdatedTokenFieldNumber = 9;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string JsonWithUpdatedToken {
      // Returns "" when inactive; HasJsonWithUpdatedToken tells an empty but set value from an
      // absent one.
      get { return HasJsonWithUpdatedToken ? (string) content_ : ""; }
      set {
        // Null throws; use ClearJsonWithUpdatedToken or ClearContent to remove the value.
        content_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
        contentCase_ = ContentOneofCase.JsonWithUpdatedToken;
      }
    }
    /// <summary>Gets whether the "json_with_updated_token" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasJsonWithUpdatedToken {
      get { return contentCase_ == ContentOneofCase.JsonWithUpdatedToken; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "json_with_updated_token"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearJsonWithUpdatedToken() {
      // Clears only when this case is active.
      if (HasJsonWithUpdatedToken) {
        ClearContent();
      }
    }

    /// <summary>Field number for the "ut_session" field.</summary>
    public const int UtSessionFieldNumber = 10;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUTSessionMessage UtSession {
      // Returns null unless this is the active payload.
      get { return contentCase_ == ContentOneofCase.UtSession ? (S2cUTSessionMessage) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.UtSession;
      }
    }

    /// <summary>Field number for the "state_update" field.</summary>
    public const int StateUpdateFieldNumber = 11;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Proto.SdpClientEnums.AppState StateUpdate {
      // Falls back to AppState.Unknown when another payload or none is active.
      get { return HasStateUpdate ? (global::Proto.SdpClientEnums.AppState) content_ : global::Proto.SdpClientEnums.AppState.Unknown; }
      set {
        // Like the other enum payload, any value, including the fallback one, marks this case
        // active and is later serialized.
        content_ = value;
        contentCase_ = ContentOneofCase.StateUpdate;
      }
    }
    /// <summary>Gets whether the "state_update" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasStateUpdate {
      get { return contentCase_ == ContentOneofCase.StateUpdate; }
    }
    /// <summary>Clears the value of the oneof if it's currently set to "state_update"</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearStateUpdate() {
      // Clears only when this case is active.
      if (HasStateUpdate) {
        ClearContent();
      }
    }

    /// <summary>Field number for the "log_msg" field.</summary>
    public const int LogMsgFieldNumber = 12;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public UploadLogsMessage LogMsg {
      // Returns null unless this is the active payload.
      get { return contentCase_ == ContentOneofCase.LogMsg ? (UploadLogsMessage) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.LogMsg;
      }
    }

    /// <summary>Field number for the "user_notification" field.</summary>
    public const int UserNotificationFieldNumber = 13;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cUserNotification UserNotification {
      // Returns null unless this is the active payload.
      get { return contentCase_ == ContentOneofCase.UserNotification ? (S2cUserNotification) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.UserNotification;
      }
    }

    /// <summary>Field number for the "v_d_i_session_list" field.</summary>
    public const int VDISessionListFieldNumber = 14;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public VDISessionList VDISessionList {
      // The property shares its name with its type. Inside this class the name can refer to
      // either, as with new VDISessionList() in the merge code.
      get { return contentCase_ == ContentOneofCase.VDISessionList ? (VDISessionList) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.VDISessionList;
      }
    }

    /// <summary>Field number for the "headless_sign_in" field.</summary>
    public const int HeadlessSignInFieldNumber = 15;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cHeadlessSignInNotification HeadlessSignIn {
      // Returns null unless this is the active payload.
      get { return contentCase_ == ContentOneofCase.HeadlessSignIn ? (S2cHeadlessSignInNotification) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.HeadlessSignIn;
      }
    }

    /// <summary>Field number for the "diagnostics_result" field.</summary>
    public const int DiagnosticsResultFieldNumber = 16;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public S2cDiagnosticsResult DiagnosticsResult {
      // Field 16 is the first payload whose wire tag needs two bytes, which shows in both the size
      // and write code.
      get { return contentCase_ == ContentOneofCase.DiagnosticsResult ? (S2cDiagnosticsResult) content_ : null; }
      set {
        content_ = value;
        contentCase_ = value == null ? ContentOneofCase.None : ContentOneofCase.DiagnosticsResult;
      }
    }

    /// <summary>Field number for the "update_download_percent" field.</summary>
    public const int UpdateDownloadPercentFieldNumber = 7;
    /// <summary>
    /// A plain field with no presence tracking: 0 cannot be told apart from unset, and it is never
    /// written when it is 0.
    /// </summary>
    private uint updateDownloadPercent_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public uint UpdateDownloadPercent {
      get { return updateDownloadPercent_; }
      set {
        updateDownloadPercent_ = value;
      }
    }

    /// <summary>Field number for the "update_target_version" field.</summary>
    public const int UpdateTargetVersionFieldNumber = 17;
    /// <summary>
    /// Starts as "" and the setter refuses null, so the Length checks in hashing, size and write
    /// code never see null.
    /// </summary>
    private string updateTargetVersion_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UpdateTargetVersion {
      get { return updateTargetVersion_; }
      set {
        // Null throws here as well, which keeps the field non-null at all times.
        updateTargetVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>
    /// Shared storage for whichever payload is active. It is null exactly when contentCase_ is
    /// None, because every setter and ClearContent update both fields together.
    /// </summary>
    private object content_;
    /// <summary>
    /// Tag that tells which payload content_ holds and therefore which cast is valid on it.
    /// </summary>
    private ContentOneofCase contentCase_ = ContentOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ContentOneofCase ContentCase {
      // Read this before the typed payload properties, since their fallbacks (null, "", enum
      // default) cannot show whether a value was set.
      get { return contentCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearContent() {
      // Resets the tag and the slot together so that the null-iff-None rule on content_ still
      // holds.
      contentCase_ = ContentOneofCase.None;
      content_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // The as-cast turns any object of another type into null, so the typed overload then returns
      // false.
      return Equals(other as S2cNotificationMessageExtra);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(S2cNotificationMessageExtra other) {
      // A null argument is never equal to an existing instance.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      // Identity check skips the field-by-field walk when both references are the same.
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Inactive payloads read as null, "" or an enum default on both sides and so compare equal.
      // Only the active payload can differ. object.Equals copes with nulls and defers to the
      // nested message's own Equals.
      if (!object.Equals(Error, other.Error)) return false;
      if (Message != other.Message) return false;
      if (CaptivePortalUrl != other.CaptivePortalUrl) return false;
      if (UpdateProgressStatus != other.UpdateProgressStatus) return false;
      if (!object.Equals(ConfigurationUpdate, other.ConfigurationUpdate)) return false;
      if (!object.Equals(UpdateVersionAvailable, other.UpdateVersionAvailable)) return false;
      if (!object.Equals(UnauthTunnel, other.UnauthTunnel)) return false;
      if (JsonWithUpdatedToken != other.JsonWithUpdatedToken) return false;
      if (!object.Equals(UtSession, other.UtSession)) return false;
      if (StateUpdate != other.StateUpdate) return false;
      if (!object.Equals(LogMsg, other.LogMsg)) return false;
      if (!object.Equals(UserNotification, other.UserNotification)) return false;
      if (!object.Equals(VDISessionList, other.VDISessionList)) return false;
      if (!object.Equals(HeadlessSignIn, other.HeadlessSignIn)) return false;
      if (!object.Equals(DiagnosticsResult, other.DiagnosticsResult)) return false;
      if (UpdateDownloadPercent != other.UpdateDownloadPercent) return false;
      if (UpdateTargetVersion != other.UpdateTargetVersion) return false;
      // Needed for cases the field comparisons miss. A message with Message set to "" and a
      // message with no payload both read Message as "" and all else as defaults; only the case
      // tag tells them apart.
      if (ContentCase != other.ContentCase) return false;
      // With two arguments this resolves to the static object.Equals, so two null unknown-field
      // sets count as equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // XORs in only the active payload, the nonzero or non-empty plain fields, the case tag and
      // any unknown fields, so equal messages always get equal hashes.
      int hash = 1;
      if (contentCase_ == ContentOneofCase.Error) hash ^= Error.GetHashCode();
      if (HasMessage) hash ^= Message.GetHashCode();
      if (HasCaptivePortalUrl) hash ^= CaptivePortalUrl.GetHashCode();
      if (HasUpdateProgressStatus) hash ^= UpdateProgressStatus.GetHashCode();
      if (contentCase_ == ContentOneofCase.ConfigurationUpdate) hash ^= ConfigurationUpdate.GetHashCode();
      if (contentCase_ == ContentOneofCase.UpdateVersionAvailable) hash ^= UpdateVersionAvailable.GetHashCode();
      if (contentCase_ == ContentOneofCase.UnauthTunnel) hash ^= UnauthTunnel.GetHashCode();
      if (HasJsonWithUpdatedToken) hash ^= JsonWithUpdatedToken.GetHashCode();
      if (contentCase_ == ContentOneofCase.UtSession) hash ^= UtSession.GetHashCode();
      if (HasStateUpdate) hash ^= StateUpdate.GetHashCode();
      if (contentCase_ == ContentOneofCase.LogMsg) hash ^= LogMsg.GetHashCode();
      if (contentCase_ == ContentOneofCase.UserNotification) hash ^= UserNotification.GetHashCode();
      if (contentCase_ == ContentOneofCase.VDISessionList) hash ^= VDISessionList.GetHashCode();
      if (contentCase_ == ContentOneofCase.HeadlessSignIn) hash ^= HeadlessSignIn.GetHashCode();
      if (contentCase_ == ContentOneofCase.DiagnosticsResult) hash ^= DiagnosticsResult.GetHashCode();
      if (UpdateDownloadPercent != 0) hash ^= UpdateDownloadPercent.GetHashCode();
      if (UpdateTargetVersion.Length != 0) hash ^= UpdateTargetVersion.GetHashCode();
      // Mixing in the tag keeps an empty-but-set string payload from hashing the same as no
      // payload, matching the tag check in Equals.
      hash ^= (int) contentCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces JSON text for logs and debugging, not for exchanging data.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
        // Routes through the runtime, which calls InternalWriteTo below with a write context over
        // the stream.
        output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each raw tag is field number shifted left by three, OR wire type. For field 1 as
      // length-delimited (type 2) that gives 8+2=10; for field 4 as varint (type 0) it gives 32.
      if (contentCase_ == ContentOneofCase.Error) {
        output.WriteRawTag(10);
        output.WriteMessage(Error);
      }
      if (HasMessage) {
        output.WriteRawTag(18);
        output.WriteString(Message);
      }
      if (HasCaptivePortalUrl) {
        output.WriteRawTag(26);
        output.WriteString(CaptivePortalUrl);
      }
      if (HasUpdateProgressStatus) {
        output.WriteRawTag(32);
        // Enums are written as their integer value, so an out-of-range value read earlier is
        // written back as it came in.
        output.WriteEnum((int) UpdateProgressStatus);
      }
      if (contentCase_ == ContentOneofCase.ConfigurationUpdate) {
        output.WriteRawTag(42);
        output.WriteMessage(ConfigurationUpdate);
      }
      if (contentCase_ == ContentOneofCase.UpdateVersionAvailable) {
        output.WriteRawTag(50);
        output.WriteMessage(UpdateVersionAvailable);
      }
      // Field 7 is written between fields 6 and 8, keeping the output in ascending field-number
      // order. It is skipped when 0, since proto3 omits default scalars.
      if (UpdateDownloadPercent != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(UpdateDownloadPercent);
      }
      if (contentCase_ == ContentOneofCase.UnauthTunnel) {
        output.WriteRawTag(66);
        output.WriteMessage(UnauthTunnel);
      }
      if (HasJsonWithUpdatedToken) {
        output.WriteRawTag(74);
        output.WriteString(JsonWithUpdatedToken);
      }
      if (contentCase_ == ContentOneofCase.UtSession) {
        output.WriteRawTag(82);
        output.WriteMessage(UtSession);
      }
      if (HasStateUpdate) {
        output.WriteRawTag(88);
        output.WriteEnum((int) StateUpdate);
      }
      if (contentCase_ == ContentOneofCase.LogMsg) {
        output.WriteRawTag(98);
        output.WriteMessage(LogMsg);
      }
      if (contentCase_ == ContentOneofCase.UserNotification) {
        output.WriteRawTag(106);
        output.WriteMessage(UserNotification);
      }
      if (contentCase_ == ContentOneofCase.VDISessionList) {
        output.WriteRawTag(114);
        output.WriteMessage(VDISessionList);
      }
      if (contentCase_ == ContentOneofCase.HeadlessSignIn) {
        output.WriteRawTag(122);
        output.WriteMessage(HeadlessSignIn);
      }
      if (contentCase_ == ContentOneofCase.DiagnosticsResult) {
        // Field 16 gives tag 16*8+2=130, which is above 127, so the varint takes two bytes. 130
        // has low seven bits 2, which with the continuation bit is 130, and 130>>7 is 1. Reading
        // back, 2+1*128=130.
        output.WriteRawTag(130, 1);
        output.WriteMessage(DiagnosticsResult);
      }
      if (UpdateTargetVersion.Length != 0) {
        // Field 17 gives tag 17*8+2=138. Its low seven bits are 10, which with the continuation
        // bit is 138, followed by 1, since 10+128=138.
        output.WriteRawTag(138, 1);
        output.WriteString(UpdateTargetVersion);
      }
      if (_unknownFields != null) {
        // Unknown fields go last, after all known fields.
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // The total must equal the bytes InternalWriteTo emits, since the runtime relies on it for
      // buffer sizes and for the length prefix when this message is nested in another.
      int size = 0;
      if (contentCase_ == ContentOneofCase.Error) {
        // One byte covers the tag of any field from 1 to 15. ComputeMessageSize counts the nested
        // message's length prefix plus its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Error);
      }
      if (HasMessage) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
      }
      if (HasCaptivePortalUrl) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(CaptivePortalUrl);
      }
      if (HasUpdateProgressStatus) {
        // An enum costs its varint size, so an active None still counts 1 tag byte plus 1 value
        // byte, matching the write code.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) UpdateProgressStatus);
      }
      if (contentCase_ == ContentOneofCase.ConfigurationUpdate) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ConfigurationUpdate);
      }
      if (contentCase_ == ContentOneofCase.UpdateVersionAvailable) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UpdateVersionAvailable);
      }
      if (contentCase_ == ContentOneofCase.UnauthTunnel) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UnauthTunnel);
      }
      if (HasJsonWithUpdatedToken) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(JsonWithUpdatedToken);
      }
      if (contentCase_ == ContentOneofCase.UtSession) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UtSession);
      }
      if (HasStateUpdate) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) StateUpdate);
      }
      if (contentCase_ == ContentOneofCase.LogMsg) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(LogMsg);
      }
      if (contentCase_ == ContentOneofCase.UserNotification) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserNotification);
      }
      if (contentCase_ == ContentOneofCase.VDISessionList) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(VDISessionList);
      }
      if (contentCase_ == ContentOneofCase.HeadlessSignIn) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(HeadlessSignIn);
      }
      if (contentCase_ == ContentOneofCase.DiagnosticsResult) {
        // Fields 16 and 17 need 2 tag bytes, matching the two-byte raw tags written for them.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(DiagnosticsResult);
      }
      if (UpdateDownloadPercent != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdateDownloadPercent);
      }
      if (UpdateTargetVersion.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UpdateTargetVersion);
      }
      if (_unknownFields != null) {
        // Adds the stored unknown fields, which the write code emits unchanged.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(S2cNotificationMessageExtra other) {
      // Merging from null leaves this instance as it is.
      if (other == null) {
        return;
      }
      // Only nonzero or non-empty plain values override, so a merge can never reset these fields
      // back to 0 or "".
      if (other.UpdateDownloadPercent != 0) {
        UpdateDownloadPercent = other.UpdateDownloadPercent;
      }
      if (other.UpdateTargetVersion.Length != 0) {
        UpdateTargetVersion = other.UpdateTargetVersion;
      }
      // The source's active payload wins. Strings and enums overwrite. Message payloads merge into
      // the existing one when this instance already has the same case; otherwise a new empty
      // message replaces the current payload and is merged. A source with no payload leaves this
      // payload alone.
      switch (other.ContentCase) {
        case ContentOneofCase.Error:
          // The getter returns null when a different payload is active. For example, if this holds
          // Message "a" and the source holds Error, a new error message takes over the slot before
          // merging.
          if (Error == null) {
            Error = new S2cErrorMessage();
          }
          // other.Error is non-null here because a message payload's case cannot be active while
          // the slot holds null.
          Error.MergeFrom(other.Error);
          break;
        case ContentOneofCase.Message:
          Message = other.Message;
          break;
        case ContentOneofCase.CaptivePortalUrl:
          CaptivePortalUrl = other.CaptivePortalUrl;
          break;
        case ContentOneofCase.UpdateProgressStatus:
          UpdateProgressStatus = other.UpdateProgressStatus;
          break;
        case ContentOneofCase.ConfigurationUpdate:
          if (ConfigurationUpdate == null) {
            ConfigurationUpdate = new S2cConfigurationNotificationMessage();
          }
          ConfigurationUpdate.MergeFrom(other.ConfigurationUpdate);
          break;
        case ContentOneofCase.UpdateVersionAvailable:
          if (UpdateVersionAvailable == null) {
            UpdateVersionAvailable = new S2cUpdateVersionAvailableNotificationMessage();
          }
          UpdateVersionAvailable.MergeFrom(other.UpdateVersionAvailable);
          break;
        case ContentOneofCase.UnauthTunnel:
          if (UnauthTunnel == null) {
            UnauthTunnel = new S2cUnauthTunnelNotificationMessage();
          }
          UnauthTunnel.MergeFrom(other.UnauthTunnel);
          break;
        case ContentOneofCase.JsonWithUpdatedToken:
          JsonWithUpdatedToken = other.JsonWithUpdatedToken;
          break;
        case ContentOneofCase.UtSession:
          if (UtSession == null) {
            UtSession = new S2cUTSessionMessage();
          }
          UtSession.MergeFrom(other.UtSession);
          break;
        case ContentOneofCase.StateUpdate:
          StateUpdate = other.StateUpdate;
          break;
        case ContentOneofCase.LogMsg:
          if (LogMsg == null) {
            LogMsg = new UploadLogsMessage();
          }
          LogMsg.MergeFrom(other.LogMsg);
          break;
        case ContentOneofCase.UserNotification:
          if (UserNotification == null) {
            UserNotification = new S2cUserNotification();
          }
          UserNotification.MergeFrom(other.UserNotification);
          break;
        case ContentOneofCase.VDISessionList:
          if (VDISessionList == null) {
            VDISessionList = new VDISessionList();
          }
          VDISessionList.MergeFrom(other.VDISessionList);
          break;
        case ContentOneofCase.HeadlessSignIn:
          if (HeadlessSignIn == null) {
            HeadlessSignIn = new S2cHeadlessSignInNotification();
          }
          HeadlessSignIn.MergeFrom(other.HeadlessSignIn);
          break;
        case ContentOneofCase.DiagnosticsResult:
          if (DiagnosticsResult == null) {
            DiagnosticsResult = new S2cDiagnosticsResult();
          }
          DiagnosticsResult.MergeFrom(other.DiagnosticsResult);
          break;
      }

      // Combines both unknown-field sets so neither side's unrecognised data is lost.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
    // Adds to the current contents instead of resetting them. Fields missing from the input keep
    // their old values.
    input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any unrecognised tag is kept, including a known field number arriving with a
            // different wire type, since that gives a tag value no case here matches.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // When the same payload appears again in the input, the earlier value is merged into
            // the new builder first, so repeated occurrences combine. When a different payload was
            // active, the new message simply replaces it.
            S2cErrorMessage subBuilder = new S2cErrorMessage();
            if (contentCase_ == ContentOneofCase.Error) {
              subBuilder.MergeFrom(Error);
            }
            input.ReadMessage(subBuilder);
            Error = subBuilder;
            break;
          }
          case 18: {
            Message = input.ReadString();
            break;
          }
          case 26: {
            CaptivePortalUrl = input.ReadString();
            break;
          }
          case 32: {
            // Stores the raw integer instead of a checked enum, so numbers the enum does not
            // declare are kept and written back unchanged.
            content_ = input.ReadEnum();
            contentCase_ = ContentOneofCase.UpdateProgressStatus;
            break;
          }
          case 42: {
            S2cConfigurationNotificationMessage subBuilder = new S2cConfigurationNotificationMessage();
            if (contentCase_ == ContentOneofCase.ConfigurationUpdate) {
              subBuilder.MergeFrom(ConfigurationUpdate);
            }
            input.ReadMessage(subBuilder);
            ConfigurationUpdate = subBuilder;
            break;
          }
          case 50: {
            S2cUpdateVersionAvailableNotificationMessage subBuilder = new S2cUpdateVersionAvailableNotificationMessage();
            if (contentCase_ == ContentOneofCase.UpdateVersionAvailable) {
              subBuilder.MergeFrom(UpdateVersionAvailable);
            }
            input.ReadMessage(subBuilder);
            UpdateVersionAvailable = subBuilder;
            break;
          }
          case 56: {
            // A plain scalar field: the last occurrence in the input wins.
            UpdateDownloadPercent = input.ReadUInt32();
            break;
          }
          case 66: {
            S2cUnauthTunnelNotificationMessage subBuilder = new S2cUnauthTunnelNotificationMessage();
            if (contentCase_ == ContentOneofCase.UnauthTunnel) {
              subBuilder.MergeFrom(UnauthTunnel);
            }
            input.ReadMessage(subBuilder);
            UnauthTunnel = subBuilder;
            break;
          }
          case 74: {
            JsonWithUpdatedToken = input.ReadString();
            break;
          }
          case 82: {
            S2cUTSessionMessage subBuilder = new S2cUTSessionMessage();
            if (contentCase_ == ContentOneofCase.UtSession) {
              subBuilder.MergeFrom(UtSession);
            }
            input.ReadMessage(subBuilder);
            UtSession = subBuilder;
            break;
          }
          case 88: {
            // Stored raw, like field 4, so unrecognised state numbers survive a round trip.
            content_ = input.ReadEnum();
            contentCase_ = ContentOneofCase.StateUpdate;
            break;
          }
          case 98: {
            UploadLogsMessage subBuilder = new UploadLogsMessage();
            if (contentCase_ == ContentOneofCase.LogMsg) {
              subBuilder.MergeFrom(LogMsg);
            }
            input.ReadMessage(subBuilder);
            LogMsg = subBuilder;
            break;
          }
          case 106: {
            S2cUserNotification subBuilder = new S2cUserNotification();
            if (contentCase_ == ContentOneofCase.UserNotification) {
              subBuilder.MergeFrom(UserNotification);
            }
            input.ReadMessage(subBuilder);
            UserNotification = subBuilder;
            break;
          }
          case 114: {
            VDISessionList subBuilder = new VDISessionList();
            if (contentCase_ == ContentOneofCase.VDISessionList) {
              subBuilder.MergeFrom(VDISessionList);
            }
            input.ReadMessage(subBuilder);
            VDISessionList = subBuilder;
            break;
          }
          case 122: {
            S2cHeadlessSignInNotification subBuilder = new S2cHeadlessSignInNotification();
            if (contentCase_ == ContentOneofCase.HeadlessSignIn) {
              subBuilder.MergeFrom(HeadlessSignIn);
            }
            input.ReadMessage(subBuilder);
            HeadlessSignIn = subBuilder;
            break;
          }
          // The switch sees the decoded tag value 130, even though it arrived as the two bytes 130
          // and 1.
          case 130: {
            S2cDiagnosticsResult subBuilder = new S2cDiagnosticsResult();
            if (contentCase_ == ContentOneofCase.DiagnosticsResult) {
              subBuilder.MergeFrom(DiagnosticsResult);
            }
            input.ReadMessage(subBuilder);
            DiagnosticsResult = subBuilder;
            break;
          }
          case 138: {
            // Tag 138 is field 17 as a length-delimited string, the last known field.
            UpdateTargetVersion = input.ReadString();
            break;
          }
        }
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// Status values carried by the field-4 payload. The OriginalName attributes give the
      /// proto-level names that reflection and the JSON formatter use.
      /// </summary>
      public enum UpdateProgressNotificationStatus {
        /// <summary>
        /// Zero is both the first real status and the getter's fallback when field 4 is inactive,
        /// so a None result alone does not show whether the status was set.
        /// </summary>
        [pbr::OriginalName("None")] None = 0,
        [pbr::OriginalName("DownloadStarted")] DownloadStarted = 1,
        [pbr::OriginalName("DownloadFailed")] DownloadFailed = 2,
        [pbr::OriginalName("ExecutionStarted")] ExecutionStarted = 3,
        [pbr::OriginalName("ExecutionFailed")] ExecutionFailed = 4,
        [pbr::OriginalName("DownloadProgress")] DownloadProgress = 5,
      }

    }
    #endregion
  }

#endregion Designer generated code
