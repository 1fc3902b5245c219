/*
 * Defines a message type that carries ten optional URL strings, numbered 1 to 10, and moves them
 * to and from the Protocol Buffers binary format. Each field stores null while unset, and that
 * null is what every member checks: the Has properties, serialization, size calculation, hashing
 * and merging. Writing goes from WriteTo through WriteRawMessage into InternalWriteTo, and reading
 * goes from MergeFrom(CodedInputStream) or Parser through ReadRawMessage into InternalMergeFrom.
 * Tags the type does not recognize are kept in an unknown-field set, so they are written back out.
 * A separate static class builds a file descriptor from embedded bytes and registers one enum type
 * with it.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Coresvc {
/// <summary>
/// The message exposes the same accessor pattern for every field: a getter that falls back to a
/// per-field default, a null-rejecting setter, a Has property and a Clear method. Implementing
/// IBufferMessage lets the library's stream and span paths call InternalWriteTo and
/// InternalMergeFrom directly.
/// </summary>
public sealed class RegionalServiceUrlsMsg : pb::IMessage<RegionalServiceUrlsMsg>
    , pb::IBufferMessage
{
  /// <summary>Field number for the "registration_url" field.</summary>
  public const int RegistrationUrlFieldNumber = 1;
  /// <summary>
  /// There is one parser for the whole type. Its factory lambda creates an empty instance for each
  /// parse, so parsed messages never share state.
  /// </summary>
  private static readonly pb::MessageParser<RegionalServiceUrlsMsg> _parser = new pb::MessageParser<RegionalServiceUrlsMsg>(() => new RegionalServiceUrlsMsg());
  /// <summary>
  /// This stays null until InternalMergeFrom meets a tag outside the ten known fields, or until
  /// MergeFrom brings in another message's unknown fields. Every member that uses it checks for
  /// null first.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pb::MessageParser<RegionalServiceUrlsMsg> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public static pbr::MessageDescriptor Descriptor {
    // Looks up this message's descriptor by position in the message-type list of the
    // CoresvcIpcReflection file descriptor. Index 17 has to match this message's position in that
    // descriptor, or reflection and JSON formatting will describe a different message.
    get { return global::Coresvc.CoresvcIpcReflection.Descriptor.MessageTypes[17]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    // The explicit interface property returns the same static descriptor, so code that holds only
    // an IMessage sees the same metadata.
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RegionalServiceUrlsMsg() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RegionalServiceUrlsMsg(RegionalServiceUrlsMsg other) : this() {
    // Copying the backing fields directly, not through the getters, carries over null and so keeps
    // each field's unset state. Sharing the string references is fine because .NET strings are
    // immutable.
    registrationUrl_ = other.registrationUrl_;
    certifiedRegistrationUrl_ = other.certifiedRegistrationUrl_;
    certifiedRegistrationServiceUrl_ = other.certifiedRegistrationServiceUrl_;
    configServiceUrl_ = other.configServiceUrl_;
    onlineServiceUrl_ = other.onlineServiceUrl_;
    clientUpgradeServiceUrl_ = other.clientUpgradeServiceUrl_;
    logUploadServiceUrl_ = other.logUploadServiceUrl_;
    telemetryServiceUrl_ = other.telemetryServiceUrl_;
    actionsServiceUrl_ = other.actionsServiceUrl_;
    eventsServiceUrl_ = other.eventsServiceUrl_;
    // Unknown fields go through UnknownFieldSet.Clone instead of plain assignment, so the copy
    // does not hold the same set object as the source.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public RegionalServiceUrlsMsg Clone() {
    // Delegates to the copy constructor, so the clone has the same set and unset fields and the
    // same unknown data.
    return new RegionalServiceUrlsMsg(this);
  }

  /// <summary>Field number for the "certified_registration_url" field.</summary>
  public const int CertifiedRegistrationUrlFieldNumber = 2;
  /// <summary>
  /// The getter returns this value while the field is unset. It is never written into the backing
  /// field, so reading an unset field does not make HasRegistrationUrl true.
  /// </summary>
  private static readonly string RegistrationUrlDefaultValue = "";

  /// <summary>
  /// A null reference here means field 1 is absent, and that state decides whether the field is
  /// hashed, sized, written or merged.
  /// </summary>
  private string registrationUrl_;
  /// <summary>
  /// Registration Url - Normal (Non-certificate)
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string RegistrationUrl {
    // Reading never fails: when nothing has been assigned, the getter returns
    // RegistrationUrlDefaultValue and leaves the field unset.
    get { return registrationUrl_ ?? RegistrationUrlDefaultValue; }
    set {
      // CheckNotNull throws ArgumentNullException for null, so the setter cannot be used to unset
      // the field; ClearRegistrationUrl does that. Assigning any non-null value, even one equal to
      // the default, marks the field as set, and it will then be serialized.
      registrationUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the registration_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasRegistrationUrl {
    // Reports presence by testing the backing field, not the getter, because the getter never
    // returns null.
    get { return registrationUrl_ != null; }
  }
  /// <summary>Clears the value of the registration_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearRegistrationUrl() {
    // Resetting to null drops field 1 from InternalWriteTo, CalculateSize, GetHashCode and
    // MergeFrom until the field is assigned again.
    registrationUrl_ = null;
  }

  /// <summary>Field number for the "certified_registration_service_url" field.</summary>
  public const int CertifiedRegistrationServiceUrlFieldNumber = 3;
  private static readonly string CertifiedRegistrationUrlDefaultValue = "";

  private string certifiedRegistrationUrl_;
  /// <summary>
  /// Registration Url - Certificate
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string CertifiedRegistrationUrl {
    // Same pattern as RegistrationUrl, for field 2: null means unset, and reads fall back to
    // CertifiedRegistrationUrlDefaultValue.
    get { return certifiedRegistrationUrl_ ?? CertifiedRegistrationUrlDefaultValue; }
    set {
      // Rejects null like every other setter here. A parsed tag 18 also comes through this setter,
      // which marks the field present.
      certifiedRegistrationUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the certified_registration_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasCertifiedRegistrationUrl {
    get { return certifiedRegistrationUrl_ != null; }
  }
  /// <summary>Clears the value of the certified_registration_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearCertifiedRegistrationUrl() {
    certifiedRegistrationUrl_ = null;
  }

  /// <summary>Field number for the "config_service_url" field.</summary>
  public const int ConfigServiceUrlFieldNumber = 4;
  private static readonly string CertifiedRegistrationServiceUrlDefaultValue = "";

  private string certifiedRegistrationServiceUrl_;
  /// <summary>
  /// Certified Registration service URL.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string CertifiedRegistrationServiceUrl {
    // Field 3 follows the same scheme; its presence is tested in InternalWriteTo under tag 26.
    get { return certifiedRegistrationServiceUrl_ ?? CertifiedRegistrationServiceUrlDefaultValue; }
    set {
      certifiedRegistrationServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the certified_registration_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasCertifiedRegistrationServiceUrl {
    get { return certifiedRegistrationServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the certified_registration_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearCertifiedRegistrationServiceUrl() {
    certifiedRegistrationServiceUrl_ = null;
  }

  /// <summary>Field number for the "online_service_url" field.</summary>
  public const int OnlineServiceUrlFieldNumber = 5;
  private static readonly string ConfigServiceUrlDefaultValue = "";

  private string configServiceUrl_;
  /// <summary>
  /// Config Service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ConfigServiceUrl {
    // Field 4 follows the same scheme; it is written and read under tag 34.
    get { return configServiceUrl_ ?? ConfigServiceUrlDefaultValue; }
    set {
      configServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the config_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasConfigServiceUrl {
    get { return configServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the config_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearConfigServiceUrl() {
    configServiceUrl_ = null;
  }

  /// <summary>Field number for the "client_upgrade_service_url" field.</summary>
  public const int ClientUpgradeServiceUrlFieldNumber = 6;
  private static readonly string OnlineServiceUrlDefaultValue = "";

  private string onlineServiceUrl_;
  /// <summary>
  /// Online Service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string OnlineServiceUrl {
    // Field 5 follows the same scheme; it is written and read under tag 42.
    get { return onlineServiceUrl_ ?? OnlineServiceUrlDefaultValue; }
    set {
      onlineServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the online_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasOnlineServiceUrl {
    get { return onlineServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the online_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearOnlineServiceUrl() {
    onlineServiceUrl_ = null;
  }

  /// <summary>Field number for the "log_upload_service_url" field.</summary>
  public const int LogUploadServiceUrlFieldNumber = 7;
  private static readonly string ClientUpgradeServiceUrlDefaultValue = "";

  private string clientUpgradeServiceUrl_;
  /// <summary>
  /// Upgrade service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ClientUpgradeServiceUrl {
    // Field 6 follows the same scheme; it is written and read under tag 50.
    get { return clientUpgradeServiceUrl_ ?? ClientUpgradeServiceUrlDefaultValue; }
    set {
      clientUpgradeServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the client_upgrade_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasClientUpgradeServiceUrl {
    get { return clientUpgradeServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the client_upgrade_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearClientUpgradeServiceUrl() {
    clientUpgradeServiceUrl_ = null;
  }

  /// <summary>Field number for the "telemetry_service_url" field.</summary>
  public const int TelemetryServiceUrlFieldNumber = 8;
  private static readonly string LogUploadServiceUrlDefaultValue = "";

  private string logUploadServiceUrl_;
  /// <summary>
  /// Log Upload service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string LogUploadServiceUrl {
    // Field 7 follows the same scheme; it is written and read under tag 58.
    get { return logUploadServiceUrl_ ?? LogUploadServiceUrlDefaultValue; }
    set {
      logUploadServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the log_upload_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasLogUploadServiceUrl {
    get { return logUploadServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the log_upload_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearLogUploadServiceUrl() {
    logUploadServiceUrl_ = null;
  }

  /// <summary>Field number for the "actions_service_url" field.</summary>
  public const int ActionsServiceUrlFieldNumber = 9;
  private static readonly string TelemetryServiceUrlDefaultValue = "";

  private string telemetryServiceUrl_;
  /// <summary>
  /// Telemetry service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string TelemetryServiceUrl {
    // Field 8 follows the same scheme; it is written and read under tag 66.
    get { return telemetryServiceUrl_ ?? TelemetryServiceUrlDefaultValue; }
    set {
      telemetryServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the telemetry_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasTelemetryServiceUrl {
    get { return telemetryServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the telemetry_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearTelemetryServiceUrl() {
    telemetryServiceUrl_ = null;
  }

  /// <summary>Field number for the "events_service_url" field.</summary>
  public const int EventsServiceUrlFieldNumber = 10;
  private static readonly string ActionsServiceUrlDefaultValue = "";

  private string actionsServiceUrl_;
  /// <summary>
  /// Actions service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string ActionsServiceUrl {
    // Field 9 follows the same scheme; it is written and read under tag 74.
    get { return actionsServiceUrl_ ?? ActionsServiceUrlDefaultValue; }
    set {
      actionsServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the actions_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasActionsServiceUrl {
    get { return actionsServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the actions_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearActionsServiceUrl() {
    actionsServiceUrl_ = null;
  }

  private static readonly string EventsServiceUrlDefaultValue = "";

  private string eventsServiceUrl_;
  /// <summary>
  /// Events service URL
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public string EventsServiceUrl {
    // Field 10 follows the same scheme; it is written and read under tag 82, the largest tag this
    // type handles.
    get { return eventsServiceUrl_ ?? EventsServiceUrlDefaultValue; }
    set {
      eventsServiceUrl_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
    }
  }
  /// <summary>Gets whether the events_service_url field is set</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool HasEventsServiceUrl {
    get { return eventsServiceUrl_ != null; }
  }
  /// <summary>Clears the value of the events_service_url field</summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void ClearEventsServiceUrl() {
    eventsServiceUrl_ = null;
  }


  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override bool Equals(object other) {
    // The as-cast yields null for a different runtime type, and the typed overload then returns
    // false for it.
    return Equals(other as RegionalServiceUrlsMsg);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public bool Equals(RegionalServiceUrlsMsg other) {
    // A null argument never equals an existing instance.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    // A reference to the same instance short-circuits the ten field comparisons.
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Compares the values returned by the getters, not the backing fields. An unset field
    // therefore equals a field explicitly set to that field's default value.
    if (RegistrationUrl != other.RegistrationUrl) return false;
    if (CertifiedRegistrationUrl != other.CertifiedRegistrationUrl) return false;
    if (CertifiedRegistrationServiceUrl != other.CertifiedRegistrationServiceUrl) return false;
    if (ConfigServiceUrl != other.ConfigServiceUrl) return false;
    if (OnlineServiceUrl != other.OnlineServiceUrl) return false;
    if (ClientUpgradeServiceUrl != other.ClientUpgradeServiceUrl) return false;
    if (LogUploadServiceUrl != other.LogUploadServiceUrl) return false;
    if (TelemetryServiceUrl != other.TelemetryServiceUrl) return false;
    if (ActionsServiceUrl != other.ActionsServiceUrl) return false;
    if (EventsServiceUrl != other.EventsServiceUrl) return false;
    // The static object.Equals handles either side being null: two messages with no unknown fields
    // compare equal, and a message with unknown fields differs from one without.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override int GetHashCode() {
    // Starts from 1 and XORs in the hash of each present field, then of the unknown-field set if
    // there is one. Because XOR ignores order, the result does not depend on which field a value
    // came from. For example, two present fields holding the same string cancel each other out.
    int hash = 1;
    if (HasRegistrationUrl) hash ^= RegistrationUrl.GetHashCode();
    if (HasCertifiedRegistrationUrl) hash ^= CertifiedRegistrationUrl.GetHashCode();
    if (HasCertifiedRegistrationServiceUrl) hash ^= CertifiedRegistrationServiceUrl.GetHashCode();
    if (HasConfigServiceUrl) hash ^= ConfigServiceUrl.GetHashCode();
    if (HasOnlineServiceUrl) hash ^= OnlineServiceUrl.GetHashCode();
    if (HasClientUpgradeServiceUrl) hash ^= ClientUpgradeServiceUrl.GetHashCode();
    if (HasLogUploadServiceUrl) hash ^= LogUploadServiceUrl.GetHashCode();
    if (HasTelemetryServiceUrl) hash ^= TelemetryServiceUrl.GetHashCode();
    if (HasActionsServiceUrl) hash ^= ActionsServiceUrl.GetHashCode();
    if (HasEventsServiceUrl) hash ^= EventsServiceUrl.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public override string ToString() {
    // Produces JSON text through the library's diagnostic formatter, which is meant for logs and
    // debugging, not for sending data.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void WriteTo(pb::CodedOutputStream output) {
    // WriteRawMessage calls back into InternalWriteTo below, so the field-writing logic exists in
    // one place.
    output.WriteRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
    // Only present fields are written. Fields are emitted in ascending field-number order, from 1
    // to 10.
    if (HasRegistrationUrl) {
      // A tag is the field number shifted left by 3, ORed with wire type 2 (length-delimited):
      // field 1 gives (1<<3)|2 = 10. Each later field adds 8, up to 82 for field 10.
      output.WriteRawTag(10);
      // WriteString emits a varint byte length, then the UTF-8 bytes of the string.
      output.WriteString(RegistrationUrl);
    }
    if (HasCertifiedRegistrationUrl) {
      output.WriteRawTag(18);
      output.WriteString(CertifiedRegistrationUrl);
    }
    if (HasCertifiedRegistrationServiceUrl) {
      output.WriteRawTag(26);
      output.WriteString(CertifiedRegistrationServiceUrl);
    }
    if (HasConfigServiceUrl) {
      output.WriteRawTag(34);
      output.WriteString(ConfigServiceUrl);
    }
    if (HasOnlineServiceUrl) {
      output.WriteRawTag(42);
      output.WriteString(OnlineServiceUrl);
    }
    if (HasClientUpgradeServiceUrl) {
      output.WriteRawTag(50);
      output.WriteString(ClientUpgradeServiceUrl);
    }
    if (HasLogUploadServiceUrl) {
      output.WriteRawTag(58);
      output.WriteString(LogUploadServiceUrl);
    }
    if (HasTelemetryServiceUrl) {
      output.WriteRawTag(66);
      output.WriteString(TelemetryServiceUrl);
    }
    if (HasActionsServiceUrl) {
      output.WriteRawTag(74);
      output.WriteString(ActionsServiceUrl);
    }
    if (HasEventsServiceUrl) {
      output.WriteRawTag(82);
      output.WriteString(EventsServiceUrl);
    }
    // Unknown fields are appended after the known ones, so data this type cannot interpret still
    // survives a parse-and-write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(ref output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public int CalculateSize() {
    // The result has to equal exactly the number of bytes InternalWriteTo emits. Any change to the
    // written fields must be made in both places.
    int size = 0;
    if (HasRegistrationUrl) {
      // The leading 1 is the tag byte: every tag here is below 128, so each fits in a single
      // varint byte. ComputeStringSize adds the length prefix and the UTF-8 byte count. For
      // example, a 20-character ASCII URL costs 1 + 1 + 20 = 22 bytes.
      size += 1 + pb::CodedOutputStream.ComputeStringSize(RegistrationUrl);
    }
    if (HasCertifiedRegistrationUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CertifiedRegistrationUrl);
    }
    if (HasCertifiedRegistrationServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(CertifiedRegistrationServiceUrl);
    }
    if (HasConfigServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ConfigServiceUrl);
    }
    if (HasOnlineServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(OnlineServiceUrl);
    }
    if (HasClientUpgradeServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ClientUpgradeServiceUrl);
    }
    if (HasLogUploadServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(LogUploadServiceUrl);
    }
    if (HasTelemetryServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(TelemetryServiceUrl);
    }
    if (HasActionsServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(ActionsServiceUrl);
    }
    if (HasEventsServiceUrl) {
      size += 1 + pb::CodedOutputStream.ComputeStringSize(EventsServiceUrl);
    }
    if (_unknownFields != null) {
      // Unknown fields contribute their own encoded size, matching what _unknownFields.WriteTo
      // emits.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(RegionalServiceUrlsMsg other) {
    // Merging from null does nothing and does not throw.
    if (other == null) {
      return;
    }
    // Only fields present in other are copied. Those overwrite this message's values, and fields
    // absent in other leave this message's fields as they are, whether set or not.
    if (other.HasRegistrationUrl) {
      RegistrationUrl = other.RegistrationUrl;
    }
    if (other.HasCertifiedRegistrationUrl) {
      CertifiedRegistrationUrl = other.CertifiedRegistrationUrl;
    }
    if (other.HasCertifiedRegistrationServiceUrl) {
      CertifiedRegistrationServiceUrl = other.CertifiedRegistrationServiceUrl;
    }
    if (other.HasConfigServiceUrl) {
      ConfigServiceUrl = other.ConfigServiceUrl;
    }
    if (other.HasOnlineServiceUrl) {
      OnlineServiceUrl = other.OnlineServiceUrl;
    }
    if (other.HasClientUpgradeServiceUrl) {
      ClientUpgradeServiceUrl = other.ClientUpgradeServiceUrl;
    }
    if (other.HasLogUploadServiceUrl) {
      LogUploadServiceUrl = other.LogUploadServiceUrl;
    }
    if (other.HasTelemetryServiceUrl) {
      TelemetryServiceUrl = other.TelemetryServiceUrl;
    }
    if (other.HasActionsServiceUrl) {
      ActionsServiceUrl = other.ActionsServiceUrl;
    }
    if (other.HasEventsServiceUrl) {
      EventsServiceUrl = other.EventsServiceUrl;
    }
    // Unknown fields from both messages are combined, not replaced. The library's MergeFrom
    // returns the set to keep, which may be a new object when this side had none.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadRawMessage drives InternalMergeFrom. Values read from the input overwrite fields already
    // set, so parsing into a reused instance can leave earlier fields in place; Parser starts from
    // a fresh instance instead.
    input.ReadRawMessage(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
    uint tag;
    // ReadTag returns 0 when the input is exhausted, and that ends the loop.
    while ((tag = input.ReadTag()) != 0)
    {
      // Each case expects a specific field number and wire type. A known field number that arrives
      // with another wire type produces a different tag, which falls to the default branch.
      switch(tag) {
        default:
          // The unrecognized field is read out of the input and stored, not skipped, so it is
          // written again by InternalWriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
          break;
        case 10: {
          // Assigning through the setter marks the field present. If the same tag appears more
          // than once, the last value read wins.
          RegistrationUrl = input.ReadString();
          break;
        }
        case 18: {
          CertifiedRegistrationUrl = input.ReadString();
          break;
        }
        case 26: {
          CertifiedRegistrationServiceUrl = input.ReadString();
          break;
        }
        case 34: {
          ConfigServiceUrl = input.ReadString();
          break;
        }
        case 42: {
          OnlineServiceUrl = input.ReadString();
          break;
        }
        case 50: {
          ClientUpgradeServiceUrl = input.ReadString();
          break;
        }
        case 58: {
          LogUploadServiceUrl = input.ReadString();
          break;
        }
        case 66: {
          TelemetryServiceUrl = input.ReadString();
          break;
        }
        case 74: {
          ActionsServiceUrl = input.ReadString();
          break;
        }
        case 82: {
          // Tag 82 is field 10 with wire type 2, matching the tag InternalWriteTo emits for
          // EventsServiceUrl.
          EventsServiceUrl = input.ReadString();
          break;
        }
      }
    }
  }

}
}

namespace Proto.ControlPlane {
/// <summary>
/// Holder for reflection information generated from control_plane/error_codes.proto
/// </summary>
public static class ErrorCodesReflection {

  #region Descriptor
  /// <summary>File descriptor for control_plane/error_codes.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Returns the descriptor built once in the static constructor. The runtime runs that
    // constructor before the first access, so this never returns an unset value.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor, and read only through Descriptor.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Runs once per application domain, before any static member of this class is used. A failure to
  /// decode or build the descriptor surfaces as a TypeInitializationException on first access.
  /// </summary>
  static ErrorCodesReflection() {
    // The descriptor travels as Base64 text split into concatenated string literals. It is
    // converted back into the serialized file-descriptor bytes before being parsed.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Ch9jb250cm9sX3BsYW5lL2Vycm9yX2NvZGVzLnByb3RvEhNwcm90by5jb250",
          "cm9sX3BsYW5lKpcLCh1Db250cm9sUGxhbmVBY3Rpb25zRXJyb3JDb2RlcxIX",
          "ChNBY3Rpb25zRXJyb3JVbmtub3duEAASGAoUQWN0aW9uc0Vycm9ySW50ZXJu",
          "YWwQARIrCidBY3Rpb25zRXJyb3JJbnRlcm5hbFJlc3RhcnRXaGlsZVJ1bm5p",
          "bmcQAhIfChtBY3Rpb25zRXJyb3JJbnRlcm5hbFRpbWVvdXQQAxItCilBY3Rp",
          "b25zRXJyb3JJbnRlcm5hbFVuU3VwcG9ydGVkQWN0aW9uVHlwZRAEEiUKIUFj",
          "dGlvbnNFcnJvckludGVybmFsRmFpbGVkVG9TdGFydBAFEikKJUFjdGlvbnNF",
          "cnJvckludGVybmFsRmFpbGVkVG9UZXJtaW5hdGUQBhImCiJBY3Rpb25zRXJy",
          "b3JJbnRlcm5hbEZhaWxlZFRvQ2FuY2VsEAcSKQolQWN0aW9uc0Vycm9ySW50",
          "ZXJuYWxGYWlsZWRUb0dldFBhcmFtcxAIEiMKH0FjdGlvbnNFcnJvckludGVy",
          "bmFsSGFzaE1pc3NpbmcQCRIvCitBY3Rpb25zRXJyb3JJbnRlcm5hbEhhc2hJ",
          "ZGVudGl0eVVuYXZhaWxhYmxlEAoSLQopQWN0aW9uc0Vycm9ySW50ZXJuYWxI",
          "YXNoQ29tcHV0YXRpb25GYWlsZWQQCxIkCiBBY3Rpb25zRXJyb3JJbnRlcm5h",
          "bEhhc2hNaXNtYXRjaBAMEiYKIkFjdGlvbnNFcnJvckFsd2F5c09uQnlwYXNz",
          "SW50ZXJuYWwQZRIsCihBY3Rpb25zRXJyb3JBbHdheXNPbkJ5cGFzc0FscmVh",
          "ZHlSdW5uaW5nEGYSNAowQWN0aW9uc0Vycm9yQWx3YXlzT25CeXBhc3NJbnRl",
          "cm5hbFBvbGxpbmdUaW1lb3V0EGcSLgoqQWN0aW9uc0Vycm9yQWx3YXlzT25C",
          "eXBhc3NBbHdheXNPbkRpc2FibGVkEGgSLgoqQWN0aW9uc0Vycm9yQWx3YXlz",
          "T25CeXBhc3NJbnRlcm5hbFJlamVjdGVkEGkSKAokQWN0aW9uc0Vycm9yQW50",
          "aVRhbXBlckJ5cGFzc0ludGVybmFsEG8SJgoiQWN0aW9uc0Vycm9yQW50aVRh",
          "bXBlckJ5cGFzc0ZhaWxlZBBwEjYKMkFjdGlvbnNFcnJvckFudGlUYW1wZXJC",
          "eXBhc3NJbnRlcm5hbFBvbGxpbmdUaW1lb3V0EHESJQohQWN0aW9uc0Vycm9y",
          "TG9nQ29sbGVjdGlvbkludGVybmFsEHkSKwonQWN0aW9uc0Vycm9yTG9nQ29s",
          "bGVjdGlvbkZhaWxlZFRvVXBsb2FkEHoSJQohQWN0aW9uc0Vycm9yTG9nQ29s",
          "bGVjdGlvbkNhbmNlbGVkEHsSJQogQWN0aW9uc0Vycm9yRm9yY2VVcGdyYWRl",
          "SW50ZXJuYWwQgwESKAojQWN0aW9uc0Vycm9yRm9yY2VVcGdyYWRlQ2hlY2tG",
          "YWlsZWQQhAESKwomQWN0aW9uc0Vycm9yRm9yY2VVcGdyYWRlRG93bmxvYWRG",
          "YWlsZWQQhQESMgotQWN0aW9uc0Vycm9yRm9yY2VVcGdyYWRlSW5zdGFsbGVy",
          "TGF1bmNoRmFpbGVkEIYBEioKJUFjdGlvbnNFcnJvckZvcmNlVXBncmFkZUlu",
          "c3RhbGxGYWlsZWQQhwESKAojQWN0aW9uc0Vycm9yRm9yY2VVcGdyYWRlVW5z",
          "dXBwb3J0ZWQQiAESJAofQWN0aW9uc0Vycm9yRm9yY2VVcGdyYWRlVGltZW91",
          "dBCJARIuCilBY3Rpb25zRXJyb3JGb3JjZVVwZ3JhZGVBbHJlYWR5SW5Qcm9n",
          "cmVzcxCKARInCiJBY3Rpb25zRXJyb3JGb3JjZVVwZ3JhZGVUZXJtaW5hdGVk",
          "EIsBQnQKJGNvbS5jYXRvbmV0d29ya3MuY2xpZW50LmNvbnRyb2xwbGFuZUIW",
          "Q29udHJvbFBsYW5lRXJyb3JDb2Rlc1o0Z2l0aHViLmNvbS9jYXRvLW5ldHdv",
          "cmtzL3Bicy1zaGFyZWQtZ28vY29udHJvbF9wbGFuZWIGcHJvdG8z"));
    // Builds the file descriptor from those bytes with an empty dependency array, so it imports no
    // other descriptors. It registers one CLR enum type, ControlPlaneActionsErrorCodes, and passes
    // null for extensions and message types, so this file contributes no messages.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(new[] { typeof(global::Proto.ControlPlane.ControlPlaneActionsErrorCodes), }, null, null));
  }
  #endregion

}
}

#endregion Messages
