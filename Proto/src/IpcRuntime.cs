using System;
using Google.Protobuf;

public sealed class S2cServiceExit : IMessage<S2cServiceExit>, IMessage, IEquatable<S2cServiceExit>, IDeepCloneable<S2cServiceExit>, IBufferMessage {
	private UnknownFieldSet _unknownFields;

	public const int ExitReasonFieldNumber = 1;

	private ServiceExitReason exitReason_;

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static MessageParser<S2cServiceExit> Parser {
		get {
			return _parser;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
		get {
			return IpcReflection.Descriptor.MessageTypes[69];
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor {
		get {
			return Descriptor;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cServiceExit() {
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cServiceExit(S2cServiceExit other) : this() {
		exitReason_ = other.exitReason_;
		_unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cServiceExit Clone() {
		return new S2cServiceExit(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public ServiceExitReason ExitReason {
		get {
			return exitReason_;
		}

		set {
			exitReason_ = value;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override bool Equals(object other) {
		return Equals(other as S2cServiceExit);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public bool Equals(S2cServiceExit other) {
		if (other == null) {
			return false;
		}

		if (ReferenceEquals(other, this)) {
			return true;
		}

		if (ExitReason != other.ExitReason) return false;
		return Equals(_unknownFields, other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override int GetHashCode() {
		int hash = 1;
		if (ExitReason != 0) hash ^= ExitReason.GetHashCode();
		if (_unknownFields != null) {
			hash ^= _unknownFields.GetHashCode();
		}

		return hash;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override string ToString() {
		return JsonFormatter.ToDiagnosticString(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void WriteTo(CodedOutputStream output) {
		output.WriteRawMessage(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void IBufferMessage.InternalWriteTo(ref WriteContext output) {
		if (ExitReason != 0) {
			output.WriteRawTag(8);
			output.WriteEnum((int) ExitReason);
		}

		if (_unknownFields != null) {
			_unknownFields.WriteTo(ref output);
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public int CalculateSize() {
		int size = 0;
		if (ExitReason != 0) {
			size += 1 + CodedOutputStream.ComputeEnumSize((int) ExitReason);
		}

		if (_unknownFields != null) {
			size += _unknownFields.CalculateSize();
		}

		return size;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(S2cServiceExit other) {
		if (other == null) {
			return;
		}

		if (other.ExitReason != 0) {
			ExitReason = other.ExitReason;
		}

		_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(CodedInputStream input) {
		input.ReadRawMessage(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
				default:
					_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
					break;
				case 8: {
					ExitReason = (ServiceExitReason) input.ReadEnum();
					break;
				}
			}
		}
	}

	private static readonly MessageParser<S2cServiceExit> _parser = new MessageParser<S2cServiceExit>(() => new S2cServiceExit());
}

public sealed class S2cLocalSplitTunnelResult : IMessage<S2cLocalSplitTunnelResult>, IMessage, IEquatable<S2cLocalSplitTunnelResult>, IDeepCloneable<S2cLocalSplitTunnelResult>, IBufferMessage {
	private UnknownFieldSet _unknownFields;

	public const int UploadSuccessFieldNumber = 1;

	private bool uploadSuccess_;

	public const int ErrorMessageFieldNumber = 2;

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static MessageParser<S2cLocalSplitTunnelResult> Parser {
		get {
			return _parser;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
		get {
			return IpcReflection.Descriptor.MessageTypes[70];
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor {
		get {
			return Descriptor;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cLocalSplitTunnelResult() {
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cLocalSplitTunnelResult(S2cLocalSplitTunnelResult other) : this() {
		uploadSuccess_ = other.uploadSuccess_;
		errorMessage_ = other.errorMessage_;
		_unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cLocalSplitTunnelResult Clone() {
		return new S2cLocalSplitTunnelResult(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public bool UploadSuccess {
		get {
			return uploadSuccess_;
		}

		set {
			uploadSuccess_ = value;
		}
	}

	private string errorMessage_ = "";

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public string ErrorMessage {
		get {
			return errorMessage_;
		}

		set {
			errorMessage_ = ProtoPreconditions.CheckNotNull(value, "value");
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override bool Equals(object other) {
		return Equals(other as S2cLocalSplitTunnelResult);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public bool Equals(S2cLocalSplitTunnelResult other) {
		if (other == null) {
			return false;
		}

		if (ReferenceEquals(other, this)) {
			return true;
		}

		if (UploadSuccess != other.UploadSuccess) return false;
		if (ErrorMessage != other.ErrorMessage) return false;
		return Equals(_unknownFields, other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override int GetHashCode() {
		int hash = 1;
		if (UploadSuccess != false) hash ^= UploadSuccess.GetHashCode();
		if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
		if (_unknownFields != null) {
			hash ^= _unknownFields.GetHashCode();
		}

		return hash;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override string ToString() {
		return JsonFormatter.ToDiagnosticString(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void WriteTo(CodedOutputStream output) {
		output.WriteRawMessage(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void IBufferMessage.InternalWriteTo(ref WriteContext output) {
		if (UploadSuccess != false) {
			output.WriteRawTag(8);
			output.WriteBool(UploadSuccess);
		}

		if (ErrorMessage.Length != 0) {
			output.WriteRawTag(18);
			output.WriteString(ErrorMessage);
		}

		if (_unknownFields != null) {
			_unknownFields.WriteTo(ref output);
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public int CalculateSize() {
		int size = 0;
		if (UploadSuccess != false) {
			size += 1 + 1;
		}

		if (ErrorMessage.Length != 0) {
			size += 1 + CodedOutputStream.ComputeStringSize(ErrorMessage);
		}

		if (_unknownFields != null) {
			size += _unknownFields.CalculateSize();
		}

		return size;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(S2cLocalSplitTunnelResult other) {
		if (other == null) {
			return;
		}

		if (other.UploadSuccess != false) {
			UploadSuccess = other.UploadSuccess;
		}

		if (other.ErrorMessage.Length != 0) {
			ErrorMessage = other.ErrorMessage;
		}

		_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(CodedInputStream input) {
		input.ReadRawMessage(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
				default:
					_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
					break;
				case 8: {
					UploadSuccess = input.ReadBool();
					break;
				}
				case 18: {
					ErrorMessage = input.ReadString();
					break;
				}
			}
		}
	}

	private static readonly MessageParser<S2cLocalSplitTunnelResult> _parser = new MessageParser<S2cLocalSplitTunnelResult>(() => new S2cLocalSplitTunnelResult());
}

public sealed class S2cGetInfo : IMessage<S2cGetInfo>, IMessage, IEquatable<S2cGetInfo>, IDeepCloneable<S2cGetInfo>, IBufferMessage {
	private UnknownFieldSet _unknownFields;

	public const int InfoTypeFieldNumber = 1;

	private GetInfoType infoType_;

	public const int InfoFieldNumber = 2;

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static MessageParser<S2cGetInfo> Parser {
		get {
			return _parser;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
		get {
			return IpcReflection.Descriptor.MessageTypes[71];
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	Google.Protobuf.Reflection.MessageDescriptor IMessage.Descriptor {
		get {
			return Descriptor;
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cGetInfo() {
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cGetInfo(S2cGetInfo other) : this() {
		infoType_ = other.infoType_;
		info_ = other.info_;
		_unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public S2cGetInfo Clone() {
		return new S2cGetInfo(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public GetInfoType InfoType {
		get {
			return infoType_;
		}

		set {
			infoType_ = value;
		}
	}

	private string info_ = "";

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public string Info {
		get {
			return info_;
		}

		set {
			info_ = ProtoPreconditions.CheckNotNull(value, "value");
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override bool Equals(object other) {
		return Equals(other as S2cGetInfo);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public bool Equals(S2cGetInfo other) {
		if (other == null) {
			return false;
		}

		if (ReferenceEquals(other, this)) {
			return true;
		}

		if (InfoType != other.InfoType) return false;
		if (Info != other.Info) return false;
		return Equals(_unknownFields, other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override int GetHashCode() {
		int hash = 1;
		if (InfoType != 0) hash ^= InfoType.GetHashCode();
		if (Info.Length != 0) hash ^= Info.GetHashCode();
		if (_unknownFields != null) {
			hash ^= _unknownFields.GetHashCode();
		}

		return hash;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public override string ToString() {
		return JsonFormatter.ToDiagnosticString(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void WriteTo(CodedOutputStream output) {
		output.WriteRawMessage(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void IBufferMessage.InternalWriteTo(ref WriteContext output) {
		if (InfoType != 0) {
			output.WriteRawTag(8);
			output.WriteEnum((int) InfoType);
		}

		if (Info.Length != 0) {
			output.WriteRawTag(18);
			output.WriteString(Info);
		}

		if (_unknownFields != null) {
			_unknownFields.WriteTo(ref output);
		}
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public int CalculateSize() {
		int size = 0;
		if (InfoType != 0) {
			size += 1 + CodedOutputStream.ComputeEnumSize((int) InfoType);
		}

		if (Info.Length != 0) {
			size += 1 + CodedOutputStream.ComputeStringSize(Info);
		}

		if (_unknownFields != null) {
			size += _unknownFields.CalculateSize();
		}

		return size;
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(S2cGetInfo other) {
		if (other == null) {
			return;
		}

		if (other.InfoType != 0) {
			InfoType = other.InfoType;
		}

		if (other.Info.Length != 0) {
			Info = other.Info;
		}

		_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	public void MergeFrom(CodedInputStream input) {
		input.ReadRawMessage(this);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	[System.CodeDom.Compiler.GeneratedCode("protoc", null)]
	void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
		uint tag;
		while ((tag = input.ReadTag()) != 0) {
			switch(tag) {
				default:
					_unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
					break;
				case 8: {
					InfoType = (GetInfoType) input.ReadEnum();
					break;
				}
				case 18: {
					Info = input.ReadString();
					break;
				}
			}
		}
	}

	private static readonly MessageParser<S2cGetInfo> _parser = new MessageParser<S2cGetInfo>(() => new S2cGetInfo());
}
