/*
 * Holds a host presence announcement: a type id, host name and endpoint. ToString writes these as
 * four '|'-separated fields and Parse reads them back, while Touch stamps the time and Age reports
 * how long ago that was.
 */
using System;
using System.Linq;
using System.Net;

namespace RalvoNor
{
    [Serializable]
    public class AliveData : IEquatable<AliveData>
    {
        private const char Delimiter = '|';

        public string HostName { get; set; }
        public IPEndPoint IPEndPoint { get; set; }
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Before the first Touch, DateTime still holds DateTime.MinValue, so Age is very large.
        /// </summary>
        public double Age { get { return DateTime.Now.Subtract(DateTime).TotalMilliseconds; } }

        public bool Equals(AliveData other)
        {
            return other.HostName == HostName && other.IPEndPoint.ToString() == IPEndPoint.ToString();
        }

        public string TypeId{get;set;}
        public AliveData()
        {
            HostName = "";
            IPEndPoint = new IPEndPoint(IPAddress.Any, 0);
        }

        public void Touch()
        {
            DateTime = DateTime.Now;
        }
        public override string ToString()
        {
            return TypeId + Delimiter + HostName + Delimiter + IPEndPoint.Address + Delimiter + IPEndPoint.Port;
        }
        public static AliveData Parse(string typeId, string str)
        {
            if (!str.StartsWith(typeId + Delimiter))
                return null;
            string[] data = str.Split(Delimiter);
            if (data.Length != 4)
                return null;
            AliveData aliveData = new AliveData();
            aliveData.TypeId = data[0];
                aliveData.HostName = data[1];
                aliveData.IPEndPoint = new IPEndPoint(IPAddress.Parse(data[2]), Int32.Parse(data[3]));
            return aliveData;
        }
    }
    
}
