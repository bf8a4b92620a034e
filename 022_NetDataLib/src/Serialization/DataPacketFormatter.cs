/*
 * Writes a DataPacket, its JobData and its ContentsData to a MemoryStream as one flat byte
 * sequence, and reads them back in the same field order. Each string is a two-byte length followed
 * by ASCII bytes. Small numbers and enum values take two bytes, low byte first, and the start
 * sequence number takes four. The receiver list is a count followed by that many strings.
 * Deserialize must read fields in exactly the order Serialize writes them, because nothing in the
 * stream marks where one field ends and the next begins.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using log4net;

namespace NetDataLib.Serialization
{
    /// <summary>
    /// Compact binary serialization of data packets.
    /// Numbers take two bytes (0-65535), strings are ASCII with a two-byte length.
    /// </summary>
    public class DataPacketFormatter
    {
        /// <summary>
        /// Shared log4net logger for this type; only SerializeLong writes to it, just before it
        /// throws on an out-of-range value.
        /// </summary>
        public static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Each character maps to one byte, so a string's byte count equals its character count.
        /// </summary>
        private ASCIIEncoding encoding = new ASCIIEncoding();

        public DataPacket Deserialize(MemoryStream ms)
        {
            DataPacket packet = new DataPacket();
            packet.mReceiverIp = DeserializeString(ms);
            packet.mSenderIp = DeserializeString(ms);
            packet.mSenderId = DeserializeString(ms);

            packet.mJobData = new JobData();
            packet.mJobData.mName = DeserializeString(ms);
            packet.mJobData.mRevision = DeserializeString(ms);

            packet.mContentsData = new ContentsData();
            packet.mContentsData.mName = DeserializeString(ms);
            packet.mContentsData.mType = (ContentsType)(int)DeserializeLong(ms);
            packet.mContentsData.mLayoutKind = (LayoutKind)(int)DeserializeLong(ms);
            packet.mContentsData.mFormatterType = (FormatterType)(int)DeserializeLong(ms);
            packet.mContentsData.mFormatterVersion = DeserializeString(ms);
            // The start number is the only four-byte field; the end number on the next line is two
            // bytes and so cannot exceed 65535.
            packet.mContentsData.mSequenceNumber = (int)DeserializeUInt32(ms);
            packet.mContentsData.mSequenceEndNumber = (int)DeserializeLong(ms);
            packet.mContentsData.mData = DeserializeString(ms);

            // The count prefix drives the loop, and a count of 0 gives an empty array rather than
            // null.
            long receiverCount = DeserializeLong(ms);
            packet.mContentsData.mReceivers = new string[receiverCount];
            for (long receiverIndex = 0; receiverIndex < receiverCount; receiverIndex++)
            {
                packet.mContentsData.mReceivers[receiverIndex] = DeserializeString(ms);
            }
            return packet;
        }

        public void Serialize(MemoryStream ms, DataPacket aPacket)
        {
            SerializeString(ms, aPacket.mReceiverIp);
            SerializeString(ms, aPacket.mSenderIp);
            SerializeString(ms, aPacket.mSenderId);

            JobData jobData = aPacket.mJobData;
            // A missing JobData is replaced by a fresh one so its fields are still written and the
            // reader, which expects them, stays in step; ContentsData gets the same treatment
            // below.
            if (jobData == null)
            {
                jobData = new JobData();
            }
            SerializeString(ms, jobData.mName);
            SerializeString(ms, jobData.mRevision);

            ContentsData contentsData = aPacket.mContentsData;
            if (contentsData == null)
            {
                contentsData = new ContentsData();
            }
            SerializeString(ms, contentsData.mName);
            // Enum values are cast to int and written in two bytes, so a value outside 0–65535
            // makes SerializeLong throw and leaves the packet half written in the stream.
            SerializeLong(ms, (int)contentsData.mType);
            SerializeLong(ms, (int)contentsData.mLayoutKind);
            SerializeLong(ms, (int)contentsData.mFormatterType);
            SerializeString(ms, contentsData.mFormatterVersion);
            SerializeUInt32(ms, (uint)contentsData.mSequenceNumber);
            SerializeLong(ms, contentsData.mSequenceEndNumber);
            SerializeString(ms, contentsData.mData);

            // A null receiver list is replaced by an empty array on the packet's own ContentsData,
            // so the caller's object is changed and the count written is 0.
            if (contentsData.mReceivers == null)
            {
                contentsData.mReceivers = new string[0];
            }
            SerializeLong(ms, contentsData.mReceivers.Length);
            for (int receiverIndex = 0; receiverIndex < contentsData.mReceivers.Length; receiverIndex++)
            {
                SerializeString(ms, contentsData.mReceivers[receiverIndex]);
            }
        }

        public void SerializeLong(MemoryStream ms, long l)
        {
            if (l > 65535 || l < 0)
            {
                log.Info("####################### DataPacketFormatter only supports integers between 0 and 65535");
                throw new Exception("DataPacketFormatter only supports integers between 0 and 65535");
            }
            // Splits the value into two bytes, e.g. 300 gives lowByte 44 and highByte 1, written
            // in that order.
            long lowByte = l % 256;
            long highByte = (l - lowByte) / 256;
            ms.WriteByte((byte)lowByte);
            ms.WriteByte((byte)highByte);
        }

        public long DeserializeLong(MemoryStream ms)
        {
            long lowByte = ms.ReadByte();
            long highByte = ms.ReadByte();
            // Rebuilds the value low byte first, e.g. bytes 44 then 1 give 44 + 1 * 256 = 300.
            return lowByte + highByte * 256;
        }

        public void SerializeUInt32(MemoryStream ms, uint i)
        {
            // The high 16-bit word goes first and each word is written low byte first, so
            // 0x01020304 becomes the bytes 02 01 04 03.
            ms.WriteByte((byte)((i >> 16) % 256));
            ms.WriteByte((byte)((i >> 24) % 256));
            ms.WriteByte((byte)(i % 256));
            ms.WriteByte((byte)((i >> 8) % 256));
        }

        public uint DeserializeUInt32(MemoryStream ms)
        {
            uint highWord = (uint)(ms.ReadByte() + (ms.ReadByte() << 8));
            uint lowWord = (uint)(ms.ReadByte() + (ms.ReadByte() << 8));
            // Mirrors SerializeUInt32: bytes 02 01 04 03 give highWord 0x0102 and lowWord 0x0304,
            // which combine to 0x01020304.
            return (highWord << 16) + lowWord;
        }

        public void SerializeBool(MemoryStream ms, bool b)
        {
            ms.WriteByte((byte)(b ? 1 : 0));
        }

        public bool DeserializeBool(MemoryStream ms)
        {
            // Any byte value other than 1 reads as false.
            return ms.ReadByte() == 1;
        }

        public void SerializeString(MemoryStream ms, string s)
        {
            // Null is written as an empty string, so it comes back as "" and not as null.
            if (s == null)
            {
                s = "";
            }
            byte[] bytes = encoding.GetBytes(s);
            if (bytes.Length > 65535 || bytes.Length < 0)
            {
                throw new Exception("DataPacketFormatter only supports strings of length 0-65535");
            }
            // The length prefix goes through SerializeLong and so has the same 0–65535 limit.
            SerializeLong(ms, bytes.Length);
            ms.Write(bytes, 0, bytes.Length);
        }

        public string DeserializeString(MemoryStream ms)
        {
            long length = DeserializeLong(ms);
            byte[] bytes = new byte[length];
            // The buffer size comes from the two-byte prefix, e.g. a prefix of 5 reads the next
            // five bytes as ASCII.
            ms.Read(bytes, 0, (int)length);
            return encoding.GetString(bytes);
        }
    }
}
