using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using NetClientLib;
using NetCommonLib;
using NetDataLib;
using NetParamLibCS;
using NetRpcLib.Wcf;
using NetRpcLib.Wcf.Server;
using ObsaVex;
using Xunit;

namespace FrontEnd.Tests.ObsaVexTests
{
    /// <summary>
    /// The host program's part (README): the stand-in simulator server holding the parameters 010 mirrors,
    /// the file locations under a temporary base, the client connected and the managers told so.
    /// </summary>
    public class ObsaVexFixture : IDisposable
    {
        public const string Address = "net.tcp://127.0.0.1:15021/LanviviaServices/ManikinService/Binary";
        public readonly string Folder = MonoRun.TempDir();
        public string Base { get { return Path.Combine(Folder, "base"); } }
        public string ServerFiles { get { return Path.Combine(Folder, "server"); } }
        public static readonly string LocationsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "Zalrevel Medical", "SimSW", "FileLocations.xml");

        // name, ParameterType, VariantType: as 010 casts them.
        static readonly string[] Parameters =
        {
            "ManikinTypeAsInt|DOC|VARIANT_INT", "Pause Simulation|DOC|VARIANT_EVENT_BOOL", "LANVIVIA_masterId|DOC|VARIANT_STRING",
            "LANVIVIA_IsOnTheFly|DOC|VARIANT_INT", "seconds|MODEL|VARIANT_INT", "simulationID|DOC|VARIANT_INT",
            "UMA ExecuterVersion|DOC|VARIANT_INT", "slc|DOC|VARIANT_INT", "Go to Debriefing|DOC|VARIANT_EVENT_BOOL",
            "SessionLanguage|DOC|VARIANT_STRING", "LANVIVIA_serverUserId|DOC|VARIANT_STRING", "LANVIVIA_activeProfileId|DOC|VARIANT_STRING",
            "LANVIVIA_masterLocalTime|DOC|VARIANT_INT", "LANVIVIA_masterTimeFormat|DOC|VARIANT_STRING", "LANVIVIA_isAVS2Server|DOC|VARIANT_INT",
            "LANVIVIA_useAVS2Server|DOC|VARIANT_INT", "LANVIVIA_AVS2ServerName|DOC|VARIANT_STRING", "LANVIVIA_AVS2Reconnect|DOC|VARIANT_STRING",
            "LANVIVIA_AVS2ResendLastCommand|DOC|VARIANT_STRING", "LANVIVIA_AVS2SessionID|DOC|VARIANT_STRING",
            "LANVIVIA Video Recording Event|DOC|VARIANT_INT",
            "Intubate/main|DOC|VARIANT_EVENT_BOOL", "Combitube/main|DOC|VARIANT_EVENT_BOOL", "Laryngeal mask airway/main|DOC|VARIANT_EVENT_BOOL",
            "LMA-Fastrach(TM)/main|DOC|VARIANT_EVENT_BOOL", "Remove airway(s)/main|DOC|VARIANT_EVENT", "LANVIVIA_OverrideIntubationId|DOC|VARIANT_INT",
            "oxygenRate|MODEL|VARIANT_REAL", "oxygenRateWriteDoc|DOC|VARIANT_REAL", "Mouth to mouth/main|DOC|VARIANT_EVENT_BOOL",
            "Pocket mask/main|DOC|VARIANT_EVENT_BOOL", "BVM mask|DOC|VARIANT_EVENT_BOOL", "Oxygen mask|DOC|VARIANT_EVENT_BOOL",
            "Oxygen mask with 24% Venturi|DOC|VARIANT_EVENT_BOOL", "Oxygen mask with 28% Venturi|DOC|VARIANT_EVENT_BOOL",
            "Oxygen mask with 36% Venturi|DOC|VARIANT_EVENT_BOOL", "Oxygen mask with 40% Venturi|DOC|VARIANT_EVENT_BOOL",
            "Oxygen mask with 60% Venturi|DOC|VARIANT_EVENT_BOOL", "Oxygen mask with a Partial Rebreather|DOC|VARIANT_EVENT_BOOL",
            "Oxygen mask with reservoir (100% O2)|DOC|VARIANT_EVENT_BOOL", "Oxygen mask with nebulizer|DOC|VARIANT_EVENT_BOOL",
            "Oxygen mask CPAP|DOC|VARIANT_EVENT_BOOL", "Oxygen mask BiPAP|DOC|VARIANT_EVENT_BOOL", "Nasal oxygen|DOC|VARIANT_EVENT_BOOL",
            "Respirator|DOC|VARIANT_EVENT_BOOL", "Remove oxygen mask|DOC|VARIANT_EVENT", "LANVIVIA_OverrideVentilationId|DOC|VARIANT_INT",
        };

