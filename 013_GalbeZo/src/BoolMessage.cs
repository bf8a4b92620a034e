/*
 * Holds an immutable protocol buffer message with two optional bool fields: field 1 is Data and
 * field 2 is Default. A mutable Builder parses, merges and sets these fields. Each field has a
 * presence flag, so equality, hashing, size and output consider only fields that were set, and
 * IsInitialized requires Data. The Builder is copy-on-write: it starts by pointing at a shared
 * read-only message and allocates its own instance in PrepareBuilder only when the first change
 * arrives. BuildPartial then hands out that instance and marks it read-only again. Every static
 * ParseFrom overload runs MergeFrom on a fresh Builder, followed by BuildParsed.
 */
using pb = global::Google.ProtocolBuffers;

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
public sealed partial class BoolMessage : pb::GeneratedMessageLite<BoolMessage, BoolMessage.Builder> {
  private BoolMessage() { }
  /// <summary>
  /// The shared default has both presence flags false. Builders start from it, and MergeFrom
  /// recognises it by reference so it can skip the work.
  /// </summary>
  private static readonly BoolMessage defaultInstance = new BoolMessage().MakeReadOnly();
  /// <summary>
  /// The names are kept in ordinal sort order because MergeFrom finds them with Array.BinarySearch.
  /// Each name's index selects the tag at the same position in _boolMessageFieldTags.
  /// </summary>
  private static readonly string[] _boolMessageFieldNames = new string[] { "data", "default" };
  /// <summary>
  /// Each tag is the field number shifted left by three, with wire type 0 (varint): field 1 gives 8
  /// and field 2 gives 16, which are the values MergeFrom switches on.
  /// </summary>
  private static readonly uint[] _boolMessageFieldTags = new uint[] { 8, 16 };
  public static BoolMessage DefaultInstance {
    get { return defaultInstance; }
  }

  public override BoolMessage DefaultInstanceForType {
    get { return DefaultInstance; }
  }

  protected override BoolMessage ThisMessage {
    get { return this; }
  }

  public const int DataFieldNumber = 1;
  private bool hasData;
  private bool data_;
  public bool HasData {
    get { return hasData; }
  }
  public bool Data {
    get { return data_; }
  }

  public const int DefaultFieldNumber = 2;
  private bool hasDefault;
  private bool default_;
  public bool HasDefault {
    get { return hasDefault; }
  }
  public bool Default {
    get { return default_; }
  }

  /// <summary>
  /// Data is the only field that must be present, so a message with only Default set is not
  /// initialized.
  /// </summary>
  public override bool IsInitialized {
    get {
      if (!hasData) return false;
      return true;
    }
  }

  public override void WriteTo(pb::ICodedOutputStream output) {
    int size = SerializedSize;
    string[] field_names = _boolMessageFieldNames;
    if (hasData) {
      output.WriteBool(1, field_names[0], Data);
    }
    if (hasDefault) {
      output.WriteBool(2, field_names[1], Default);
    }
  }

