using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Lists the manikins that answer the update service discovery; OK keeps the chosen name and
    /// address, Cancel or closing leaves getName null.
    /// </summary>
    public partial class SelectManikin : Form
    {
        private readonly GetManikinIPs m_GetManikins;
        private SortedList<string, IPAddress> m_Manikins = new SortedList<string, IPAddress>();
        private string m_Name;
        private IPAddress m_IP;

        public SelectManikin()
        {
            InitializeComponent();
            Text = Properties.Resources.ProgramName;
            m_GetManikins = new GetManikinIPs();
            m_GetManikins.PropertyChanged += new PropertyChangedEventHandler(getManikins_PropertyChanged);
        }

        /// <summary>
        /// The chosen manikin's name; null when none was chosen.
        /// </summary>
        public string getName
        {
            get { return m_Name; }
        }

        public IPAddress GetIP
        {
            get { return m_IP; }
        }

        /// <summary>
        /// Manikins found before the window existed are listed when it opens.
        /// </summary>
        private void SelectManikin_Load(object sender, EventArgs e)
        {
            UpdateList();
        }

        private void getManikins_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ManikinListUpdated" && IsHandleCreated)
            {
                BeginInvoke(new Action(UpdateList));
            }
        }

        private void UpdateList()
        {
            string selected = manikinList.SelectedItem as string;
            m_Manikins = m_GetManikins.GetList;
            manikinList.BeginUpdate();
            manikinList.Items.Clear();
            foreach (string name in m_Manikins.Keys)
            {
                manikinList.Items.Add(name);
            }
            if (selected != null && manikinList.Items.Contains(selected))
                manikinList.SelectedItem = selected;
            else if (manikinList.Items.Count > 0)
                manikinList.SelectedIndex = 0;
            manikinList.EndUpdate();
            okButton.Enabled = manikinList.SelectedItem != null;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            string name = manikinList.SelectedItem as string;
            if (name == null)
                return;
            m_Name = name;
            m_IP = m_Manikins[name];
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SelectManikin_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_GetManikins.EndListener();
        }

        private void SelectManikin_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(Help.ManikinUpdateHelpFile, null);
                e.Handled = true;
            }
        }
    }
}
