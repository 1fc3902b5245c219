using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using pb = Google.Protobuf;
using pbr = Google.Protobuf.Reflection;

    public sealed class S2cVPNStateSupportAssistStatus : pb::IMessage<S2cVPNStateSupportAssistStatus>, pb::IMessage, IEquatable<S2cVPNStateSupportAssistStatus>, pb::IDeepCloneable<S2cVPNStateSupportAssistStatus>, pb::IBufferMessage
    {
        private static readonly pb::MessageParser<S2cVPNStateSupportAssistStatus> _parser = new pb::MessageParser<S2cVPNStateSupportAssistStatus>(() => new S2cVPNStateSupportAssistStatus());

        private pb::UnknownFieldSet _unknownFields;

        public const int IsActiveFieldNumber = 1;
        private bool isActive_;

        public const int TimeoutFieldNumber = 2;
        private long timeout_;

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pb::MessageParser<S2cVPNStateSupportAssistStatus> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor
        {
            get { return IpcReflection.Descriptor.MessageTypes[44]; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateSupportAssistStatus()
        {
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateSupportAssistStatus(S2cVPNStateSupportAssistStatus other) : this()
        {
            isActive_ = other.isActive_;
            timeout_ = other.timeout_;
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public S2cVPNStateSupportAssistStatus Clone()
        {
            return new S2cVPNStateSupportAssistStatus(this);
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
        public override bool Equals(object other)
        {
            return Equals(other as S2cVPNStateSupportAssistStatus);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public bool Equals(S2cVPNStateSupportAssistStatus other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (IsActive != other.IsActive) return false;
            if (Timeout != other.Timeout) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public override int GetHashCode()
        {
            int hash = 1;
            if (IsActive) hash ^= IsActive.GetHashCode();
            if (Timeout != 0L) hash ^= Timeout.GetHashCode();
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
            if (IsActive)
            {
                output.WriteRawTag(8);
                output.WriteBool(IsActive);
            }
            if (Timeout != 0L)
            {
                output.WriteRawTag(16);
                output.WriteInt64(Timeout);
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
            if (IsActive)
            {
                size += 1 + 1;
            }
            if (Timeout != 0L)
            {
                size += 1 + pb::CodedOutputStream.ComputeInt64Size(Timeout);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        [GeneratedCode("protoc", null)]
        public void MergeFrom(S2cVPNStateSupportAssistStatus other)
        {
            if (other == null)
            {
                return;
            }
            if (other.IsActive)
            {
                IsActive = other.IsActive;
            }
            if (other.Timeout != 0L)
            {
                Timeout = other.Timeout;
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
                        IsActive = input.ReadBool();
                        break;
                    case 16:
                        Timeout = input.ReadInt64();
                        break;
                }
            }
        }
    }
