/*
 * Chooses the sound devices: the lists hold the input and output devices found now, the
 * current ones selected; OK sets them and the "use new device automatically" switch.
 */
using System;
using System.Windows.Forms;
using VoiceConf;
namespace MyVoiceConfTest
{
    public partial class DeviceConfigurationForm : Form
    {
        private DeviceConf m_DeviceConf;

        public DeviceConfigurationForm(DeviceConf deviceConf)
        {
            InitializeComponent();
            m_DeviceConf = deviceConf;
            foreach (AudioInputDevice device in deviceConf.getAvailableInputDevices())
            {
                inputDeviceComboBox.Items.Add(device);
                if (device.Equals(deviceConf.inputDevice))
                {
                    inputDeviceComboBox.SelectedItem = device;
                }
            }
            foreach (AudioOutputDevice device in deviceConf.getAvailableOutputDevices())
            {
                outputDeviceComboBox.Items.Add(device);
                if (device.Equals(deviceConf.outputDevice))
                {
                    outputDeviceComboBox.SelectedItem = device;
                }
            }
            useNewDeviceCheckBox.Checked = deviceConf.useNewDeviceAutomatically;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (inputDeviceComboBox.SelectedItem != null)
            {
                m_DeviceConf.inputDevice = (AudioInputDevice)inputDeviceComboBox.SelectedItem;
            }
            if (outputDeviceComboBox.SelectedItem != null)
            {
                m_DeviceConf.outputDevice = (AudioOutputDevice)outputDeviceComboBox.SelectedItem;
            }
            m_DeviceConf.useNewDeviceAutomatically = useNewDeviceCheckBox.Checked;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
