/*
 * Holds process-wide audio, jitter-buffer, logging and network settings as static fields that are
 * filled from the application's appSettings when the class is first used, plus per-user choices
 * kept in a current-user registry key. A single instance, created lazily by sGet, reads those
 * registry values when it is built, finds out from a machine-wide registry value whether this unit
 * is a manikin, and applies the stored sound quality to SampleRate, BufferSize and
 * WaveParameters.SAMPLESEC. Settings pass between manikin and instructor as ClientServerCommInfo
 * objects. These are serialized by a BinaryFormatter whose binder limits the types it accepts,
 * wrapped in a DataPacket and sent through the TcpManager given to registerTcpManager. Incoming
 * packets arrive at handleConfigParams, which routes them by info type. Changes are reported to
 * the rest of the program through delegate fields that callers must set beforehand.
 */
using System;
using System.Windows.Forms;
using System.Net;
using Microsoft.DirectX.DirectSound;
using log4net;
using System.Configuration;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Management;
using Microsoft.Win32;
using NetDataLib;


namespace VoiceConf
{
    /// <summary>
    /// The purpose of this class is to store configuration, which is read from app config file. 
    /// Other classes should use values defined here, instead of defining new values one by one.
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// Scratch out-targets shared by the static initializers below. Static field initializers
        /// run in textual order, so each TryParse fills one of these and its value is read straight
        /// away by the same expression.
        /// </summary>
        private static bool tempBool;
        private static int tempInt;

        // read from app config
        public static bool useEchoCancellation = bool.Parse(ConfigurationManager.AppSettings["useEchoCancellation"]);
        /// <summary>
        /// These keys are required. bool.Parse and Int32.Parse throw on a missing (null) or
        /// malformed value, and because they run in static initializers the failure shows up as a
        /// TypeInitializationException on the first use of ConfigManager.
        /// </summary>
        public static bool useNoiseReduction = bool.Parse(ConfigurationManager.AppSettings["useNoiseReduction"]);
        public static int NoiseSuppressionAmount = Int32.Parse(ConfigurationManager.AppSettings["NoiseSuppressionAmount"]);
        public static bool useDirectedUDP = bool.Parse(ConfigurationManager.AppSettings["UseDirectedUDP_VCA"]);
        public static bool disablePlayback = bool.Parse(ConfigurationManager.AppSettings["disablePlayback"]);
        public static bool WLAN_DisableBackgroundScan = bool.Parse(ConfigurationManager.AppSettings["WLAN_DisableBackgroundScan"]);
        public static bool WLAN_EnableMultimediaStreaming = bool.Parse(ConfigurationManager.AppSettings["WLAN_EnableMultimediaStreaming"]);
	public static bool disablePeerInstructorAudioInManikinChannel = bool.Parse(ConfigurationManager.AppSettings["disablePeerInstructorAudioInManikinChannel"]);
	
        /// <summary>
        /// String settings are kept raw and are null when the key is absent; callers such as
        /// getAudioUdpPort test for that.
        /// </summary>
        public static string audioUdpPort = ConfigurationManager.AppSettings["audioUdpPort"];
        public static string muteManikinAudioWhenSpeaking = ConfigurationManager.AppSettings["muteManikinAudioWhenSpeaking"];
        public static int BufferSize = Int32.Parse(ConfigurationManager.AppSettings["BufferSize"]);
        /// <summary>
        /// Captures the configured buffer size before the constructor or a quality change can
        /// overwrite BufferSize. SoundQualitySetting and setSoundQualitySetting use it as the
        /// normal-quality baseline.
        /// </summary>
        public static int NormalBufferSize = BufferSize;
        public static int BufferAmount = Int32.Parse(ConfigurationManager.AppSettings["BufferAmount"]);
        public static int SampleRate = Int32.Parse(ConfigurationManager.AppSettings["SampleRate"]);
        /// <summary>
        /// Normal-quality baseline for SampleRate, captured the same way as NormalBufferSize
        /// because SampleRate itself is later replaced by quality changes.
        /// </summary>
        public static int NormalSampleRate = SampleRate;
        public static int HighQualityBufferSize = Int32.Parse(ConfigurationManager.AppSettings["HighQualityBufferSize"]);
        public static int HighQualitySampleRate = Int32.Parse(ConfigurationManager.AppSettings["HighQualitySampleRate"]);
        public static int EchoSupressionAmount = Int32.Parse(ConfigurationManager.AppSettings["echoSupression"]);
        public static int EchoFilterLength = Int32.Parse(ConfigurationManager.AppSettings["echoFilterLength"]);
        public static int CompressionQuality = Int32.Parse(ConfigurationManager.AppSettings["CompressionQuality"]);
        public static bool UseSpeexPerceptualEnhancement = bool.Parse(ConfigurationManager.AppSettings["useSpeexPerceptualEnhancement"]);
        public static int EchoDelay = Int32.Parse(ConfigurationManager.AppSettings["EchoDelay"]);
        public static string Compression = ConfigurationManager.AppSettings["Compression"];
        public static string BroadcastAddress = ConfigurationManager.AppSettings["Broadcast"];
        public static string UpdateServiceHeartbeatInterval = ConfigurationManager.AppSettings["UpdateServiceHeartbeatInterval"];
        public static string UpdateServiceHeartbeatAddress = ConfigurationManager.AppSettings["UpdateServiceHeartbeatAddress"];
        public static string UpdateServiceHeartbeatString = ConfigurationManager.AppSettings["UpdateServiceHeartbeatString"];
        public static string ShowStatistics = ConfigurationManager.AppSettings["showStatistics"];
        /// <summary>
        /// Built-in default, replaced by the configured value each time getConfigMicVolume runs
        /// while ManikinDefaultMicVolume is configured.
        /// </summary>
        public static uint ManikinDefaultMicVolume = 30000;
        /// <summary>
        /// Kept as text and parsed only in getConfigMicVolume, so a malformed value fails there and
        /// not during type initialization.
        /// </summary>
        private static string defMicVolStr = ConfigurationManager.AppSettings["ManikinDefaultMicVolume"];
        public static string AudioTestFileName = ConfigurationManager.AppSettings["audioTestFileName"];
        public static bool UseAudioSourceLineIn = bool.Parse(ConfigurationManager.AppSettings["UseAudioSourceLineIn"]);

