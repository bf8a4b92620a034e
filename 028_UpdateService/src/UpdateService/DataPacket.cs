using System;

namespace UpdateService
{
    /// <summary>
    /// One message of the baseboard protocol. Serialized as a sub-packet: the data length (2 bytes,
    /// big-endian), five header bytes (destination, sequence high and low byte, class id, message
    /// id), then the data.
    /// </summary>
    public class DataPacket
    {
        private const int HeaderLength = 7;

        private readonly byte m_Destination;
        private readonly ushort m_Sequence;
        private readonly byte m_ClassId;
        private readonly byte m_MsgId;
        private readonly byte[] m_Data;

        public DataPacket(int destination, int sequence, byte classId, byte msgId, byte[] data)
        {
            m_Destination = (byte)destination;
            m_Sequence = (ushort)sequence;
            m_ClassId = classId;
            m_MsgId = msgId;
            m_Data = data ?? new byte[0];
        }

        /// <summary>
        /// Reads a serialized sub-packet as written by SerializePacket.
        /// </summary>
        public DataPacket(byte[] serialized)
        {
            int length = (serialized[0] << 8) + serialized[1];
            m_Destination = serialized[2];
            m_Sequence = (ushort)((serialized[3] << 8) + serialized[4]);
            m_ClassId = serialized[5];
            m_MsgId = serialized[6];
            length = Math.Min(length, serialized.Length - HeaderLength);
            m_Data = new byte[length];
            Array.Copy(serialized, HeaderLength, m_Data, 0, length);
        }

        public byte getClassId
        {
            get { return m_ClassId; }
        }

        public byte getMsgId
        {
            get { return m_MsgId; }
        }

        public byte[] getData
        {
            get { return m_Data; }
        }

        public byte[] SerializePacket()
        {
            byte[] packet = new byte[HeaderLength + m_Data.Length];
            packet[0] = (byte)(m_Data.Length >> 8);
            packet[1] = (byte)(m_Data.Length & 0xFF);
            packet[2] = m_Destination;
            packet[3] = (byte)(m_Sequence >> 8);
            packet[4] = (byte)(m_Sequence & 0xFF);
            packet[5] = m_ClassId;
            packet[6] = m_MsgId;
            m_Data.CopyTo(packet, HeaderLength);
            return packet;
        }
    }
}
