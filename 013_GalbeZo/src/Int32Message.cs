using pb = global::Google.ProtocolBuffers;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
public sealed partial class Int32Message : pb::GeneratedMessageLite<Int32Message, Int32Message.Builder> {
  private Int32Message() { }
  private static readonly Int32Message defaultInstance = new Int32Message().MakeReadOnly();
  private static readonly string[] _int32MessageFieldNames = new string[] { "data", "default" };
  private static readonly uint[] _int32MessageFieldTags = new uint[] { 8, 16 };
  public static Int32Message DefaultInstance {
    get { return defaultInstance; }
  }

  public override Int32Message DefaultInstanceForType {
    get { return DefaultInstance; }
  }

  protected override Int32Message ThisMessage {
    get { return this; }
  }

  public const int DataFieldNumber = 1;
  private bool hasData;
  private int data_;
  public bool HasData {
    get { return hasData; }
  }
  public int Data {
    get { return data_; }
  }

  public const int DefaultFieldNumber = 2;
  private bool hasDefault;
  private int default_;
  public bool HasDefault {
    get { return hasDefault; }
  }
  public int Default {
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
    string[] field_names = _int32MessageFieldNames;
    if (hasData) {
      output.WriteInt32(1, field_names[0], Data);
    }
    if (hasDefault) {
      output.WriteInt32(2, field_names[1], Default);
    }
  }

  private int memoizedSerializedSize = -1;
  public override int SerializedSize {
    get {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (hasData) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, Data);
      }
      if (hasDefault) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, Default);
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
    Int32Message other = obj as Int32Message;
    if (other == null) return false;
    if (hasData != other.hasData || (hasData && !data_.Equals(other.data_))) return false;
    if (hasDefault != other.hasDefault || (hasDefault && !default_.Equals(other.default_))) return false;
    return true;
  }

  public override void PrintTo(global::System.IO.TextWriter writer) {
    PrintField("data", hasData, data_, writer);
    PrintField("default", hasDefault, default_, writer);
  }

  public static Int32Message ParseFrom(pb::ByteString data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static Int32Message ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static Int32Message ParseFrom(byte[] data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static Int32Message ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static Int32Message ParseFrom(global::System.IO.Stream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static Int32Message ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  public static Int32Message ParseDelimitedFrom(global::System.IO.Stream input) {
    return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
  }
  public static Int32Message ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
  }
  public static Int32Message ParseFrom(pb::ICodedInputStream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static Int32Message ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  private Int32Message MakeReadOnly() {
    return this;
  }

  public static Builder CreateBuilder() { return new Builder(); }
  public override Builder ToBuilder() { return CreateBuilder(this); }
  public override Builder CreateBuilderForType() { return new Builder(); }
  public static Builder CreateBuilder(Int32Message prototype) {
    return new Builder(prototype);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
  public sealed partial class Builder : pb::GeneratedBuilderLite<Int32Message, Builder> {
    protected override Builder ThisBuilder {
      get { return this; }
    }
    public Builder() {
      result = DefaultInstance;
      resultIsReadOnly = true;
    }
    internal Builder(Int32Message cloneFrom) {
      result = cloneFrom;
      resultIsReadOnly = true;
    }

    private bool resultIsReadOnly;
    private Int32Message result;

    private Int32Message PrepareBuilder() {
      if (resultIsReadOnly) {
        Int32Message original = result;
        result = new Int32Message();
        resultIsReadOnly = false;
        MergeFrom(original);
      }
      return result;
    }

    public override bool IsInitialized {
      get { return result.IsInitialized; }
    }

    protected override Int32Message MessageBeingBuilt {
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

    public override Int32Message DefaultInstanceForType {
      get { return global::Int32Message.DefaultInstance; }
    }

    public override Int32Message BuildPartial() {
      if (resultIsReadOnly) {
        return result;
      }
      resultIsReadOnly = true;
      return result.MakeReadOnly();
    }

    public override Builder MergeFrom(pb::IMessageLite other) {
      if (other is Int32Message) {
        return MergeFrom((Int32Message) other);
      } else {
        base.MergeFrom(other);
        return this;
      }
    }

    public override Builder MergeFrom(Int32Message other) {
      if (other == global::Int32Message.DefaultInstance) return this;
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
          int field_ordinal = global::System.Array.BinarySearch(_int32MessageFieldNames, field_name, global::System.StringComparer.Ordinal);
          if (field_ordinal >= 0)
            tag = _int32MessageFieldTags[field_ordinal];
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
          case 8: {
            result.hasData = input.ReadInt32(ref result.data_);
            break;
          }
          case 16: {
            result.hasDefault = input.ReadInt32(ref result.default_);
            break;
          }
        }
      }

      return this;
    }


    public bool HasData {
      get { return result.hasData; }
    }
    public int Data {
      get { return result.Data; }
      set { SetData(value); }
    }
    public Builder SetData(int value) {
      PrepareBuilder();
      result.hasData = true;
      result.data_ = value;
      return this;
    }
    public Builder ClearData() {
      PrepareBuilder();
      result.hasData = false;
      result.data_ = 0;
      return this;
    }

    public bool HasDefault {
      get { return result.hasDefault; }
    }
    public int Default {
      get { return result.Default; }
      set { SetDefault(value); }
    }
    public Builder SetDefault(int value) {
      PrepareBuilder();
      result.hasDefault = true;
      result.default_ = value;
      return this;
    }
    public Builder ClearDefault() {
      PrepareBuilder();
      result.hasDefault = false;
      result.default_ = 0;
      return this;
    }
  }
  static Int32Message() {
    object.ReferenceEquals(global::Proto.Int32Message.Descriptor, null);
  }
}
