using System.Collections.Specialized;
using System.Windows;

namespace TelviFen
{
    /// <summary>
    /// Asks for the IP address of a device to add by hand; the addresses used before are offered
    /// from the AddDeviceIPAddressList setting.
    /// </summary>
    public partial class AddDeviceView : Window
    {
        public AddDeviceView()
        {
            InitializeComponent();
            StringCollection used = Properties.Settings.Default.AddDeviceIPAddressList;
            if (used != null)
            {
                foreach (string address in used)
                {
                    addressComboBox.Items.Add(address);
                }
            }
        }

        /// <summary>
        /// The address the user entered or chose
        /// </summary>
        public string SelectedAddress { get; private set; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            SelectedAddress = addressComboBox.Text.Trim();
            StringCollection used = Properties.Settings.Default.AddDeviceIPAddressList ?? new StringCollection();
            if (SelectedAddress.Length > 0 && !used.Contains(SelectedAddress))
            {
                used.Add(SelectedAddress);
                Properties.Settings.Default.AddDeviceIPAddressList = used;
                Properties.Settings.Default.Save();
            }
            DialogResult = true;
        }
    }
}
