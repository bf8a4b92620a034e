/*
 * Drives the login and keeps the link alive afterwards. Login shows the LoginForm as a modal
 * dialog in a loop until ConnectToServer succeeds or the user cancels, reading the address the
 * form stored in the shared LoginModel. A successful connect starts two Windows Forms timers on
 * the UI thread: one pumps server data every 25 ms and one probes the link every second. The
 * manikin calls ConnectionLost when the link drops, and that stops both timers. Disconnect and
 * ConnectionLost use the timers built by ConnectToServer, so a connect must come first.
 */
using System;
using Common.Model;
using ZalrevelSimulatorAPI;
using System.Windows.Forms;
using Common.View;
using Common.Properties;

namespace Common.Controller
{
    public class LoginController
    {
        /// <summary>
        /// Initialized once in the constructor and exposed through the Manikin property, which
        /// LoginForm uses to run discovery.
        /// </summary>
        protected IManikin manikin;
        private LoginModel loginModel;
        protected Timer processDataTimer;
        protected Timer checkConnectionTimer;
        protected LoginForm loginForm;

        public IManikin Manikin { get { return manikin; } }
        public LoginModel LoginModel { get { return loginModel; } }

        public LoginController(IManikin manikin, LoginModel loginModel)
        {
            this.manikin = manikin;
            this.loginModel = loginModel;
            manikin.Initialize();
        }

        /// <summary>
        /// A connection counts as the wanted server only when it reports at least one client; a
        /// null or empty client list warns the user and returns false.
        /// </summary>
        private bool CheckConnection()
        {
            string[] ml = manikin.GetClientList();
            if (ml == null || ml.Length == 0) {
                // Not the server we want!?
                MessageBox.Show(Resources.ObtainedConnectionButWrongServer, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public bool Reconnect()
        {
            // The && short-circuits, so the client-list check and its warning run only after the
            // connect succeeded.
            return ConnectToServer(loginModel.SelectedServerAddress) && CheckConnection();
        }

        public bool Login()
        {
            loginForm = new LoginForm(this);

            // Loop until had a successful connection or manually cancelled.
            bool loggedIn = false;
            bool cancelled = false;
            while (!loggedIn && !cancelled)
            {
                // ShowDialog blocks until the form closes. The connect button's OK result or a
                // plain close, which yields Cancel, decides the next step. Any other result leaves
                // both flags false and shows the dialog again.
                loginForm.ShowDialog();
                loginForm.BringToFront();
                loginForm.Focus();
                switch (loginForm.DialogResult)
                {
                    case DialogResult.OK:
                        // Connect to the available manikin or the server specified.
                        string server = loginModel.SelectedServerAddress;
                        if (String.IsNullOrEmpty(server))
                        {
                            MessageBox.Show(Resources.UnableToResolveIPAddress, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        if (ConnectToServer(server))
                        {
                            loggedIn = true;
                        }
                        else
                        {
                            MessageBox.Show(Resources.FailedToConnectToServer, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    case DialogResult.Cancel:
                        cancelled = true;
                        break;
                }
            }
            if (cancelled)
            {
                return false;
            }
            // Reached only after a successful connect, so the final answer depends on the server
            // reporting clients.
            return CheckConnection();
        }

        public void Disconnect()
        {
            processDataTimer.Stop();
            checkConnectionTimer.Stop();
            manikin.StopDiscovery();
            manikin.Disconnect();
        }

        /// <summary>
        /// Handed to the manikin as the callback in Connect. Example: when shutdown is true, the
        /// text reads "...was lost because the server shut down, please close the application and
        /// reconnect".
        /// </summary>
        private void ConnectionLost(bool shutdown)
        {
            processDataTimer.Stop();
            checkConnectionTimer.Stop();
            MessageBox.Show("The connection to the simulation engine was lost"+(shutdown?" because the server shut down":"")+", please close the application and reconnect");
        }

        public bool ConnectToServer(string server)
        {
            // The wait dialog is shown modeless, and DoEvents lets it paint before the blocking
            // Connect call; every exit path closes it.
            PleaseWaitDialog dlg = new PleaseWaitDialog();
            try
            {
                dlg.Message = Resources.PleaseWaitWhileConnectingToManikin;
                dlg.Show();
                Application.DoEvents();
                // Make the connection.
                if (!manikin.Connect(server, ConnectionLost))
                {
                    // Connection refused to connect, type of authentication mismatch.
                    dlg.Close();
                    return false;
                }
                // Setup the process data timer.
                if (processDataTimer != null)
                {
                    processDataTimer.Stop();
                }
                processDataTimer = new Timer();
                // 25 ms allows up to about 40 ProcessDataFromServer calls per second, all on the
                // UI thread.
                processDataTimer.Interval = 25;
                processDataTimer.Tick += new EventHandler(ProcessDataTimer_Tick);
                processDataTimer.Start();
                // Setup the check connection timer.
                if (checkConnectionTimer != null)
                {
                    checkConnectionTimer.Stop();
                }
                checkConnectionTimer = new Timer();
                checkConnectionTimer.Interval = 1000;
                checkConnectionTimer.Tick += new EventHandler(CheckConnection_Tick);
                checkConnectionTimer.Start();

                dlg.Close();

                return true;
            }
            catch (Exception)
            {
                dlg.Close();
                MessageBox.Show(String.Format(Resources.UnableToConnectedToServer1, server), Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }

        private void ProcessDataTimer_Tick(object sender, EventArgs e)
        {
            manikin.ProcessDataFromServer();
        }

        private void CheckConnection_Tick(object sender, EventArgs e)
        {
            // The timer is disabled while the check runs so ticks do not pile up. It is re-enabled
            // only on success, so after one failed check no more checks run until the next
            // ConnectToServer builds a new timer.
            checkConnectionTimer.Enabled = false;
            if (manikin.CheckConnection())
            {
                checkConnectionTimer.Enabled = true;
            }
        }
    }
}
