using System;
using System.Text;

namespace UpdateService
{
    /// <summary>
    /// The status of the manikin's batteries (power class 18, M_BATTERIES_STATUS). Per battery the
    /// data holds the relative charge in percent (1 byte), the average time to empty in minutes and
    /// the battery status word (2 bytes each, big-endian). As text it is "T_BATTERIES" followed by
    /// the values, with no ';', so it can travel as one field of a version reply.
    /// </summary>
    [Serializable]
    public class T_BATTERIES_STAT
    {
        private const string Prefix = "T_BATTERIES";
        private const int BytesPerBattery = 5;

        public byte[] RelativeChargeState = new byte[0];
        public ushort[] AvgTimeToEmpty = new ushort[0];
        public ushort[] Status = new ushort[0];

        public bool HasReceivedBatteryStatus { get; set; }

        public int Count
        {
            get { return RelativeChargeState.Length; }
        }

        public static T_BATTERIES_STAT FromData(byte[] data)
        {
            int count = data.Length / BytesPerBattery;
            T_BATTERIES_STAT stat = Create(count);
            for (int i = 0; i < count; i++)
            {
                int o = i * BytesPerBattery;
                stat.RelativeChargeState[i] = data[o];
                stat.AvgTimeToEmpty[i] = (ushort)((data[o + 1] << 8) + data[o + 2]);
                stat.Status[i] = (ushort)((data[o + 3] << 8) + data[o + 4]);
            }
            return stat;
        }

        /// <summary>
        /// Reads the text written by ToString, e.g. "T_BATTERIES 80,120,192 75,110,192".
        /// </summary>
        public static T_BATTERIES_STAT FromString(string text)
        {
            string[] batteries = text.Substring(Prefix.Length).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            T_BATTERIES_STAT stat = Create(batteries.Length);
            for (int i = 0; i < batteries.Length; i++)
            {
                string[] values = batteries[i].Split(',');
                stat.RelativeChargeState[i] = byte.Parse(values[0]);
                stat.AvgTimeToEmpty[i] = ushort.Parse(values[1]);
                stat.Status[i] = ushort.Parse(values[2]);
            }
            return stat;
        }

        private static T_BATTERIES_STAT Create(int count)
        {
            T_BATTERIES_STAT stat = new T_BATTERIES_STAT();
            stat.RelativeChargeState = new byte[count];
            stat.AvgTimeToEmpty = new ushort[count];
            stat.Status = new ushort[count];
            return stat;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(Prefix);
            for (int i = 0; i < Count; i++)
            {
                sb.Append(' ').Append(RelativeChargeState[i]).Append(',').Append(AvgTimeToEmpty[i]).Append(',').Append(Status[i]);
            }
            return sb.ToString();
        }
    }
}
