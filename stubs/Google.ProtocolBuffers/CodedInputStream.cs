// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): the input
// stream of the generated classes, handing the decoding on to Google.Protobuf's CodedInputStream.
using System.Collections.Generic;
using System.IO;
using gp = global::Google.Protobuf;

namespace Google.ProtocolBuffers
{
    public sealed class CodedInputStream : ICodedInputStream
    {
        private readonly gp::CodedInputStream input;

        private CodedInputStream(gp::CodedInputStream input)
        {
            this.input = input;
        }

        public static CodedInputStream CreateInstance(byte[] buffer)
        {
            return new CodedInputStream(new gp::CodedInputStream(buffer));
        }

        public static CodedInputStream CreateInstance(Stream input)
        {
            return new CodedInputStream(new gp::CodedInputStream(input, true));
        }

        /// <summary>Reads the next tag; false at the end of the input. The binary format has no field names.</summary>
        public bool ReadTag(out uint fieldTag, out string fieldName)
        {
            fieldName = null;
            fieldTag = input.ReadTag();
            return fieldTag != 0;
        }

        public bool ReadString(ref string value)
        {
            value = input.ReadString();
            return true;
        }

        public bool ReadBool(ref bool value)
        {
            value = input.ReadBool();
            return true;
        }

        public bool ReadInt32(ref int value)
        {
            value = input.ReadInt32();
            return true;
        }

        public bool ReadDouble(ref double value)
        {
            value = input.ReadDouble();
            return true;
        }

        public void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry)
        {
            byte[] data = input.ReadBytes().ToByteArray();
            builder.WeakMergeFrom(CreateInstance(data), extensionRegistry);
        }

        public void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite
        {
            IBuilderLite builder = messageType.WeakCreateBuilderForType();
            ReadMessage(builder, registry);
            list.Add((T)builder.WeakBuildPartial());
        }

        public bool SkipField()
        {
            input.SkipLastField();
            return true;
        }
    }
}
