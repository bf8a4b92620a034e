// Stand-in for the wireless scanner's MAC address type (Inssider.MacAddress) used by 018.
using System;

namespace Inssider
{
    public class MacAddress
    {
        private readonly byte[] bytes;

        public MacAddress(byte[] address)
        {
            bytes = address ?? new byte[0];
        }

        /// <summary>
        /// "00:1A:2B:3C:4D:5E".
        /// </summary>
        public override string ToString()
        {
            return BitConverter.ToString(bytes).Replace('-', ':');
        }
    }
}
