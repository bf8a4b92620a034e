using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.NetworkInformation;
using Inssider;

namespace TelviFen
{
    /// <summary>
    /// The wireless networks one adapter sees, rated against the adapter's own channel and access point
    /// </summary>
    public class NetworksViewModel : INotifyPropertyChanged
    {
        private readonly NetworkInterface networkInterface;
        private readonly int channel;
        private readonly PhysicalAddress macAddress;

        public NetworksViewModel(NetworkInterface networkInterface, int channel, PhysicalAddress macAddress)
        {
            this.networkInterface = networkInterface;
            this.channel = channel;
            this.macAddress = macAddress;
            Networks = new ObservableCollection<NetworksData>();
            showDbm = Properties.Settings.Default.ShowDbm;
        }

        public ObservableCollection<NetworksData> Networks { get; private set; }

        public bool ShowDbm
        {
            get { return showDbm; }
            set
            {
                showDbm = value;
                Properties.Settings.Default.ShowDbm = value;
                OnPropertyChanged("ShowDbm");
            }
        }

        /// <summary>
        /// Takes the networks an adapter sees; lists of other adapters are ignored. Networks gone
        /// are removed, the others replaced by their new reading, new ones added.
        /// </summary>
        public void UpdateVisibleNetworks(NetworkInterface ni, List<WirelessDetails> list)
        {
            if (ni == null || networkInterface == null || ni.Id != networkInterface.Id || list == null)
            {
                return;
            }
            List<NetworksData> visible = list.Select(details => new NetworksData(details, channel, macAddress)).ToList();
            foreach (NetworksData gone in Networks.Where(n => !visible.Contains(n)).ToList())
            {
                Networks.Remove(gone);
            }
            foreach (NetworksData network in visible)
            {
                int index = Networks.IndexOf(network);
                if (index >= 0)
                {
                    Networks[index] = network;
                }
                else
                {
                    Networks.Add(network);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        bool showDbm;
    }
}
