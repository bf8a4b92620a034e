using System;
using System.Collections.Generic;
using System.IO;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib;
using NetRpcLib.Wcf.Server;
using Xunit;
using Wait = FrontEnd.Tests.NetDataLibTests.NetDataLibTests;

namespace FrontEnd.Tests.NetClientLibTests
{
    /// <summary>
    /// The stand-in simulator server, started as its program starts it, and the client connected.
    /// </summary>
    public class SimulatorFixture : IDisposable
    {
        public const string Address = "net.tcp://127.0.0.1:15021/LanviviaServices/ManikinService/Binary";
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "sim" + Guid.NewGuid().ToString("N"));

        public SimulatorFixture()
        {
            SimulatorServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Parameters.xml"), Folder);
            Assert.True(NetClientManager.sGet().startClient(Address, null, ClientType.InstructorApplication, FormatterType.BINARY));
        }

        public void Dispose()
        {
            NetClientManager.sGet().stopClient();
            SimulatorServer.Stop();
        }
    }

    [Collection("Network")]
    public class NetClientTests : IClassFixture<SimulatorFixture>
    {
        readonly SimulatorFixture mServer;

        public NetClientTests(SimulatorFixture server)
        {
            mServer = server;
        }

        static bool Received(Func<bool> condition)
        {
            return Wait.WaitFor(delegate
            {
                NetClientManager.sGet().processBufferedData();
                return condition();
            }, 10000);
        }

        static T Mirror<T>(string list, string name, ParameterType type) where T : Parameter
        {
            return (T)ParameterMaker.sGet().createServerMirrorParameter(list, name, type, SendBehavior.DefaultBehavior);
        }

        [Fact]
        public void ConnectsAndDisconnects()
        {
            NetClientManager client = NetClientManager.sGet();
            Assert.True(client.IsConnected());
            Assert.True(client.isServerConnectionOk());
            Assert.Equal("127.0.0.1", client.getServerAddress());

            client.stopClient();
            Assert.False(client.IsConnected());
            Assert.False(client.isServerConnectionOk());
            Assert.False(client.startClient("net.tcp://127.0.0.1:15029/LanviviaServices/ManikinService/Binary", null, ClientType.InstructorApplication, FormatterType.BINARY));
            Assert.True(client.startClient(SimulatorFixture.Address, null, ClientType.InstructorApplication, FormatterType.BINARY));
            Assert.True(client.IsConnected());
            // Once more: the earlier connections' proxies, collected now, leave the new connection working.
            client.stopClient();
            Assert.True(client.startClient(SimulatorFixture.Address, null, ClientType.InstructorApplication, FormatterType.BINARY));
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.True(client.isServerConnectionOk());
            Assert.Contains(client.getRegisteredClientInfos(), c => c.ClientId == ClientInfo.GetOwnId());
        }

        [Fact]
        public void ValueSetComesBackFromServer()
        {
            ParameterDocValue<int> onTheFly = Mirror<ParameterDocValue<int>>("L1", "isOnTheFly", ParameterType.DOC);
            ParameterDocValue<double> heartRate = Mirror<ParameterDocValue<double>>("L1", "PMM HeartRate", ParameterType.DOC);
            int changes = 0;
            onTheFly.AddValueListener(delegate { changes++; });

            int before = onTheFly.paramValue;
            onTheFly.paramValue = 101;
            // Nothing changes until the server sends the value back.
            Assert.Equal(before, onTheFly.paramValue);
            Assert.True(Received(() => onTheFly.paramValue == 101));
            heartRate.paramValue = 72.5;
            Assert.True(Received(() => heartRate.paramValue == 72.5));
            Assert.Equal(101, onTheFly.paramValue);
            Assert.Equal(1, changes);
        }

        [Fact]
        public void MirrorsServerParameters()
        {
            Parameter master = ParameterMaker.sGet().createServerMirrorParameter("L2", "LANVIVIA_masterId", ParameterType.DOC, SendBehavior.DefaultBehavior);
            Assert.IsType<ParameterDocValue<string>>(master);
            Assert.Equal("LANVIVIA_masterId", master.Name);
            Assert.Same(master, ParameterMaker.sGet().createServerMirrorParameter("L2", "LANVIVIA_masterId", ParameterType.DOC, SendBehavior.SendAllChanges));
            Assert.Null(ParameterMaker.sGet().createServerMirrorParameter("L2", "NoSuchParameter", ParameterType.DOC, SendBehavior.DefaultBehavior));
            // Known name, other type: the server has no such parameter either.
            Assert.Null(ParameterMaker.sGet().createServerMirrorParameter("L2", "LANVIVIA_masterId", ParameterType.MODEL, SendBehavior.DefaultBehavior));
        }

        [Fact]
        public void RemoteCallsReachServer()
        {
            NetClientManager client = NetClientManager.sGet();
            string scenario = Path.Combine(Path.GetTempPath(), "cardiac.scx");
            File.WriteAllText(scenario, "<scenario/>");
            Assert.True(client.uploadFileAndWait(scenario, "cardiac.scx"));
            int id = client.getSimulationID();
            Assert.Equal(0, client.startScenario("cardiac.scx", "user", "profile", "master"));
            Assert.Equal(id + 1, client.getSimulationID());
            Assert.Equal(1, client.startScenario("missing.scx", "user", "profile", "master"));
            Assert.Equal(id + 1, client.getSimulationID());

            DrugAdministration drug = new DrugAdministration();
            drug.indexKey = 7;
            drug.capTotal = 250.0;
            Assert.True(client.administerDrug(drug));
            InfusionInfo[] infusions = client.getActiveInfusions();
            Assert.Single(infusions);
            Assert.Equal(250.0, infusions[0].capTotal);

            MediaAction xray = new MediaAction();
            xray.fileName = "chest.png";
            client.addMediaAction(xray, MediaAction.MediaType.RADIOLOGY);
            Assert.True(Wait.WaitFor(() => client.getMedia(MediaAction.MediaType.RADIOLOGY).Length == 1, 5000));
            Assert.Equal("chest.png", client.getMedia(MediaAction.MediaType.RADIOLOGY)[0].fileName);
            Assert.Empty(client.getMedia(MediaAction.MediaType.LAB));

            EcgAction ecg = new EcgAction();
            ecg.basicRythm = "Sinus";
            ecg.hrData = 80;
            client.setECG31(ecg);
            Assert.True(Wait.WaitFor(() => client.syncECGDataStructs(true) != null, 5000));
            Assert.Equal(80, client.syncECGDataStructs(true).hrData);

            Assert.Equal(1, client.doEvent(EventRegistrationDataSet.ABC, "Airway opened"));
            Assert.Equal(2, client.doEvent(EventRegistrationDataSet.ABC, "Oxygen given"));
            Assert.Equal("Airway opened;Oxygen given", client.getEventRegistrationData(EventRegistrationDataSet.ABC));
        }

        [Fact]
        public void FilesTravelThroughClient()
        {
            NetClientManager client = NetClientManager.sGet();
            byte[] content = new byte[100000];
            new Random(6).NextBytes(content);
            string local = Path.Combine(Path.GetTempPath(), "profile.bin");
            File.WriteAllBytes(local, content);
            List<long> progress = new List<long>();
            client.SetTransferProgressCallback(delegate (NetFileLib.Wcf.Client.FileTransferClient.TransferDirection d, string f, long bytes, long length) { lock (progress) progress.Add(bytes); });

            Assert.True(client.uploadFileAndWait(local, "profile.bin"));
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(mServer.Folder, "profile.bin")));
            string back = Path.Combine(Path.GetTempPath(), "profile-back.bin");
            Assert.True(client.downloadFileAndWait("profile.bin", back));
            Assert.Equal(content, File.ReadAllBytes(back));
            Assert.True(Wait.WaitFor(delegate { lock (progress) return progress.Contains(content.Length); }, 5000));
        }

        [Fact]
        public void EveryVariantTypeRoundTrips()
        {
            ParameterVariableInteger rate = Mirror<ParameterVariableInteger>("L3", "Breathing Rate", ParameterType.MODEL);
            ParameterVariableDouble temperature = Mirror<ParameterVariableDouble>("L3", "Body Temperature", ParameterType.MODEL);
            ParameterVariableString name = Mirror<ParameterVariableString>("L3", "Patient Name", ParameterType.MODEL);
            ParameterVariableEnum airway = Mirror<ParameterVariableEnum>("L3", "Airway State", ParameterType.MODEL);
            ParameterDocValue<string> language = Mirror<ParameterDocValue<string>>("L3", "SessionLanguage", ParameterType.DOC);
            ParameterDocValue<bool> sound = Mirror<ParameterDocValue<bool>>("L3", "Sound On", ParameterType.DOC);
            ParameterDocEvent pause = Mirror<ParameterDocEvent>("L3", "Pause Simulation", ParameterType.DOC);
            ParameterDocEvent start = Mirror<ParameterDocEvent>("L3", "Start Simulation", ParameterType.DOC);
            ParameterDocEventBool running = Mirror<ParameterDocEventBool>("L3", "Simulation Running", ParameterType.DOC);
            Assert.IsType<ParameterDocTimeList<int>>(Mirror<Parameter>("L3", "Trend Times", ParameterType.DOC));
            int pauses = 0, starts = 0;
            pause.AddEventListener(delegate { pauses++; });
            start.AddEventListener(delegate { starts++; });

            rate.paramValue = 14;
            temperature.paramValue = 38.25;
            name.paramValue = "Jürgen Ødegård";
            airway.paramValue = 3;
            language.paramValue = "de-DE";
            sound.paramValue = true;
            running.paramValue = true;
            pause.TriggerEvent(null, null);
            start.TriggerEvent(null, null);

            Assert.True(Received(() => rate.paramValue == 14 && temperature.paramValue == 38.25 && name.paramValue == "Jürgen Ødegård"
                && airway.paramValue == 3 && language.paramValue == "de-DE" && sound.paramValue && running.paramValue
                && pauses == 1 && starts == 1));
        }

        [Fact]
        public void StaleAndRepeatedValuesAreIgnored()
        {
            ParameterDocValue<int> onTheFly = Mirror<ParameterDocValue<int>>("L4", "isOnTheFly", ParameterType.DOC);
            onTheFly.paramValue = 5;
            Assert.True(Received(() => onTheFly.paramValue == 5));
            string current = onTheFly.VariantData.mValue;
            ushort version = BitConverter.ToUInt16(DataSerialization.DefaultEncoding.GetBytes(current), 0);
            ParameterList list = ParameterManager.sGet().GetParameterList("L4");

            // An older version with another value is dropped, and so is the same version again.
            onTheFly.paramValue = 6;
            Assert.True(Received(() => onTheFly.paramValue == 6));
            list.DeserializeRawData(Packet(Restamp(current, version), LayoutKind.SEQUENTIAL));
            Assert.Equal(6, onTheFly.paramValue);
            list.DeserializeRawData(Packet(Restamp(current, (ushort)(version + 1)), LayoutKind.SEQUENTIAL));
            Assert.Equal(6, onTheFly.paramValue);
            // The next version is taken.
            onTheFly.paramValue = 7;
            Assert.True(Received(() => onTheFly.paramValue == 7));
        }

        [Fact]
        public void ValueArrivesWithShowChange()
        {
            ParameterDocValue<int> local = (ParameterDocValue<int>)ParameterManager.sGet().AddParameterListParameter("L5", "Shown count", "ShownCount", ParameterType.DOC, VariantType.VARIANT_INT);
            local.AddShowListener(delegate { });
            MemoryStream stream = new MemoryStream();
            DataSerialization.PushUShortOntoStream(stream, 1);
            DataSerialization.PushBoolOntoStream(stream, !local.Show);
            DataSerialization.PushIntOntoStream(stream, 0);
            DataSerialization.PushBoolOntoStream(stream, local.Enabled);
            DataSerialization.PushIntOntoStream(stream, 0);
            DataSerialization.PushStringOntoStream(stream, "Int(9)");
            bool shown = !local.Show;

            ParameterManager.sGet().GetParameterList("L5").DeserializeRawData(Packet(DataSerialization.DefaultEncoding.GetString(stream.ToArray()), LayoutKind.SEQUENTIAL));
            Assert.Equal(shown, local.Show);
            Assert.Equal(9, local.paramValue);
        }

        static string Restamp(string value, ushort version)
        {
            byte[] bytes = DataSerialization.DefaultEncoding.GetBytes(value);
            BitConverter.GetBytes(version).CopyTo(bytes, 0);
            return DataSerialization.DefaultEncoding.GetString(bytes);
        }

        static DataPacket Packet(string value, LayoutKind layout)
        {
            MemoryStream stream = new MemoryStream();
            DataSerialization.PushStringOntoStream(stream, value);
            DataPacket packet = new DataPacket();
            packet.mContentsData = new ContentsData();
            packet.mContentsData.mLayoutKind = layout;
            packet.mContentsData.SetBinary(stream.ToArray());
            return packet;
        }
    }
}
