using System;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using UpdateService;

namespace ManikinUpdateClient
{
    /// <summary>
    /// Shows the versions of each part of the chosen manikin (installed, available in the image
    /// folder, to be updated), its batteries and SOM image, and runs the update with progress and
    /// its end message. Force is offered with /allowforce, the legacy installation with
    /// /legacyEnabled.
    /// </summary>
    public partial class StatusForm : Form
    {
        private readonly LANVIVIAUpdate m_Update;
        private readonly string m_Name;
        private readonly IPAddress m_IP;
        private readonly bool m_LegacyEnabled;
        private bool m_Connected;
        private Thread m_Worker;

        public StatusForm(string name, IPAddress ip, bool allowforce, bool legacyEnabled)
        {
            InitializeComponent();
            m_Name = name;
            m_IP = ip;
            m_LegacyEnabled = legacyEnabled;
            Text = Properties.Resources.ProgramName + " - " + name + " (" + ip + ")";
            forceCheckBox.Visible = allowforce;
            legacyGroupBox.Visible = legacyEnabled;
            m_Update = new LANVIVIAUpdate(this);
            m_Update.PropertyChanged += new PropertyChangedEventHandler(update_PropertyChanged);
        }

        private void StatusForm_Shown(object sender, EventArgs e)
        {
            if (Program.pleaseWait != null)
            {
                Program.pleaseWait.Close();
            }
            m_Connected = m_Update.Connect(m_IP, m_Name);
            if (m_Connected)
            {
                QueryVersions();
            }
        }

        /// <summary>
        /// Reads the versions on a worker thread; the buttons come back with endVersionQuery.
        /// </summary>
        private void QueryVersions()
        {
            updateButton.Enabled = false;
            RunWorker(() =>
            {
                m_Update.getVersionText();
                if (m_LegacyEnabled)
                {
                    string legacy = m_Update.GetOldInstallationVersion() + " / " + m_Update.GetSimSWInstallationVersion();
                    bool runningOld = m_Update.IsRunningOldInstallation();
                    BeginInvoke(new Action(() =>
                    {
                        legacyVersionLabel.Text = legacy;
                        legacyCheckBox.Checked = runningOld;
                    }));
                }
            });
        }

        /// <summary>
        /// Runs work on a worker thread; what goes wrong there (such as a missing image folder)
        /// is reported in the result box.
        /// </summary>
        private void RunWorker(ThreadStart work)
        {
            m_Worker = new Thread(() =>
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    BeginInvoke(new Action(() => resultTextBox.Text = Properties.Resources.FailedException + e.Message));
                }
            });
            m_Worker.IsBackground = true;
            m_Worker.Start();
        }

        private void update_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsHandleCreated && !IsDisposed)
            {
                Invoke(new Action<string>(OnUpdateChanged), e.PropertyName);
            }
        }

        private void OnUpdateChanged(string name)
        {
            switch (name)
            {
                case "clearVersionRows":
                    versionList.Items.Clear();
                    break;
                case "newVersionRow":
                    versionList.Items.Add(new ListViewItem((string[])m_Update.getVersionRow.Clone()));
                    break;
                case "newBatteriesStats":
                    T_BATTERIES_STAT stat = m_Update.BatteriesStats;
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < stat.Count; i++)
                    {
                        sb.AppendFormat("{0}: {1}% ({2} min)  ", i + 1, stat.RelativeChargeState[i], stat.AvgTimeToEmpty[i]);
                    }
                    batteryLabel.Text = sb.ToString();
                    break;
                case "newSOMImageVersion":
                    somImageLabel.Text = m_Update.getSOMImageVersion;
                    break;
                case "endVersionQuery":
                    updateButton.Enabled = true;
                    break;
                case "getProgressText":
                    progressLabel.Text = m_Update.getProgressText;
                    break;
                case "getModuleProgressMax":
                    moduleProgressBar.Maximum = Math.Max(1, m_Update.getModuleProgressMax);
                    break;
                case "getModuleProgressValue":
                    moduleProgressBar.Value = Math.Max(0, Math.Min(moduleProgressBar.Maximum, m_Update.getModuleProgressValue));
                    break;
                case "getTotalProgressMax":
                    totalProgressBar.Maximum = Math.Max(1, m_Update.getTotalProgressMax);
                    break;
                case "getTotalProgressValue":
                    totalProgressBar.Value = Math.Max(0, Math.Min(totalProgressBar.Maximum, m_Update.getTotalProgressValue));
                    break;
                case "getEndMessage":
                    resultTextBox.Text = m_Update.getEndMessage;
                    break;
            }
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            updateButton.Enabled = false;
            abortButton.Enabled = true;
            m_Update.forceUpdates = forceCheckBox.Checked;
            RunWorker(() =>
            {
                m_Update.RunUpdate();
                BeginInvoke(new Action(() =>
                {
                    abortButton.Enabled = false;
                    resultTextBox.Text = m_Update.getEndMessage;
                    QueryVersions();
                }));
            });
        }

        private void abortButton_Click(object sender, EventArgs e)
        {
            abortButton.Enabled = false;
            new Thread(m_Update.Abort) { IsBackground = true }.Start();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void legacyCheckBox_Click(object sender, EventArgs e)
        {
            m_Update.RunOldInstallation(legacyCheckBox.Checked);
        }

        private void uninstallLegacyButton_Click(object sender, EventArgs e)
        {
            resultTextBox.Text = m_Update.UninstallLegacyVersion() ? Properties.Resources.Success : Properties.Resources.FailedStart;
        }

        private void StatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_Connected)
            {
                m_Update.unregisterChannel();
            }
        }

        private void StatusForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Help.ShowHelp(Help.ManikinUpdateHelpFile, null);
                e.Handled = true;
            }
        }
    }
}
