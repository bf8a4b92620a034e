// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): the output
// stream of the generated classes, handing the encoding on to Google.Protobuf's CodedOutputStream.
using System.Collections.Generic;
using System.IO;
using gp = global::Google.Protobuf;

namespace Google.ProtocolBuffers
{
    public sealed class CodedOutputStream : ICodedOutputStream
    {
        private readonly gp::CodedOutputStream output;

        private CodedOutputStream(gp::CodedOutputStream output)
        {
            this.output = output;
        }

        public static CodedOutputStream CreateInstance(byte[] flatArray)
        {
            return new CodedOutputStream(new gp::CodedOutputStream(flatArray));
        }

        public static CodedOutputStream CreateInstance(Stream output)
        {
            return new CodedOutputStream(new gp::CodedOutputStream(output, true));
        }

        public void WriteString(int fieldNumber, string fieldName, string value)
        {
            output.WriteTag(fieldNumber, gp::WireFormat.WireType.LengthDelimited);
            output.WriteString(value);
        }

        public void WriteBool(int fieldNumber, string fieldName, bool value)
        {
            output.WriteTag(fieldNumber, gp::WireFormat.WireType.Varint);
            output.WriteBool(value);
        }

        public void WriteInt32(int fieldNumber, string fieldName, int value)
        {
            output.WriteTag(fieldNumber, gp::WireFormat.WireType.Varint);
            output.WriteInt32(value);
        }

        public void WriteDouble(int fieldNumber, string fieldName, double value)
        {
            output.WriteTag(fieldNumber, gp::WireFormat.WireType.Fixed64);
            output.WriteDouble(value);
        }

        public void WriteMessage(int fieldNumber, string fieldName, IMessageLite value)
        {
            output.WriteTag(fieldNumber, gp::WireFormat.WireType.LengthDelimited);
            output.WriteLength(value.SerializedSize);
            value.WriteTo(this);
        }

        public void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite
        {
            foreach (T value in list)
            {
                WriteMessage(fieldNumber, fieldName, value);
            }
        }

        public void Flush()
        {
            output.Flush();
        }

        public static int ComputeStringSize(int fieldNumber, string value)
        {
            return gp::CodedOutputStream.ComputeTagSize(fieldNumber) + gp::CodedOutputStream.ComputeStringSize(value);
        }

        public static int ComputeBoolSize(int fieldNumber, bool value)
        {
            return gp::CodedOutputStream.ComputeTagSize(fieldNumber) + gp::CodedOutputStream.ComputeBoolSize(value);
        }

        public static int ComputeInt32Size(int fieldNumber, int value)
        {
            return gp::CodedOutputStream.ComputeTagSize(fieldNumber) + gp::CodedOutputStream.ComputeInt32Size(value);
        }

        public static int ComputeDoubleSize(int fieldNumber, double value)
        {
            return gp::CodedOutputStream.ComputeTagSize(fieldNumber) + gp::CodedOutputStream.ComputeDoubleSize(value);
        }

        public static int ComputeMessageSize(int fieldNumber, IMessageLite value)
        {
            int size = value.SerializedSize;
            return gp::CodedOutputStream.ComputeTagSize(fieldNumber) + gp::CodedOutputStream.ComputeLengthSize(size) + size;
        }
    }
}
