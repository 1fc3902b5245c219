/*
 * Describes one endpoint as a protobuf message with nine optional fields: seven strings plus a
 * uint32 ip and a uint64 user id. Each field is tracked as set or unset, so an unset field is left
 * off the wire rather than sent as its default. Strings mark presence by a null backing field,
 * while the two numeric fields share presence bits in _hasBits0. Serialization runs from WriteTo
 * into InternalWriteTo, and parsing runs from Parser or MergeFrom(CodedInputStream) into
 * InternalMergeFrom. CalculateSize must agree byte for byte with InternalWriteTo, and fields this
 * class does not know are kept in _unknownFields and carried through copy, merge, equality,
 * hashing and rewriting.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Proto.ControlPlane {

  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
  [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
  public sealed partial class EndpointInfo : pb::IMessage<EndpointInfo>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory hands each parse a fresh instance, so parsed messages never
    /// share field state with one another.
    /// </summary>
    private static readonly pb::MessageParser<EndpointInfo> _parser = new pb::MessageParser<EndpointInfo>(() => new EndpointInfo());
    /// <summary>
    /// Holds tags and values for field numbers this class does not know; it stays null until the
    /// first such field arrives, and every method here that touches it accepts null.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Presence bits for the numeric fields: bit value 1 marks Ip as set and 2 marks UserId.
    /// Strings need no bit because a null backing field already means unset.
    /// </summary>
    private int _hasBits0;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<EndpointInfo> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type of the CommonReflection file descriptor; reflection and JSON
      // formatting read field metadata through it, so this index must stay in step with where the
      // message sits there.
      get { return global::Proto.ControlPlane.CommonReflection.Descriptor.MessageTypes[0]; }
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
    public EndpointInfo() {
      // Partial hook whose body is not in this class; with no implementing declaration the C#
      // compiler removes the call, and a new message starts with every field unset.
      OnConstruction();
    }

    partial void OnConstruction();

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EndpointInfo(EndpointInfo other) : this() {
      // Presence bits are copied along with the raw ip_ and userId_, so a field cleared in the
      // source stays unset in the copy even though its stale number comes along. Strings are
      // immutable, so sharing the references is enough.
      _hasBits0 = other._hasBits0;
      osName_ = other.osName_;
      osVersion_ = other.osVersion_;
      machineName_ = other.machineName_;
      version_ = other.version_;
      loggedInUser_ = other.loggedInUser_;
      ip_ = other.ip_;
      macAddress_ = other.macAddress_;
      userId_ = other.userId_;
      userEmail_ = other.userEmail_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public EndpointInfo Clone() {
      // Returns a separate message built by the copy constructor; setter calls on either one
      // afterwards do not change the other.
      return new EndpointInfo(this);
    }

    /// <summary>Field number for the "os_name" field.</summary>
    public const int OsNameFieldNumber = 1;
    /// <summary>
    /// Returned by the getter while os_name is unset, so readers never see null; an explicit "" and
    /// unset read the same, and only HasOsName tells them apart.
    /// </summary>
    private readonly static string OsNameDefaultValue = "";

    private string osName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OsName {
      get { return osName_ ?? OsNameDefaultValue; }
      set {
        // CheckNotNull throws ArgumentNullException on null, so ClearOsName is the only way back
        // to the unset state.
        osName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "os_name" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOsName {
      // Presence is the null test alone, so assigning "" still counts as set and is written to the
      // wire as an empty string.
      get { return osName_ != null; }
    }
    /// <summary>Clears the value of the "os_name" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOsName() {
      // With null restored, the getter falls back to "" and serialization skips field 1 entirely.
      osName_ = null;
    }

    /// <summary>Field number for the "os_version" field.</summary>
    public const int OsVersionFieldNumber = 2;
    private readonly static string OsVersionDefaultValue = "";

    /// <summary>
    /// Same null-means-unset scheme as os_name; this is field 2 and goes out under tag 18.
    /// </summary>
    private string osVersion_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string OsVersion {
      get { return osVersion_ ?? OsVersionDefaultValue; }
      set {
        osVersion_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "os_version" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasOsVersion {
      get { return osVersion_ != null; }
    }
    /// <summary>Clears the value of the "os_version" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearOsVersion() {
      osVersion_ = null;
    }

    /// <summary>Field number for the "machine_name" field.</summary>
    public const int MachineNameFieldNumber = 3;
    private readonly static string MachineNameDefaultValue = "";

    /// <summary>
    /// Same scheme again for field 3, tag 26; MachineName never returns null, so callers need
    /// HasMachineName to spot a missing value.
    /// </summary>
    private string machineName_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string MachineName {
      get { return machineName_ ?? MachineNameDefaultValue; }
      set {
        machineName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "machine_name" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMachineName {
      get { return machineName_ != null; }
    }
    /// <summary>Clears the value of the "machine_name" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMachineName() {
      machineName_ = null;
    }

    /// <summary>Field number for the "version" field.</summary>
    public const int VersionFieldNumber = 4;
    private readonly static string VersionDefaultValue = "";

    /// <summary>
    /// Field 4, tag 34, following the same presence rules as the other strings.
    /// </summary>
    private string version_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Version {
      get { return version_ ?? VersionDefaultValue; }
      set {
        version_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "version" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasVersion {
      get { return version_ != null; }
    }
    /// <summary>Clears the value of the "version" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearVersion() {
      version_ = null;
    }

    /// <summary>Field number for the "logged_in_user" field.</summary>
    public const int LoggedInUserFieldNumber = 5;
    private readonly static string LoggedInUserDefaultValue = "";

    /// <summary>
    /// Field 5, tag 42; clearing it and setting it to "" read alike through the getter but differ
    /// on the wire.
    /// </summary>
    private string loggedInUser_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string LoggedInUser {
      get { return loggedInUser_ ?? LoggedInUserDefaultValue; }
      set {
        loggedInUser_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "logged_in_user" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasLoggedInUser {
      get { return loggedInUser_ != null; }
    }
    /// <summary>Clears the value of the "logged_in_user" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearLoggedInUser() {
      loggedInUser_ = null;
    }

    /// <summary>Field number for the "ip" field.</summary>
    public const int IpFieldNumber = 6;
    private readonly static uint IpDefaultValue = 0;

    private uint ip_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public uint Ip {
      // Reads bit 1 instead of ip_ because ClearIp leaves the old number in ip_; returning ip_
      // directly after a clear would expose a stale value.
      get { if ((_hasBits0 & 1) != 0) { return ip_; } else { return IpDefaultValue; } }
      set {
        // Marks presence even for 0, so an explicit 0 is serialized as tag 48 plus a one-byte
        // varint, while an unset ip writes nothing.
        _hasBits0 |= 1;
        ip_ = value;
      }
    }
    /// <summary>Gets whether the "ip" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasIp {
      get { return (_hasBits0 & 1) != 0; }
    }
    /// <summary>Clears the value of the "ip" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearIp() {
      // Only the bit is cleared, and ~1 keeps bit value 2, so UserId presence is untouched.
      _hasBits0 &= ~1;
    }

    /// <summary>Field number for the "mac_address" field.</summary>
    public const int MacAddressFieldNumber = 7;
    private readonly static string MacAddressDefaultValue = "";

    /// <summary>
    /// Field 7, tag 58, same null-means-unset scheme as the other strings.
    /// </summary>
    private string macAddress_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string MacAddress {
      get { return macAddress_ ?? MacAddressDefaultValue; }
      set {
        macAddress_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "mac_address" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasMacAddress {
      get { return macAddress_ != null; }
    }
    /// <summary>Clears the value of the "mac_address" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearMacAddress() {
      macAddress_ = null;
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 8;
    private readonly static ulong UserIdDefaultValue = 0UL;

    private ulong userId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public ulong UserId {
      // Bit value 2 guards user_id the same way bit value 1 guards ip; an unset id reads as 0UL.
      get { if ((_hasBits0 & 2) != 0) { return userId_; } else { return UserIdDefaultValue; } }
      set {
        _hasBits0 |= 2;
        userId_ = value;
      }
    }
    /// <summary>Gets whether the "user_id" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasUserId {
      get { return (_hasBits0 & 2) != 0; }
    }
    /// <summary>Clears the value of the "user_id" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearUserId() {
      // Clears bit value 2 only; the stale userId_ stays in memory but the getter hides it.
      _hasBits0 &= ~2;
    }

    /// <summary>Field number for the "user_email" field.</summary>
    public const int UserEmailFieldNumber = 9;
    private readonly static string UserEmailDefaultValue = "";

    /// <summary>
    /// Field 9, tag 74, last of the string fields and the last field written.
    /// </summary>
    private string userEmail_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserEmail {
      get { return userEmail_ ?? UserEmailDefaultValue; }
      set {
        userEmail_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }
    /// <summary>Gets whether the "user_email" field is set</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool HasUserEmail {
      get { return userEmail_ != null; }
    }
    /// <summary>Clears the value of the "user_email" field</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearUserEmail() {
      userEmail_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // "as" yields null for a null argument or any other type, and the typed overload then
      // returns false.
      return Equals(other as EndpointInfo);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(EndpointInfo other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares through the getters, so an unset field equals one set to its default: an unset
      // OsName and OsName "" compare equal. String inequality here is by value.
      if (OsName != other.OsName) return false;
      if (OsVersion != other.OsVersion) return false;
      if (MachineName != other.MachineName) return false;
      if (Version != other.Version) return false;
      if (LoggedInUser != other.LoggedInUser) return false;
      if (Ip != other.Ip) return false;
      if (MacAddress != other.MacAddress) return false;
      if (UserId != other.UserId) return false;
      if (UserEmail != other.UserEmail) return false;
      // The static object.Equals is true when both sets are null and otherwise defers to
      // UnknownFieldSet's own Equals.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts from 1 and XORs in the hash of each set field and of the unknown-field set; an
      // unset field contributes nothing, and XOR makes the result independent of the order of
      // these steps.
      int hash = 1;
      if (HasOsName) hash ^= OsName.GetHashCode();
      if (HasOsVersion) hash ^= OsVersion.GetHashCode();
      if (HasMachineName) hash ^= MachineName.GetHashCode();
      if (HasVersion) hash ^= Version.GetHashCode();
      if (HasLoggedInUser) hash ^= LoggedInUser.GetHashCode();
      if (HasIp) hash ^= Ip.GetHashCode();
      if (HasMacAddress) hash ^= MacAddress.GetHashCode();
      if (HasUserId) hash ^= UserId.GetHashCode();
      if (HasUserEmail) hash ^= UserEmail.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging, not as the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // WriteRawMessage calls back into InternalWriteTo below through IBufferMessage, so the
      // field-by-field writing lives in one place.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Each tag is (field number << 3) | wire type: os_name is field 1 with length-delimited type
      // 2, giving 8 + 2 = 10. The string follows as a length prefix and its UTF-8 bytes.
      if (HasOsName) {
        output.WriteRawTag(10);
        output.WriteString(OsName);
      }
      if (HasOsVersion) {
        output.WriteRawTag(18);
        output.WriteString(OsVersion);
      }
      if (HasMachineName) {
        output.WriteRawTag(26);
        output.WriteString(MachineName);
      }
      if (HasVersion) {
        output.WriteRawTag(34);
        output.WriteString(Version);
      }
      if (HasLoggedInUser) {
        output.WriteRawTag(42);
        output.WriteString(LoggedInUser);
      }
      // ip is field 6 with varint type 0, so 6 << 3 = 48. A value of 300 takes two varint bytes,
      // 0xAC 0x02.
      if (HasIp) {
        output.WriteRawTag(48);
        output.WriteUInt32(Ip);
      }
      if (HasMacAddress) {
        output.WriteRawTag(58);
        output.WriteString(MacAddress);
      }
      // user_id is field 8 with varint type 0, so the tag is 64; the value takes one to ten varint
      // bytes.
      if (HasUserId) {
        output.WriteRawTag(64);
        output.WriteUInt64(UserId);
      }
      // Field 9 with type 2 gives 72 + 2 = 74.
      if (HasUserEmail) {
        output.WriteRawTag(74);
        output.WriteString(UserEmail);
      }
      // Unknown fields are written after the known ones, so a message parsed and written again
      // keeps data this class could not interpret.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must match InternalWriteTo byte for byte; any length prefix built from a wrong size would
      // misframe the output. Every field costs one tag byte because each field number here is
      // below 16, so its tag fits in seven bits. For example, OsName "abc" adds 1 + 1 + 3 = 5.
      int size = 0;
      if (HasOsName) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OsName);
      }
      if (HasOsVersion) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(OsVersion);
      }
      if (HasMachineName) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MachineName);
      }
      if (HasVersion) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Version);
      }
      if (HasLoggedInUser) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(LoggedInUser);
      }
      if (HasIp) {
        // A uint32 varint takes 1 byte below 128 and up to 5 bytes; an explicitly set Ip of 0
        // still costs 2 bytes in all.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Ip);
      }
      if (HasMacAddress) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(MacAddress);
      }
      if (HasUserId) {
        // A uint64 varint needs 1 to 10 bytes, so a large UserId costs up to 11 with its tag.
        size += 1 + pb::CodedOutputStream.ComputeUInt64Size(UserId);
      }
      if (HasUserEmail) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(UserEmail);
      }
      if (_unknownFields != null) {
        // Counted last to mirror the order of writing, though order does not change the sum.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(EndpointInfo other) {
      // A null source leaves this message untouched.
      if (other == null) {
        return;
      }
      // Only fields set in other overwrite; unset fields in other leave this message's values in
      // place, so merging {OsName:"a"} into {OsName:"b", Ip:5} gives OsName "a" and Ip 5.
      if (other.HasOsName) {
        OsName = other.OsName;
      }
      if (other.HasOsVersion) {
        OsVersion = other.OsVersion;
      }
      if (other.HasMachineName) {
        MachineName = other.MachineName;
      }
      if (other.HasVersion) {
        Version = other.Version;
      }
      if (other.HasLoggedInUser) {
        LoggedInUser = other.LoggedInUser;
      }
      if (other.HasIp) {
        // Assigning through the setter also sets bit value 1 here, even when other's ip is 0.
        Ip = other.Ip;
      }
      if (other.HasMacAddress) {
        MacAddress = other.MacAddress;
      }
      if (other.HasUserId) {
        UserId = other.UserId;
      }
      if (other.HasUserEmail) {
        UserEmail = other.UserEmail;
      }
      // Unknown fields of other are added to this message's set rather than replacing it.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // ReadRawMessage reaches InternalMergeFrom; fields already set and absent from the input
      // keep their values, so this merges rather than replaces.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A field that appears twice
      // takes its last value, as each case simply assigns.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below is kept instead of failing, including a known field number
            // sent with another wire type: field 6 length-delimited would be tag 50, not 48, and
            // lands here.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            // Goes through the property setter, so the field becomes set even when the string read
            // is empty.
            OsName = input.ReadString();
            break;
          }
          case 18: {
            OsVersion = input.ReadString();
            break;
          }
          case 26: {
            MachineName = input.ReadString();
            break;
          }
          case 34: {
            Version = input.ReadString();
            break;
          }
          case 42: {
            LoggedInUser = input.ReadString();
            break;
          }
          case 48: {
            // The setter sets bit value 1, so a parsed 0 counts as present and is written back
            // out.
            Ip = input.ReadUInt32();
            break;
          }
          case 58: {
            MacAddress = input.ReadString();
            break;
          }
          case 64: {
            // Likewise sets bit value 2, so HasUserId is true after any user_id on the wire.
            UserId = input.ReadUInt64();
            break;
          }
          case 74: {
            UserEmail = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
