using System;
using System.Text;
using System.IO;

namespace NetDataLib
{
    // Use this class to pack/unpack datapackets that are to be stored or transmitted
    // over a string oriented stream or channel.

    [Serializable]
    public class CompressedDataPacket
    {
        public string Data;

        public CompressedDataPacket(DataPacket src)
        {
            SetDataPacket(src);
        }

        private static System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("windows-1252");

        private void SetDataPacket(DataPacket packet)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter binWriter = new BinaryWriter(ms, encoding);

            binWriter.Write(packet.mSenderId);

            binWriter.Write(packet.mJobData.mName);
            binWriter.Write((int)packet.mJobData.mSendCounter);
            binWriter.Write((int)packet.mJobData.mJobsTotalCounter);
            binWriter.Write(packet.mJobData.mTimeOfLastSend);
            binWriter.Write((System.Int16)packet.mContentsData.mLayoutKind);

            byte[] buffer = packet.mContentsData.GetBinary();
            binWriter.Write((System.Int32)buffer.Length);
            binWriter.Write(buffer);

            binWriter.Close();
            Data = encoding.GetString(ms.ToArray());
        }

        public DataPacket GetDataPacket()
        {
            return GetDataPacket(null);
        }
        public DataPacket GetDataPacket(Version aPacketVersion)
        {
            MemoryStream ms = new MemoryStream(encoding.GetBytes(Data));
            BinaryReader binReader = new BinaryReader(ms, encoding);
            DataPacket agentPacket = new DataPacket();

            // Use the ordinary datapacket constructor to set things
            // we cannot ascertain right here.

            agentPacket.mReceiverIp = null; // filled in by sender when sending - it is not its own ip address...
            agentPacket.mSenderId = binReader.ReadString();
            agentPacket.mSenderIp = null; // filled in by receiver when receiving

            agentPacket.mJobData = new JobData();
            agentPacket.mJobData.mName = binReader.ReadString();
            agentPacket.mJobData.mRevision = null;
            agentPacket.mJobData.mSendOnChange = true;
            agentPacket.mJobData.mSendInterval = -1;
            agentPacket.mJobData.mReceiveCounter = 0; // filled in by receiver when receiving
            agentPacket.mJobData.mReceiveTotalCounter = 0;  // filled in by receiver when receiving
            agentPacket.mJobData.mSendCounter = binReader.ReadInt32();
            agentPacket.mJobData.mJobsTotalCounter = binReader.ReadInt32();

            // for more recent versions, read time of last send as well. This is
            // not necessary unless we want triggered reports for older receivers
            if (null != aPacketVersion)
            {
                if (aPacketVersion.Major > 2 || (aPacketVersion.Major == 2 && aPacketVersion.Minor > 2))
                {
                    agentPacket.mJobData.mTimeOfLastSend = binReader.ReadInt64();
                }
            }

            agentPacket.mContentsData = new ContentsData();
            agentPacket.mContentsData.mName = "SP";
            agentPacket.mContentsData.mType = ContentsType.PAR;
            agentPacket.mContentsData.mLayoutKind = (LayoutKind)binReader.ReadInt16();
            agentPacket.mContentsData.mFormatterType = FormatterType.C1;
            agentPacket.mContentsData.mFormatterVersion = "0";
            agentPacket.mContentsData.mOrderIsCritical = true;
            agentPacket.mContentsData.mSequenceNumber = 0;
            agentPacket.mContentsData.mSequenceEndNumber = 0;
            agentPacket.mContentsData.mReceivers = null;

            Int32 dataLength = binReader.ReadInt32();
            byte[] data = binReader.ReadBytes(dataLength);
            agentPacket.mContentsData.SetBinary(data);

            binReader.Close();

            return agentPacket;
        }
    }
}
