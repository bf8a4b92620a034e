/*
 * Holds a protocol-buffer message with two repeated ValueData fields, data (field 1) and default
 * (field 2), plus its Builder. A Builder starts out sharing a read-only message and copies it into
 * a fresh mutable one on the first change, in PrepareBuilder. BuildPartial freezes the lists and
 * hands that message out, so any later edit copies again. The static ParseFrom overloads create a
 * builder, merge tags from the input into the lists, and build, while WriteTo and SerializedSize
 * go the other way. Equality, hashing and printing look only at the two lists.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Proto {
  
  #region Messages
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
  public sealed partial class ListMessage : pb::GeneratedMessageLite<ListMessage, ListMessage.Builder> {
    private ListMessage() {}
    /// <summary>
    /// One shared empty message, frozen at type initialization; Builder() and Clear() point at it
    /// instead of allocating.
    /// </summary>
    private static readonly ListMessage defaultInstance = new ListMessage().MakeReadOnly();
    /// <summary>
    /// Must stay sorted in ordinal order, because MergeFrom finds names with Array.BinarySearch;
    /// "data" sorts before "default" since 'a' &lt; 'e'.
    /// </summary>
    private static readonly string[] _listMessageFieldNames = new string[] { "data", "default" };
    /// <summary>
    /// Tags line up with the names by index: field number shifted left three bits, plus wire type 2
    /// (length-delimited), so data is 1*8+2 = 10 and default is 2*8+2 = 18.
    /// </summary>
    private static readonly uint[] _listMessageFieldTags = new uint[] { 10, 18 };
    
    public static ListMessage DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override ListMessage DefaultInstanceForType {
      get { return DefaultInstance; }
    }
    
    protected override ListMessage ThisMessage {
      get { return this; }
    }
    
    #region Nested types
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
    public sealed partial class Builder : pb::GeneratedBuilderLite<ListMessage, Builder> {
      /// <summary>
      /// True while result may be shared with a built message or with the default instance; every
      /// mutator has to call PrepareBuilder before it writes.
      /// </summary>
      private bool resultIsReadOnly;
      private ListMessage result;
      
      protected override Builder ThisBuilder {
        get { return this; }
      }
      public Builder() {
        result = DefaultInstance;
        resultIsReadOnly = true;
      }
      internal Builder(ListMessage cloneFrom) {
        result = cloneFrom;
        resultIsReadOnly = true;
      }
      
      /// <summary>
      /// Copy-on-write step: for a builder from ToBuilder(msg), the first AddData makes a new empty
      /// message, appends msg's lists into it via MergeFrom, and only then writes, so msg is never
      /// changed.
      /// </summary>
      private ListMessage PrepareBuilder() {
        if (resultIsReadOnly) {
          ListMessage original = result;
          result = new ListMessage();
          resultIsReadOnly = false;
          // resultIsReadOnly is already false at this point, so the nested MergeFrom call to
          // PrepareBuilder does not copy a second time.
          MergeFrom(original);
        }
        return result;
      }
      
      public override bool IsInitialized {
        get { return result.IsInitialized; }
      }
      
      protected override ListMessage MessageBeingBuilt {
        get { return PrepareBuilder(); }
      }
      
      public override Builder Clear() {
        result = DefaultInstance;
        resultIsReadOnly = true;
        return this;
      }
      
      /// <summary>
      /// A read-only result can be shared by both builders because each will copy before writing; a
      /// mutable one has to be copied now.
      /// </summary>
      public override Builder Clone() {
        if (resultIsReadOnly) {
          return new Builder(result);
        } else {
          return new Builder().MergeFrom(result);
        }
      }

      
      public override ListMessage DefaultInstanceForType {
        get { return global::Proto.ListMessage.DefaultInstance; }
      }
      
      /// <summary>
      /// Freezing the lists and setting the flag means any later builder call copies first instead
      /// of changing the message just returned.
      /// </summary>
      public override ListMessage BuildPartial() {
        if (resultIsReadOnly) {
          return result;
        }
        resultIsReadOnly = true;
        return result.MakeReadOnly();
      }
      
      public override Builder MergeFrom(pb::IMessageLite other) {
        if (other is ListMessage) {
          return MergeFrom((ListMessage) other);
        } else {
          base.MergeFrom(other);
          return this;
        }
      }
      
      public override Builder MergeFrom(ListMessage other) {
        // Reference comparison against the shared empty instance; merging it would add nothing, so
        // the copy is skipped.
        if (other == global::Proto.ListMessage.DefaultInstance) return this;
        PrepareBuilder();
        // Repeated fields merge by appending: a builder holding [a] merged with [b, c] ends up
        // with [a, b, c].
        if (other.data_.Count != 0) {
          result.data_.Add(other.data_);
        }
        if (other.default_.Count != 0) {
          result.default_.Add(other.default_);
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
        // ReadTag returns false at the end of input, which ends the loop normally.
        while (input.ReadTag(out tag, out field_name)) {
          // A zero tag that comes with a field name is resolved by name: "default" gives ordinal 1
          // and so tag 18, while an unknown name is passed to ParseUnknownField and skipped.
          if(tag == 0 && field_name != null) {
            int field_ordinal = global::System.Array.BinarySearch(_listMessageFieldNames, field_name, global::System.StringComparer.Ordinal);
            if(field_ordinal >= 0)
              tag = _listMessageFieldTags[field_ordinal];
            else {
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              continue;
            }
          }
          switch (tag) {
            case 0: {
              // A zero tag with no name cannot match any field.
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              // An end-group tag closes the enclosing group, so parsing stops there and leaves the
              // rest of the input to the caller.
              if (pb::WireFormat.IsEndGroupTag(tag)) {
                return this;
              }
              ParseUnknownField(input, extensionRegistry, tag, field_name);
              break;
            }
            case 10: {
              // Each occurrence of tag 10 appends the ValueData it reads to data_, so a field
              // repeated across the input accumulates.
              input.ReadMessageArray<global::Proto.ValueData>(tag, field_name, result.data_, global::Proto.ValueData.DefaultInstance, extensionRegistry);
              break;
            }
            case 18: {
              input.ReadMessageArray<global::Proto.ValueData>(tag, field_name, result.default_, global::Proto.ValueData.DefaultInstance, extensionRegistry);
              break;
            }
          }
        }
        return this;
      }
      
      
      #region data
      /// <summary>
      /// Goes through PrepareBuilder so the caller gets the builder's own mutable list rather than
      /// a frozen or shared one.
      /// </summary>
      public pbc::IPopsicleList<global::Proto.ValueData> DataList {
        get { return PrepareBuilder().data_; }
      }
      /// <summary>
      /// Count and element reads use result directly, without copying, since reading does not need
      /// a private copy.
      /// </summary>
      public int DataCount {
        get { return result.DataCount; }
      }
      public global::Proto.ValueData GetData(int index) {
        return result.GetData(index);
      }
      /// <summary>
      /// index has to be an existing position in data_; this replaces an element and never grows
      /// the list.
      /// </summary>
      public Builder SetData(int index, global::Proto.ValueData value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.data_[index] = value;
        return this;
      }
      public Builder SetData(int index, global::Proto.ValueData.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        // The nested builder is built now, so later changes to builderForValue do not reach this
        // message.
        result.data_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddData(global::Proto.ValueData value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.data_.Add(value);
        return this;
      }
      public Builder AddData(global::Proto.ValueData.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.data_.Add(builderForValue.Build());
        return this;
      }
      /// <summary>
      /// Appends every element of values in order.
      /// </summary>
      public Builder AddRangeData(scg::IEnumerable<global::Proto.ValueData> values) {
        PrepareBuilder();
        result.data_.Add(values);
        return this;
      }
      public Builder ClearData() {
        PrepareBuilder();
        result.data_.Clear();
        return this;
      }
      #endregion
      #region default
      /// <summary>
      /// Same copy-before-returning rule as DataList, applied to the default list.
      /// </summary>
      public pbc::IPopsicleList<global::Proto.ValueData> DefaultList {
        get { return PrepareBuilder().default_; }
      }
      public int DefaultCount {
        get { return result.DefaultCount; }
      }
      public global::Proto.ValueData GetDefault(int index) {
        return result.GetDefault(index);
      }
      /// <summary>
      /// index has to be an existing position in default_; this replaces an element and never grows
      /// the list.
      /// </summary>
      public Builder SetDefault(int index, global::Proto.ValueData value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.default_[index] = value;
        return this;
      }
      public Builder SetDefault(int index, global::Proto.ValueData.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.default_[index] = builderForValue.Build();
        return this;
      }
      public Builder AddDefault(global::Proto.ValueData value) {
        pb::ThrowHelper.ThrowIfNull(value, "value");
        PrepareBuilder();
        result.default_.Add(value);
        return this;
      }
      public Builder AddDefault(global::Proto.ValueData.Builder builderForValue) {
        pb::ThrowHelper.ThrowIfNull(builderForValue, "builderForValue");
        PrepareBuilder();
        result.default_.Add(builderForValue.Build());
        return this;
      }
      public Builder AddRangeDefault(scg::IEnumerable<global::Proto.ValueData> values) {
        PrepareBuilder();
        result.default_.Add(values);
        return this;
      }
      public Builder ClearDefault() {
        PrepareBuilder();
        result.default_.Clear();
        return this;
      }
      #endregion
    }
    #endregion
    
    public const int DataFieldNumber = 1;
    /// <summary>
    /// Filled by the builder while unfrozen and made read-only by MakeReadOnly once the message is
    /// built.
    /// </summary>
    private pbc::PopsicleList<global::Proto.ValueData> data_ = new pbc::PopsicleList<global::Proto.ValueData>();
    public scg::IList<global::Proto.ValueData> DataList {
      get { return data_; }
    }
    public int DataCount {
      get { return data_.Count; }
    }
    public global::Proto.ValueData GetData(int index) {
      return data_[index];
    }

    public const int DefaultFieldNumber = 2;
    private pbc::PopsicleList<global::Proto.ValueData> default_ = new pbc::PopsicleList<global::Proto.ValueData>();
    public scg::IList<global::Proto.ValueData> DefaultList {
      get { return default_; }
    }
    public int DefaultCount {
      get { return default_.Count; }
    }
    public global::Proto.ValueData GetDefault(int index) {
      return default_[index];
    }
    
    /// <summary>
    /// True only when every nested element in both lists reports itself initialized; with both
    /// lists empty it is true.
    /// </summary>
    public override bool IsInitialized {
      get {
        foreach (global::Proto.ValueData element in DataList) {
          if (!element.IsInitialized) return false;
        }
        foreach (global::Proto.ValueData element in DefaultList) {
          if (!element.IsInitialized) return false;
        }
        return true;
      }
    }
    
    public override void WriteTo(pb::ICodedOutputStream output) {
      // Reading SerializedSize here fills memoizedSerializedSize before the lists are written.
      int size = SerializedSize;
      string[] field_names = _listMessageFieldNames;
      // Empty lists write nothing, so a message with no elements serializes to zero bytes.
      if (data_.Count > 0) {
        output.WriteMessageArray(1, field_names[0], data_);
      }
      if (default_.Count > 0) {
        output.WriteMessageArray(2, field_names[1], default_);
      }
    }
    
    /// <summary>
    /// -1 marks "not yet computed"; a real size is never negative.
    /// </summary>
    private int memoizedSerializedSize = -1;
    public override int SerializedSize {
      get {
        int size = memoizedSerializedSize;
        if (size != -1) return size;
        
        size = 0;
        foreach (global::Proto.ValueData element in DataList) {
          // Each element costs its tag byte, a length varint and its body: an element whose own
          // size is 5 adds 1 + 1 + 5 = 7 bytes.
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
        foreach (global::Proto.ValueData element in DefaultList) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
        memoizedSerializedSize = size;
        return size;
      }
    }
    
    public override int GetHashCode() {
      // XOR does not depend on order, and equal elements cancel: data [x, x] hashes the same as
      // empty data. This still agrees with Equals, because equal messages hash alike.
      int hash = GetType().GetHashCode();
      foreach(global::Proto.ValueData i in data_)
        hash ^= i.GetHashCode();
      foreach(global::Proto.ValueData i in default_)
        hash ^= i.GetHashCode();
      return hash;
    }
    
    public override bool Equals(object obj) {
      ListMessage other = obj as ListMessage;
      if (other == null) return false;
      // Comparison goes position by position, so [a, b] and [b, a] are not equal even though they
      // hash the same.
      if(data_.Count != other.data_.Count) return false;
      for (int ix=0; ix < data_.Count; ix++)
        if(!data_[ix].Equals(other.data_[ix])) return false;
      if(default_.Count != other.default_.Count) return false;
      for (int ix=0; ix < default_.Count; ix++)
        if(!default_[ix].Equals(other.default_[ix])) return false;
      return true;
    }
    
    public override void PrintTo(global::System.IO.TextWriter writer) {
      PrintField("data", data_, writer);
      PrintField("default", default_, writer);
    }
    #region MessageLite methods
    /// <summary>
    /// Each ParseFrom overload builds a fresh builder, merges the whole input into it and builds
    /// the result, so nothing is shared between calls.
    /// </summary>
    public static ListMessage ParseFrom(pb::ByteString data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ListMessage ParseFrom(pb::ByteString data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ListMessage ParseFrom(byte[] data) {
      return ((Builder) CreateBuilder().MergeFrom(data)).BuildParsed();
    }
    public static ListMessage ParseFrom(byte[] data, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(data, extensionRegistry)).BuildParsed();
    }
    public static ListMessage ParseFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ListMessage ParseFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Reads a varint length prefix first and parses only that many bytes, which lets several
    /// messages follow each other in one stream.
    /// </summary>
    public static ListMessage ParseDelimitedFrom(global::System.IO.Stream input) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input)).BuildParsed();
    }
    public static ListMessage ParseDelimitedFrom(global::System.IO.Stream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeDelimitedFrom(input, extensionRegistry)).BuildParsed();
    }
    public static ListMessage ParseFrom(pb::ICodedInputStream input) {
      return ((Builder) CreateBuilder().MergeFrom(input)).BuildParsed();
    }
    public static ListMessage ParseFrom(pb::ICodedInputStream input, pb::ExtensionRegistry extensionRegistry) {
      return ((Builder) CreateBuilder().MergeFrom(input, extensionRegistry)).BuildParsed();
    }
    /// <summary>
    /// Freezes both lists in place and returns the same instance; BuildPartial and defaultInstance
    /// depend on this.
    /// </summary>
    private ListMessage MakeReadOnly() {
      data_.MakeReadOnly();
      default_.MakeReadOnly();
      return this;
    }
    
    public static Builder CreateBuilder() { return new Builder(); }
    /// <summary>
    /// The new builder shares this message until its first write, so no copy is made unless the
    /// builder is used to change something.
    /// </summary>
    public override Builder ToBuilder() { return CreateBuilder(this); }
    public override Builder CreateBuilderForType() { return new Builder(); }
    public static Builder CreateBuilder(ListMessage prototype) {
      return new Builder(prototype);
    }
    #endregion
    static ListMessage() {
      // The comparison result is thrown away; the statement is there only for the effect of
      // evaluating Descriptor when the type is initialized.
      object.ReferenceEquals(global::Proto.ListMessage.Descriptor, null);
    }
  }
  
  #endregion
  
}

#endregion Designer generated code
