/*
 * Sends the heartbeat text to the update service: UpdateServiceHeartbeatString to
 * UpdateServiceHeartbeatAddress (host:port) every UpdateServiceHeartbeatInterval ms, from a
 * background thread. Without these settings it sends nothing.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VoiceConf;
namespace MyVoiceConfTest
{
    public class UdpHeartBeatSender
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public UdpHeartBeatSender()
        {
            if (String.IsNullOrEmpty(ConfigManager.UpdateServiceHeartbeatAddress) || String.IsNullOrEmpty(ConfigManager.UpdateServiceHeartbeatInterval))
            {
                return;
            }
            Thread thread = new Thread(new ThreadStart(send));
            thread.IsBackground = true;
            thread.Name = "UdpHeartBeatSender";
            thread.Start();
        }

        private void send()
        {
            string[] address = ConfigManager.UpdateServiceHeartbeatAddress.Split(':');
            int interval = Int32.Parse(ConfigManager.UpdateServiceHeartbeatInterval);
            byte[] data = Encoding.ASCII.GetBytes(ConfigManager.UpdateServiceHeartbeatString ?? "");
            using (UdpClient client = new UdpClient())
            {
                while (true)
                {
                    try
                    {
                        client.Send(data, data.Length, address[0], Int32.Parse(address[1]));
                    }
                    catch (SocketException e)
                    {
                        log.Warn("UdpHeartBeatSender: " + e.Message);
                    }
                    Thread.Sleep(interval);
                }
            }
        }
    }
}
