using pb = global::Google.ProtocolBuffers;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
public sealed partial class StringMessage : pb::GeneratedMessageLite<StringMessage, StringMessage.Builder> {
  private StringMessage() { }
  private static readonly StringMessage defaultInstance = new StringMessage().MakeReadOnly();
  private static readonly string[] _stringMessageFieldNames = new string[] { "data", "default" };
  private static readonly uint[] _stringMessageFieldTags = new uint[] { 10, 18 };
  public static StringMessage DefaultInstance {
    get { return defaultInstance; }
  }

  public override StringMessage DefaultInstanceForType {
    get { return DefaultInstance; }
  }

  protected override StringMessage ThisMessage {
    get { return this; }
  }

  public const int DataFieldNumber = 1;
  private bool hasData;
  private string data_ = "";
  public bool HasData {
    get { return hasData; }
  }
  public string Data {
    get { return data_; }
  }

  public const int DefaultFieldNumber = 2;
  private bool hasDefault;
  private string default_ = "";
  public bool HasDefault {
    get { return hasDefault; }
  }
  public string Default {
    get { return default_; }
  }

  public override bool IsInitialized {
    get {
      if (!hasData) return false;
      return true;
    }
  }

  public override void WriteTo(pb::ICodedOutputStream output) {
    int size = SerializedSize;
    string[] field_names = _stringMessageFieldNames;
    if (hasData) {
      output.WriteString(1, field_names[0], Data);
    }
    if (hasDefault) {
      output.WriteString(2, field_names[1], Default);
    }
  }

  private int memoizedSerializedSize = -1;
  public override int SerializedSize {
    get {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (hasData) {
        size += pb::CodedOutputStream.ComputeStringSize(1, Data);
      }
      if (hasDefault) {
        size += pb::CodedOutputStream.ComputeStringSize(2, Default);
      }
      memoizedSerializedSize = size;
      return size;
    }
  }

  public override int GetHashCode() {
    int hash = GetType().GetHashCode();
    if (hasData) {
      hash ^= data_.GetHashCode();
    }
    if (hasDefault) {
      hash ^= default_.GetHashCode();
    }
    return hash;
  }

  public override bool Equals(object obj) {
    StringMessage other = obj as StringMessage;
    if (other == null) return false;
    if (hasData != other.hasData || (hasData && !data_.Equals(other.data_))) return false;
    if (hasDefault != other.hasDefault || (hasDefault && !default_.Equals(other.default_))) return false;
    return true;
  }

  public override void PrintTo(global::System.IO.TextWriter writer) {
    PrintField("data", hasData, data_, writer);
    PrintField("default", hasDefault, default_, writer);
  }

  public static StringMessage ParseFrom(pb::ByteString data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static StringMessage ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static StringMessage ParseFrom(byte[] data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static StringMessage ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static StringMessage ParseFrom(global::System.IO.Stream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static StringMessage ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  public static StringMessage ParseDelimitedFrom(global::System.IO.Stream input) {
    return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
  }
  public static StringMessage ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
  }
  public static StringMessage ParseFrom(pb::ICodedInputStream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static StringMessage ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  private StringMessage MakeReadOnly() {
    return this;
  }

  public static Builder CreateBuilder() { return new Builder(); }
  public override Builder ToBuilder() { return CreateBuilder(this); }
  public override Builder CreateBuilderForType() { return new Builder(); }
  public static Builder CreateBuilder(StringMessage prototype) {
    return new Builder(prototype);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
  public sealed partial class Builder : pb::GeneratedBuilderLite<StringMessage, Builder> {
    protected override Builder ThisBuilder {
      get { return this; }
    }
    public Builder() {
      result = DefaultInstance;
      resultIsReadOnly = true;
    }
    internal Builder(StringMessage cloneFrom) {
      result = cloneFrom;
      resultIsReadOnly = true;
    }

    private bool resultIsReadOnly;
    private StringMessage result;

    private StringMessage PrepareBuilder() {
      if (resultIsReadOnly) {
        StringMessage original = result;
        result = new StringMessage();
        resultIsReadOnly = false;
        MergeFrom(original);
      }
      return result;
    }

    public override bool IsInitialized {
      get { return result.IsInitialized; }
    }

    protected override StringMessage MessageBeingBuilt {
      get { return PrepareBuilder(); }
    }

    public override Builder Clear() {
      result = DefaultInstance;
      resultIsReadOnly = true;
      return this;
    }

    public override Builder Clone() {
      if (resultIsReadOnly) {
        return new Builder(result);
      } else {
        return new Builder().MergeFrom(result);
      }
    }

    public override StringMessage DefaultInstanceForType {
      get { return global::StringMessage.DefaultInstance; }
    }

    public override StringMessage BuildPartial() {
      if (resultIsReadOnly) {
        return result;
      }
      resultIsReadOnly = true;
      return result.MakeReadOnly();
    }

    public override Builder MergeFrom(pb::IMessageLite other) {
      if (other is StringMessage) {
        return MergeFrom((StringMessage) other);
      } else {
        base.MergeFrom(other);
        return this;
      }
    }

    public override Builder MergeFrom(StringMessage other) {
      if (other == global::StringMessage.DefaultInstance) return this;
      PrepareBuilder();
      if (other.HasData) {
        Data = other.Data;
      }
      if (other.HasDefault) {
        Default = other.Default;
      }
      return this;
    }

    public override Builder MergeFrom(pb::ICodedInputStream input) {
      return MergeFrom(input, pb::ExtensionRegistry.Empty);
    }

    public override Builder MergeFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      PrepareBuilder();
      uint tag;
      string field_name;
      while (input.ReadTag(out tag, out field_name)) {
        if (tag == 0 && field_name != null) {
          int field_ordinal = global::System.Array.BinarySearch(_stringMessageFieldNames, field_name, global::System.StringComparer.Ordinal);
          if (field_ordinal >= 0)
            tag = _stringMessageFieldTags[field_ordinal];
          else {
            ParseUnknownField(input, extensionRegistry, tag, field_name);
            continue;
          }
        }
        switch (tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return this;
            }
            ParseUnknownField(input, extensionRegistry, tag, field_name);
            break;
          }
          case 10: {
            result.hasData = input.ReadString(ref result.data_);
            break;
          }
          case 18: {
            result.hasDefault = input.ReadString(ref result.default_);
            break;
          }
        }
      }

      return this;
    }


    public bool HasData {
      get { return result.hasData; }
    }
    public string Data {
      get { return result.Data; }
      set { SetData(value); }
    }
    public Builder SetData(string value) {
      pb::ThrowHelper.ThrowIfNull(value, "value");
      PrepareBuilder();
      result.hasData = true;
      result.data_ = value;
      return this;
    }
    public Builder ClearData() {
      PrepareBuilder();
      result.hasData = false;
      result.data_ = "";
      return this;
    }

    public bool HasDefault {
      get { return result.hasDefault; }
    }
    public string Default {
      get { return result.Default; }
      set { SetDefault(value); }
    }
    public Builder SetDefault(string value) {
      pb::ThrowHelper.ThrowIfNull(value, "value");
      PrepareBuilder();
      result.hasDefault = true;
      result.default_ = value;
      return this;
    }
    public Builder ClearDefault() {
      PrepareBuilder();
      result.hasDefault = false;
      result.default_ = "";
      return this;
    }
  }
  static StringMessage() {
    object.ReferenceEquals(global::Proto.StringMessage.Descriptor, null);
  }
}
