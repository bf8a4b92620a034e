using System.ComponentModel;

namespace TelviFen
{
    /// <summary>
    /// The results of the checks of this computer that do not depend on a device
    /// </summary>
    public class GlobalChecksData : INotifyPropertyChanged
    {
        public bool HasNetworkConnection
        {
            get { return hasNetworkConnection; }
            set { hasNetworkConnection = value; OnPropertyChanged("HasNetworkConnection"); }
        }

        public bool IsIPAssigned
        {
            get { return isIPAssigned; }
            set { isIPAssigned = value; OnPropertyChanged("IsIPAssigned"); }
        }

        public bool AreLocalPortsOpen
        {
            get { return areLocalPortsOpen; }
            set { areLocalPortsOpen = value; OnPropertyChanged("AreLocalPortsOpen"); }
        }

        public bool IsManikinDetected
        {
            get { return isManikinDetected; }
            set { isManikinDetected = value; OnPropertyChanged("IsManikinDetected"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        bool hasNetworkConnection;
        bool isIPAssigned;
        bool areLocalPortsOpen;
        bool isManikinDetected;
    }
}