        /// <summary>
        /// Optional flags from here on. A missing or unparsable value makes TryParse return false,
        /// so the default after the colon is used. Boolean.TryParse accepts "True" or "false" in
        /// any letter case.
        /// </summary>
        public static bool enableDebugToolStripMenuItem = Boolean.TryParse(ConfigurationManager.AppSettings["enableDebugToolStripMenuItem"], out tempBool) ? tempBool : false;
        public static bool showDebugForm = Boolean.TryParse(ConfigurationManager.AppSettings["showDebugForm"], out tempBool) ? tempBool : false;
        public static bool logTxFetchAudiFrames = Boolean.TryParse(ConfigurationManager.AppSettings["logTxFetchAudiFrames"], out tempBool) ? tempBool : false;
        public static bool logTxFetchAudiFramesWithFrame = Boolean.TryParse(ConfigurationManager.AppSettings["logTxFetchAudiFramesWithFrame"], out tempBool) ? tempBool : false;
        public static bool logTxRecSoundSpeexFrames = Boolean.TryParse(ConfigurationManager.AppSettings["logTxRecSoundSpeexFrames"], out tempBool) ? tempBool : false;
        public static bool logTxSendMessage = Boolean.TryParse(ConfigurationManager.AppSettings["logTxSendMessage"], out tempBool) ? tempBool : false;
        public static bool logRxProcChatSpeexFrames = Boolean.TryParse(ConfigurationManager.AppSettings["logRxProcChatSpeexFrames"], out tempBool) ? tempBool : false;
        public static bool logRxOnWriteBufFrames = Boolean.TryParse(ConfigurationManager.AppSettings["logRxOnWriteBufFrames"], out tempBool) ? tempBool : false;
        public static bool logRxAddDataToBuf = Boolean.TryParse(ConfigurationManager.AppSettings["logRxAddDataToBuf"], out tempBool) ? tempBool : false;
        public static bool logRxGetDataFromBuff = Boolean.TryParse(ConfigurationManager.AppSettings["logRxGetDataFromBuff"], out tempBool) ? tempBool : false;
        public static bool logRxPlaySilence = Boolean.TryParse(ConfigurationManager.AppSettings["logRxPlaySilence"], out tempBool) ? tempBool : false;
        public static bool logRxWriteDataToPlayBuffer = Boolean.TryParse(ConfigurationManager.AppSettings["logRxWriteDataToPlayBuffer"], out tempBool) ? tempBool : false;
        public static bool logRxPlayChunk = Boolean.TryParse(ConfigurationManager.AppSettings["logRxPlayChunk"], out tempBool) ? tempBool : false;
        public static bool logRxPlayChunkLock = Boolean.TryParse(ConfigurationManager.AppSettings["logRxPlayChunkLock"], out tempBool) ? tempBool : false;
        public static bool logRxAddData = Boolean.TryParse(ConfigurationManager.AppSettings["logRxAddData"], out tempBool) ? tempBool : false;
        public static bool logRxAddDataLock = Boolean.TryParse(ConfigurationManager.AppSettings["logRxAddDataLock"], out tempBool) ? tempBool : false;
        public static bool logRxWriteDataToPlayBufferWithFrame = Boolean.TryParse(ConfigurationManager.AppSettings["logRxWriteDataToPlayBufferWithFrame"], out tempBool) ? tempBool : false;
        public static bool logStartRecording = Boolean.TryParse(ConfigurationManager.AppSettings["logStartRecording"], out tempBool) ? tempBool : false;
        public static bool logPrefetchStartStop = Boolean.TryParse(ConfigurationManager.AppSettings["logPrefetchStartStop"], out tempBool) ? tempBool : false;
        /// <summary>
        /// Starts equal to BufferAmount. UpdateJbParamsFromSoundQuality may later replace it with a
        /// per-quality size.
        /// </summary>
        public static int jBufMaxSize = BufferAmount;
        /// <summary>
        /// Unlike most flags here, prefetch defaults to true when the key is missing.
        /// </summary>
        public static bool jbPrefetch = Boolean.TryParse(ConfigurationManager.AppSettings["jbPrefetch"], out tempBool) ? tempBool : true;
        public static int jbPrefetchSize = Int32.TryParse(ConfigurationManager.AppSettings["jbPrefetchSize"], out tempInt) ? tempInt : 3;
        public static bool dynJbPrefetch = Boolean.TryParse(ConfigurationManager.AppSettings["dynJbPrefetch"], out tempBool) ? tempBool : false;
        /// <summary>
        /// The default depends on jBufMaxSize, which is already set because it is declared above.
        /// Integer division: for example, BufferAmount 15 gives 15 / 2 = 7.
        /// </summary>
        public static int maxDynJbPrefetchSize = Int32.TryParse(ConfigurationManager.AppSettings["maxDynJbPrefetchSize"], out tempInt) ? tempInt : jBufMaxSize / 2;
        public static int minDynJbPrefetchSize = Int32.TryParse(ConfigurationManager.AppSettings["minDynJbPrefetchSize"], out tempInt) ? tempInt : 2;
        public static int dynPrefetchUpJbEmptyNos = Int32.TryParse(ConfigurationManager.AppSettings["dynPrefetchUpJbEmptyNos"], out tempInt) ? tempInt : 5;
        public static int dynPrefetchUpInt = Int32.TryParse(ConfigurationManager.AppSettings["dynPrefetchUpInt"], out tempInt) ? tempInt : 50;
        public static int dynPrefetchDownInt = Int32.TryParse(ConfigurationManager.AppSettings["dynPrefetchDownInt"], out tempInt) ? tempInt : 3000;
        public static int recSeqNosListMaxSize = Int32.TryParse(ConfigurationManager.AppSettings["recSeqNosListMaxSize"], out tempInt) ? tempInt : 100;
        public static int fetchAudioTimerDelay = Int32.TryParse(ConfigurationManager.AppSettings["fetchAudioTimerDelay"], out tempInt) ? tempInt : 20;
        public static int fetchAudioTimerResolution = Int32.TryParse(ConfigurationManager.AppSettings["fetchAudioTimerResolution"], out tempInt) ? tempInt : 10;
        /// <summary>
        /// Fixed value; it is not read from configuration.
        /// </summary>
        public static bool fetchOneAudioFramePerInterval = true;
        public static bool useFetchAudioTimer = Boolean.TryParse(ConfigurationManager.AppSettings["useFetchAudioTimer"], out tempBool) ? tempBool : false;
        /// <summary>
        /// The configured number is scaled by one million, so 5 becomes 5,000,000 and a missing key
        /// gives 20,000,000. A configured value above 2147 exceeds the int range after scaling.
        /// </summary>
        public static int maxLogFileSize = Int32.TryParse(ConfigurationManager.AppSettings["maxLogFileSize"], out tempInt) ? tempInt*1000000 : 20000000; 
        public static bool shrinkToPrefetchDelOldest = Boolean.TryParse(ConfigurationManager.AppSettings["shrinkToPrefetchDelOldest"], out tempBool) ? tempBool : false;
        public static int shrinkToPrefetchDelOldestInterval = Int32.TryParse(ConfigurationManager.AppSettings["shrinkToPrefetchDelOldestInterval"], out tempInt) ? tempInt : 10;
        public static bool shrinkToPrefetchDelSilence = Boolean.TryParse(ConfigurationManager.AppSettings["shrinkToPrefetchDelSilence"], out tempBool) ? tempBool : false;
        public static int shrinkToPrefetchStartBorder = Int32.TryParse(ConfigurationManager.AppSettings["shrinkToPrefetchStartBorder"], out tempInt) ? tempInt : 90;
        public static int pcmSilenceLevel = Int32.TryParse(ConfigurationManager.AppSettings["pcmSilenceLevel"], out tempInt) ? tempInt : 50;
        public static bool calcAvgPcmSampleValue = Boolean.TryParse(ConfigurationManager.AppSettings["calcMeanPcmSampleValue"], out tempBool) ? tempBool : true;
        /// <summary>
        /// Percentage of the buffer size, computed once from the starting jBufMaxSize. For example,
        /// 15 * 90 / 100 = 1350 / 100 = 13. UpdateJbParamsFromSoundQuality recomputes it when the
        /// buffer size changes.
        /// </summary>
        public static int shrinkToPrefetchBorder = jBufMaxSize * shrinkToPrefetchStartBorder / 100;
        public static bool reorderCompressedFrames = Boolean.TryParse(ConfigurationManager.AppSettings["reorderCompressedFrames"], out tempBool) ? tempBool: true;
        public static bool wavTxFromFile = Boolean.TryParse(ConfigurationManager.AppSettings["wavTxFromFile"], out tempBool) ? tempBool : false;
        public static bool wavRxRecord = Boolean.TryParse(ConfigurationManager.AppSettings["wavRxRecord"], out tempBool) ? tempBool : false;
        /// <summary>
        /// Starts false and is not read from configuration.
        /// </summary>
        public static bool wavSaveRxRecToFile = false;
        public static int wavSecondsToRec = Int32.TryParse(ConfigurationManager.AppSettings["wavSecondsToRec"], out tempInt) ? tempInt : 10;