        public ObsaVexFixture()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(LocationsFile));
            File.WriteAllText(LocationsFile, "<FileLocations><Location><FileLocation>Base</FileLocation><Path>" + Base + "</Path></Location></FileLocations>");
            string parameterFile = Path.Combine(Folder, "Parameters.xml");
            File.WriteAllText(parameterFile, "<parameters>" + string.Concat(Parameters.Select(p => p.Split('|')).Select(p =>
                "<parameter name=\"" + p[0] + "\" type=\"" + p[1] + "\" variant=\"" + p[2] + "\" description=\"\" />")) + "</parameters>");
            SimulatorServer.Start(parameterFile, ServerFiles);
            try
            {
                Connect();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void Connect()
        {
            // The installed profile of the manikin type the server starts with (0: SimMan3G).
            Directory.CreateDirectory(Path.Combine(Base, "Profile", "SimMan3G"));
            File.WriteAllText(Path.Combine(Base, "Profile", "SimMan3G", "instructor.ricfg"), "<profile/>");
            // The store client logs only through a registered callback.
            Lannoro.Client.LannoroManager.RegisterLogWriteCallback(s => { });

            FolderManager.Init("client1");
            Assert.True(NetClientManager.sGet().startClient(Address, null, ClientType.InstructorApplication, FormatterType.BINARY));
            // Util.get().init(user) and Util.get().ConnectionObtained(client) make these calls; Util holds a
            // WPF Window field, which Mono can't load.
            UserManager.get().init("instructor");
            UserManager.get().ConnectionObtained(NetClientManager.sGet());
            SessionManager.get().ConnectionObtained(NetClientManager.sGet());
            ProfileManager.get().ConnectionObtained(NetClientManager.sGet());
        }

        public static bool Received(Func<bool> condition)
        {
            for (int i = 0; i < 200; i++)
            {
                NetClientManager.sGet().processBufferedData();
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return false;
        }

        public void Dispose()
        {
            NetClientManager.sGet().stopClient();
            SimulatorServer.Stop();
            File.Delete(LocationsFile);
            Directory.Delete(Folder, true);
        }
    }

    [Collection("Network")]
    public class ObsaVexTests : IClassFixture<ObsaVexFixture>
    {
        readonly ObsaVexFixture fx;

        public ObsaVexTests(ObsaVexFixture fx)
        {
            this.fx = fx;
        }

        [Fact]
        public void FoldersUsersAndProfilesOfTheInstallation()
        {
            FolderManager folders = FolderManager.get();
            // Manikin type 0 from the server is SimMan3G: its scenarios have their own folder.
            Assert.Equal(Path.Combine(fx.Base, "Scenario", "SimMan3G"), folders.getLocalScenarioDirectory());
            Assert.Equal(Path.Combine(fx.Base, "Scenario", "SimJunior"), folders.getLocalScenarioDirectory("SimJunior"));
            Assert.True(Directory.Exists(Path.Combine(fx.Base, "Handler", "TaskTrainer")));
            Assert.Equal(Path.Combine(fx.Base, "RawData"), AVS2.Client.SessionSavePath);
            Assert.Equal(Path.Combine(fx.Base, "Profile", "SimMan3G"), folders.getLocalProfileDirectory());
            Assert.Equal(Path.Combine(Path.GetTempPath(), "SimSW", "127.0.0.1", "client1", "CurrentSession"), folders.GetCurrentSessionFolder());

            Assert.Equal("instructor", UserManager.get().localUserId);
            Assert.Equal("instructor.ricfg", ProfileManager.get().RunningProfile);
            Assert.Equal(ProfileManager.TemperatureUnit.Celsius, ProfileManager.get().GetTemperatureUnit());
            Assert.Equal(37.1, ProfileManager.get().ConvertTemperature(37.06));
        }

        [Fact]
        public void SessionsStartThroughTheServer()
        {
            SessionManager session = SessionManager.get();
            string patient = Path.Combine(FolderManager.get().getUserPatientsDirectory(), "patient.pcx");
            File.WriteAllText(patient, "<patient/>");

            int simulation = session.getCurrentSimulationID();
            session.SetSessionLicense(LicenseType.FullIA);
            Assert.True(session.startPatient("p1", "patient.pcx", ""));
            // A new simulation, mastered here.
            Assert.Equal(simulation + 1, session.getLastStartedSimulationID());
            Assert.True(ObsaVexFixture.Received(() => session.isMasterClient()));
            Assert.True(File.Exists(Path.Combine(fx.ServerFiles, "CurrentSession", "instructor.ricfg")));
            Assert.True(File.Exists(Path.Combine(fx.ServerFiles, "CurrentSession", "patient.pcx")));
            Assert.Equal(patient, session.GetCurrentUserActionPath());
            Assert.True(ObsaVexFixture.Received(() => session.SessionLicense == LicenseType.FullIA));

            string scenario = Path.Combine(FolderManager.get().getLocalScenarioDirectory(), "cardiac.scx");
            File.WriteAllText(scenario, "<scenario/>");
            simulation = session.getCurrentSimulationID();
            Assert.Equal(SessionManager.ScenarioStartResult.Started, session.startScenario("cardiac.scx", false));
            Assert.Equal(simulation + 1, session.getLastStartedSimulationID());
            Assert.Equal(scenario, session.GetCurrentScenarioPath());
            Assert.Equal(SessionManager.ScenarioStartResult.FailedToStart, session.startScenario("missing.scx", false));

            string debrief = Path.Combine(fx.Folder, "session.debrief");
            File.WriteAllText(debrief, "<debrief/>");
            Assert.True(session.restartDebrief(debrief, 30));
            Assert.True(File.Exists(Path.Combine(fx.ServerFiles, "restarted", "session.debrief")));

            session.SetSessionLicense(LicenseType.BasicIA);
            session.IsOnTheFly = true;
            session.restartScenario();
            Assert.True(ObsaVexFixture.Received(() => session.SessionLicense == LicenseType.BasicIA && session.IsOnTheFly));

            // Another client names this one master, which publishes its time format; the session counts as ongoing.
            MasterManager master = MasterManager.get();
            master.clearMasterId();
            Assert.True(ObsaVexFixture.Received(() => !session.ongoingSessionExist()));
            IClientChannel other = NameMaster(MasterManager.getOwnMasterId());
            Assert.True(ObsaVexFixture.Received(() => session.isMasterClient() && !string.IsNullOrEmpty(master.masterTimeFormat.paramValue)));
            Assert.True(session.ongoingSessionExist());
            // The other client goes away without closing its connection, and the server sends on meanwhile.
            other.Abort();
            Thread.Sleep(1000);
            // Giving up master ends the session here.
            master.removeMeAsMasterManager();
            Assert.True(ObsaVexFixture.Received(() => !session.ongoingSessionExist()));
        }

        /// <summary>Another client of the server; it takes no notice of what the server sends.</summary>
        class OtherClient : ILanviviaClientCallback
        {
            public void NotifyNewException(ExceptionData aException) { }
            public void NotifyValueHasChanged(string aParameterId, int aParameterType, string aParameterValue) { }
            public void ParameterListUpdate(DataPacket aPacket) { }
            public void CompressedParameterListUpdate(CompressedDataPacket aPacket) { }
            public void CompressedParameterListUpdateWithPacketVersion(CompressedDataPacket aPacket, Version aPacketVersion) { }
        }

        /// <summary>Another client subscribes to the session's list, as 010 does, and names the master.</summary>
        static IClientChannel NameMaster(string masterId)
        {
            ILanviviaManikinService other = new DuplexChannelFactory<ILanviviaManikinService>(new InstanceContext(new OtherClient()),
                "LanviviaManikinService_NET.TCP", new EndpointAddress(ObsaVexFixture.Address)).CreateChannel();
            other.registerClientInfo(new ClientInfo(ClientType.InstructorApplication));
            other.AddSubscription(null, (int)FormatterType.BINARY, true, -1, SessionManager.ParameterListName + "|" + FormatterType.BINARY,
                SessionManager.ParameterListName);
            other.SetParameterValue("LANVIVIA_masterId", (int)ParameterType.DOC,
                Convert.ToBase64String(DataSerialization.DefaultEncoding.GetBytes(LanviviaManikinService.DocValue("LANVIVIA_masterId", masterId))));
            return (IClientChannel)other;
        }

        [Fact]
        public void DebriefVideoServerIsPolledAsTheMasterSays()
        {
            // Its own address: the stand-in of the 007 tests may hold the port on 127.0.0.1.
            AvsWebService.Server server = new AvsWebService.Server("http://127.0.1.1:6681/avsWebService/");
            int statuses = 0;
            AVS2.Client.StatusHandler counter = delegate { Interlocked.Increment(ref statuses); };
            server.Start();
            AVS2.Client.StatusUpdated += counter;
            try
            {
                MasterManager master = MasterManager.get();
                master.isAvs2ServerDoc.paramValue = 1;
                Assert.True(ObsaVexFixture.Received(() => AVS2.Client.IsSimViewServer));
                master.isAvs2ServerDoc.paramValue = 0;
                Assert.True(ObsaVexFixture.Received(() => !AVS2.Client.IsSimViewServer));

                master.useAvs2ServerDoc.paramValue = 1;
                Assert.True(ObsaVexFixture.Received(() => master.useAvs2ServerDoc.paramValue == 1));
                master.avs2ServerNameDoc.paramValue = "127.0.1.1";
                Assert.True(ObsaVexFixture.Received(() => AVS2.Client.HostName == "127.0.1.1"));
                // The first status at once, then one every DebriefingPollingTimeInSeconds (1 s in the tests' config).
                Assert.True(ObsaVexFixture.Received(() => statuses >= 3));
            }
            finally
            {
                AVS2.Client.StatusUpdated -= counter;
                server.Stop();
            }
        }

        [Fact]
        public void AirwayAndOxygenFollowTheServer()
        {
            IntubationManager airway = IntubationManager.get();
            List<Intubation> reported = new List<Intubation>();
            airway.intubationEventHandler = (s, e) => reported.Add(airway.getActiveTube());
            airway.SetupParameters();
            Assert.Equal(Intubation.Extubated, airway.getActiveTube());

            ParameterDocEventBool combitube = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(
                IntubationManager.ParameterListName, "Combitube/main", ParameterType.DOC, SendBehavior.DefaultBehavior);
            combitube.paramValue = true;
            Assert.True(ObsaVexFixture.Received(() => airway.getActiveTube() == Intubation.Combitube));
            Assert.Equal(new[] { Intubation.Extubated, Intubation.Combitube }, reported.ToArray());

            VentilationAndOxygenTherapyManager oxygen = VentilationAndOxygenTherapyManager.get();
            OxygenTherapyComposite changed = null;
            oxygen.ventilationAndOxygenTherapyEventHandler = (s, e) => changed = e.OxygenTherapyComposite;
            oxygen.SetupParameters();
            ParameterDocEventBool nasal = (ParameterDocEventBool)ParameterMaker.sGet().createServerMirrorParameter(
                VentilationAndOxygenTherapyManager.ParameterListName, "Nasal oxygen", ParameterType.DOC, SendBehavior.DefaultBehavior);
            nasal.paramValue = true;
            Assert.True(ObsaVexFixture.Received(() => changed != null && changed.MaskType == OxygenTherapy.MaskNasal));
            Assert.Equal(OxygenTherapy.MaskNasal, oxygen.getActiveOxygenTherapyComposite().MaskType);

            Assert.False(string.IsNullOrEmpty(OtherDeviceManager.getDeviceText(OtherDevice.DeviceSuction)));
            Assert.Equal("Unknown device", OtherDeviceManager.getDeviceText(OtherDevice.DeviceRespirator));
            Assert.Equal(Zalrevel.ManikinCapabilitiesLib.Enumerations.ManikinNameEnum.SIM_NEW,
                ManikinTypeManager.GetManikinTypeFromSimPadInt((int)SimPadManikinType.SIM_NEW_B_ADV));
        }
    }

    [Collection("Registry")]
    public class ObsaVexLicenceTests
    {
        [Fact]
        public void RefusingLicencesGiveNoFeatureAndRefuseEncryptedFiles()
        {
            Lannoro.Client.LannoroManager.RegisterLogWriteCallback(s => { });
            LicenseManager licences = new LicenseManager(false);
            Assert.Equal(LicenseType.None, licences.LicenseType);
            Assert.DoesNotContain(Enum.GetValues(typeof(FeatureEnum)).Cast<FeatureEnum>(), f => licences.HasFeature(f));
            Assert.Empty(licences.GetNotActivatedLicenses());

            Assert.True(LicenseManager.IsEncrypted("cardiac.esce"));
            Assert.False(LicenseManager.HasLicenseForScenario("cardiac.esce"));
            Assert.True(LicenseManager.HasLicenseForScenario("cardiac.scx"));
            Assert.True(LicenseManager.HasLicenseForPatient("", "p1"));
            Assert.False(LicenseManager.HasLicenseForPatient("960", "p1"));
        }
    }

    [CollectionDefinition("Store", DisableParallelization = true)]
    public class StoreCollection { }

    /// <summary>Apart from the store client's tests, which make and remove the same device files.</summary>
    [Collection("Store")]
    public class ObsaVexStoreTests
    {
        [Fact]
        public void StoreBridgeHasTheDeviceAndNoLicensedCase()
        {
            // The device files, as the installer makes them (without them the store client ends the program).
            Assert.True(new Lannoro.Client.Licensing("SimSW").repairHardwareId());
            try
            {
                StoreBridge();
            }
            finally
            {
                File.Delete(FrontEnd.Tests.LannoroClient.LannoroFixture.Sid);
                File.Delete(FrontEnd.Tests.LannoroClient.LannoroFixture.Dis);
            }
        }

        static void StoreBridge()
        {
            SimStoreManager store = SimStoreManager.Instance;
            Assert.True(store.HasDeviceId);
            Assert.Empty(store.GetCases());
            Assert.Equal("", store.LastSynchronization);
            Assert.False(store.HasSupportMaterial);
            Assert.Equal("Your SimStore license is no longer valid; it could not be found on the computer.",
                store.GetScenarioStartErrorMessage(Lannoro.Client.Result.NoLicense));
            Assert.Equal("", store.GetScenarioStartErrorMessage(Lannoro.Client.Result.Ok));
        }
    }

    public class ObsaVexUtilityTests : IDisposable
    {
        readonly string folder = MonoRun.TempDir();

        public ObsaVexUtilityTests()
        {
            Lannoro.Client.LannoroManager.RegisterLogWriteCallback(s => { });
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        static void WriteStored(string zip, string name, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (ZipOutputStream stream = new ZipOutputStream(File.Create(zip)))
            {
                ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
                crc.Update(data);
                stream.PutNextEntry(new ZipEntry(name) { CompressionMethod = CompressionMethod.Stored, Size = data.Length, Crc = crc.Value });
                stream.Write(data, 0, data.Length);
            }
        }

        [Fact]
        public void ArchivesAndScenarioComments()
        {
            string source = Path.Combine(folder, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "sub", "a.txt"), "alpha");
            string zip = Path.Combine(folder, "a.zip");
            Assert.True(zipManager.get().zipFolder(source, zip));
            Assert.True(zipManager.get().unZipFile(zip, Path.Combine(folder, "out")));
            Assert.Equal("alpha", File.ReadAllText(Path.Combine(folder, "out", "sub", "a.txt")));
            // an entry that can't be written: where its folder should be, there is a file
            string blocked = Path.Combine(folder, "blocked");
            Directory.CreateDirectory(blocked);
            File.WriteAllText(Path.Combine(blocked, "sub"), "");
            Assert.False(zipManager.get().unZipFile(zip, blocked));

            string scenario = Path.Combine(folder, "cardiac.sce");
            WriteStored(scenario, "Comment.txt", "Adult\tcardiac arrest\r\n");
            Assert.Equal("Adult\r\ncardiac arrest", ScenarioExtractor.getComment(scenario));
            // An encrypted scenario can't be opened here: no comment.
            string encrypted = Path.Combine(folder, "cardiac.esce");
            File.Copy(scenario, encrypted);
            Assert.Equal("", ScenarioExtractor.getComment(encrypted));
        }

        [Fact]
        public void CommentOfADeflatedScenario()
        {
            string scenario = Path.Combine(folder, "cardiac.sce");
            using (ZipOutputStream stream = new ZipOutputStream(File.Create(scenario)))
            {
                byte[] data = Encoding.UTF8.GetBytes("Adult cardiac arrest, adult cardiac arrest\tSecond line");
                stream.PutNextEntry(new ZipEntry("Comment.txt") { Size = data.Length });
                stream.Write(data, 0, data.Length);
            }
            Assert.Equal("Adult cardiac arrest, adult cardiac arrest\r\nSecond line", ScenarioExtractor.getComment(scenario));
        }

        static int staticCalls;
        static void CountStatic(string message) { staticCalls++; }

        [Fact]
        public void MessengerReachesStaticAndLiveHandlers()
        {
            List<string> received = new List<string>();
            Messenger.Subscribe<string>(received.Add);
            Messenger.Subscribe<string>(CountStatic);
            Assert.True(Messenger.Publish("one"));
            Assert.True(Messenger.Publish("two"));
            Assert.Equal(new[] { "one", "two" }, received);
            Assert.Equal(2, staticCalls);
            // a handler that subscribes another one while the message is published
            Messenger.Subscribe<int>(n => Messenger.Subscribe<int>(m => { }));
            Assert.True(Messenger.Publish(1));
        }
    }
}
