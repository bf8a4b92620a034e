using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using NetCommonLib;
using NetDataLib;
using Xunit;

namespace FrontEnd.Tests.NetDataLibTests
{
    [Collection("Network")]
    public class NetDataLibTests
    {
        internal static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }

        internal static void SetAppSetting(string key, string value)
        {
            NameValueCollection settings = ConfigurationManager.AppSettings;
            typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
            settings[key] = value;
        }

        [Fact]
        public void ClientFindsAnnouncedServer()
        {
            ServerFacade server = ServerFacade.sGet();
            server.AddRpcUriAddress("net.tcp://localhost:15021/LanviviaServices/ManikinService/Binary");
            server.mReadyToSend = true;
            ClientFacade client = ClientFacade.sGet();
            string name = HostNameInfo.GetLocalNameGiven();

            Assert.True(WaitFor(delegate
            {
                client.RequestAliveData();
                return client.GetServerAliveDataNoOlderThan(5000).Exists(a => a.mSender == name);
            }, 10000));
            AliveData alive = client.GetServerAliveDataNoOlderThan(5000, name)[0];
            Assert.Contains("/LanviviaServices/ManikinService/Binary", alive.mRPC);
            Assert.Empty(client.GetServerAliveDataNoOlderThan(5000, "no-such-server"));
        }

        [Theory]
        [InlineData("udp", "xml", 16101)]
        [InlineData("tcp", "binary", 16102)]
        [InlineData("udp", "rawdatapacket", 16103)]
        public void DataJobTravelsFromServerToClient(string scheme, string formatter, int port)
        {
            SetAppSetting("dataPacketFormatter", formatter);
            try
            {
                string uri = scheme + "://127.0.1.1:" + port + "/";
                string job = "JOB_" + formatter;
                ServiceData service = new ServiceData();
                service.mName = job;
                service.mContentsType = ContentsType.PAR;
                service.mFormatterTypeList = new FormatterType[] { FormatterType.BINARY };
                ServerFacade server = ServerFacade.sGet();
                DataTransmitJob sendJob = server.AddSendJob(job, uri, null, null, FormatterType.BINARY, false, 100, false, service);
                Assert.NotNull(sendJob);
                ContentsData contents = new ContentsData();
                contents.mName = job;
                contents.mType = ContentsType.PAR;
                contents.mLayoutKind = LayoutKind.KV;
                contents.mFormatterType = FormatterType.BINARY;
                contents.SetBinary(new byte[] { 1, 2, 3, 250 });
                sendJob.SetSendData(contents);

                ClientFacade client = ClientFacade.sGet();
                client.SetReceiveContentFilter(195u);
                DataPacket received = null;
                client.AddReceiveJob(uri, job, delegate (DataPacket p) { received = p; return 0; }, false, FormatterType.BINARY);
                server.mReadyToSend = true;

                Assert.True(WaitFor(() => received != null, 10000));
                Assert.Equal(job, received.mJobData.mName);
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, received.mContentsData.GetBinary());
                client.DeleteFromReceiveJob(job);
                server.DeleteFromSendJob(job);
            }
            finally
            {
                SetAppSetting("dataPacketFormatter", null);
            }
        }

        [Fact]
        public void WarningsAndExceptionsGoToTheLocalLog()
        {
            ClientWarningManager manager = ClientWarningManager.get();
            manager.initialize(false);
            // Without a server connection the warnings stay on this machine.
            NetDataLib.Client.ExceptionHandlingClient.sGet().ReportNetworkException();
            manager.reportException(new IOException("disk gone"), "saving the session");
            manager.reportWarning(ClientWarningManager.warning_enum.WARNING_CANNOT_COPY_FILE, "%msg= a.txt");
            manager.addDataToLocalLog("local entry");

            string log = manager.getLogPath();
            string[] expected = { "<Exception>", "saving the session (disk gone)", "<Fatal>", "Cannot copy file:  a.txt", "<Trace>", "local entry" };
            string text = "";
            Assert.True(WaitFor(delegate
            {
                text = File.Exists(log) ? File.ReadAllText(log) : "";
                return Array.TrueForAll(expected, text.Contains);
            }, 10000), log + ": " + text);
        }
    }
}
