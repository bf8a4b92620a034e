/*
 * The MDI child under the channel windows that holds the "new channel" button.
 */
using System;
using System.Windows.Forms;
namespace MyVoiceConfTest
{
    public partial class ButtonsForm : Form
    {
        private VoiceConferenceForm mainForm;

        public ButtonsForm(VoiceConferenceForm form)
        {
            InitializeComponent();
            mainForm = form;
        }

        private void newChannelButton_Click(object sender, EventArgs e)
        {
            mainForm.emptyChannelButton_Click(sender, e);
        }

        private void newChannelButton_MouseEnter(object sender, EventArgs e)
        {
            newChannelButton.Image = global::MyVoiceConfTest.Properties.Resources.newChannelButton1;
        }

        private void newChannelButton_MouseLeave(object sender, EventArgs e)
        {
            newChannelButton.Image = global::MyVoiceConfTest.Properties.Resources.newChannelButton;
        }
    }
}
