/*
 * Holds one message of 44 string, integer, bool, double, enum and repeated fields, and moves it to
 * and from the protobuf binary wire format through the Google.Protobuf library. Values sit in
 * private backing fields behind properties, and InternalWriteTo, CalculateSize and
 * InternalMergeFrom each walk the same fields in field-number order, so they must agree on every
 * tag and byte count. A field holding its default (empty string, zero, false, 0.0, or the Full
 * access level) is not written, so it reads back as that default. Tags the parser does not match
 * are kept in _unknownFields and written back after the known fields, so such data survives a
 * parse and re-serialise. The copy constructor, Equals, GetHashCode and MergeFrom cover the same
 * field list, so a field added to one has to be added to all of them.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using System;
using System.Diagnostics;

    public sealed class S2cVPNStateExtra : pb::IMessage<S2cVPNStateExtra>
        , pb::IBufferMessage
    {
        /// <summary>
        /// Stays null until a parse meets a tag with no matching case, or a merge brings in another
        /// message's unknown fields. Every use below checks for null first, and Equals counts two
        /// null sets as equal, so a freshly built message and one parsed from bytes with no unknown
        /// tags compare equal.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        /// <summary>Field number for the "InIp" field.</summary>
        public const int InIpFieldNumber = 1;

        /// <summary>Field number for the "LcIP" field.</summary>
        public const int LcIPFieldNumber = 2;

        /// <summary>Field number for the "SAdr" field.</summary>
        public const int SAdrFieldNumber = 3;

        /// <summary>Field number for the "SNme" field.</summary>
        public const int SNmeFieldNumber = 4;

        /// <summary>Field number for the "PopId" field.</summary>
        public const int PopIdFieldNumber = 5;
        private int popId_ = 0;

        /// <summary>Field number for the "NowTime" field.</summary>
        public const int NowTimeFieldNumber = 6;
        /// <summary>
        /// NowTime, StartTime and Time are written as plain signed int64 varints with no zigzag
        /// step, so a small positive value such as 300 costs two bytes, but any negative value is
        /// sign-extended and always costs ten bytes.
        /// </summary>
        private long nowTime_ = 0L;

        /// <summary>Field number for the "StartTime" field.</summary>
        public const int StartTimeFieldNumber = 7;
        private long startTime_ = 0L;

        /// <summary>Field number for the "Lrs" field.</summary>
        public const int LrsFieldNumber = 8;
        private int lrs_ = 0;

        /// <summary>Field number for the "Rtt" field.</summary>
        public const int RttFieldNumber = 9;
        private int rtt_ = 0;

        /// <summary>Field number for the "Drop" field.</summary>
        public const int DropFieldNumber = 10;
        private int drop_ = 0;

        /// <summary>Field number for the "RxCB" field.</summary>
        public const int RxCBFieldNumber = 11;
        /// <summary>
        /// The six ulong counters from RxCB to TxTP use unsigned varints, seven bits per byte: a
        /// value below 128 takes one byte, 300 takes two, and ulong.MaxValue takes ten.
        /// </summary>
        private ulong rxCB_ = 0UL;

        /// <summary>Field number for the "TxCB" field.</summary>
        public const int TxCBFieldNumber = 12;
        private ulong txCB_ = 0UL;

        /// <summary>Field number for the "RxTB" field.</summary>
        public const int RxTBFieldNumber = 13;
        private ulong rxTB_ = 0UL;

        /// <summary>Field number for the "TxTB" field.</summary>
        public const int TxTBFieldNumber = 14;
        private ulong txTB_ = 0UL;

        /// <summary>Field number for the "RxTP" field.</summary>
        public const int RxTPFieldNumber = 15;
        private ulong rxTP_ = 0UL;

        /// <summary>Field number for the "TxTP" field.</summary>
        public const int TxTPFieldNumber = 16;
        private ulong txTP_ = 0UL;

        /// <summary>Field number for the "Time" field.</summary>
        public const int TimeFieldNumber = 17;
        private long time_ = 0L;

        /// <summary>Field number for the "ConnectedViaOffice" field.</summary>
        public const int ConnectedViaOfficeFieldNumber = 18;
        private bool connectedViaOffice_;

        /// <summary>Field number for the "TcpMode" field.</summary>
        public const int TcpModeFieldNumber = 20;
        /// <summary>
        /// Field numbers jump from 18 to 20 here, and InternalMergeFrom has no case for field 19,
        /// so a field 19 arriving on the wire goes to _unknownFields rather than to any property.
        /// </summary>
        private bool tcpMode_;

        /// <summary>Field number for the "AccountName" field.</summary>
        public const int AccountNameFieldNumber = 21;

        /// <summary>Field number for the "AccountId" field.</summary>
        public const int AccountIdFieldNumber = 22;
        /// <summary>
        /// AccountId is unsigned, so unlike the int and long fields it never gets the ten-byte
        /// sign-extended form; the largest uint fits in a five-byte varint.
        /// </summary>
        private uint accountId_;

        /// <summary>Field number for the "CoBrandingUpdated" field.</summary>
        public const int CoBrandingUpdatedFieldNumber = 23;
        private bool coBrandingUpdated_;

        /// <summary>Field number for the "CoBrandingPreloginEnabled" field.</summary>
        public const int CoBrandingPreloginEnabledFieldNumber = 24;
        private bool coBrandingPreloginEnabled_;

        /// <summary>Field number for the "UserFeedbackConfigUpdated" field.</summary>
        public const int UserFeedbackConfigUpdatedFieldNumber = 25;
        private bool userFeedbackConfigUpdated_;

        /// <summary>Field number for the "LowConfidence" field.</summary>
        public const int LowConfidenceFieldNumber = 26;
        private bool lowConfidence_;

        /// <summary>Field number for the "AccessLevel" field.</summary>
        public const int AccessLevelFieldNumber = 27;
        /// <summary>
        /// Both access-level fields default to Full. That is
        /// the value treated as "unset": it is never written, it never overwrites during a merge,
        /// and it is skipped in the hash.
        /// </summary>
        private Proto.SdpClientEnums.SdpAccessLevel accessLevel_ = Proto.SdpClientEnums.SdpAccessLevel.Full;

        /// <summary>Field number for the "AccessLevelForHighConfidence" field.</summary>
        public const int AccessLevelForHighConfidenceFieldNumber = 28;
        private Proto.SdpClientEnums.SdpAccessLevel accessLevelForHighConfidence_ = Proto.SdpClientEnums.SdpAccessLevel.Full;

        /// <summary>Field number for the "PolicyMessage" field.</summary>
        public const int PolicyMessageFieldNumber = 29;

        /// <summary>Field number for the "Utilization" field.</summary>
        public const int UtilizationFieldNumber = 30;
        /// <summary>
        /// The tag 242 passed here is (30 &lt;&lt; 3) | 2, that is field 30 with the
        /// length-delimited wire type. The same codec is used to write, size and parse the list, so
        /// each element is written as its own tagged, length-prefixed entry, and parsing expects
        /// tag 242.
        /// </summary>
        private static readonly pb::FieldCodec<global::S2cSingleThreadUtilization> _repeated_utilization_codec
            = pb::FieldCodec.ForMessage(242, global::S2cSingleThreadUtilization.Parser);
        /// <summary>
        /// Readonly with a getter and no setter: callers change the contents through Add, Clear and
        /// similar calls but can never swap or null out the list, which is why the hash and write
        /// steps use it with no null check.
        /// </summary>
        private readonly pbc::RepeatedField<global::S2cSingleThreadUtilization> utilization_ = new pbc::RepeatedField<global::S2cSingleThreadUtilization>();

        /// <summary>Field number for the "ManagedNetwork" field.</summary>
        public const int ManagedNetworkFieldNumber = 31;

        /// <summary>Field number for the "SplitTunnelEnabled" field.</summary>
        public const int SplitTunnelEnabledFieldNumber = 32;
        private bool splitTunnelEnabled_;

        /// <summary>Field number for the "HideNoPrivateAccess" field.</summary>
        public const int HideNoPrivateAccessFieldNumber = 33;
        private bool hideNoPrivateAccess_;

        /// <summary>Field number for the "IsWebOnlyMode" field.</summary>
        public const int IsWebOnlyModeFieldNumber = 34;
        private bool isWebOnlyMode_;

        /// <summary>Field number for the "ShowUserPrivateAccessButton" field.</summary>
        public const int ShowUserPrivateAccessButtonFieldNumber = 35;
        private bool showUserPrivateAccessButton_;

        /// <summary>Field number for the "UserPrivateAccessButtonDisabledState" field.</summary>
        public const int UserPrivateAccessButtonDisabledStateFieldNumber = 36;
        private bool userPrivateAccessButtonDisabledState_;

        /// <summary>Field number for the "UserLanBlockingBypassAllowed" field.</summary>
        public const int UserLanBlockingBypassAllowedFieldNumber = 37;
        private bool userLanBlockingBypassAllowed_;

        /// <summary>Field number for the "UserLanBlockingBypassEnabled" field.</summary>
        public const int UserLanBlockingBypassEnabledFieldNumber = 38;
        private bool userLanBlockingBypassEnabled_;

        /// <summary>Field number for the "ExIp" field.</summary>
        public const int ExIpFieldNumber = 39;

        /// <summary>Field number for the "ShowConnectionTimer" field.</summary>
        public const int ShowConnectionTimerFieldNumber = 40;
        private bool showConnectionTimer_;

        /// <summary>Field number for the "ClientCountryCode" field.</summary>
        public const int ClientCountryCodeFieldNumber = 41;
        private string clientCountryCode_ = "";

        /// <summary>Field number for the "ClientLatitude" field.</summary>
        public const int ClientLatitudeFieldNumber = 42;
        /// <summary>
        /// Both doubles use the fixed 64-bit wire type, so each non-zero coordinate always costs
        /// exactly eight payload bytes whatever its value.
        /// </summary>
        private double clientLatitude_;

        /// <summary>Field number for the "ClientLongitude" field.</summary>
        public const int ClientLongitudeFieldNumber = 43;
        private double clientLongitude_;

        /// <summary>Field number for the "PopLocation" field.</summary>
        public const int PopLocationFieldNumber = 44;
        private string popLocation_ = "";

        /// <summary>Field number for the "ShowPopLocation" field.</summary>
        public const int ShowPopLocationFieldNumber = 45;
        private bool showPopLocation_;

        /// <summary>
        /// Every string backing field starts as "" and can only be changed through a setter that
        /// refuses null, so the code never holds a null string. The write, size, hash and merge
        /// steps rely on this when they call .Length with no null check.
        /// </summary>
        private string inIp_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string InIp {
            get { return inIp_; }
            set {
                // CheckNotNull throws ArgumentNullException for null and returns the value
                // otherwise, so a null assignment fails at once and the previous value stays in
                // place. An empty string is accepted and simply means "not set".
                inIp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private string lcIP_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string LcIP {
            get { return lcIP_; }
            set {
                // The same null guard as InIp; LcIP, SAdr and SNme are fields 2 to 4, each with a
                // one-byte tag.
                lcIP_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private string sAdr_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SAdr {
            get { return sAdr_; }
            set {
                sAdr_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        private string sNme_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string SNme {
            get { return sNme_; }
            set {
                sNme_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int PopId {
            get { return popId_; }
            set {
                // Plain int setters accept any value, including negatives. A negative PopId, Lrs,
                // Rtt or Drop is legal but is written as a ten-byte varint.
                popId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long NowTime {
            get { return nowTime_; }
            set {
                nowTime_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long StartTime {
            get { return startTime_; }
            set {
                startTime_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Lrs {
            get { return lrs_; }
            set {
                lrs_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Rtt {
            get { return rtt_; }
            set {
                rtt_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int Drop {
            get { return drop_; }
            set {
                drop_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ulong RxCB {
            get { return rxCB_; }
            set {
                rxCB_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ulong TxCB {
            get { return txCB_; }
            set {
                txCB_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ulong RxTB {
            get { return rxTB_; }
            set {
                rxTB_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ulong TxTB {
            get { return txTB_; }
            set {
                txTB_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ulong RxTP {
            get { return rxTP_; }
            set {
                rxTP_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public ulong TxTP {
            get { return txTP_; }
            set {
                txTP_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public long Time {
            get { return time_; }
            set {
                time_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool ConnectedViaOffice {
            get { return connectedViaOffice_; }
            set {
                connectedViaOffice_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool TcpMode {
            get { return tcpMode_; }
            set {
                tcpMode_ = value;
            }
        }

        private string accountName_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string AccountName {
            get { return accountName_; }
            set {
                // AccountName is field 21, so unlike the strings in fields 1 to 4 it carries a
                // two-byte tag (170, 1) on the wire.
                accountName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AccountId {
            get { return accountId_; }
            set {
                accountId_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool CoBrandingUpdated {
            get { return coBrandingUpdated_; }
            set {
                coBrandingUpdated_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool CoBrandingPreloginEnabled {
            get { return coBrandingPreloginEnabled_; }
            set {
                coBrandingPreloginEnabled_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool UserFeedbackConfigUpdated {
            get { return userFeedbackConfigUpdated_; }
            set {
                userFeedbackConfigUpdated_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool LowConfidence {
            get { return lowConfidence_; }
            set {
                lowConfidence_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Proto.SdpClientEnums.SdpAccessLevel AccessLevel {
            get { return accessLevel_; }
            set {
                // Any SdpAccessLevel value, even one outside the enum's named members, is stored
                // as given. Setting Full makes the field count as unset everywhere else in this
                // class.
                accessLevel_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Proto.SdpClientEnums.SdpAccessLevel AccessLevelForHighConfidence {
            get { return accessLevelForHighConfidence_; }
            set {
                accessLevelForHighConfidence_ = value;
            }
        }

        private string policyMessage_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PolicyMessage {
            get { return policyMessage_; }
            set {
                // PolicyMessage uses the same null guard; an empty string here is neither written
                // nor merged.
                policyMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public pbc::RepeatedField<global::S2cSingleThreadUtilization> Utilization {
            // Returns the live list, not a copy: items a caller adds here are part of the message
            // from then on and are serialised, hashed and compared with it.
            get { return utilization_; }
        }

        private string managedNetwork_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ManagedNetwork {
            get { return managedNetwork_; }
            set {
                // ManagedNetwork is field 31, the last number whose tag still fits in a second
                // byte of 1 (250, 1); from field 32 on, the second tag byte is 2.
                managedNetwork_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool SplitTunnelEnabled {
            get { return splitTunnelEnabled_; }
            set {
                splitTunnelEnabled_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool HideNoPrivateAccess {
            get { return hideNoPrivateAccess_; }
            set {
                hideNoPrivateAccess_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool IsWebOnlyMode {
            get { return isWebOnlyMode_; }
            set {
                isWebOnlyMode_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool ShowUserPrivateAccessButton {
            get { return showUserPrivateAccessButton_; }
            set {
                showUserPrivateAccessButton_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool UserPrivateAccessButtonDisabledState {
            get { return userPrivateAccessButtonDisabledState_; }
            set {
                userPrivateAccessButtonDisabledState_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool UserLanBlockingBypassAllowed {
            get { return userLanBlockingBypassAllowed_; }
            set {
                userLanBlockingBypassAllowed_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool UserLanBlockingBypassEnabled {
            get { return userLanBlockingBypassEnabled_; }
            set {
                userLanBlockingBypassEnabled_ = value;
            }
        }

        private string exIp_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ExIp {
            get { return exIp_; }
            set {
                // ExIp is field 39 and is written with the two-byte tag 186, 2, that is 314 = (39
                // << 3) | 2 as a varint.
                exIp_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool ShowConnectionTimer {
            get { return showConnectionTimer_; }
            set {
                showConnectionTimer_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string ClientCountryCode {
            get { return clientCountryCode_; }
            set {
                // ClientCountryCode and PopLocation are the only strings whose backing field is
                // declared up among the field-number constants rather than next to the property.
                // They follow the same rules as the other strings.
                clientCountryCode_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double ClientLatitude {
            get { return clientLatitude_; }
            set {
                // Any double is accepted, NaN and negative zero included. Negative zero compares
                // equal to 0D, so it is treated as unset when writing, sizing, hashing and
                // merging, and after a round trip it comes back as positive 0.0.
                clientLatitude_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public double ClientLongitude {
            get { return clientLongitude_; }
            set {
                clientLongitude_ = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string PopLocation {
            get { return popLocation_; }
            set {
                popLocation_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool ShowPopLocation {
            get { return showPopLocation_; }
            set {
                showPopLocation_ = value;
            }
        }

        /// <summary>
        /// The factory gives every parse a fresh, all-default instance before the bytes are merged
        /// into it, so a parsed message never carries values from an earlier one.
        /// </summary>
        private static readonly pb::MessageParser<S2cVPNStateExtra> _parser = new pb::MessageParser<S2cVPNStateExtra>(() => new S2cVPNStateExtra());

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<S2cVPNStateExtra> Parser { get { return _parser; } }


        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
            // Looks up this message's descriptor by its fixed position in IpcReflection's message
            // list; that position and the file's message order must stay in step for
            // reflection-based tools such as the JSON formatter to see the right fields.
            get { return global::IpcReflection.Descriptor.MessageTypes[42]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            // Explicit interface implementation so that code holding only an IMessage reaches the
            // same static descriptor.
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public S2cVPNStateExtra() {
        }

        /// <summary>
        /// Copy constructor used by Clone. Scalars and strings are copied by value or by reference;
        /// strings are immutable, so sharing them between the two messages is harmless.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public S2cVPNStateExtra(S2cVPNStateExtra other) : this() {
            inIp_ = other.inIp_;
            lcIP_ = other.lcIP_;
            sAdr_ = other.sAdr_;
            sNme_ = other.sNme_;
            popId_ = other.popId_;
            nowTime_ = other.nowTime_;
            startTime_ = other.startTime_;
            lrs_ = other.lrs_;
            rtt_ = other.rtt_;
            drop_ = other.drop_;
            rxCB_ = other.rxCB_;
            txCB_ = other.txCB_;
            rxTB_ = other.rxTB_;
            txTB_ = other.txTB_;
            rxTP_ = other.rxTP_;
            txTP_ = other.txTP_;
            time_ = other.time_;
            connectedViaOffice_ = other.connectedViaOffice_;
            tcpMode_ = other.tcpMode_;
            accountName_ = other.accountName_;
            accountId_ = other.accountId_;
            coBrandingUpdated_ = other.coBrandingUpdated_;
            coBrandingPreloginEnabled_ = other.coBrandingPreloginEnabled_;
            userFeedbackConfigUpdated_ = other.userFeedbackConfigUpdated_;
            lowConfidence_ = other.lowConfidence_;
            accessLevel_ = other.accessLevel_;
            accessLevelForHighConfidence_ = other.accessLevelForHighConfidence_;
            policyMessage_ = other.policyMessage_;
            // The list is cloned rather than shared, so adding to or removing from the copy's
            // Utilization list leaves the source's list as it was.
            utilization_ = other.utilization_.Clone();
            managedNetwork_ = other.managedNetwork_;
            splitTunnelEnabled_ = other.splitTunnelEnabled_;
            hideNoPrivateAccess_ = other.hideNoPrivateAccess_;
            isWebOnlyMode_ = other.isWebOnlyMode_;
            showUserPrivateAccessButton_ = other.showUserPrivateAccessButton_;
            userPrivateAccessButtonDisabledState_ = other.userPrivateAccessButtonDisabledState_;
            userLanBlockingBypassAllowed_ = other.userLanBlockingBypassAllowed_;
            userLanBlockingBypassEnabled_ = other.userLanBlockingBypassEnabled_;
            exIp_ = other.exIp_;
            showConnectionTimer_ = other.showConnectionTimer_;
            clientCountryCode_ = other.clientCountryCode_;
            clientLatitude_ = other.clientLatitude_;
            clientLongitude_ = other.clientLongitude_;
            popLocation_ = other.popLocation_;
            showPopLocation_ = other.showPopLocation_;
            // UnknownFieldSet.Clone is given the field directly and copes with null, so a source
            // with no unknown fields yields a copy whose set is also null.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public S2cVPNStateExtra Clone() {
            // Returns a separate message built by the copy constructor; later changes to the
            // clone's scalars, strings or list do not reach this instance.
            return new S2cVPNStateExtra(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            // The "as" cast yields null for any object that is not an S2cVPNStateExtra, and the
            // typed overload returns false for null, so comparing with another type is simply
            // false.
            return Equals(other as S2cVPNStateExtra);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(S2cVPNStateExtra other) {
            // A null argument is never equal, even though every field of this instance may hold
            // its default.
            if (ReferenceEquals(other, null)) {
                return false;
            }
            // Same instance: equal at once, skipping the field-by-field walk.
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // String properties compare with ==, which in C# is an ordinal, case-sensitive value
            // comparison, so "A" and "a" differ.
            if (InIp != other.InIp) return false;
            if (LcIP != other.LcIP) return false;
            if (SAdr != other.SAdr) return false;
            if (SNme != other.SNme) return false;
            if (PopId != other.PopId) return false;
            if (NowTime != other.NowTime) return false;
            if (StartTime != other.StartTime) return false;
            if (Lrs != other.Lrs) return false;
            if (Rtt != other.Rtt) return false;
            if (Drop != other.Drop) return false;
            if (RxCB != other.RxCB) return false;
            if (TxCB != other.TxCB) return false;
            if (RxTB != other.RxTB) return false;
            if (TxTB != other.TxTB) return false;
            if (RxTP != other.RxTP) return false;
            if (TxTP != other.TxTP) return false;
            if (Time != other.Time) return false;
            if (ConnectedViaOffice != other.ConnectedViaOffice) return false;
            if (TcpMode != other.TcpMode) return false;
            if (AccountName != other.AccountName) return false;
            if (AccountId != other.AccountId) return false;
            if (CoBrandingUpdated != other.CoBrandingUpdated) return false;
            if (CoBrandingPreloginEnabled != other.CoBrandingPreloginEnabled) return false;
            if (UserFeedbackConfigUpdated != other.UserFeedbackConfigUpdated) return false;
            if (LowConfidence != other.LowConfidence) return false;
            if (AccessLevel != other.AccessLevel) return false;
            if (AccessLevelForHighConfidence != other.AccessLevelForHighConfidence) return false;
            if (PolicyMessage != other.PolicyMessage) return false;
            // RepeatedField.Equals compares element by element in order, so two lists with the
            // same items in a different order are not equal.
            if(!utilization_.Equals(other.utilization_)) return false;
            if (ManagedNetwork != other.ManagedNetwork) return false;
            if (SplitTunnelEnabled != other.SplitTunnelEnabled) return false;
            if (HideNoPrivateAccess != other.HideNoPrivateAccess) return false;
            if (IsWebOnlyMode != other.IsWebOnlyMode) return false;
            if (ShowUserPrivateAccessButton != other.ShowUserPrivateAccessButton) return false;
            if (UserPrivateAccessButtonDisabledState != other.UserPrivateAccessButtonDisabledState) return false;
            if (UserLanBlockingBypassAllowed != other.UserLanBlockingBypassAllowed) return false;
            if (UserLanBlockingBypassEnabled != other.UserLanBlockingBypassEnabled) return false;
            if (ExIp != other.ExIp) return false;
            if (ShowConnectionTimer != other.ShowConnectionTimer) return false;
            if (ClientCountryCode != other.ClientCountryCode) return false;
            // Doubles are compared by their bit patterns, not with ==. Two NaN values with the
            // same bits are therefore equal, while 0.0 and -0.0 are not, even though == would say
            // the opposite in both cases.
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ClientLatitude, other.ClientLatitude)) return false;
            if (!pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.Equals(ClientLongitude, other.ClientLongitude)) return false;
            if (PopLocation != other.PopLocation) return false;
            if (ShowPopLocation != other.ShowPopLocation) return false;
            // The static object.Equals returns true when both sets are null and false when just
            // one is, so a message that parsed an unknown tag never equals one that did not.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            // Starts at 1 and folds in each non-default field with XOR. Fields at their default
            // are skipped, so equal messages, which agree on which fields are default, always
            // produce the same hash.
            int hash = 1;
            // XOR lets values cancel: if two fields hold hashes that are equal, their
            // contributions undo each other. This only weakens the spread of hash values and never
            // breaks agreement with Equals.
            if (InIp.Length != 0) hash ^= InIp.GetHashCode();
            if (LcIP.Length != 0) hash ^= LcIP.GetHashCode();
            if (SAdr.Length != 0) hash ^= SAdr.GetHashCode();
            if (SNme.Length != 0) hash ^= SNme.GetHashCode();
            if (PopId != 0) hash ^= PopId.GetHashCode();
            if (NowTime != 0L) hash ^= NowTime.GetHashCode();
            if (StartTime != 0L) hash ^= StartTime.GetHashCode();
            if (Lrs != 0) hash ^= Lrs.GetHashCode();
            if (Rtt != 0) hash ^= Rtt.GetHashCode();
            if (Drop != 0) hash ^= Drop.GetHashCode();
            if (RxCB != 0UL) hash ^= RxCB.GetHashCode();
            if (TxCB != 0UL) hash ^= TxCB.GetHashCode();
            if (RxTB != 0UL) hash ^= RxTB.GetHashCode();
            if (TxTB != 0UL) hash ^= TxTB.GetHashCode();
            if (RxTP != 0UL) hash ^= RxTP.GetHashCode();
            if (TxTP != 0UL) hash ^= TxTP.GetHashCode();
            if (Time != 0L) hash ^= Time.GetHashCode();
            if (ConnectedViaOffice != false) hash ^= ConnectedViaOffice.GetHashCode();
            if (TcpMode != false) hash ^= TcpMode.GetHashCode();
            if (AccountName.Length != 0) hash ^= AccountName.GetHashCode();
            if (AccountId != 0) hash ^= AccountId.GetHashCode();
            if (CoBrandingUpdated != false) hash ^= CoBrandingUpdated.GetHashCode();
            if (CoBrandingPreloginEnabled != false) hash ^= CoBrandingPreloginEnabled.GetHashCode();
            if (UserFeedbackConfigUpdated != false) hash ^= UserFeedbackConfigUpdated.GetHashCode();
            if (LowConfidence != false) hash ^= LowConfidence.GetHashCode();
            if (AccessLevel != Proto.SdpClientEnums.SdpAccessLevel.Full) hash ^= AccessLevel.GetHashCode();
            if (AccessLevelForHighConfidence != Proto.SdpClientEnums.SdpAccessLevel.Full) hash ^= AccessLevelForHighConfidence.GetHashCode();
            if (PolicyMessage.Length != 0) hash ^= PolicyMessage.GetHashCode();
            // The list is hashed even when empty, unlike the guarded fields around it; an empty
            // list contributes the same value in every message, so equality and hashing still
            // agree.
            hash ^= utilization_.GetHashCode();
            if (ManagedNetwork.Length != 0) hash ^= ManagedNetwork.GetHashCode();
            if (SplitTunnelEnabled != false) hash ^= SplitTunnelEnabled.GetHashCode();
            if (HideNoPrivateAccess != false) hash ^= HideNoPrivateAccess.GetHashCode();
            if (IsWebOnlyMode != false) hash ^= IsWebOnlyMode.GetHashCode();
            if (ShowUserPrivateAccessButton != false) hash ^= ShowUserPrivateAccessButton.GetHashCode();
            if (UserPrivateAccessButtonDisabledState != false) hash ^= UserPrivateAccessButtonDisabledState.GetHashCode();
            if (UserLanBlockingBypassAllowed != false) hash ^= UserLanBlockingBypassAllowed.GetHashCode();
            if (UserLanBlockingBypassEnabled != false) hash ^= UserLanBlockingBypassEnabled.GetHashCode();
            if (ExIp.Length != 0) hash ^= ExIp.GetHashCode();
            if (ShowConnectionTimer != false) hash ^= ShowConnectionTimer.GetHashCode();
            if (ClientCountryCode.Length != 0) hash ^= ClientCountryCode.GetHashCode();
            // The guard uses ==, so -0.0 is skipped here while Equals tells it apart from 0.0 by
            // bits. Two messages that differ only in the sign of a zero coordinate are unequal but
            // share a hash, which the hashing rules allow.
            if (ClientLatitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ClientLatitude);
            if (ClientLongitude != 0D) hash ^= pbc::ProtobufEqualityComparers.BitwiseDoubleEqualityComparer.GetHashCode(ClientLongitude);
            if (PopLocation.Length != 0) hash ^= PopLocation.GetHashCode();
            if (ShowPopLocation != false) hash ^= ShowPopLocation.GetHashCode();
            // Unknown fields join the hash only when the set exists, in line with Equals treating
            // a null set as different from a non-null one.
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            // Renders the message as JSON text through the library's diagnostic formatter; this is
            // meant for logs and debugging, not for a wire format.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            // WriteRawMessage routes into InternalWriteTo below through the IBufferMessage
            // interface, so there is one place that decides what bytes are written.
            output.WriteRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            // Each field is written as a tag varint, (field number << 3) | wire type, then its
            // value. For InIp that is (1 << 3) | 2 = 10, where 2 marks a length-prefixed string.
            if (InIp.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(InIp);
            }
            if (LcIP.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(LcIP);
            }
            if (SAdr.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(SAdr);
            }
            if (SNme.Length != 0) {
                output.WriteRawTag(34);
                output.WriteString(SNme);
            }
            if (PopId != 0) {
                // PopId is field 5 with the varint wire type 0, giving tag (5 << 3) | 0 = 40 in a
                // single byte.
                output.WriteRawTag(40);
                output.WriteInt32(PopId);
            }
            if (NowTime != 0L) {
                output.WriteRawTag(48);
                output.WriteInt64(NowTime);
            }
            if (StartTime != 0L) {
                output.WriteRawTag(56);
                output.WriteInt64(StartTime);
            }
            if (Lrs != 0) {
                output.WriteRawTag(64);
                output.WriteInt32(Lrs);
            }
            if (Rtt != 0) {
                output.WriteRawTag(72);
                output.WriteInt32(Rtt);
            }
            if (Drop != 0) {
                output.WriteRawTag(80);
                output.WriteInt32(Drop);
            }
            if (RxCB != 0UL) {
                // Field 11 as a varint gives tag 88; fields 12 to 15 continue in steps of 8 (96,
                // 104, 112, 120), the last tags that fit in one byte.
                output.WriteRawTag(88);
                output.WriteUInt64(RxCB);
            }
            if (TxCB != 0UL) {
                output.WriteRawTag(96);
                output.WriteUInt64(TxCB);
            }
            if (RxTB != 0UL) {
                output.WriteRawTag(104);
                output.WriteUInt64(RxTB);
            }
            if (TxTB != 0UL) {
                output.WriteRawTag(112);
                output.WriteUInt64(TxTB);
            }
            if (RxTP != 0UL) {
                output.WriteRawTag(120);
                output.WriteUInt64(RxTP);
            }
            if (TxTP != 0UL) {
                // Field 16 gives tag 128, which needs two varint bytes: the low seven bits, 0,
                // with the continuation bit set (128), then the remaining 1. This is why
                // WriteRawTag takes two arguments from here on.
                output.WriteRawTag(128, 1);
                output.WriteUInt64(TxTP);
            }
            if (Time != 0L) {
                output.WriteRawTag(136, 1);
                output.WriteInt64(Time);
            }
            if (ConnectedViaOffice != false) {
                // Field 18 as a varint: 18 << 3 = 144, which is just the first byte 144 followed
                // by 1, because 144 - 128 = 16 is still under 128 only once the continuation bit
                // is counted.
                output.WriteRawTag(144, 1);
                output.WriteBool(ConnectedViaOffice);
            }
            if (TcpMode != false) {
                // Field 20 gives tag 160 (160, 1); nothing is written for field 19 because this
                // class has no field with that number.
                output.WriteRawTag(160, 1);
                output.WriteBool(TcpMode);
            }
            if (AccountName.Length != 0) {
                output.WriteRawTag(170, 1);
                output.WriteString(AccountName);
            }
            if (AccountId != 0) {
                output.WriteRawTag(176, 1);
                output.WriteUInt32(AccountId);
            }
            if (CoBrandingUpdated != false) {
                output.WriteRawTag(184, 1);
                output.WriteBool(CoBrandingUpdated);
            }
            if (CoBrandingPreloginEnabled != false) {
                output.WriteRawTag(192, 1);
                output.WriteBool(CoBrandingPreloginEnabled);
            }
            if (UserFeedbackConfigUpdated != false) {
                output.WriteRawTag(200, 1);
                output.WriteBool(UserFeedbackConfigUpdated);
            }
            if (LowConfidence != false) {
                // Field 26 gives tag 208, written as 208, 1; like every bool here, a true value
                // then costs one payload byte.
                output.WriteRawTag(208, 1);
                output.WriteBool(LowConfidence);
            }
            if (AccessLevel != Proto.SdpClientEnums.SdpAccessLevel.Full) {
                output.WriteRawTag(216, 1);
                // The enum goes out as its underlying int, so any value stored through the setter,
                // named or not, round-trips unchanged; only Full is left out.
                output.WriteEnum((int) AccessLevel);
            }
            if (AccessLevelForHighConfidence != Proto.SdpClientEnums.SdpAccessLevel.Full) {
                output.WriteRawTag(224, 1);
                output.WriteEnum((int) AccessLevelForHighConfidence);
            }
            if (PolicyMessage.Length != 0) {
                output.WriteRawTag(234, 1);
                output.WriteString(PolicyMessage);
            }
            // Writes each list element with tag 242 and its own length prefix, in list order; an
            // empty list writes nothing. Its place between fields 29 and 31 keeps the output in
            // field-number order.
            utilization_.WriteTo(ref output, _repeated_utilization_codec);
            if (ManagedNetwork.Length != 0) {
                output.WriteRawTag(250, 1);
                output.WriteString(ManagedNetwork);
            }
            if (SplitTunnelEnabled != false) {
                // Field 32 gives tag 256, whose varint form is 128, 2: low bits 0 with the
                // continuation bit, then 256 >> 7 = 2.
                output.WriteRawTag(128, 2);
                output.WriteBool(SplitTunnelEnabled);
            }
            if (HideNoPrivateAccess != false) {
                output.WriteRawTag(136, 2);
                output.WriteBool(HideNoPrivateAccess);
            }
            if (IsWebOnlyMode != false) {
                output.WriteRawTag(144, 2);
                output.WriteBool(IsWebOnlyMode);
            }
            if (ShowUserPrivateAccessButton != false) {
                output.WriteRawTag(152, 2);
                output.WriteBool(ShowUserPrivateAccessButton);
            }
            if (UserPrivateAccessButtonDisabledState != false) {
                output.WriteRawTag(160, 2);
                output.WriteBool(UserPrivateAccessButtonDisabledState);
            }
            if (UserLanBlockingBypassAllowed != false) {
                output.WriteRawTag(168, 2);
                output.WriteBool(UserLanBlockingBypassAllowed);
            }
            if (UserLanBlockingBypassEnabled != false) {
                output.WriteRawTag(176, 2);
                output.WriteBool(UserLanBlockingBypassEnabled);
            }
            if (ExIp.Length != 0) {
                output.WriteRawTag(186, 2);
                output.WriteString(ExIp);
            }
            if (ShowConnectionTimer != false) {
                output.WriteRawTag(192, 2);
                output.WriteBool(ShowConnectionTimer);
            }
            if (ClientCountryCode.Length != 0) {
                output.WriteRawTag(202, 2);
                output.WriteString(ClientCountryCode);
            }
            if (ClientLatitude != 0D) {
                // Field 42 with wire type 1 (fixed 64-bit) gives tag (42 << 3) | 1 = 337, written
                // as 209, 2 because 337 - 256 = 81 and 81 + 128 = 209.
                output.WriteRawTag(209, 2);
                output.WriteDouble(ClientLatitude);
            }
            if (ClientLongitude != 0D) {
                output.WriteRawTag(217, 2);
                output.WriteDouble(ClientLongitude);
            }
            if (PopLocation.Length != 0) {
                output.WriteRawTag(226, 2);
                output.WriteString(PopLocation);
            }
            if (ShowPopLocation != false) {
                output.WriteRawTag(232, 2);
                // ShowPopLocation is the highest field, 45, with tag 360 written as 232, 2; any
                // later field would follow the same pattern with larger tags.
                output.WriteBool(ShowPopLocation);
            }
            // Unknown fields go last. They come after every known field, so they follow field 45
            // in the output.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            // Returns the exact number of bytes InternalWriteTo will produce. Each guard here must
            // match the guard there, since the library sizes buffers and length prefixes from this
            // total before writing.
            int size = 0;
            if (InIp.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(InIp);
            }
            if (LcIP.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(LcIP);
            }
            if (SAdr.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(SAdr);
            }
            if (SNme.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(SNme);
            }
            if (PopId != 0) {
                // For negative ints ComputeInt32Size returns 10, matching the sign-extended
                // varint: PopId = -1 costs 1 + 10 = 11 bytes, while PopId = 5 costs 1 + 1 = 2.
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(PopId);
            }
            if (NowTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(NowTime);
            }
            if (StartTime != 0L) {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(StartTime);
            }
            if (Lrs != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Lrs);
            }
            if (Rtt != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Rtt);
            }
            if (Drop != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Drop);
            }
            if (RxCB != 0UL) {
                size += 1 + pb::CodedOutputStream.ComputeUInt64Size(RxCB);
            }
            if (TxCB != 0UL) {
                size += 1 + pb::CodedOutputStream.ComputeUInt64Size(TxCB);
            }
            if (RxTB != 0UL) {
                size += 1 + pb::CodedOutputStream.ComputeUInt64Size(RxTB);
            }
            if (TxTB != 0UL) {
                size += 1 + pb::CodedOutputStream.ComputeUInt64Size(TxTB);
            }
            if (RxTP != 0UL) {
                size += 1 + pb::CodedOutputStream.ComputeUInt64Size(RxTP);
            }
            if (TxTP != 0UL) {
                // From field 16 the tag costs two bytes, so the constant changes from 1 to 2; it
                // must match the two-byte WriteRawTag call in InternalWriteTo.
                size += 2 + pb::CodedOutputStream.ComputeUInt64Size(TxTP);
            }
            if (Time != 0L) {
                size += 2 + pb::CodedOutputStream.ComputeInt64Size(Time);
            }
            if (ConnectedViaOffice != false) {
                // Two tag bytes plus one byte for the bool payload; the value is known to be true
                // here, so its size never varies.
                size += 2 + 1;
            }
            if (TcpMode != false) {
                size += 2 + 1;
            }
            if (AccountName.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(AccountName);
            }
            if (AccountId != 0) {
                // ComputeUInt32Size gives one to five bytes for AccountId, so a value of 200 costs
                // 2 + 2 = 4 bytes.
                size += 2 + pb::CodedOutputStream.ComputeUInt32Size(AccountId);
            }
            if (CoBrandingUpdated != false) {
                size += 2 + 1;
            }
            if (CoBrandingPreloginEnabled != false) {
                size += 2 + 1;
            }
            if (UserFeedbackConfigUpdated != false) {
                size += 2 + 1;
            }
            if (LowConfidence != false) {
                size += 2 + 1;
            }
            if (AccessLevel != Proto.SdpClientEnums.SdpAccessLevel.Full) {
                // An enum is sized like an int32 varint from its underlying value, so a negative
                // enum value would take ten bytes.
                size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AccessLevel);
            }
            if (AccessLevelForHighConfidence != Proto.SdpClientEnums.SdpAccessLevel.Full) {
                size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) AccessLevelForHighConfidence);
            }
            if (PolicyMessage.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(PolicyMessage);
            }
            // The list sizes itself with the same codec it writes with: for each element, the one
            // tag byte that 242 fits in (242 < 256 but needs two varint bytes), the length prefix
            // and the element's own size. An empty list adds 0.
            size += utilization_.CalculateSize(_repeated_utilization_codec);
            if (ManagedNetwork.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ManagedNetwork);
            }
            if (SplitTunnelEnabled != false) {
                size += 2 + 1;
            }
            if (HideNoPrivateAccess != false) {
                size += 2 + 1;
            }
            if (IsWebOnlyMode != false) {
                size += 2 + 1;
            }
            if (ShowUserPrivateAccessButton != false) {
                size += 2 + 1;
            }
            if (UserPrivateAccessButtonDisabledState != false) {
                size += 2 + 1;
            }
            if (UserLanBlockingBypassAllowed != false) {
                size += 2 + 1;
            }
            if (UserLanBlockingBypassEnabled != false) {
                size += 2 + 1;
            }
            if (ExIp.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ExIp);
            }
            if (ShowConnectionTimer != false) {
                size += 2 + 1;
            }
            if (ClientCountryCode.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(ClientCountryCode);
            }
            if (ClientLatitude != 0D) {
                // Two tag bytes plus the fixed eight bytes of a double, 10 in all, whatever the
                // coordinate's value.
                size += 2 + 8;
            }
            if (ClientLongitude != 0D) {
                size += 2 + 8;
            }
            if (PopLocation.Length != 0) {
                size += 2 + pb::CodedOutputStream.ComputeStringSize(PopLocation);
            }
            if (ShowPopLocation != false) {
                size += 2 + 1;
            }
            if (_unknownFields != null) {
                // Unknown fields are counted with their original tags and payloads, matching what
                // WriteTo copies out after field 45.
                size += _unknownFields.CalculateSize();
            }
            // A message with every field at its default and no unknown fields has size 0 and
            // serialises to no bytes at all.
            return size;
        }

        /// <summary>
        /// This is proto3 merge semantics. Only values in other that differ from their default
        /// overwrite this instance. A merge can therefore never clear a field back to "", 0, false
        /// or the Full access level; a direct assignment is needed for that. A null other is a
        /// no-op.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(S2cVPNStateExtra other) {
            if (other == null) {
                return;
            }
            if (other.InIp.Length != 0) {
                // Assigns through the property, so the null guard still applies; other's strings
                // are never null, so it cannot throw here.
                InIp = other.InIp;
            }
            if (other.LcIP.Length != 0) {
                LcIP = other.LcIP;
            }
            if (other.SAdr.Length != 0) {
                SAdr = other.SAdr;
            }
            if (other.SNme.Length != 0) {
                SNme = other.SNme;
            }
            if (other.PopId != 0) {
                // Example: this has PopId = 7 and other has PopId = 0; the guard fails and PopId
                // stays 7. With other.PopId = 9 it becomes 9.
                PopId = other.PopId;
            }
            if (other.NowTime != 0L) {
                NowTime = other.NowTime;
            }
            if (other.StartTime != 0L) {
                StartTime = other.StartTime;
            }
            if (other.Lrs != 0) {
                Lrs = other.Lrs;
            }
            if (other.Rtt != 0) {
                Rtt = other.Rtt;
            }
            if (other.Drop != 0) {
                Drop = other.Drop;
            }
            if (other.RxCB != 0UL) {
                RxCB = other.RxCB;
            }
            if (other.TxCB != 0UL) {
                TxCB = other.TxCB;
            }
            if (other.RxTB != 0UL) {
                RxTB = other.RxTB;
            }
            if (other.TxTB != 0UL) {
                TxTB = other.TxTB;
            }
            if (other.RxTP != 0UL) {
                RxTP = other.RxTP;
            }
            if (other.TxTP != 0UL) {
                TxTP = other.TxTP;
            }
            if (other.Time != 0L) {
                Time = other.Time;
            }
            if (other.ConnectedViaOffice != false) {
                // A bool can only be switched on by a merge: true in other sets true here, and
                // false in other leaves this flag unchanged.
                ConnectedViaOffice = other.ConnectedViaOffice;
            }
            if (other.TcpMode != false) {
                TcpMode = other.TcpMode;
            }
            if (other.AccountName.Length != 0) {
                AccountName = other.AccountName;
            }
            if (other.AccountId != 0) {
                AccountId = other.AccountId;
            }
            if (other.CoBrandingUpdated != false) {
                CoBrandingUpdated = other.CoBrandingUpdated;
            }
            if (other.CoBrandingPreloginEnabled != false) {
                CoBrandingPreloginEnabled = other.CoBrandingPreloginEnabled;
            }
            if (other.UserFeedbackConfigUpdated != false) {
                UserFeedbackConfigUpdated = other.UserFeedbackConfigUpdated;
            }
            if (other.LowConfidence != false) {
                LowConfidence = other.LowConfidence;
            }
            // Full in other is treated as "no value" and does not overwrite the current level.
            if (other.AccessLevel != Proto.SdpClientEnums.SdpAccessLevel.Full) {
                AccessLevel = other.AccessLevel;
            }
            if (other.AccessLevelForHighConfidence != Proto.SdpClientEnums.SdpAccessLevel.Full) {
                AccessLevelForHighConfidence = other.AccessLevelForHighConfidence;
            }
            if (other.PolicyMessage.Length != 0) {
                PolicyMessage = other.PolicyMessage;
            }
            // The list is appended to, not replaced: if this has 2 utilization entries and other
            // has 3, this ends with 5, its own first. Merging the same message twice therefore
            // doubles its entries.
            utilization_.Add(other.utilization_);
            if (other.ManagedNetwork.Length != 0) {
                ManagedNetwork = other.ManagedNetwork;
            }
            if (other.SplitTunnelEnabled != false) {
                SplitTunnelEnabled = other.SplitTunnelEnabled;
            }
            if (other.HideNoPrivateAccess != false) {
                HideNoPrivateAccess = other.HideNoPrivateAccess;
            }
            if (other.IsWebOnlyMode != false) {
                IsWebOnlyMode = other.IsWebOnlyMode;
            }
            if (other.ShowUserPrivateAccessButton != false) {
                ShowUserPrivateAccessButton = other.ShowUserPrivateAccessButton;
            }
            if (other.UserPrivateAccessButtonDisabledState != false) {
                UserPrivateAccessButtonDisabledState = other.UserPrivateAccessButtonDisabledState;
            }
            if (other.UserLanBlockingBypassAllowed != false) {
                UserLanBlockingBypassAllowed = other.UserLanBlockingBypassAllowed;
            }
            if (other.UserLanBlockingBypassEnabled != false) {
                UserLanBlockingBypassEnabled = other.UserLanBlockingBypassEnabled;
            }
            if (other.ExIp.Length != 0) {
                ExIp = other.ExIp;
            }
            if (other.ShowConnectionTimer != false) {
                ShowConnectionTimer = other.ShowConnectionTimer;
            }
            if (other.ClientCountryCode.Length != 0) {
                ClientCountryCode = other.ClientCountryCode;
            }
            if (other.ClientLatitude != 0D) {
                // The guard uses != 0D, so neither 0.0 nor -0.0 in other replaces a coordinate
                // already set here, while a NaN in other does.
                ClientLatitude = other.ClientLatitude;
            }
            if (other.ClientLongitude != 0D) {
                ClientLongitude = other.ClientLongitude;
            }
            if (other.PopLocation.Length != 0) {
                PopLocation = other.PopLocation;
            }
            if (other.ShowPopLocation != false) {
                ShowPopLocation = other.ShowPopLocation;
            }
            // The library merges other's unknown fields into this set and returns the result,
            // creating the set when this one is still null and keeping it null when both are.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            // ReadRawMessage hands the stream to InternalMergeFrom below. Fields read from the
            // stream are merged into whatever this instance already holds.
            input.ReadRawMessage(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            // ReadTag returns 0 once the input is used up, which ends the loop. Fields may come in
            // any order and repeat; for a scalar field the last occurrence read wins.
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        // Matches on the whole tag, wire type included, so a known field sent with
                        // an unexpected wire type (for example field 1 as varint tag 8) lands here
                        // and is kept as unknown instead of being set.
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        // Unlike MergeFrom(other), a value read here is assigned even when it is
                        // the default: an explicit empty string on the wire overwrites an InIp set
                        // earlier.
                        InIp = input.ReadString();
                        break;
                    }
                    case 18: {
                        LcIP = input.ReadString();
                        break;
                    }
                    case 26: {
                        SAdr = input.ReadString();
                        break;
                    }
                    case 34: {
                        SNme = input.ReadString();
                        break;
                    }
                    case 40: {
                        // ReadInt32 reads the varint and keeps its low 32 bits, so the ten-byte
                        // form written for a negative value comes back as the same negative int.
                        PopId = input.ReadInt32();
                        break;
                    }
                    case 48: {
                        NowTime = input.ReadInt64();
                        break;
                    }
                    case 56: {
                        StartTime = input.ReadInt64();
                        break;
                    }
                    case 64: {
                        Lrs = input.ReadInt32();
                        break;
                    }
                    case 72: {
                        Rtt = input.ReadInt32();
                        break;
                    }
                    case 80: {
                        Drop = input.ReadInt32();
                        break;
                    }
                    case 88: {
                        RxCB = input.ReadUInt64();
                        break;
                    }
                    case 96: {
                        TxCB = input.ReadUInt64();
                        break;
                    }
                    case 104: {
                        RxTB = input.ReadUInt64();
                        break;
                    }
                    case 112: {
                        TxTB = input.ReadUInt64();
                        break;
                    }
                    case 120: {
                        RxTP = input.ReadUInt64();
                        break;
                    }
                    case 128: {
                        // 128 is the decoded tag value; the two bytes 128, 1 written for TxTP
                        // decode to 0 + (1 << 7) = 128, which is why this case uses a single
                        // number.
                        TxTP = input.ReadUInt64();
                        break;
                    }
                    case 136: {
                        Time = input.ReadInt64();
                        break;
                    }
                    case 144: {
                        ConnectedViaOffice = input.ReadBool();
                        break;
                    }
                    case 160: {
                        // Tag 160 is field 20; a tag of 152, which would be field 19, has no case
                        // and is stored as unknown by the default branch.
                        TcpMode = input.ReadBool();
                        break;
                    }
                    case 170: {
                        AccountName = input.ReadString();
                        break;
                    }
                    case 176: {
                        AccountId = input.ReadUInt32();
                        break;
                    }
                    case 184: {
                        CoBrandingUpdated = input.ReadBool();
                        break;
                    }
                    case 192: {
                        CoBrandingPreloginEnabled = input.ReadBool();
                        break;
                    }
                    case 200: {
                        UserFeedbackConfigUpdated = input.ReadBool();
                        break;
                    }
                    case 208: {
                        LowConfidence = input.ReadBool();
                        break;
                    }
                    case 216: {
                        // ReadEnum returns a raw int and the cast keeps it even when it names no
                        // member of SdpAccessLevel, so such values pass through and are written
                        // back unchanged.
                        AccessLevel = (Proto.SdpClientEnums.SdpAccessLevel) input.ReadEnum();
                        break;
                    }
                    case 224: {
                        AccessLevelForHighConfidence = (Proto.SdpClientEnums.SdpAccessLevel) input.ReadEnum();
                        break;
                    }
                    case 234: {
                        PolicyMessage = input.ReadString();
                        break;
                    }
                    case 242: {
                        // AddEntriesFrom parses each element with the codec's parser and appends
                        // it, so a list arriving in several tag-242 entries builds up in order,
                        // and parsing into a non-empty message adds to its existing entries.
                        utilization_.AddEntriesFrom(ref input, _repeated_utilization_codec);
                        break;
                    }
                    case 250: {
                        ManagedNetwork = input.ReadString();
                        break;
                    }
                    case 256: {
                        // Tag 256 is field 32 as a varint, decoded from the bytes 128, 2 that
                        // InternalWriteTo produces.
                        SplitTunnelEnabled = input.ReadBool();
                        break;
                    }
                    case 264: {
                        HideNoPrivateAccess = input.ReadBool();
                        break;
                    }
                    case 272: {
                        IsWebOnlyMode = input.ReadBool();
                        break;
                    }
                    case 280: {
                        ShowUserPrivateAccessButton = input.ReadBool();
                        break;
                    }
                    case 288: {
                        UserPrivateAccessButtonDisabledState = input.ReadBool();
                        break;
                    }
                    case 296: {
                        UserLanBlockingBypassAllowed = input.ReadBool();
                        break;
                    }
                    case 304: {
                        UserLanBlockingBypassEnabled = input.ReadBool();
                        break;
                    }
                    case 314: {
                        ExIp = input.ReadString();
                        break;
                    }
                    case 320: {
                        ShowConnectionTimer = input.ReadBool();
                        break;
                    }
                    case 330: {
                        ClientCountryCode = input.ReadString();
                        break;
                    }
                    case 337: {
                        // Tag 337 is field 42 with the fixed 64-bit wire type; ReadDouble takes
                        // exactly eight little-endian bytes.
                        ClientLatitude = input.ReadDouble();
                        break;
                    }
                    case 345: {
                        ClientLongitude = input.ReadDouble();
                        break;
                    }
                    case 354: {
                        PopLocation = input.ReadString();
                        break;
                    }
                    case 360: {
                        // Tag 360 is field 45, the highest number this class knows; any larger tag
                        // falls to the default branch and is kept in _unknownFields.
                        ShowPopLocation = input.ReadBool();
                        break;
                    }
                }
            }
        }

    }

