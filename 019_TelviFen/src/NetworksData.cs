/*
 * Wraps one scanned wireless network as a display row, exposing its values both as numbers and as
 * text. It also judges the network against the adapter's current connection, whose channel and
 * address are fixed when the row is built. The interference flag and the "current" label are
 * worked out on every read from those two stored values. Rows are equal when their MAC address
 * text matches, so the same access point from two scans compares equal.
 */
#pragma warning disable 1591

namespace TelviFen
{
    using System;
    using System.Net.NetworkInformation;

    using Inssider;

    using RalvoNor;

    public class NetworksData : IEquatable<NetworksData>
    {        
        WirelessDetails details;
        int competingChannel;
        string competingAddress;

        public NetworksData(WirelessDetails details, int competingChannel, PhysicalAddress competingAddress)
        {
            this.competingChannel = competingChannel;
            // The competing address is kept as text so that InterferingText can compare it with
            // MacAddress by string equality.
            this.competingAddress = new MacAddress(competingAddress.GetAddressBytes()).ToString();

            this.details = details;
            
            // When a scan reports zero quality, the value is derived from the RSSI in dBm; this
            // changes the stored details in place.
            if (this.details.SignalQuality == 0)
            {
                this.details.SignalQuality = (uint)NetworkTools.GetSignalQualityFromDbm(this.details.Rssi);
            }
        }

        /// <summary>
        /// Only the MAC text is compared, so SSID, channel and signal changes don't affect
        /// equality.
        /// </summary>
        public bool Equals(NetworksData other)
        {
            return this.MacAddress == other.MacAddress;
        }

        public string MacAddress
        {
            get { return details.MacAddress.ToString(); }
        }

        public string Ssid
        {
            get { return details.Ssid; }
        }

        public string InfrastructureMode
        {
            get { return details.InfrastructureMode; }
        }

        public int SignalStrengthDBM
        {
            get { return details.Rssi; }
        }

        public string SignalStrengthPercentText
        {
            get { return SignalStrengthPercent.ToString() + " %"; }
        }


        public string SignalStrengthDBMText
        {
            get { return String.Format(Properties.Resources.dBm0, this.SignalStrengthDBM); }
        }


        public int SignalStrengthPercent
        {
            // Always recomputed from the dBm value, so it can differ from the SignalQuality kept
            // in details.
            get { return NetworkTools.GetSignalQualityFromDbm(SignalStrengthDBM); }
        }


        public int Channel
        {
            get { return (int)details.Channel; }
        }

        public bool IsChannelBonded 
        {
            get { return details.isChannelBonded; }
        }
        

        public string Rates
        {
            get { return details.BuildRateString(); }
        }


        public string NetworkType
        {
            get { return details.NetworkType; }
        }


        public bool Interfering
        {
            // The network the adapter is connected to counts as interfering with itself, which is
            // why InterferingText checks the address first.
            get { return NetworkTools.AreChannelsInterfering(competingChannel, this.Channel); }
        }        
        
        public string InterferingText 
        {
            get 
            {
                // The connected network shows Current rather than Yes; any other network shows Yes
                // when its channel interferes, and otherwise blank.
                if (this.MacAddress == competingAddress)
                {
                    return Properties.Resources.Current;
                }
                else if (Interfering)
                {
                    return Properties.Resources.Yes;
                }
                else
                {
                    return "";
                }
            }
        }

        public string Protocols
        {
            // Combines rates, channel and the N flag into the protocol text.
            get { return NetworkTools.GetProtocolString(details.Rates, Channel, details.isTypeN); }
        }


    }
}
#pragma warning restore 1591
