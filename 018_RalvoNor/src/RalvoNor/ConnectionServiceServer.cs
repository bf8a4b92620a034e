using System.ServiceModel;

namespace RalvoNor
{
    /// <summary>
    /// The connection test service: echoes round trips, counts what it is sent and sends back
    /// verifiable data.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ConnectionServiceServer : IConnectionService
    {
        public bool Initialize()
        {
            return true;
        }

        public byte[] SpeedRoundtrip(byte[] data)
        {
            return data;
        }

        public int SpeedSend(byte[] data)
        {
            return data == null ? 0 : data.Length;
        }

        public byte[] SpeedReceive(int count)
        {
            return DataTools.CreateVerifiableBytes(count);
        }
    }
}
