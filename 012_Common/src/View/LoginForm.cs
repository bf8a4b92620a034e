/*
 * Modal dialog for choosing a server. When shown, it starts discovery and subscribes to its
 * notifications; each notification rebuilds the list from LoginModel.GetAvailableServerList on the
 * UI thread. Before the dialog returns OK, UpdateSelected writes the list choice or the typed
 * address into LoginModel.SelectedId, which LoginController reads after ShowDialog. The virtual
 * manikin button starts a local engine and waits on manikinStarted. The list refresh signals that
 * event once an entry carries this computer's host name.
 */
using Common.Controller;
using Common.Properties;
using ZalrevelSimulatorAPI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace Common.View
{
    public partial class LoginForm : Form
    {
        private LoginController controller;
        /// <summary>
        /// Read once at construction and compared with each entry's ComputerName.
        /// </summary>
        private string hostname;

        private List<Tuple<string, ManikinInfo>> manikinList;

        /// <summary>
        /// A Set with no waiter stays signaled until one WaitOne consumes it, so an earlier refresh
        /// that listed this host lets the next wait pass at once.
        /// </summary>
        AutoResetEvent manikinStarted = new AutoResetEvent(false);

        public LoginForm(LoginController controller)
        {
            this.controller = controller;

            InitializeComponent();

            manualAddress.GotFocus += manualAddress_GotFocus;
            manualAddress.TextChanged += manualAddress_TextChanged;

            hostname = Dns.GetHostName();
        }

        private void manualAddress_TextChanged(object sender, EventArgs e)
        {
            UpdateConnectButtonState();
        }

        /// <summary>
        /// Clearing the list selection makes UpdateSelected fall back to the typed address.
        /// </summary>
        private void manualAddress_GotFocus(object sender, EventArgs e)
        {
            manikinListBox.SelectedItem = null;
            UpdateConnectButtonState();
        }

        /// <summary>
        /// May be raised off the UI thread; UpdateAvailableManikins marshals itself.
        /// </summary>
        void Manikin_DiscoveryNotification(DiscoveryEvent discoveryEvent, string manikinInfoId)
        {
            UpdateAvailableManikins();
        }

        private void UpdateAvailableManikins()
        {
            if (manikinListBox.InvokeRequired)
            {
                // Invoke blocks this caller until the UI thread has run the rebuild.
                manikinListBox.Invoke((Action) (() => { UpdateAvailableManikins(); }));
                return;
            }

            manikinList = controller.LoginModel.GetAvailableServerList();

            manikinListBox.BeginUpdate();
            manikinListBox.Items.Clear();
            foreach (Tuple<string, ManikinInfo> tuple in manikinList)
            {
                manikinListBox.Items.Add(tuple);
                if (tuple.Item2.ComputerName == hostname)
                {
                    manikinStarted.Set();
                }
            }

            manikinListBox.EndUpdate();

            UpdateConnectButtonState();
            // The button is disabled once this computer's own engine has answered discovery.
            startVirtualManikinButton.Enabled = !controller.LoginModel.LocalManikinReplied;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            controller.Manikin.DiscoveryNotification -= Manikin_DiscoveryNotification;
            controller.Manikin.StopDiscovery();
            Close();
        }

        private void connectButton_Click(object sender, EventArgs e)
        {
            // The designer gives this button DialogResult OK, so the form closes after this
            // handler; the selection must be stored before that happens.
            UpdateSelected();
            connectButton.Enabled = false;
            controller.Manikin.StopDiscovery();
        }

        private void manikinListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            UpdateSelected();
            UpdateConnectButtonState();
        }

        private void UpdateConnectButtonState()
        {
            // Typed text counts only while the text box has focus, so the button stays off unless
            // a list item is chosen or the box is being edited with text in it.
            if (manikinListBox.SelectedItem != null || (manualAddress.TextLength > 0 && manualAddress.Focused))
            {
                connectButton.Enabled = true;
            }
            else
            {
                connectButton.Enabled = false;
            }
        }

        private void manikinListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click with no selected item does nothing and leaves the dialog open.
            if (manikinListBox.SelectedItem == null)
            {
                return;
            }

            connectButton_Click(sender, e);
            DialogResult = DialogResult.OK;
        }

        private void manikinListBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                UpdateSelected();
                connectButton.Enabled = false;
                controller.Manikin.StopDiscovery();
                DialogResult = DialogResult.OK;
            }
        }

        public void UpdateSelected()
        {
            Console.WriteLine("UpdateSelected");
            Tuple<string, ManikinInfo> tuple = manikinListBox.SelectedItem as Tuple<string, ManikinInfo>;
            if (tuple != null)
            {
                // If we selected a server in the list.  If none of the items in the list has been
                // selected by the user then this calls manually on a fake tuple from the ListBox
                // will be null because SelectedItem is null when nothing is selected.
                controller.LoginModel.SelectedId = tuple.Item2.Id;
            }
            else
            {
                // If there is a new manually entered server name we set it here
                controller.LoginModel.SelectedId = manualAddress.Text;
            }
        }

        private void ManikinConnectionListbox_DoubleClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            UpdateSelected();
            Close();
        }

        private void SelectManikinForm_Shown(object sender, EventArgs e)
        {
            BringToFront();
            Activate();
            controller.Manikin.StartDiscovery();
            controller.Manikin.DiscoveryNotification += Manikin_DiscoveryNotification;
            manikinListBox.Focus();
        }

        private void runVirtualManikinButton_Click(object sender, EventArgs e)
        {
            // Looks for the engine under the Program Files folder read from the environment; if
            // the file is missing, the click does nothing.
            string path = Path.Combine(Environment.GetEnvironmentVariable("ProgramFiles"), @"Zalrevel Medical\Instructor Application\ServerApplication\ri");
            string fileName = Path.Combine(path, "ri_app.exe");
            if (File.Exists(fileName))
            {
                PleaseWaitDialog dlg = new PleaseWaitDialog();
                dlg.Message = Resources.PleaseWaitWhileStartingVirtualManikin;
                dlg.Show();
                Application.DoEvents();

                ProcessStartInfo info = new ProcessStartInfo(fileName);
                info.WorkingDirectory = path;

                // Contains is case-sensitive, so only a lowercase "debug" in the path moves the
                // working directory up one level.
                if (path.Contains("debug"))
                {
                    // Ugly, when debuging from Visual Studio, to ease testing, find the RI_App below.
                    info.WorkingDirectory = Path.GetDirectoryName(path);
                }

                info.Arguments = "VirtualManikin: manikinmode:SimMan3G";
                // After starting the process, the UI thread waits until a refresh signals
                // manikinStarted or 45000 ms (45 seconds) pass.
                Process myProcess = Process.Start(info);
                if (myProcess != null)
                {
                    myProcess.Dispose();
                }

                // Wait until the manikin is started or maximum some seconds.
                Stopwatch waitTimer = Stopwatch.StartNew();
                while (!manikinStarted.WaitOne(100) && waitTimer.ElapsedMilliseconds < 45000)
                {
                    Application.DoEvents();
                }

                dlg.Close();
            }
        }
    }
}
