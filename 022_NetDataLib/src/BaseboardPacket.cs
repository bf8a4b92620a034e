/*
 * Serializable message holder: class id, message id and raw payload bytes.
 */
namespace NetDataLib
{
    using System;

    [Serializable]
    public class BaseboardPacket
    {
        public byte ClassId;
        public byte MsgId;
        public byte[] Data;

        public BaseboardPacket()
        {
        }
    }
}
