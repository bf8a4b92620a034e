/*
 * Computes a 16-bit CRC of a byte array, starting at 0xFFFF and mixing in each byte with shifts
 * and XORs rather than a table. The running value is an instance field, so one instance must not
 * serve concurrent calls.
 */
using System;

namespace ManikinUpdateClient
{
    public class CalculateCRC
    {
        private const UInt16 CRC_INIT = 0xFFFF;
        private UInt16 m_CRC;

        void UpdateCRC(Byte val)
        {
            m_CRC = (UInt16)((((Byte)(m_CRC >> 8)) | (m_CRC << 8)));

            m_CRC ^= val;
            m_CRC ^= (UInt16)((byte)(m_CRC & 0x00FF) >> 4);
            m_CRC ^= (UInt16)((UInt16)(m_CRC << 8) << 4);
            m_CRC ^= (UInt16)((((UInt16)((byte)(m_CRC & 0xff) << 4)) << 1));
        }

        public UInt16 CalcCRC(Byte[] data)
        {
            // The value is reset on every call, so an instance can be reused; an empty array
            // returns 0xFFFF.
            m_CRC = CRC_INIT; //Init crc start value
            for (int i = 0; i < data.Length; i++)
            {
                UpdateCRC(data[i]);
            }
            return m_CRC;
        }
    }
}
