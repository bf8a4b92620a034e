using System.ComponentModel;
using System.Net;
using RalvoNor;

namespace TelviFen
{
    /// <summary>
    /// A device found on the network (or added by hand) and the latest result of each quality test
    /// </summary>
    public class DeviceData : INotifyPropertyChanged
    {
        public DeviceData(AliveData aliveData)
        {
            HostName = aliveData.HostName;
            IPEndPoint = aliveData.IPEndPoint;
        }

        public string HostName { get; private set; }
        public IPEndPoint IPEndPoint { get; private set; }

        public QualityData PingQuality
        {
            get { return pingQuality; }
            set { pingQuality = value; OnPropertyChanged("PingQuality"); }
        }

        public QualityData LargePingQuality
        {
            get { return largePingQuality; }
            set { largePingQuality = value; OnPropertyChanged("LargePingQuality"); }
        }

        public QualityData TransferQuality
        {
            get { return transferQuality; }
            set { transferQuality = value; OnPropertyChanged("TransferQuality"); }
        }

        public DeviceType Type
        {
            get { return type; }
            set { type = value; OnPropertyChanged("Type"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        QualityData pingQuality;
        QualityData largePingQuality;
        QualityData transferQuality;
        DeviceType type;
    }
}
