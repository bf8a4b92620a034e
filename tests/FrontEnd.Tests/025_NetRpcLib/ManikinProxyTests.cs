using System;
using System.IO;
using System.ServiceModel;
using NetCommonLib;
using NetDataLib;
using NetDataLib.Client;
using NetFileLib.Wcf.Server;
using NetRpcLib.Wcf.Client;
using NetRpcLib.Wcf.Server;
using SaveRestore;
using Xunit;
using Wait = FrontEnd.Tests.NetDataLibTests.NetDataLibTests;

namespace FrontEnd.Tests.NetRpcLibTests
{
    [Collection("Network")]
    public class ManikinProxyTests
    {
        const string Address = "net.tcp://127.0.0.1:15021/LanviviaServices/ManikinService/Binary";

        static ServiceHost StartService(bool recording)
        {
            ServiceHost host = new ServiceHost(new LanviviaManikinService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.xml"), Path.GetTempPath()));
            if (recording)
                host.Description.Behaviors.Add(new SaveRestoreAbleAttribute());
            host.Open();
            return host;
        }

        [Fact]
        public void ProxyCallsServiceAndGetsCallback()
        {
            ServiceHost host = StartService(false);
            FileTransferHost.sGet().StartFileService(Path.GetTempPath(), null);
            LanviviaManikinProxy proxy = new LanviviaManikinProxy();
            // The client manager marks the network down until a connection is made.
            ExceptionHandlingClient.sGet().ReportNetworkException();
            try
            {
                Assert.Equal(0, proxy.ConnectToServer(Address, ClientType.InstructorApplication));
                Assert.True(proxy.IsServerConnectionOk());
                Assert.Equal(212.0, proxy.ConvertTemperature(100.0));

                ExceptionData received = null;
                ExceptionHandlingClient.sGet().AddExceptionHandler(delegate (ExceptionData e) { received = e; return 0; });
                ExceptionData sent = new ExceptionData();
                sent.mMessage = "4:from client";
                proxy.SetException(sent);
                Assert.True(Wait.WaitFor(() => received != null, 10000));
                Assert.Equal("4:from client", received.mMessage);
            }
            finally
            {
                proxy.DisconnectAll();
                FileTransferHost.sGet().StopFileService();
                host.Close();
            }
        }

        [Fact]
        public void ConnectToUnknownServerFails()
        {
            LanviviaManikinProxy proxy = new LanviviaManikinProxy();
            Assert.Equal(-1, proxy.ConnectToServer("net.tcp://127.0.0.1:15028/LanviviaServices/ManikinService/Binary", ClientType.InstructorApplication));
            Assert.False(proxy.IsConnected);
        }

        [Fact]
        public void ReceivedRequestsAreRecordedForPlayback()
        {
            ServiceHost host = StartService(true);
            FileTransferHost.sGet().StartFileService(Path.GetTempPath(), null);
            LanviviaManikinProxy proxy = new LanviviaManikinProxy();
            PlaybackManagerRef playback = PlaybackManagerRef.sGet();
            try
            {
                playback.startRecording();
                Assert.Equal(0, proxy.ConnectToServer(Address, ClientType.InstructorApplication));
                proxy.ConvertTemperature(37.5);
                proxy.getMonitorLayoutNames();
                playback.stopRecording();
                string recorded = File.ReadAllText(playback.mFileName);
                Assert.StartsWith("<exp>", recorded);
                Assert.EndsWith("</exp>", recorded);
                Assert.Contains("source='ENGINE' operation='ConvertTemperature'", recorded);
                Assert.Contains("37.5", recorded);
                Assert.Contains("operation='registerClientInfo'", recorded);
                // Not a replayable operation.
                Assert.DoesNotContain("getMonitorLayoutNames", recorded);

                playback.resumeRecording();
                proxy.ConvertTemperature(12.25);
                playback.stopRecording();
                recorded = File.ReadAllText(playback.mFileName);
                Assert.Contains("12.25", recorded);
                Assert.EndsWith("</exp>", recorded);
                Assert.Equal(1, recorded.Split(new[] { "</exp>" }, StringSplitOptions.None).Length - 1);
            }
            finally
            {
                proxy.DisconnectAll();
                FileTransferHost.sGet().StopFileService();
                host.Close();
            }
        }
    }
}
