/*
 * A small popup with a slider (0-100) for the playback volume of one attendee, read from and
 * written to VoiceManager. It closes when it loses the focus.
 */
using System;
using System.Windows.Forms;
using VoiceConf;
namespace MyVoiceConfTest
{
    public partial class VolumeSliderForm : Form
    {
        private string m_NetworkName;

        public VolumeSliderForm(string networkName, string shownName)
        {
            InitializeComponent();
            m_NetworkName = networkName;
            nameLabel.Text = shownName;
            volumeTrackBar.Value = (int)Math.Round(VoiceManager.sGet().GetAttendeeVolume(networkName) * 100f);
        }

        public void Popup(Form owner)
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Show(owner);
        }

        private void volumeTrackBar_ValueChanged(object sender, EventArgs e)
        {
            VoiceManager.sGet().SetAttendeeVolume(m_NetworkName, volumeTrackBar.Value / 100f);
        }

        private void VolumeSliderForm_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