        ///////////////////////////////////// Variables Read from app Config for rad button /////////////////////////////////////
        public static bool jbParamsFromSoundQuality = Boolean.TryParse(ConfigurationManager.AppSettings["jbParamsFromSoundQuality"], out tempBool) ? tempBool : false;
        // High Quality
        public static bool highQualityReorderCompressedFrames = Boolean.TryParse(ConfigurationManager.AppSettings["highQualityReorderCompressedFrames"], out tempBool) ? tempBool : true;
        /// <summary>
        /// High-quality jitter-buffer preset. It takes effect only through
        /// UpdateJbParamsFromSoundQuality, which runs only while jbParamsFromSoundQuality is true.
        /// </summary>
        public static int highQualityJBufMaxSize = Int32.TryParse(ConfigurationManager.AppSettings["highQualityJBufMaxSize"], out tempInt) ? tempInt : 15;
        /// <summary>
        /// High-quality prefetch count, copied into jbPrefetchSize by
        /// UpdateJbParamsFromSoundQuality.
        /// </summary>
        public static int highQualityJbPrefetchSize = Int32.TryParse(ConfigurationManager.AppSettings["highQualityJbPrefetchSize"], out tempInt) ? tempInt : 6;
        /// <summary>
        /// High-quality choice for shrinkToPrefetchDelOldest.
        /// </summary>
        public static bool highQualityShrinkToPrefetchDelOldest = Boolean.TryParse(ConfigurationManager.AppSettings["highQualityShrinkToPrefetchDelOldest"], out tempBool) ? tempBool : true;
        // Low Quality
        public static bool lowQualityReorderCompressedFrames = Boolean.TryParse(ConfigurationManager.AppSettings["lowQualityReorderCompressedFrames"], out tempBool) ? tempBool : false;
        /// <summary>
        /// Low-quality preset, applied for any sound quality other than SoundQuality.HIGH.
        /// </summary>
        public static int lowQualityJBufMaxSize = Int32.TryParse(ConfigurationManager.AppSettings["lowQualityJBufMaxSize"], out tempInt) ? tempInt : 6;
        /// <summary>
        /// Low-quality prefetch count, copied into jbPrefetchSize when the quality is not high.
        /// </summary>
        public static int lowQualityJbPrefetchSize = Int32.TryParse(ConfigurationManager.AppSettings["lowQualityJbPrefetchSize"], out tempInt) ? tempInt : 2;
        /// <summary>
        /// Low-quality choice for shrinkToPrefetchDelOldest.
        /// </summary>
        public static bool lowQualityShrinkToPrefetchDelOldest = Boolean.TryParse(ConfigurationManager.AppSettings["lowQualityShrinkToPrefetchDelOldest"], out tempBool) ? tempBool : false;
       
		///////////////////////////////////// End Variables Read from app Config for rad button /////////////////////////////////////

        // Registry Strings
        private const string SIMMAN3G_REG_KEY = @"SOFTWARE\Zalrevel Medical\SimMan3G";
        /// <summary>
        /// Per-user key under HKEY_CURRENT_USER that readRegistry and writeRegistry use for every
        /// persisted setting. The key on the line above is read from HKEY_LOCAL_MACHINE only by
        /// GetIsManikin.
        /// </summary>
        private const string VCA_REG_KEY = @"SOFTWARE\Zalrevel Medical\VoiceConferenceApplication";
        /// <summary>
        /// Value name read from the machine-wide key; a non-zero DWORD marks this unit as a
        /// manikin.
        /// </summary>
        public const string IsManikinRegKey = @"RunningOnSOM";

        // more config strings
        public const string ENABLE_MANIKIN_ECHO_CANCELLER_KEY = "EnableManikinEchoCanceller";
        /// <summary>
        /// Set once in the constructor from GetIsManikin. Most send and handle methods branch on it
        /// to give manikin and instructor their different roles.
        /// </summary>
        public bool IsManikin = false;
        public const string INSTRUCTOR_SPEAKER_MUTED_KEY = "InstructorSpeakerMuted";
        public const string ENABLE_MANIKIN_NOISE_REDUCTION_KEY = "EnableManikinNoiseReduction";
        public const string USE_NEW_DEVICE_KEY = "UseNewDeviceAutomatically";
        /// <summary>
        /// Registry value name that stores the sound quality string written by the quality setters.
        /// </summary>
        public const string SOUND_QUALITY_KEY = "VCA_SoundQuality2";
        // if changing the following strings, they also need to be changed in the services
        public const string OUTPUT_DEVICE_KEY = "OutputDevice";
        /// <summary>
        /// The output and input device value names are shared with other services, which read the
        /// same registry values.
        /// </summary>
        public const string INPUT_DEVICE_KEY = "InputDevice";

