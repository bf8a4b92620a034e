// Stand-in for the Wi-Fi control library (wlanapi on the manikin's access point) used by 028's
// ChangeChannelState: there is no radio here, so a channel change records the channel and reports
// it back as the channel now in use.
using System;

namespace Wifi.Library
{
    public static class WifiControl
    {
        private static uint currentChannel;

        /// <summary>
        /// The channel the last change switched to (0 before any change).
        /// </summary>
        public static uint CurrentChannel
        {
            get { return currentChannel; }
        }

        public static void ChangeChannel(uint channel, Action<uint> done)
        {
            currentChannel = channel;
            if (done != null)
                done(channel);
        }
    }
}
