/*
 * Lets the user choose attendees for a channel from the instructors alive on the network.
 * The channel window that opens it sets m_Callee; the Add button hands the chosen entries to
 * m_Callee.addAttendeeListView. Closing only hides the form, the main window keeps it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VoiceConf;
namespace MyVoiceConfTest
{
    public partial class AddAttendeesForm : Form
    {
        public ChannelForm m_Callee;
        private VoiceConferenceForm mainForm;

        public AddAttendeesForm(VoiceConferenceForm form)
        {
            InitializeComponent();
            mainForm = form;
        }

        /// <summary>
        /// Fills the list: name, "Instructor"/"Manikin" and the address of each attendee.
        /// </summary>
        public void displayAttendees(Dictionary<string, ClientInfo> attendees)
        {
            attendeesListView.BeginUpdate();
            attendeesListView.Items.Clear();
            foreach (KeyValuePair<string, ClientInfo> kvp in attendees)
            {
                string type = kvp.Value.clientSoundInfo.mSenderIsManikin ? Properties.Resources.Manikin : Properties.Resources.Instructor;
                attendeesListView.Items.Add(new ListViewItem(new string[] { kvp.Value.clientSoundInfo.mSender, type, kvp.Value.ipAddress }));
            }
            attendeesListView.EndUpdate();
        }

        /// <summary>
        /// Removes the attendees already in the channel (the values are their network names).
        /// </summary>
        public void excludeFromList(Dictionary<string, string> members)
        {
            foreach (ListViewItem item in attendeesListView.Items)
            {
                foreach (string networkName in members.Values)
                {
                    if (String.Compare(networkName, item.Text, true) == 0)
                    {
                        attendeesListView.Items.Remove(item);
                        break;
                    }
                }
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            if (m_Callee != null && attendeesListView.SelectedItems.Count > 0)
            {
                m_Callee.addAttendeeListView(attendeesListView.SelectedItems);
            }
            this.Hide();
        }

        private void AddAttendeesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
