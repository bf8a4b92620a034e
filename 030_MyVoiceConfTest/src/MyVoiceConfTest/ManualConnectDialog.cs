/*
 * Connects by address to attendees that discovery does not reach. The addresses, one a line,
 * are kept in ConfigManager.ManualConnectAddresses (';' between them); Connect saves them and
 * sends an alive request to each.
 */
using System;
using System.Windows.Forms;
using VoiceConf;
namespace MyVoiceConfTest
{
    public partial class ManualConnectDialog : Form
    {
        public ManualConnectDialog()
        {
            InitializeComponent();
            addressesTextBox.Lines = ConfigManager.sGet().ManualConnectAddresses.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            string addresses = "";
            foreach (string line in addressesTextBox.Lines)
            {
                string ip = line.Trim();
                if (ip.Length > 0)
                {
                    addresses += ip + ";";
                    VoiceManager.sGet().ConnectManually(ip, true);
                }
            }
            ConfigManager.sGet().ManualConnectAddresses = addresses;
            this.Close();
        }
    }
}
