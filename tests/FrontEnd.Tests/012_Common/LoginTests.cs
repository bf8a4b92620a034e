using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Common.Controller;
using Common.Model;
using Common.View;
using NetClientLib;
using NetDataLib;
using NetRpcLib.Wcf.Server;
using Xunit;
using ZalrevelSimulatorAPI;
using Wait = FrontEnd.Tests.NetDataLibTests.NetDataLibTests;

namespace FrontEnd.Tests.CommonTests
{
    [Collection("Network")]
    public class LoginTests
    {
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void LoginListsServerAndConnects()
        {
            SimulatorServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.xml"), Path.Combine(Path.GetTempPath(), "login"));
            Manikin manikin = new Manikin();
            LoginController controller = new LoginController(manikin, new LoginModel(manikin));
            try
            {
                // The user picks this machine's server once the dialog lists it, then connects.
                string listed = null;
                DateTime end = DateTime.Now.AddSeconds(20);
                Timer user = new Timer();
                user.Interval = 100;
                user.Tick += delegate
                {
                    LoginForm form = Application.OpenForms.Count > 0 ? Application.OpenForms[0] as LoginForm : null;
                    if (form == null)
                        return;
                    ListBox list = Field<ListBox>(form, "manikinListBox");
                    foreach (Tuple<string, ManikinInfo> item in list.Items)
                    {
                        if (item.Item2.ComputerName == Dns.GetHostName().ToLower())
                        {
                            listed = item.Item2.AddressList.First().Item1.ToString();
                            list.SelectedItem = item;
                            Field<Button>(form, "connectButton").PerformClick();
                            user.Stop();
                            return;
                        }
                    }
                    if (DateTime.Now > end)
                    {
                        user.Stop();
                        form.Close();
                    }
                };
                user.Start();
                Assert.True(controller.Login());
                // Connected at the address discovery gave for the chosen server.
                Assert.Equal(listed, NetClientManager.sGet().getServerAddress());
                Assert.True(manikin.CheckConnection());
                // The keep-alive timer keeps checking the connection.
                Application.DoEvents();
                Assert.True(Field<Timer>(controller, "checkConnectionTimer").Enabled);

                controller.Disconnect();
                Assert.False(manikin.CheckConnection());
                // A name that no server has does not connect.
                Assert.False(controller.ConnectToServer("nosuchserver"));
            }
            finally
            {
                manikin.StopDiscovery();
                SimulatorServer.Stop();
            }
            // With the server gone the connect fails.
            Assert.False(controller.ConnectToServer(Dns.GetHostName()));
        }

        [Fact]
        public void EnterWithNothingChosenLeavesProgramRunning()
        {
            // No server answers until the user has pressed Enter in the empty list; it starts while the
            // two warnings (no address, no connection) are open, then the user connects to it by name.
            ServerFacade.sGet().mReadyToSend = false;
            Assert.True(Wait.WaitFor(() => ClientFacade.sGet().GetServerAliveNamesNoOlderThan(ClientFacade.mServerAliveObsolescence).Count == 0, 10000));
            Manikin manikin = new Manikin();
            LoginController controller = new LoginController(manikin, new LoginModel(manikin));
            // A notification while the dialog is closed makes its Invoke throw on a pool thread, which
            // ends the program (the test host only swallows it).
            bool notifiedClosed = false;
            manikin.DiscoveryNotification += delegate { notifiedClosed |= !Field<LoginForm>(controller, "loginForm").IsHandleCreated; };
            bool entered = false;
            DateTime started = DateTime.MaxValue;
            Timer user = new Timer();
            user.Interval = 1000;
            user.Tick += delegate
            {
                Form[] warnings = Application.OpenForms.Cast<Form>().Where(f => !(f is LoginForm) && f.Visible).ToArray();
                if (entered && started == DateTime.MaxValue && warnings.Length > 0)
                {
                    SimulatorServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.xml"), Path.Combine(Path.GetTempPath(), "login"));
                    started = DateTime.Now;
                }
                foreach (Form warning in warnings)
                    if (DateTime.Now - started > TimeSpan.FromSeconds(4))
                        warning.Close();
                LoginForm form = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                ListBox list = Field<ListBox>(form, "manikinListBox");
                if (!entered)
                {
                    typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Return) });
                    entered = true;
                }
                else
                {
                    TextBox address = Field<TextBox>(form, "manualAddress");
                    address.Focus();
                    address.Text = Dns.GetHostName();
                    Field<Button>(form, "connectButton").PerformClick();
                    user.Stop();
                }
            };
            user.Start();
            try
            {
                Assert.True(controller.Login());
                Assert.False(notifiedClosed);
                controller.Disconnect();
            }
            finally
            {
                user.Stop();
                manikin.StopDiscovery();
                SimulatorServer.Stop();
            }
        }

        [Fact]
        public void MessagesFormShowsEntries()
        {
            MessagesModel model = new MessagesModel();
            MessagesForm form = new MessagesForm(model);
            form.Show();
            try
            {
                model.Add(new ExceptionData { DateTime = DateTime.Now, Priority = "Error", Message = "first", Parameters = "%msg=disk full" });
                model.Add(new ExceptionData { DateTime = DateTime.Now, Priority = "Note", Message = "second", Parameters = "" });
                Application.DoEvents();
                DataGridView grid = Field<DataGridView>(form, "messagesGrid");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("second", grid.Rows[0].Cells[2].Value);
                Assert.Equal("disk full", grid.Rows[1].Cells[3].Value);
                model.Clear();
                Assert.Equal(0, grid.Rows.Count);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
