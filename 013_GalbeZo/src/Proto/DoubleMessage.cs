/*
 * Declares a lite protocol-buffer extension that carries a DoubleMessage inside a BaseMessage
 * under field number 105. The static constructor builds the extension object once, and
 * RegisterAllExtensions adds it to an ExtensionRegistry, which parsing needs in order to read that
 * field as a DoubleMessage.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Proto {
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ProtoGen", "2.4.1.473")]
  public static class DoubleMessage {
    #region Extensions
    public const int DoubleMessageExtFieldNumber = 105;
    public static pb::GeneratedExtensionLite<global::BaseMessage, global::DoubleMessage> DoubleMessageExt;
    #endregion
    #region Static variables
    /// <summary>
    /// The lite runtime keeps no descriptor, so this stays null.
    /// </summary>
    internal static readonly object Descriptor;
    static DoubleMessage() {
      Descriptor = null;
      DoubleMessageExt = new pb::GeneratedExtensionLite<global::BaseMessage, global::DoubleMessage>(
          "DoubleMessage_ext",
          global::BaseMessage.DefaultInstance,
          null,
          global::DoubleMessage.DefaultInstance,
          null,
          DoubleMessageExtFieldNumber,
          pbd::FieldType.Message);
    }
    #endregion
    #region Extension registration
    public static void RegisterAllExtensions(pb::ExtensionRegistry registry) {
      registry.Add(DoubleMessageExt);
    }
    #endregion
  }
}

#endregion Designer generated code