        /// <summary>
        /// Registry value name for the manually entered connect addresses.
        /// </summary>
        public const string MANUAL_CONNECT_ADDRESSES = "ManualConnectAddresses";

        /// <summary>
        /// Fallback used by getAudioUdpPort when audioUdpPort is not configured. It is already in
        /// the ":port/" form that the method builds for configured ports.
        /// </summary>
        public string UDP_AUDIO_PORT_STR = ":11006/";
        public const string UDP_CONFIG_STR = "udp://";
        public const string TCP_CONFIG_STR = "tcp://";
        public const string TCP_PORT_STR = ":9898";

        /// <summary>
        /// Singleton instance, created on first use by sGet.
        /// </summary>
        private static ConfigManager sThis = null;

        /// <summary>
        /// One formatter shared by all serialization. Both serializer methods lock on it, and its
        /// binder restricts which types received data may create.
        /// </summary>
        private static BinaryFormatter binaryFormatter = new BinaryFormatter { Binder = new CommInfoBinder() };

        // Only lets types of the comm info assembly be created from received data
        private sealed class CommInfoBinder : SerializationBinder
        {
            /// <summary>
            /// Accepts a type only if its assembly's simple name matches the assembly that defines
            /// ClientServerCommInfo; version and culture are ignored in that comparison. Any other
            /// type, or a name not found there, throws. DeserializeClentServerCommInfo catches that
            /// exception and returns null, so the packet is dropped.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Assembly commInfoAssembly = typeof(ClientServerCommInfo).Assembly;
                if (new AssemblyName(assemblyName).Name == commInfoAssembly.GetName().Name)
                {
                    Type type = commInfoAssembly.GetType(typeName);
                    if (type != null)
                        return type;
                }
                throw new SerializationException("Unexpected type in config data: " + typeName);
            }
        }

        /// <summary>
        /// The order of steps matters. Manikin detection comes first, then persisted registry
        /// values override the defaults, then the sound quality is applied to the audio parameters,
        /// and last the jitter-buffer preset that depends on that quality.
        /// </summary>
        private ConfigManager()
        {
            // Assigned before the rest of the constructor runs, so sThis already refers to this
            // instance while the registry reads below are in progress.
            sThis = this;
            IsManikin = GetIsManikin();
            // The property passed as the default still returns the field's initial false here, so
            // an absent registry value leaves echo cancellation off. The same applies to the muted
            // setting on the next line.
            configMngrAECconfigSetting = readRegistryBool(ConfigManager.ENABLE_MANIKIN_ECHO_CANCELLER_KEY, AECconfigSetting);
            instructorSpeakerMutedSetting = readRegistryBool(ConfigManager.INSTRUCTOR_SPEAKER_MUTED_KEY, InstructorSpeakerMutedSetting);
            soundQualitySetting = readRegistry(ConfigManager.SOUND_QUALITY_KEY);
            // A value that is missing, that could not be read, or that is "0" falls back to high
            // quality.
            if (soundQualitySetting == null || soundQualitySetting == "0") 
            { // Set default high quality
                soundQualitySetting = SoundQuality.HIGH;
            }
            // Only high quality changes the audio parameters here; normal keeps the configured
            // SampleRate and BufferSize. The field is assigned directly, so nothing is written
            // back to the registry and soundQualityChange is not raised.
            if (soundQualitySetting == SoundQuality.HIGH)
            {
                SampleRate = HighQualitySampleRate;
                BufferSize = HighQualityBufferSize;
                WaveParameters.SAMPLESEC = SampleRate;
            }
            // The registry value, if present, overrides the appSettings value; the configured
            // value serves only as the default.
            useNoiseReduction = readRegistryBool(ConfigManager.ENABLE_MANIKIN_NOISE_REDUCTION_KEY, useNoiseReduction);
            // Absent or unreadable values become an empty string, so the property never returns
            // null.
            manualConnectAddresses = readRegistry(MANUAL_CONNECT_ADDRESSES);
            if (manualConnectAddresses == null)
            {
                manualConnectAddresses = "";
            }

            // Applies the preset matching the sound quality chosen above, so the jitter-buffer
            // sizes agree with it from the start.
            if (jbParamsFromSoundQuality)
            {
                UpdateJbParamsFromSoundQuality();
            }
        }
        
        /// <summary>
        /// The first call builds the instance, which also runs all the registry reads; every later
        /// call returns that same object.
        /// </summary>
        public static ConfigManager sGet()
        {
            if (sThis == null)
            {
                sThis = new ConfigManager();
            }
            return sThis;
        }

        public string getLocalIpAddress()
        {
            if (System.Configuration.ConfigurationManager.AppSettings["InterfaceIP"] == null)
            {
                // get the deafult IP address
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");
                ManagementObjectCollection adapterCollection = searcher.Get();
                foreach (ManagementObject adapter in adapterCollection)
                {
                    String[] gws = (String[])adapter["DefaultIPGateway"];
                    if (gws != null)
                    {
                        foreach (String gw in gws)
                        {
                            if (gws[0] != null)
                            {
                                return((((String[])adapter["IPAddress"])[0]));
                            }
                        }
                    }
                }
            }

            // If InterfaceIP is configured, its value is returned as written, without any check.
            String localIpAddress = System.Configuration.ConfigurationManager.AppSettings["InterfaceIP"];
            if (localIpAddress == null) // Take localhost as default.
            {
                localIpAddress = IPAddress.Loopback.ToString();
            }
            
            return localIpAddress;
        }

        /// <summary>
        /// Parses the configured value on every call, so for example "25000" returns 25000. A
        /// non-numeric or negative value makes UInt32.Parse throw to the caller. Without the key,
        /// the value stays at 30000.
        /// </summary>
        public uint getConfigMicVolume()
        {
            if (defMicVolStr != null)
                ManikinDefaultMicVolume = UInt32.Parse(defMicVolStr);
            return ManikinDefaultMicVolume;
        }

        // returns whether current unit is manikin
        /* private methods */
        private bool GetIsManikin()
        {
            // Any failure counts as "not a manikin". A missing key makes OpenSubKey return null,
            // and the following call then throws a NullReferenceException. A value that is not a
            // DWORD makes the int cast throw. Both are swallowed and the method returns false.
            bool tmpIsManikin = false;
            try
            {
                RegistryKey baseRegistryKey = Registry.LocalMachine.OpenSubKey(SIMMAN3G_REG_KEY);
                if (baseRegistryKey.GetValue(IsManikinRegKey, 0) != null)
                    tmpIsManikin = (0 == (int)baseRegistryKey.GetValue(IsManikinRegKey, 0)) ? false : true;
                baseRegistryKey.Close();
            }
            catch (System.Exception)
            {
            }
            return tmpIsManikin;
        }

        /// <summary>
        /// Until this is called, serializeAndSend drops every outgoing config message.
        /// </summary>
        public void registerTcpManager(TcpManager tcpManager)
        {
            mTcpManager = tcpManager;
        }

        /// <summary>
        /// Builds the ":port/" suffix. For example, audioUdpPort "12000" gives ":12000/", and a
        /// missing key gives ":11006/".
        /// </summary>
        public string getAudioUdpPort()
        {
            String port = audioUdpPort;
            if (port == null)
            {
                port = UDP_AUDIO_PORT_STR;
            }
            else
            {
                port = ":" + port + "/";
            }
            return port;
        }

        /// <summary>
        /// Entry point for config packets from the peer. Payloads that cannot be deserialized or
        /// that carry a disallowed type come back as null and are ignored, and info types other
        /// than the three handled here are ignored too.
        /// </summary>
        public void handleConfigParams(DataPacket dataPacket)
        {
            byte[] serverClientCommInfoData = dataPacket.mContentsData.GetBinary();
            ClientServerCommInfo clientServerCommInfo = DeserializeClentServerCommInfo(serverClientCommInfoData);
            if (clientServerCommInfo == null)
            {
                return;
            }

            if (clientServerCommInfo.infoType == CommInfoType.echoCancellerOp)
            {
                handleEchoCancellerConfig(clientServerCommInfo.echoCancellerOperation);
            }
            else if (clientServerCommInfo.infoType == CommInfoType.manikinVolume)
            {
                handleVolumeConfig(clientServerCommInfo.volumeOpInfo);
            }
            else if (clientServerCommInfo.infoType == CommInfoType.soundQualitySetting)
            {
                handleSoundQualityConfig(clientServerCommInfo.soundQualityInfo);
            }
        }

        /// <summary>
        /// Serializes echo-canceller handling, so concurrent packets cannot interleave the
        /// state-change callback and the peer-audio flag updates.
        /// </summary>
        private object threadLock1 = new Object();
        private void handleEchoCancellerConfig(EchoCancellerOperation echoCancellerOperation)
        {
            lock (threadLock1)
            {
                // On the instructor side, enabling echo cancellation also clears
                // disablePeerInstructorAudioInManikinChannel, so peer instructor audio is no
                // longer suppressed.
                if (echoCancellerOperation == EchoCancellerOperation.ENABLE_ECHO_CANCELLATION)
                {
                    echoCancellerStateChange(true);
                    if (!IsManikin)
                        disablePeerInstructorAudioInManikinChannel = false;
                }
                else if (echoCancellerOperation == EchoCancellerOperation.DISABLE_ECHO_CANCELLATION)
                {
                    // On the instructor side, disabling echo cancellation restores the peer-audio
                    // setting captured when this instance was built, going through VoiceManager
                    // instead of setting the field directly.
                    echoCancellerStateChange(false);
                    if (!IsManikin)
                        VoiceManager.sGet().SetEnableDisablePeerInstructorAudioInManikinChannel(initialDisablePeerInstructorAudioInManikinChannelSetting);
                }
                else if (echoCancellerOperation == EchoCancellerOperation.REPORT_ENABLE_ECHO_CANCELLATION_FAILED)
                {
                    // Only the instructor reacts to the manikin's failure report. MessageBox.Show
                    // is modal, so this thread waits, still holding threadLock1, until the user
                    // closes the box; only then is the canceller turned off.
                    if (!IsManikin)
                    {
                        MessageBox.Show(ENABLE_MANIKIN_ECHO_CANCELLER_FAILED_MSG);
                        echoCancellerStateChange(false);
                    }
                }
            }
        }

        /// <summary>
        /// Instance field initializer: it runs before the constructor body and copies the static
        /// value as it is at that moment, normally the appSettings value. The disable branch uses
        /// it to restore that value.
        /// </summary>
        private bool initialDisablePeerInstructorAudioInManikinChannelSetting = disablePeerInstructorAudioInManikinChannel;

        private const string ENABLE_MANIKIN_ECHO_CANCELLER_FAILED_MSG = "Error! Enabling Acoustic Echo Canceller in Manikin FAILED!\n" +
                                                                        "Try to restart Manikin to resolve the problem";
    
        /// <summary>
        /// A manikin applies each operation to its own microphone and speaker through VoiceManager.
        /// An instructor keeps noise-reduction reports for itself and passes every other operation,
        /// such as the volume levels the manikin reports, to the volumeChange delegate.
        /// </summary>
        private void handleVolumeConfig(VolumeOpInfo volumeOpInfo)
        {
            if (IsManikin) 
            {
                switch (volumeOpInfo.volumeSetting)
                {
                    case VolumeOperations.manikinMicVolumeAdjust:
                        VoiceManager.sGet().Mic.SetMicVolume(volumeOpInfo.volumeLevel);
                        break;
                    case VolumeOperations.manikinSpeakerVolumeAdjust:
                        VoiceManager.sGet().masterSpeaker.SetMasterSpeakerVolume(volumeOpInfo.volumeLevel);
                        break;
                    case VolumeOperations.manikinMuteMic:
                        VoiceManager.sGet().Mic.MuteMic();
                        break;
                    case VolumeOperations.manikinMuteSpeaker:
                        VoiceManager.sGet().masterSpeaker.MuteSpeaker();
                        break;
                    case VolumeOperations.manikinUnMuteMic:
                        VoiceManager.sGet().Mic.UnMuteMic();
                        break;
                    case VolumeOperations.manikinUnMuteSpeaker:
                        VoiceManager.sGet().masterSpeaker.UnMuteSpeaker();
                        break;
                    case VolumeOperations.manikinNoiseReduction:
                        // volumeLevel doubles as an on/off flag here: 1 means on and any other
                        // value means off.
                        bool newUseNoiseReduction = (volumeOpInfo.volumeLevel == 1);
                        // Only a real change does work. The setter persists the value and raises
                        // the callback, Speex is reinitialized, and the new state is sent back to
                        // the peer. Because sendConfigUpdate also raises
                        // manikinNoiseReductionChange for this operation, the callback runs twice.
                        if (useNoiseReduction != newUseNoiseReduction)
                        {
                            ManikinNoiseReductionSetting = newUseNoiseReduction;
                            VoiceManager.sGet().initSpeex();
                            sendConfigUpdate(VolumeOperations.manikinNoiseReduction, (uint)(useNoiseReduction ? 1 : 0));
                        }
                        // Set even when the value was unchanged. instructorStateChanged uses it to
                        // decide whether to resend the noise-reduction state on reconnect.
                        manikinNoiseReductionSettingReceived = true;
                        break;
                    default:
                        VoiceManager.log.Error("configManager: handleVolumeConfig received unknown volumeOpInfo-value");
                        break;
                }
            }
            else 
            {
                if (volumeOpInfo.volumeSetting == VolumeOperations.manikinNoiseReduction)
                {
                    bool newUseNoiseReduction = (volumeOpInfo.volumeLevel == 1);
                    if (useNoiseReduction != newUseNoiseReduction)
                    {
                        // The instructor only records the manikin's state: it does not
                        // reinitialize Speex and does not reply.
                        ManikinNoiseReductionSetting = newUseNoiseReduction;
                    }
                    manikinNoiseReductionSettingReceived = true;
                }
                else
                {
                    // volumeChange must have been set through setVolumeLevelChangeDelegate before
                    // such a packet arrives, because it is invoked without a null check.
                    volumeChange(volumeOpInfo.volumeSetting, volumeOpInfo.volumeLevel);
                }
            }
        }
        

        /// <summary>
        /// Marks the setting as received, so a manikin repeats it to instructors that connect
        /// later. Only a sample rate or buffer size that differs from the current one is applied;
        /// for example, an incoming 16000 against a current 8000 triggers the update. A manikin
        /// then rebroadcasts the values it now uses.
        /// </summary>
        private void handleSoundQualityConfig(SoundQualityInfo soundQualityInfo)
        {
            soundQualitySettingReceived = true;
            if (soundQualityInfo.sampleRate != (uint) SampleRate || soundQualityInfo.bufferSize != (uint) BufferSize)
            {
                setSoundQualitySetting((int) soundQualityInfo.sampleRate, (int) soundQualityInfo.bufferSize);
                // Send to peers
                if (IsManikin)
                    sendSoundQualityConfigUpdate(SampleRate, BufferSize);
            }
        }

        // send config update
        public void sendConfigUpdate(EchoCancellerOperation ecOperation)
        {
            // Each message gets a fresh binary contents object, because serializeAndSend stores
            // the payload in it.
            ContentsData contensData = buildConfigContentsData();
            ClientServerCommInfo commInfo = new ClientServerCommInfo(CommInfoType.echoCancellerOp);
            commInfo.echoCancellerOperation = ecOperation;
            serializeAndSend(contensData, commInfo);
        }

        // send config update
        public void sendConfigUpdate(VolumeOperations volOp, uint volume)
        {
            ContentsData contensData = buildConfigContentsData();
            ClientServerCommInfo commInfo = new ClientServerCommInfo(CommInfoType.manikinVolume);
            commInfo.volumeOpInfo.volumeLevel = volume;
            commInfo.volumeOpInfo.volumeSetting = volOp;

            serializeAndSend(contensData, commInfo);
            // Sending the noise-reduction state also notifies local listeners, so the UI updates
            // even when the change starts here.
            if (volOp == VolumeOperations.manikinNoiseReduction && manikinNoiseReductionChange != null)
            {
                manikinNoiseReductionChange();
            }
        }

        // send sound quality config update
        public void sendSoundQualityConfigUpdate()
        {
            // Only an instructor starts a quality broadcast from its current values; a manikin
            // only forwards values it has received.
            if (!IsManikin)
            {
                sendSoundQualityConfigUpdate(SampleRate, BufferSize);
            }   
        }

        public void sendSoundQualityConfigUpdate(int sampleRate, int bufferSize)
        {
            // Applies the values locally before announcing them, so this side already runs at the
            // rate it tells the peer. setSoundQualitySetting does nothing if they are unchanged.
            setSoundQualitySetting(sampleRate, bufferSize);
            ContentsData contensData = buildConfigContentsData();
            ClientServerCommInfo commInfo = new ClientServerCommInfo(CommInfoType.soundQualitySetting);
            SoundQualityInfo CommInfo = new SoundQualityInfo();
            CommInfo.sampleRate = (uint) sampleRate;
            CommInfo.bufferSize = (uint) bufferSize;
            commInfo.soundQualityInfo = CommInfo;
            serializeAndSend(contensData, commInfo);
        }

        // send config
        public ContentsData buildConfigContentsData()
        {
            // Marks the contents as a raw binary buffer with an empty formatter version; the
            // serialized bytes are added later by serializeAndSend.
            ContentsData contensData = new ContentsData();
            contensData.mType = NetDataLib.ContentsType.CT_BIN_BUFFER;
            contensData.mLayoutKind = NetDataLib.LayoutKind.LK_FU;
            contensData.mFormatterVersion = "";
            return contensData;
        }

        public void serializeAndSend(ContentsData contensData, ClientServerCommInfo commInfo)
        {
            // With no TcpManager registered, the message is dropped without any error.
            if (mTcpManager != null)
            {
                byte[] serializedClientServerCommInfo = SerializeClentServerCommInfo(commInfo);
                contensData.SetBinary(serializedClientServerCommInfo);
                DataPacket packet = new DataPacket();
                // The sender is identified by the local host name that NetDataLib provides.
                packet.mSenderId = NetDataLib.HostNameInfo.GetLocalNameGiven();
                packet.mContentsData = contensData;
                mTcpManager.SendDataPacket(packet);
            }
        }

        /// <summary>
        /// Reacts to the manikin connection only once it is CONNECTED. An instructor then pushes
        /// its echo-canceller choice (only if appSettings enable echo cancellation), its sound
        /// quality and its noise-reduction state, so the manikin follows the instructor's settings.
        /// </summary>
        public void manikinStateChanged(ConnectionStatus connState)
        {
            if (ConnectionStatus.CONNECTED == connState)
            {
                if (!IsManikin && useEchoCancellation)
                {
                    // The stored AEC setting decides which operation is sent, and the local
                    // callback is set to match, so both ends agree.
                    if (AECconfigSetting)
                    {
                        sendConfigUpdate(EchoCancellerOperation.ENABLE_ECHO_CANCELLATION);
                        echoCancellerStateChange(true);
                    }
                    else
                    {
                        sendConfigUpdate(EchoCancellerOperation.DISABLE_ECHO_CANCELLATION);
                        echoCancellerStateChange(false);
                    }
                }

                if (!IsManikin)
                {
                    sendSoundQualityConfigUpdate(SampleRate, BufferSize);
                    sendConfigUpdate(VolumeOperations.manikinNoiseReduction, (useNoiseReduction ? (uint) 1 : (uint) 0));
                }
                
            }
        }

        /// <summary>
        /// When an instructor connects, a manikin reports its current microphone and speaker
        /// volumes. It repeats the quality and noise-reduction settings only if it has received
        /// them since it started, so it never pushes its own start-up values on an instructor.
        /// </summary>
        public void instructorStateChanged(ConnectionStatus connState)
        {
            if (ConnectionStatus.CONNECTED == connState)
            {
                if (IsManikin)
                {
                    // Filled through ref by the device getters; they stay 0 if a getter leaves
                    // them untouched.
                    uint volumeLevel = 0;
                    uint volumeLevel2 = 0;
                    VoiceManager.sGet().Mic.GetMicVol(ref volumeLevel);
                    VoiceManager.sGet().masterSpeaker.GetMasterSpeakerVolume(ref volumeLevel2);
                    sendConfigUpdate(VolumeOperations.manikinCurrentMicVolume, volumeLevel);
                    sendConfigUpdate(VolumeOperations.manikinCurrentSpeakerVolume, volumeLevel2);
                    if (soundQualitySettingReceived)
                        sendSoundQualityConfigUpdate(SampleRate, BufferSize);
                    if (manikinNoiseReductionSettingReceived)
                        sendConfigUpdate(VolumeOperations.manikinNoiseReduction, (useNoiseReduction ? (uint) 1 : (uint) 0));
                }
                else
                {
                    if (soundQualitySetting == SoundQuality.HIGH) // Silly way to determine if it is the initial connection with the other instructor .
                        sendSoundQualityConfigUpdate(SampleRate, BufferSize);
                }
            }
        }

        /// <summary>
        /// Only a manikin sends the failure report; the instructor's handleEchoCancellerConfig then
        /// shows the message.
        /// </summary>
        public void handleEchoCancellerActivationError()
        {
            if (IsManikin)
            {
                sendConfigUpdate(EchoCancellerOperation.REPORT_ENABLE_ECHO_CANCELLATION_FAILED);
            }
        }

        /// <summary>
        /// Replaces any previous callback. handleEchoCancellerConfig and manikinStateChanged invoke
        /// it without a null check, so it must be set before connections or packets arrive.
        /// </summary>
        public void setAECsettingChangeDelegate(ChangeEchoCancellerState callback)
        {
            echoCancellerStateChange = callback;
        }

        public void setVolumeLevelChangeDelegate(ChangeVolumeLevel callback)
        {
            volumeChange = callback;
        }

        /// <summary>
        /// Optional callback; every caller checks it for null before invoking it.
        /// </summary>
        public void setManikinNoiseReductionChangeDelegate(ChangeManikinNoiseReduction callback)
        {
            manikinNoiseReductionChange = callback;
        }

        /* Serialization Functions*/
        static private byte[] SerializeClentServerCommInfo(ClientServerCommInfo clientServerCommInfo)
        {
            // The formatter is shared and is not meant to be used by several threads at once, so
            // serialization and deserialization both lock on it.
            lock (binaryFormatter)
            {
                MemoryStream memStream = new MemoryStream();
                try
                {
                    binaryFormatter.Serialize(memStream, clientServerCommInfo);
                    // Returns null if serialization throws.
                    return memStream.ToArray();
                }
                catch (Exception) { return null; }
            }
        }

        // Deserialize client server comm info
        static private ClientServerCommInfo DeserializeClentServerCommInfo(byte[] aData)
        {
            // Deserialization errors, including the binder's SerializationException for types that
            // are not allowed, are caught and become null. A null aData throws in the MemoryStream
            // constructor, which lies outside the try, so that exception reaches the caller.
            lock (binaryFormatter)
            {
                MemoryStream memStream = new MemoryStream(aData);

                try
                {
                    return (ClientServerCommInfo)binaryFormatter.Deserialize(memStream);
                }
                catch (Exception)
                {
                    string tmpStr = Convert.ToBase64String(aData);
                    return null;
                }
            }
        }

        /// <summary>
        /// Set only by registerTcpManager.
        /// </summary>
        private TcpManager mTcpManager;
        /// <summary>
        /// Backing field for AECconfigSetting; the constructor fills it from the registry.
        /// </summary>
        private bool configMngrAECconfigSetting;
        private bool instructorSpeakerMutedSetting;
        /// <summary>
        /// Set once the peer has sent a noise-reduction state; it never goes back to false.
        /// </summary>
        private bool manikinNoiseReductionSettingReceived = false;
        /// <summary>
        /// Set once the peer has sent a sound-quality setting; it never goes back to false.
        /// </summary>
        private bool soundQualitySettingReceived = false;
        /// <summary>
        /// Callback types through which ConfigManager notifies the rest of the program.
        /// </summary>
        public delegate void ChangeEchoCancellerState(bool check);
        public delegate void ChangeManikinNoiseReduction();
        public delegate void ChangeVolumeLevel(VolumeOperations op, uint volume);
        public delegate void SoundQualityChangedHandler();
        public ChangeEchoCancellerState echoCancellerStateChange;
        public ChangeVolumeLevel volumeChange;
        /// <summary>
        /// Raised after a quality change, once the new SampleRate and BufferSize are in place but
        /// before the jitter-buffer preset is applied.
        /// </summary>
        public SoundQualityChangedHandler soundQualityChange = null;
        public ChangeManikinNoiseReduction manikinNoiseReductionChange = null;
        /// <summary>
        /// High until the constructor replaces it with the registry value.
        /// </summary>
        private string soundQualitySetting = SoundQuality.HIGH;
        public string SoundQualitySetting {
            get { return soundQualitySetting; }
            // Acts only on a real change. Any value other than SoundQuality.HIGH uses the
            // normal-quality baselines. Order: audio parameters, WaveParameters, callback,
            // registry, then jitter-buffer preset.
            set {
                if (value != soundQualitySetting)
                {
                    soundQualitySetting = value;
                    int newSampleRate = NormalSampleRate;
                    int newBufferSize = NormalBufferSize;
                    if (value == SoundQuality.HIGH)
                    {
                        newSampleRate = HighQualitySampleRate;
                        newBufferSize = HighQualityBufferSize;
                    }
                    SampleRate = newSampleRate;
                    BufferSize = newBufferSize;
                    WaveParameters.SAMPLESEC = SampleRate;
                    if (soundQualityChange != null) {
                        soundQualityChange();
                    }
                    writeRegistry(SOUND_QUALITY_KEY, soundQualitySetting);
                    if (jbParamsFromSoundQuality) {
                        UpdateJbParamsFromSoundQuality();
                    }
                }
            } 
        }

        /// <summary>
        /// The quality label comes from the numbers: anything above the normal baseline in either
        /// value counts as high. For example, with a normal rate of 8000, an incoming 16000 gives
        /// HIGH and 8000 gives NORMAL. The HighQuality* values themselves are not compared.
        /// </summary>
        public void setSoundQualitySetting(int sampleRate, int bufferSize)
        {
            if (sampleRate != SampleRate || bufferSize != BufferSize)
            {
                SampleRate = sampleRate;
                BufferSize = bufferSize;
                WaveParameters.SAMPLESEC = SampleRate;
                if (SampleRate > NormalSampleRate || BufferSize > NormalBufferSize)
                {
                    soundQualitySetting = SoundQuality.HIGH;
                } else {
                    soundQualitySetting = SoundQuality.NORMAL;
                }
                if (soundQualityChange != null)
                {
                    soundQualityChange();
                }
                writeRegistry(SOUND_QUALITY_KEY, soundQualitySetting);
                if (jbParamsFromSoundQuality)
                {
                    UpdateJbParamsFromSoundQuality();
                }
            }
        }

        /// <summary>
        /// Copies either the high or the low preset into the active jitter-buffer fields and
        /// recomputes the shrink border from the new size, for example 6 * 90 / 100 = 5 for the low
        /// preset.
        /// </summary>
        public void UpdateJbParamsFromSoundQuality()
        {
            if (soundQualitySetting == SoundQuality.HIGH)
            {
                reorderCompressedFrames = highQualityReorderCompressedFrames;
                jBufMaxSize             = highQualityJBufMaxSize;
                jbPrefetchSize          = highQualityJbPrefetchSize;
                shrinkToPrefetchDelOldest = highQualityShrinkToPrefetchDelOldest;
                shrinkToPrefetchBorder  = (jBufMaxSize * shrinkToPrefetchStartBorder) / 100; 
            }
            else
            {
                reorderCompressedFrames   = lowQualityReorderCompressedFrames;
                jBufMaxSize               = lowQualityJBufMaxSize;
                jbPrefetchSize            = lowQualityJbPrefetchSize;
                shrinkToPrefetchDelOldest = lowQualityShrinkToPrefetchDelOldest;
                shrinkToPrefetchBorder    = (jBufMaxSize * shrinkToPrefetchStartBorder) / 100;
            }
        }

        /// <summary>
        /// Persisted as "TRUE" or "FALSE", exactly the spellings that readRegistryBool recognises.
        /// </summary>
        public bool InstructorSpeakerMutedSetting {
            get { return instructorSpeakerMutedSetting;}
            set
            {
                instructorSpeakerMutedSetting = value;
                // Update registry.
                writeRegistry(INSTRUCTOR_SPEAKER_MUTED_KEY, (value ? "TRUE" : "FALSE"));
            }
        }

        /// <summary>
        /// Setting it always rewrites the registry, even when the value is unchanged.
        /// </summary>
        public bool AECconfigSetting
        {
            get { return configMngrAECconfigSetting; }
            set {
                configMngrAECconfigSetting = value;
                // Update registry.
                writeRegistry(ENABLE_MANIKIN_ECHO_CANCELLER_KEY, (value ? "TRUE" : "FALSE"));
            }
        }

        /// <summary>
        /// Backed by the static useNoiseReduction, so reading this property and reading that field
        /// give the same value. Only a change is persisted and reported to
        /// manikinNoiseReductionChange.
        /// </summary>
        public bool ManikinNoiseReductionSetting
        {
            get { return useNoiseReduction; }
            set
            {
                if (useNoiseReduction != value)
                {
                    useNoiseReduction = value;
                    // Update registry.
                    writeRegistry(ENABLE_MANIKIN_NOISE_REDUCTION_KEY, (value ? "TRUE" : "FALSE"));
                    if (manikinNoiseReductionChange != null)
                    {
                        manikinNoiseReductionChange();
                    }
                }
            }
        }

        /// <summary>
        /// Static backing field shared by every instance; the property writes to the registry only
        /// when the text actually changes.
        /// </summary>
        public static string manualConnectAddresses = "";
        public string ManualConnectAddresses
        {
            set
            {
                if (manualConnectAddresses != value)
                {
                    manualConnectAddresses = value;
                    writeRegistry(MANUAL_CONNECT_ADDRESSES, manualConnectAddresses);
                }
            }
            get { return manualConnectAddresses; }
        }


        // read settings from registry
        public bool readRegistryBool(string key, bool defaultValue)
        {
            // The comparison is case-sensitive: only "TRUE" gives true, so "true" or "1" gives
            // false. A missing value gives the default.
            String boolString = readRegistry(key);
            if (boolString != null)
            {
                return (boolString.Equals("TRUE"));
            }
            return defaultValue;
        }

        // read settings from registry
        public int readRegistryInt(string key, int defaultValue)
        {
            // A missing value or one that Int32.TryParse rejects gives the default; for example,
            // "abc" returns defaultValue.
            String intString = readRegistry(key);
            if (intString != null)
            {
                int retval = 0;
                if (Int32.TryParse(intString, out retval))
                    return retval;
            }
            return defaultValue;
        }

        // read settings from registry
        public string readRegistry(string key)
        {
            // A missing key makes OpenSubKey return null, so the next call throws and the catch
            // returns null. Values of any registry type are returned through ToString.
            string resultString = null;
            try
            {
                RegistryKey baseRegistryKey = Registry.CurrentUser.OpenSubKey(VCA_REG_KEY);
                if (baseRegistryKey.GetValue(key) != null)
                    resultString = baseRegistryKey.GetValue(key).ToString();
                baseRegistryKey.Close();
            }
            catch (System.Exception)
            {
                // won't read settings
            }
            return resultString;
        }

        // write settings to registry
        public void writeRegistry(string key, string value)
        {
            try
            {
                // Opens the key writable, creating it if it does not exist. Any failure, such as
                // missing access rights, is swallowed, so a setting that cannot be saved is lost
                // without notice.
                RegistryKey baseRegistryKey = Registry.CurrentUser.OpenSubKey(VCA_REG_KEY, true);
                if (baseRegistryKey == null)
                {
                    baseRegistryKey = Registry.CurrentUser.CreateSubKey(VCA_REG_KEY);
                }
                baseRegistryKey.SetValue(key, value);
                baseRegistryKey.Close();

            }
            catch (Exception ex)
            {
                Exception err = ex.InnerException; //To make code analysis happy
            }

         }
    }
}
