/*
 * Declares the protobuf extension, field number 100, that attaches a StringMessage payload to a
 * BaseMessage, and adds it to an ExtensionRegistry on request. Parameter writes string values
 * through StringMessageExt and must register it before parsing, or string payloads are not
 * recognised.
 */
#pragma warning disable 1591, 0612, 3021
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
  public static class StringMessage {

	public const int StringMessageExtFieldNumber = 100;
	public static pb::GeneratedExtensionLite<global::BaseMessage, global::StringMessage> StringMessageExt;
    internal static readonly object Descriptor;
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
      registry.Add(StringMessageExt);
    }
    static StringMessage() {
      Descriptor = null;
	  // Built once in the static constructor with the name StringMessage_ext, the message field
	  // type and the same number 100 as StringMessageExtFieldNumber.
	  StringMessageExt = new pb::GeneratedExtensionLite<global::BaseMessage, global::StringMessage>("StringMessage_ext", global::BaseMessage.DefaultInstance, (global::StringMessage) null, global::StringMessage.DefaultInstance, null, 100, pbd::FieldType.Message);
    }
  }
  #endregion
  
}

#endregion Designer generated code
