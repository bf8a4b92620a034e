/*
 * Serializable envelope that pairs sender and receiver addresses with the job metadata and payload
 * it carries.
 */
using System;

namespace NetDataLib
{
    /// <summary>
    /// Description of DataPacket.
    /// </summary>
    [Serializable]
    public class DataPacket
    {
        public String mReceiverIp;
        public String mSenderIp;
        public string mSenderId;
        public JobData mJobData;
        public ContentsData mContentsData;
    }
}
