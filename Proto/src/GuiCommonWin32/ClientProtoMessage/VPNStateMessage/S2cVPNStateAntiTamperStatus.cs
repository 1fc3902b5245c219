using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = Google.Protobuf;
using pbr = Google.Protobuf.Reflection;

    public sealed class S2cVPNStateAntiTamperStatus : pb::IMessage<S2cVPNStateAntiTamperStatus>, pb::IMessage, IEquatable<S2cVPNStateAntiTamperStatus>, pb::IDeepCloneable<S2cVPNStateAntiTamperStatus>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<S2cVPNStateAntiTamperStatus> _parser = new pb::MessageParser<S2cVPNStateAntiTamperStatus>(() => new S2cVPNStateAntiTamperStatus());

        private pb::UnknownFieldSet _unknownFields;

        public const int ProtectionLevelFieldNumber = 1;
        private global::Proto.SdpClientEnums.AntiTamperProtectLevel protectionLevel_;

        public const int IsActiveFieldNumber = 2;
        private bool isActive_;

        public const int TimeoutFieldNumber = 3;
        private long timeout_;

        public const int ProtectStateFieldNumber = 4;
        private global::Proto.ClientAntiTamper.ProtectState protectState_;

        public const int BypassStartTimestampFieldNumber = 5;
        private long bypassStartTimestamp_;

        public const int BypassDurationSecFieldNumber = 6;
        private uint bypassDurationSec_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<S2cVPNStateAntiTamperStatus> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return IpcReflection.Descriptor.MessageTypes[45]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateAntiTamperStatus()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateAntiTamperStatus(S2cVPNStateAntiTamperStatus other) : this()
        {
            protectionLevel_ = other.protectionLevel_;
            isActive_ = other.isActive_;
            timeout_ = other.timeout_;
            protectState_ = other.protectState_ != null ? other.protectState_.Clone() : null;
            bypassStartTimestamp_ = other.bypassStartTimestamp_;
            bypassDurationSec_ = other.bypassDurationSec_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateAntiTamperStatus Clone()
        {
            return new S2cVPNStateAntiTamperStatus(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Proto.SdpClientEnums.AntiTamperProtectLevel ProtectionLevel
        {
            get { return protectionLevel_; }
            set { protectionLevel_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool IsActive
        {
            get { return isActive_; }
            set { isActive_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long Timeout
        {
            get { return timeout_; }
            set { timeout_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public global::Proto.ClientAntiTamper.ProtectState ProtectState
        {
            get { return protectState_; }
            set { protectState_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long BypassStartTimestamp
        {
            get { return bypassStartTimestamp_; }
            set { bypassStartTimestamp_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public uint BypassDurationSec
        {
            get { return bypassDurationSec_; }
            set { bypassDurationSec_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as S2cVPNStateAntiTamperStatus);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(S2cVPNStateAntiTamperStatus other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (ProtectionLevel != other.ProtectionLevel) return false;
            if (IsActive != other.IsActive) return false;
            if (Timeout != other.Timeout) return false;
            if (!Equals(ProtectState, other.ProtectState)) return false;
            if (BypassStartTimestamp != other.BypassStartTimestamp) return false;
            if (BypassDurationSec != other.BypassDurationSec) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (ProtectionLevel != 0) hash ^= ProtectionLevel.GetHashCode();
            if (IsActive) hash ^= IsActive.GetHashCode();
            if (Timeout != 0L) hash ^= Timeout.GetHashCode();
            if (protectState_ != null) hash ^= ProtectState.GetHashCode();
            if (BypassStartTimestamp != 0L) hash ^= BypassStartTimestamp.GetHashCode();
            if (BypassDurationSec != 0) hash ^= BypassDurationSec.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override string ToString()
        {
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output)
        {
            output.WriteRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output)
        {
            if (ProtectionLevel != 0)
            {
                output.WriteRawTag(8);
                output.WriteEnum((int)ProtectionLevel);
            }
            if (IsActive)
            {
                output.WriteRawTag(16);
                output.WriteBool(IsActive);
            }
            if (Timeout != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(Timeout);
            }
            if (protectState_ != null)
            {
                output.WriteRawTag(34);
                output.WriteMessage(ProtectState);
            }
            if (BypassStartTimestamp != 0L)
            {
                output.WriteRawTag(40);
                output.WriteInt64(BypassStartTimestamp);
            }
            if (BypassDurationSec != 0)
            {
                output.WriteRawTag(48);
                output.WriteUInt32(BypassDurationSec);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(ref output);
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public int CalculateSize()
        {
            int size = 0;
            if (ProtectionLevel != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeEnumSize((int)ProtectionLevel);
            }
            if (IsActive)
            {
                size += 1 + 1;
            }
            if (Timeout != 0L)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timeout);
            }
            if (protectState_ != null)
            {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ProtectState);
            }
            if (BypassStartTimestamp != 0L)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(BypassStartTimestamp);
            }
            if (BypassDurationSec != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(BypassDurationSec);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(S2cVPNStateAntiTamperStatus other)
        {
            if (other == null)
            {
                return;
            }
            if (other.ProtectionLevel != 0)
            {
                ProtectionLevel = other.ProtectionLevel;
            }
            if (other.IsActive)
            {
                IsActive = other.IsActive;
            }
            if (other.Timeout != 0L)
            {
                Timeout = other.Timeout;
            }
            if (other.protectState_ != null)
            {
                if (protectState_ == null)
                {
                    ProtectState = new global::Proto.ClientAntiTamper.ProtectState();
                }
                ProtectState.MergeFrom(other.ProtectState);
            }
            if (other.BypassStartTimestamp != 0L)
            {
                BypassStartTimestamp = other.BypassStartTimestamp;
            }
            if (other.BypassDurationSec != 0)
            {
                BypassDurationSec = other.BypassDurationSec;
            }
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input)
        {
            input.ReadRawMessage(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    default:
                        _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8:
                        ProtectionLevel = (global::Proto.SdpClientEnums.AntiTamperProtectLevel)input.ReadEnum();
                        break;
                    case 16:
                        IsActive = input.ReadBool();
                        break;
                    case 24:
                        Timeout = input.ReadInt64();
                        break;
                    case 34:
                        if (protectState_ == null)
                        {
                            ProtectState = new global::Proto.ClientAntiTamper.ProtectState();
                        }
                        input.ReadMessage(ProtectState);
                        break;
                    case 40:
                        BypassStartTimestamp = input.ReadInt64();
                        break;
                    case 48:
                        BypassDurationSec = input.ReadUInt32();
                        break;
                }
            }
        }
    }
