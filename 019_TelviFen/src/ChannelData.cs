/*
 * Holds one channel's test state for binding: its number, a status text, a measured speed and a
 * running total of interference. Every setter raises a change notification so the list can
 * refresh.
 */
using System;
using System.ComponentModel;

namespace TelviFen
{
    public class ChannelData : INotifyPropertyChanged
    {
        public ChannelData(uint channel)
        {
            this.channel = channel;
            this.status = "";
        }

        public void CopyTest(ChannelData source)
        {
            Mbps = source.Mbps;
            Status = source.Status;
        }

        public uint Channel
        {
            get { return channel; }
            set
            {
                channel = value;
                OnPropertyChanged("Channel");
            }
        }

        public string Status
        {
            get { return status; }
            set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public double Mbps
        {
            get { return mbps; }
            set
            {
                mbps = value;
                OnPropertyChanged("Mbps");
                // MbpsText is derived from Mbps, so it is notified along with it.
                OnPropertyChanged("MbpsText");
            }
        }

        public string MbpsText { get { return SpeedFormat(Mbps, Properties.Resources.Mbps); } }
        /// <summary>
        /// Mbps starts as NaN, so a channel counts as tested only once a speed has been assigned.
        /// </summary>
        public bool IsTested { get { return !double.IsNaN (Mbps); } }

        private string SpeedFormat(double val, string unit)
        {
            return String.Format(unit, RalvoNor.DataTools.RoundToSignificantDigits(val, 2));
        }

        public double InterferringChannelsStrengthDBM { get { return interferringChannelsStrengthDBM; } }

        /// <summary>
        /// Adds powers in milliwatts rather than in dBm. The first value is stored as is; two
        /// sources of −70 dBm give 10·log10(2·10⁻⁷) ≈ −67 dBm.
        /// </summary>
        public void AddInterferringChannelStrength(double signalStrengthDBM)
        {
            if (double.IsNaN(interferringChannelsStrengthDBM))
                interferringChannelsStrengthDBM = signalStrengthDBM;
            else
                interferringChannelsStrengthDBM = 10 * Math.Log10
                    ( 
                        Math.Pow(10, interferringChannelsStrengthDBM / 10) +  
                        Math.Pow(10, signalStrengthDBM / 10)
                    );
        }

        /// <summary>
        /// NaN means nothing has been added yet; the total only grows, so a fresh instance is
        /// needed for each new rating.
        /// </summary>
        double interferringChannelsStrengthDBM = Double.NaN;
        double mbps = Double.NaN;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        uint channel;
        string status;
    }
}
