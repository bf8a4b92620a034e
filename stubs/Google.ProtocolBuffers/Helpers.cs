// Stand-in for the protobuf-csharp-port 2.x Lite runtime (Google.ProtocolBuffers): ByteString,
// the parse exception, the wire format and argument helpers the generated classes call.
using System;
using System.IO;
using gp = global::Google.Protobuf;

namespace Google.ProtocolBuffers
{
    /// <summary>Immutable bytes, held by Google.Protobuf's ByteString.</summary>
    public sealed class ByteString
    {
        private readonly gp::ByteString bytes;

        private ByteString(gp::ByteString bytes)
        {
            this.bytes = bytes;
        }

        public static ByteString CopyFrom(byte[] bytes)
        {
            return new ByteString(gp::ByteString.CopyFrom(bytes));
        }

        public int Length { get { return bytes.Length; } }

        public byte[] ToByteArray()
        {
            return bytes.ToByteArray();
        }
    }

    public class InvalidProtocolBufferException : IOException
    {
        internal InvalidProtocolBufferException(string message)
            : base(message)
        {
        }

        public static InvalidProtocolBufferException InvalidTag()
        {
            return new InvalidProtocolBufferException("Protocol message contained an invalid tag (zero).");
        }
    }

    public static class WireFormat
    {
        public static bool IsEndGroupTag(uint tag)
        {
            return gp::WireFormat.GetTagWireType(tag) == gp::WireFormat.WireType.EndGroup;
        }
    }

    public static class ThrowHelper
    {
        public static void ThrowIfNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}

namespace Google.ProtocolBuffers.Descriptors
{
    public enum FieldType
    {
        Message
    }
}
