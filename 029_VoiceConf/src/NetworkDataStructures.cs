/*
 * Plain data holders that pair a peer's IP address string with its SoundData and the time of its
 * last alive packet; ClientInfo also carries a connection status.
 */
using System.Net.Sockets;
using NetDataLib;
using VoiceConf;

namespace VoiceConf
{
    public class AliveInfo
    {
        public string ipAddress;
        public long timeForLastAlivePacket;
        public SoundData clientInfo;
    }

    public class ClientInfo
    {
        public string ipAddress;
        public SoundData clientSoundInfo;
        public ConnectionStatus connectionStatus;
        public long timeForLastAlivePacket;
    }
}
