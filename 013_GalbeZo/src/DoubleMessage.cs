using pb = global::Google.ProtocolBuffers;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
public sealed partial class DoubleMessage : pb::GeneratedMessageLite<DoubleMessage, DoubleMessage.Builder> {
  private DoubleMessage() { }
  private static readonly DoubleMessage defaultInstance = new DoubleMessage().MakeReadOnly();
  private static readonly string[] _doubleMessageFieldNames = new string[] { "data", "default" };
  private static readonly uint[] _doubleMessageFieldTags = new uint[] { 9, 17 };
  public static DoubleMessage DefaultInstance {
    get { return defaultInstance; }
  }

  public override DoubleMessage DefaultInstanceForType {
    get { return DefaultInstance; }
  }

  protected override DoubleMessage ThisMessage {
    get { return this; }
  }

  public const int DataFieldNumber = 1;
  private bool hasData;
  private double data_;
  public bool HasData {
    get { return hasData; }
  }
  public double Data {
    get { return data_; }
  }

  public const int DefaultFieldNumber = 2;
  private bool hasDefault;
  private double default_;
  public bool HasDefault {
    get { return hasDefault; }
  }
  public double Default {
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
    string[] field_names = _doubleMessageFieldNames;
    if (hasData) {
      output.WriteDouble(1, field_names[0], Data);
    }
    if (hasDefault) {
      output.WriteDouble(2, field_names[1], Default);
    }
  }

  private int memoizedSerializedSize = -1;
  public override int SerializedSize {
    get {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (hasData) {
        size += pb::CodedOutputStream.ComputeDoubleSize(1, Data);
      }
      if (hasDefault) {
        size += pb::CodedOutputStream.ComputeDoubleSize(2, Default);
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
    DoubleMessage other = obj as DoubleMessage;
    if (other == null) return false;
    if (hasData != other.hasData || (hasData && !data_.Equals(other.data_))) return false;
    if (hasDefault != other.hasDefault || (hasDefault && !default_.Equals(other.default_))) return false;
    return true;
  }

  public override void PrintTo(global::System.IO.TextWriter writer) {
    PrintField("data", hasData, data_, writer);
    PrintField("default", hasDefault, default_, writer);
  }

  public static DoubleMessage ParseFrom(pb::ByteString data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static DoubleMessage ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static DoubleMessage ParseFrom(byte[] data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static DoubleMessage ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static DoubleMessage ParseFrom(global::System.IO.Stream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static DoubleMessage ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  public static DoubleMessage ParseDelimitedFrom(global::System.IO.Stream input) {
    return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
  }
  public static DoubleMessage ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
  }
  public static DoubleMessage ParseFrom(pb::ICodedInputStream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static DoubleMessage ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  private DoubleMessage MakeReadOnly() {
    return this;
  }

  public static Builder CreateBuilder() { return new Builder(); }
  public override Builder ToBuilder() { return CreateBuilder(this); }
  public override Builder CreateBuilderForType() { return new Builder(); }
  public static Builder CreateBuilder(DoubleMessage prototype) {
    return new Builder(prototype);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
  public sealed partial class Builder : pb::GeneratedBuilderLite<DoubleMessage, Builder> {
    protected override Builder ThisBuilder {
      get { return this; }
    }
    public Builder() {
      result = DefaultInstance;
      resultIsReadOnly = true;
    }
    internal Builder(DoubleMessage cloneFrom) {
      result = cloneFrom;
      resultIsReadOnly = true;
    }

    private bool resultIsReadOnly;
    private DoubleMessage result;

    private DoubleMessage PrepareBuilder() {
      if (resultIsReadOnly) {
        DoubleMessage original = result;
        result = new DoubleMessage();
        resultIsReadOnly = false;
        MergeFrom(original);
      }
      return result;
    }

    public override bool IsInitialized {
      get { return result.IsInitialized; }
    }

    protected override DoubleMessage MessageBeingBuilt {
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

    public override DoubleMessage DefaultInstanceForType {
      get { return global::DoubleMessage.DefaultInstance; }
    }

    public override DoubleMessage BuildPartial() {
      if (resultIsReadOnly) {
        return result;
      }
      resultIsReadOnly = true;
      return result.MakeReadOnly();
    }

    public override Builder MergeFrom(pb::IMessageLite other) {
      if (other is DoubleMessage) {
        return MergeFrom((DoubleMessage) other);
      } else {
        base.MergeFrom(other);
        return this;
      }
    }

    public override Builder MergeFrom(DoubleMessage other) {
      if (other == global::DoubleMessage.DefaultInstance) return this;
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
          int field_ordinal = global::System.Array.BinarySearch(_doubleMessageFieldNames, field_name, global::System.StringComparer.Ordinal);
          if (field_ordinal >= 0)
            tag = _doubleMessageFieldTags[field_ordinal];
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
          case 9: {
            result.hasData = input.ReadDouble(ref result.data_);
            break;
          }
          case 17: {
            result.hasDefault = input.ReadDouble(ref result.default_);
            break;
          }
        }
      }

      return this;
    }


    public bool HasData {
      get { return result.hasData; }
    }
    public double Data {
      get { return result.Data; }
      set { SetData(value); }
    }
    public Builder SetData(double value) {
      PrepareBuilder();
      result.hasData = true;
      result.data_ = value;
      return this;
    }
    public Builder ClearData() {
      PrepareBuilder();
      result.hasData = false;
      result.data_ = 0D;
      return this;
    }

    public bool HasDefault {
      get { return result.hasDefault; }
    }
    public double Default {
      get { return result.Default; }
      set { SetDefault(value); }
    }
    public Builder SetDefault(double value) {
      PrepareBuilder();
      result.hasDefault = true;
      result.default_ = value;
      return this;
    }
    public Builder ClearDefault() {
      PrepareBuilder();
      result.hasDefault = false;
      result.default_ = 0D;
      return this;
    }
  }
  static DoubleMessage() {
    object.ReferenceEquals(global::Proto.DoubleMessage.Descriptor, null);
  }
}
