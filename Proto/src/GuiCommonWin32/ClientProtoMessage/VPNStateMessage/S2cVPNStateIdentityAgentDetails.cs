using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = Google.Protobuf;
using pbr = Google.Protobuf.Reflection;

    public sealed class S2cVPNStateIdentityAgentDetails : pb::IMessage<S2cVPNStateIdentityAgentDetails>, pb::IMessage, IEquatable<S2cVPNStateIdentityAgentDetails>, pb::IDeepCloneable<S2cVPNStateIdentityAgentDetails>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<S2cVPNStateIdentityAgentDetails> _parser = new pb::MessageParser<S2cVPNStateIdentityAgentDetails>(() => new S2cVPNStateIdentityAgentDetails());

        private pb::UnknownFieldSet _unknownFields;

        public const int StatusFieldNumber = 1;
        private bool status_;

        public const int UaUsernameFieldNumber = 2;
        private string uaUsername_ = "";

        public const int UaLastTimeFieldNumber = 3;
        private long uaLastTime_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<S2cVPNStateIdentityAgentDetails> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return IpcReflection.Descriptor.MessageTypes[43]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateIdentityAgentDetails()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateIdentityAgentDetails(S2cVPNStateIdentityAgentDetails other) : this()
        {
            status_ = other.status_;
            uaUsername_ = other.uaUsername_;
            uaLastTime_ = other.uaLastTime_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateIdentityAgentDetails Clone()
        {
            return new S2cVPNStateIdentityAgentDetails(this);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Status
        {
            get { return status_; }
            set { status_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public string UaUsername
        {
            get { return uaUsername_; }
            set { uaUsername_ = pb::ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public long UaLastTime
        {
            get { return uaLastTime_; }
            set { uaLastTime_ = value; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override bool Equals(object other)
        {
            return Equals(other as S2cVPNStateIdentityAgentDetails);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(S2cVPNStateIdentityAgentDetails other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Status != other.Status) return false;
            if (UaUsername != other.UaUsername) return false;
            if (UaLastTime != other.UaLastTime) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Status) hash ^= Status.GetHashCode();
            if (UaUsername.Length != 0) hash ^= UaUsername.GetHashCode();
            if (UaLastTime != 0L) hash ^= UaLastTime.GetHashCode();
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
            if (Status)
            {
                output.WriteRawTag(8);
                output.WriteBool(Status);
            }
            if (UaUsername.Length != 0)
            {
                output.WriteRawTag(18);
                output.WriteString(UaUsername);
            }
            if (UaLastTime != 0L)
            {
                output.WriteRawTag(24);
                output.WriteInt64(UaLastTime);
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
            if (Status)
            {
                size += 1 + 1;
            }
            if (UaUsername.Length != 0)
            {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(UaUsername);
            }
            if (UaLastTime != 0L)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(UaLastTime);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(S2cVPNStateIdentityAgentDetails other)
        {
            if (other == null)
            {
                return;
            }
            if (other.Status)
            {
                Status = other.Status;
            }
            if (other.UaUsername.Length != 0)
            {
                UaUsername = other.UaUsername;
            }
            if (other.UaLastTime != 0L)
            {
                UaLastTime = other.UaLastTime;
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
                        Status = input.ReadBool();
                        break;
                    case 18:
                        UaUsername = input.ReadString();
                        break;
                    case 24:
                        UaLastTime = input.ReadInt64();
                        break;
                }
            }
        }
    }