  /// <summary>
  /// -1 marks the size as not yet computed, because any real size is zero or more.
  /// </summary>
  private int memoizedSerializedSize = -1;
  public override int SerializedSize {
    get {
      int size = memoizedSerializedSize;
      if (size != -1) return size;

      size = 0;
      if (hasData) {
        // A bool field costs one tag byte plus one value byte. With both fields set the total is 2
        // + 2 = 4, and with neither set it is 0.
        size += pb::CodedOutputStream.ComputeBoolSize(1, Data);
      }
      if (hasDefault) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, Default);
      }
      memoizedSerializedSize = size;
      return size;
    }
  }

  public override int GetHashCode() {
    // Starting from the type's hash, each present field's hash is XORed in. Since false hashes to
    // 0, a field set to false leaves the hash as if the field were unset; Equals still tells the
    // two cases apart through the presence flags.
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
    BoolMessage other = obj as BoolMessage;
    if (other == null) return false;
    // The presence flags must match first, and values are compared only when the field is present.
    // Two messages that both lack Data are therefore equal whatever data_ holds.
    if (hasData != other.hasData || (hasData && !data_.Equals(other.data_))) return false;
    if (hasDefault != other.hasDefault || (hasDefault && !default_.Equals(other.default_))) return false;
    return true;
  }

  public override void PrintTo(global::System.IO.TextWriter writer) {
    PrintField("data", hasData, data_, writer);
    PrintField("default", hasDefault, default_, writer);
  }

  public static BoolMessage ParseFrom(pb::ByteString data) {
    // BuildParsed checks IsInitialized, so input that lacks field 1 fails here instead of yielding
    // a message.
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static BoolMessage ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static BoolMessage ParseFrom(byte[] data) {
    return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
  }
  public static BoolMessage ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
  }
  public static BoolMessage ParseFrom(global::System.IO.Stream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static BoolMessage ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  public static BoolMessage ParseDelimitedFrom(global::System.IO.Stream input) {
    // The delimited form reads a length prefix first, which lets several messages follow one
    // another in one stream.
    return CreateBuilder().MergeDelimitedFrom(input).BuildParsed();
  }
  public static BoolMessage ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
    return CreateBuilder().MergeDelimitedFrom(input, extensionRegistry).BuildParsed();
  }
  public static BoolMessage ParseFrom(pb::ICodedInputStream input) {
    return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
  }
  public static BoolMessage ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
    return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
  }
  private BoolMessage MakeReadOnly() {
    return this;
  }

  public static Builder CreateBuilder() { return new Builder(); }
  public override Builder ToBuilder() { return CreateBuilder(this); }
  public override Builder CreateBuilderForType() { return new Builder(); }
  public static Builder CreateBuilder(BoolMessage prototype) {
    return new Builder(prototype);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
  public sealed partial class Builder : pb::GeneratedBuilderLite<BoolMessage, Builder> {
    protected override Builder ThisBuilder {
      get { return this; }
    }
    public Builder() {
      // Starting from the shared default means nothing is allocated until a setter or a merge
      // calls PrepareBuilder.
      result = DefaultInstance;
      resultIsReadOnly = true;
    }
    internal Builder(BoolMessage cloneFrom) {
      // The prototype is shared, not copied. Because resultIsReadOnly is set, PrepareBuilder
      // copies the prototype before the first change, so the prototype itself stays unchanged.
      result = cloneFrom;
      resultIsReadOnly = true;
    }

    /// <summary>
    /// When true, result may be visible elsewhere (the default, a prototype, or a message already
    /// returned from BuildPartial) and must not be modified in place.
    /// </summary>
    private bool resultIsReadOnly;
    private BoolMessage result;

    private BoolMessage PrepareBuilder() {
      if (resultIsReadOnly) {
        BoolMessage original = result;
        result = new BoolMessage();
        // The flag is cleared before MergeFrom(original) because that MergeFrom calls
        // PrepareBuilder itself. With the flag still set, it would start another copy and recurse
        // without end.
        resultIsReadOnly = false;
        MergeFrom(original);
      }
      return result;
    }

    public override bool IsInitialized {
      get { return result.IsInitialized; }
    }

    protected override BoolMessage MessageBeingBuilt {
      get { return PrepareBuilder(); }
    }

    public override Builder Clear() {
      result = DefaultInstance;
      resultIsReadOnly = true;
      return this;
    }

    public override Builder Clone() {
      if (resultIsReadOnly) {
        // Both builders can share a read-only result, since either one copies it before making a
        // change.
        return new Builder(result);
      } else {
        // A writable result is merged into a new builder so that the two builders never modify the
        // same instance.
        return new Builder().MergeFrom(result);
      }
    }

    public override BoolMessage DefaultInstanceForType {
      get { return global::BoolMessage.DefaultInstance; }
    }

    public override BoolMessage BuildPartial() {
      if (resultIsReadOnly) {
        return result;
      }
      // Marking the result read-only gives it to the caller: a later setter on this builder copies
      // first instead of altering the returned message.
      resultIsReadOnly = true;
      return result.MakeReadOnly();
    }

    public override Builder MergeFrom(pb::IMessageLite other) {
      if (other is BoolMessage) {
        return MergeFrom((BoolMessage) other);
      } else {
        base.MergeFrom(other);
        return this;
      }
    }

    public override Builder MergeFrom(BoolMessage other) {
      // Merging the default changes nothing, so this returns before PrepareBuilder and avoids an
      // allocation.
      if (other == global::BoolMessage.DefaultInstance) return this;
      PrepareBuilder();
      // Only fields present in other overwrite this builder's fields; absent fields keep their
      // current values.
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
        // When the input names a field instead of giving a numeric tag, the name is mapped to its
        // tag. Unknown names are passed to ParseUnknownField and skipped.
        if (tag == 0 && field_name != null) {
          int field_ordinal = global::System.Array.BinarySearch(_boolMessageFieldNames, field_name, global::System.StringComparer.Ordinal);
          if (field_ordinal >= 0)
            tag = _boolMessageFieldTags[field_ordinal];
          else {
            ParseUnknownField(input, extensionRegistry, tag, field_name);
            continue;
          }
        }
        switch (tag) {
          case 0: {
            // A tag of zero is never valid in the wire format.
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it is being read as a group. Any other
            // unmatched tag is handled as an unknown field.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return this;
            }
            ParseUnknownField(input, extensionRegistry, tag, field_name);
            break;
          }
          case 8: {
            // ReadBool writes the value through the ref, and its return value becomes the presence
            // flag.
            result.hasData = input.ReadBool(ref result.data_);
            break;
          }
          case 16: {
            result.hasDefault = input.ReadBool(ref result.default_);
            break;
          }
        }
      }

      return this;
    }


    public bool HasData {
      get { return result.hasData; }
    }
    public bool Data {
      get { return result.Data; }
      set { SetData(value); }
    }
    public Builder SetData(bool value) {
      // Every mutator calls PrepareBuilder first, so a shared read-only message is never changed.
      PrepareBuilder();
      result.hasData = true;
      result.data_ = value;
      return this;
    }
    public Builder ClearData() {
      PrepareBuilder();
      result.hasData = false;
      // Clearing also resets the stored value to false, so a cleared field matches the default
      // instance.
      result.data_ = false;
      return this;
    }

    public bool HasDefault {
      get { return result.hasDefault; }
    }
    public bool Default {
      get { return result.Default; }
      set { SetDefault(value); }
    }
    public Builder SetDefault(bool value) {
      PrepareBuilder();
      result.hasDefault = true;
      result.default_ = value;
      return this;
    }
    public Builder ClearDefault() {
      PrepareBuilder();
      result.hasDefault = false;
      result.default_ = false;
      return this;
    }
  }
  static BoolMessage() {
    // Reading Proto.BoolMessage.Descriptor forces that class's static initializer to run before
    // this type is first used.
    object.ReferenceEquals(global::Proto.BoolMessage.Descriptor, null);
  }
}
