using System.Collections.ObjectModel;

namespace TelviFen {
    public partial class DeviceModel {
        /// <summary>
        /// The devices; every access locks the list itself.
        /// </summary>
        private ObservableCollection<DeviceData> deviceList;
    }
}
