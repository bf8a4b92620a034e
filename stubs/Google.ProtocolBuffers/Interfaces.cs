// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): the interfaces
// that the generated message classes use. The wire encoding is done by Google.Protobuf.
using System.Collections.Generic;
using System.IO;

namespace Google.ProtocolBuffers
{
    public interface IMessageLite
    {
        bool IsInitialized { get; }
        int SerializedSize { get; }
        void WriteTo(ICodedOutputStream output);
        void PrintTo(TextWriter writer);
        byte[] ToByteArray();
        IBuilderLite WeakCreateBuilderForType();
    }

    public interface IBuilderLite
    {
        IBuilderLite WeakMergeFrom(ICodedInputStream input, ExtensionRegistry registry);
        IMessageLite WeakBuildPartial();
    }

    public interface IGeneratedExtensionLite
    {
        int Number { get; }
        string Name { get; }
        IMessageLite ContainingType { get; }
        IMessageLite MessageDefaultInstance { get; }
    }

    public interface ICodedOutputStream
    {
        void WriteString(int fieldNumber, string fieldName, string value);
        void WriteBool(int fieldNumber, string fieldName, bool value);
        void WriteInt32(int fieldNumber, string fieldName, int value);
        void WriteDouble(int fieldNumber, string fieldName, double value);
        void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);
        void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite;
        void Flush();
    }

    public interface ICodedInputStream
    {
        bool ReadTag(out uint fieldTag, out string fieldName);
        bool ReadString(ref string value);
        bool ReadBool(ref bool value);
        bool ReadInt32(ref int value);
        bool ReadDouble(ref double value);
        void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);
        void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite;
        bool SkipField();
    }
}
