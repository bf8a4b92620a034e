/*
 * Runs one voice-conference node as a single shared VoiceManager. It builds the audio player,
 * recorder and Speex codecs, then registers with the network facades for alive broadcasts, UDP
 * sound send/receive jobs and a TCP manager on port 9898. It keeps shared tables of connected
 * clients, channels with their attendees, this node's own channel status, and per-attendee and
 * per-channel volume; TimedLock guards the tables, and UI callbacks mostly run after the locks are
 * released. Alive packets enter through ProcessAliveData, which registers peers, opens TCP links
 * and reconciles channel membership. TCP packets enter through processTcpPackets, UDP sound
 * through processChat to the player, and captured audio leaves through sendMessage. sGet creates
 * the instance and startNetwork must run before any job exists; Stop tears everything down, after
 * which sGet returns null.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using NetDataLib;
using VoiceConfTypes;
using WaveLib.MixerLib;
using Speex;
using log4net;
using Haack.Threading;
using System.Net;
using ObsaVex;

#endregion

namespace VoiceConf
{
    /// <summary>
    /// The constructor has no access modifier and is therefore private, so an instance can only
    /// come from sGet. Stop clears the static reference and sets sDisposed, and nothing resets
    /// sDisposed, so a stopped manager is never rebuilt within the same process.
    /// </summary>
    public class VoiceManager
    {
        public static Form VoiceConfForm { get; set; }
        #region Declarations

        /// <summary>
        /// Upper bound for the channel numbers handed out by GetFirstAvailableChannelNumber, so
        /// only 0 through 7 can be allocated.
        /// </summary>
        public const int MAXCHANNELS = 8;

        /// <summary>
        /// Assigned both inside the constructor and by sGet; cleared only by Stop.
        /// </summary>
        private static VoiceManager sThis = null;
        /// <summary>
        /// Once set by Stop it stays true, which makes sGet return null and the timer handlers skip
        /// their work.
        /// </summary>
        private static bool sDisposed = false;

        private ClientFacade mClientFacade;
        private ServerFacade mServerFacade;
        /// <summary>
        /// Set by addSendJob for addresses starting with "udp"; each call overwrites it with the
        /// job just returned. sendMessage prefers this job over the TCP one.
        /// </summary>
        private DataTransmitJob mVoiceSendJobChatUDP;
        /// <summary>
        /// Set by addSendJob for addresses starting with "tcp"; sendMessage uses it only when no
        /// UDP job exists and directed UDP is off.
        /// </summary>
        private DataTransmitJob mVoiceSendJobChatTCP;
        private RecordSound recorder;
        private ServiceData serviceData;
        private SoundData mSoundData;

        /// <summary>
        /// Both job names are assigned in startNetwork and stay null before it runs, so addSendJob
        /// and AddReceiverJob depend on that order.
        /// </summary>
        private string jobNameChat;
        private string jobNameTcpChannel;

        private ConfigManager configMngr;
        private TcpManager mTcpManager;
        /// <summary>
        /// Channel that outgoing sound is addressed to; getSendList puts it first in every packet's
        /// receiver list, and it may be null.
        /// </summary>
        string mActiveChannel;

        /// <summary>
        /// Keyed by the sender name in lower case (see ProcessAliveData). Each entry holds the
        /// peer's IP, connection status, last alive time in ticks, and the channel list it last
        /// reported.
        /// </summary>
        private Dictionary<string, ClientInfo> mConnectedClients = new Dictionary<string, ClientInfo>();
        /// <summary>
        /// Channel name mapped to its attendees; attendee keys keep the sender name's original
        /// case, unlike the keys of mConnectedClients.
        /// </summary>
        private Dictionary<string, Dictionary<string, Attendee>> mChannels = new Dictionary<string, Dictionary<string, Attendee>>();
        /// <summary>
        /// This node's own channels and their status byte; 1 means online for isChannelOnLine. The
        /// list is broadcast in alive data and in TCP sound-status packets.
        /// </summary>
        private Dictionary<string, ChannelStatus> mChannelsData = new Dictionary<string, ChannelStatus>();
        /// <summary>
        /// Missing entries are created with 1.0 by the getters, so reading a volume also adds it.
        /// </summary>
        private Dictionary<string, float> mAttendeeVolume = new Dictionary<string, float>();
        private Dictionary<string, float> mChannelVolume = new Dictionary<string, float>();

        /// <summary>
        /// Serializes EnableEchoCanceller and DisableEchoCanceller so both audio devices are freed
        /// and restarted as one step.
        /// </summary>
        private object threadLock = new object();

        /// <summary>
        /// Only read and written through the two accessors below within this class.
        /// </summary>
        private int muteMicThresholdLevel = 300;

        // GUI update delegates
        private Delegates.DisplayNewConnectionsCallback displayInstructorConnections;
        private Delegates.DisplayNewConnectionsCallback displayManikinConnections;
        private Delegates.DisplayNewConnectionsCallback displayChannelUpdate;
        public Delegates.DisplayNewConnectionsCallback updateGui;

        /// <summary>
        /// Every 5 s asks all peers for alive data; started in startNetwork.
        /// </summary>
        private System.Windows.Forms.Timer mRequestAliveDataTimer;

        /// <summary>
        /// Every 5 s pushes the sound quality settings through the config manager; started in
        /// startNetwork.
        /// </summary>
        private System.Windows.Forms.Timer mSendUpdatedSoundQualityTimer;
        private bool mIsSpeakerMuted;

        public VolumeMeter volumeMeter;

        public int getMuteMicThresholdLevel() { return muteMicThresholdLevel; }
        public void setMuteMicThresholdLevel(int newLevel) {muteMicThresholdLevel = newLevel; }

        public VolumeMeter getVolumeMeter() { return volumeMeter; }

        // globals
        public bool useEchoCancellation                         = ConfigManager.useEchoCancellation;
        /// <summary>
        /// These flags are copied from ConfigManager statics when the instance is built. Being bool
        /// values, later changes to ConfigManager do not reach them; only
        /// disablePeerInstructorAudioInManikinChannel has a setter here.
        /// </summary>
        public bool useDirectedUDP                              = ConfigManager.useDirectedUDP;
        public bool disablePlayback                             = ConfigManager.disablePlayback;
        public bool WLAN_DisableBackgroundScan                  = ConfigManager.WLAN_DisableBackgroundScan;
        public bool WLAN_EnableMultimediaStreaming              = ConfigManager.WLAN_EnableMultimediaStreaming;
        private bool disablePeerInstructorAudioInManikinChannel = ConfigManager.disablePeerInstructorAudioInManikinChannel;

        /// <summary>
        /// Serializes ProcessAliveData, so alive packets arriving on different threads are
        /// registered one at a time.
        /// </summary>
        private object ProcessAliveDataLock;

        /// <summary>
        /// Channel numbers currently reserved through GetFirstAvailableChannelNumber and freed by
        /// ReleaseChannelNumber.
        /// </summary>
        private List<int> usedChannels;
        /// <summary>
        /// One decoder per sender id, so each incoming Speex stream keeps its own decoder state;
        /// initSpeex empties it.
        /// </summary>
        private Dictionary<string, SoundDecompressor> speexDecompressors = new Dictionary<string, SoundDecompressor>();

        private System.Windows.Forms.Timer soundStatusTimer;
        public DeviceConf mAudioDeviceConfiguration;

        private AecManager AECmanager;
        public bool UseGain = false;
        public static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Reference point for the millisecond timestamps in the RX and TX log lines.
        /// </summary>
        public static DateTime appStartTime = DateTime.Now;
        /// <summary>
        /// Millisecond part of the construction time, so a value from 0 to 999. It is sent
        /// unchanged as mSequenceEndNumber on every outgoing sound packet from this instance.
        /// </summary>
        private int sendSessionNumber = DateTime.Now.Millisecond;

        public Speaker masterSpeaker;
        public MicPhone Mic;
        public PlaySnd player;

        public bool useAutoMicMute;
        public bool useAutoSpeakerMute;

        public string localMachineName;
        public string localTrivialName;
        public bool mIsManikin;
        public string myType;
        /// <summary>
        /// Named system-wide event opened or created in the constructor, so other processes using
        /// the same name share it.
        /// </summary>
        public System.Threading.EventWaitHandle speakEvent;

        public EchoCanceller echoCanceller;
        public SoundPreprocessor soundPreprocessor;
        public SoundCompressor speexCompressor;

        public string audioUdpPort;
        /// <summary>
        /// Read from ConfigManager in the constructor; checkDiscardPacket uses it to drop a
        /// manikin's audio while this instructor is sending to that manikin.
        /// </summary>
        public bool muteManikinAudioWhenSpeaking = false;

        private DateTime lastSpeexReceiveTime = DateTime.Now;
        private DateTime lastSpeexSendTime = DateTime.Now;
        /// <summary>
        /// Gate checked first in sendMessage; stopSendingAudio clears it and startRecording sets it
        /// again.
        /// </summary>
        private bool sendingAudio = true;
        System.Windows.Forms.Timer EnableDisableAECTimer;
        /// <summary>
        /// The AEC switch is requested by setting these two flags and carried out later by
        /// EnableDisableAECTimer_Tick.
        /// </summary>
        bool echoCancellerStateChanged = false;
        bool echoCancellerStateOn = false;
        /// <summary>
        /// Incremented before each send, so the first packet carries 1.
        /// </summary>
        uint sendAudioSeqNo = 0;
        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here. The config manager is read first because most later steps depend on
        /// it. The player and recorder must exist before AecManager.regVMInfo receives them. The
        /// AEC state is only queued here, so the devices are switched by the 500 ms timer after
        /// construction finishes. initSpeex runs last.
        /// </summary>
        VoiceManager()
        {
            sThis = this;

            configMngr = ConfigManager.sGet();

            // A Windows Forms timer raises Tick through the message loop of the creating thread,
            // so AEC switching happens there and not on the caller's thread.
            EnableDisableAECTimer = new System.Windows.Forms.Timer();
            EnableDisableAECTimer.Tick += new EventHandler(EnableDisableAECTimer_Tick);
            EnableDisableAECTimer.Interval = 500;
            EnableDisableAECTimer.Start();

            mIsManikin = configMngr.IsManikin;
            audioUdpPort = configMngr.getAudioUdpPort();

            String muteSpeakerWhileSpeaking = ConfigManager.muteManikinAudioWhenSpeaking;
            if (muteSpeakerWhileSpeaking != null)
            {
                // Boolean.Parse accepts only "true" or "false" (case-insensitive) and throws
                // FormatException otherwise, which would abort construction; a null setting keeps
                // the default false.
                muteManikinAudioWhenSpeaking = Boolean.Parse(muteSpeakerWhileSpeaking);
            }
            localMachineName = getLocalMachineName();
            // Instructors show themselves under the translated "you" text, while manikins use
            // their machine name.
            if (!mIsManikin)
            {
                localTrivialName = StringTranslations.You;
            }
            else
            {
                localTrivialName = localMachineName;
            }
            // This string goes into alive data as the node type, and ProcessAliveData on peers
            // accepts only "Instructor" or "Manikin".
            myType = mIsManikin ? ("Manikin") : ("Instructor");

            mServerFacade = ServerFacade.sGet();
            mServerFacade.mReadyToSend = true;
            mClientFacade = ClientFacade.sGet();


            mAudioDeviceConfiguration = new DeviceConf();

            player = new PlaySnd(this, mAudioDeviceConfiguration.outputDevice);
            recorder = new RecordSound(this, mAudioDeviceConfiguration.inputDevice);

            AECmanager = AecManager.sGet();
            AECmanager.regVMInfo(player, recorder);
            masterSpeaker = new Speaker();
            Mic = new MicPhone();
            volumeMeter = new VolumeMeter();        

            // Only a manikin can switch to line-in, and only a manikin applies the configured
            // microphone volume.
            if (mIsManikin && ConfigManager.UseAudioSourceLineIn)
            {
                Mic.selectInputSource(MicPhone.INPUT_SOURCE.LINE_IN);
            }

            if (mIsManikin)
            {
                Mic.SetMicVolume(configMngr.getConfigMicVolume());
            }

            ProcessAliveDataLock = new object();
            
            usedChannels = new List<int>();


            // Reuses the event if another process already created it; otherwise the catch creates
            // it non-signalled with manual reset.
            try
            {
                speakEvent = System.Threading.EventWaitHandle.OpenExisting("INSTRUCTORVOICEAPPLICATIONSPEAKEVENT");
            }
            catch (System.Threading.WaitHandleCannotBeOpenedException)
            {
                // The named constructor also attaches to an existing event if one appeared after
                // OpenExisting failed.
                speakEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset, "INSTRUCTORVOICEAPPLICATIONSPEAKEVENT");
            }

            log.Info("Use Echo Cancellation = " + useEchoCancellation);
            
            // Instructors leave echo cancellation untouched at start; manikins queue the
            // configured state for the timer.
            if (mIsManikin)
            {
                changeAECState(useEchoCancellation);
            }

            initSpeex();
        }

        /// <summary>
        /// Builds the encoder, and the preprocessor when noise reduction is on, with a frame size
        /// of half ConfigManager.BufferSize; for example, 640 gives 320. When noise reduction is
        /// off, soundPreprocessor keeps whatever it held before. Clearing the decompressors makes
        /// getSpeexDecompressor create fresh decoders for every sender on its next call.
        /// </summary>
        public void initSpeex()
        {
            if (ConfigManager.useNoiseReduction)
            {
                soundPreprocessor = new SoundPreprocessor(ConfigManager.BufferSize / 2, ConfigManager.SampleRate, ConfigManager.EchoSupressionAmount, ConfigManager.NoiseSuppressionAmount, echoCanceller, false, ConfigManager.useNoiseReduction);
            }

            speexCompressor = new SoundCompressor(ConfigManager.BufferSize / 2, ConfigManager.CompressionQuality);
            // restart receiving sound with new decompressors
            speexDecompressors.Clear();
        }

        /// <summary>
        /// Returns the cached decoder for senderId, creating and storing one with the current frame
        /// size on first use. TryGetValue leaves decomp null when the key is missing, which
        /// triggers the creation.
        /// </summary>
        public SoundDecompressor getSpeexDecompressor(String senderId)
        {
            Speex.SoundDecompressor decomp;
            speexDecompressors.TryGetValue(senderId, out decomp);
            if (decomp == null)
            {
                decomp = new SoundDecompressor(ConfigManager.BufferSize / 2, ConfigManager.UseSpeexPerceptualEnhancement);
                speexDecompressors.Add(senderId, decomp);
            }
            return decomp;
        }

        /// <summary>
        /// Tunes the wireless adapter first, then builds the network side in order. It sends
        /// initial alive data, starts the TCP listener, clears old connections, registers the alive
        /// handler and content filter, and sets up the transport link and service description. It
        /// then starts the status timer, adds broadcast jobs unless directed UDP is used, requests
        /// alive data at once and starts the 5 s timers.
        /// </summary>
        public void startNetwork()
        {
            WLan wlan = new WLan();
            log.Info("WLanApi initializing");
            int initSuccess = wlan.initWLan();
            // The WLan calls report success as 1; any other value skips all adapter tuning and is
            // only logged.
            if (initSuccess == 1)
            {
                log.Info("WLanApi initialized");
                if (WLAN_DisableBackgroundScan)
                {
                    int bgscan = wlan.setBackgroundScanEnabled(false);
                    if (bgscan == 1)
                    {
                        log.Info("setBackgroundScanEnabled returned true");
                    }
                }
                if (WLAN_EnableMultimediaStreaming)
                {
                    int mRes = wlan.setStreamingMediaModeEnabled(true);
                    if (mRes == 1)
                    {
                        log.Info("setStreamingMediaModeEnabled returned true");
                    }
                }
                // Reads the adapter state back and logs it whether or not the set calls above were
                // made or succeeded.
                if (wlan.GetBackgroundScanEnabled() == 0)
                {
                    log.Info("GetBackgroundScanEnabled returned false");
                }
                if (wlan.GetStreamingModeEnabled() == 1)
                {
                    log.Info("GetStreamingModeEnabled returned true");
                }
            }
            else
            {
                log.Info("Could not initialize WLanApi");
            }

            // Must be assigned before addSendJob and AddReceiverJob below, which register jobs
            // under these names.
            jobNameChat = "VChatChannel";

            jobNameTcpChannel = "VCTcpChannel";

            // The first alive data carries no channel list; later updates pass getSoundDataList.
            mServerFacade.UpdateAliveData(myType, null, false);

            StartConnectionListener();

            // Clears existing connections before the alive job and receive jobs are registered, so
            // only this session's jobs remain.
            mClientFacade.RemoveAllConnections();

            mClientFacade.AddServerAliveJob(new DataPacketDelegate(ProcessAliveData));
            mClientFacade.SetReceiveContentFilter(227u);

            serviceData = new ServiceData();
            serviceData.mName = "VoiceConfService";
            serviceData.mContentsType = ContentsType.SOUND_DATA;

            // Advertises three sound formats, in this order, for the voice service.
            serviceData.mFormatterTypeList = new FormatterType[3];
            serviceData.mFormatterTypeList[0] = FormatterType.PCM16;
            serviceData.mFormatterTypeList[1] = FormatterType.PCM8;
            serviceData.mFormatterTypeList[2] = FormatterType.SPEEX;
  
            mServerFacade.AddTransportationLink(ConfigManager.BroadcastAddress, serviceData);
            
            // Lets the server facade call ProcessRequestAliveReceived when a peer asks for alive
            // data, so the reply carries fresh channel status.
            mServerFacade.RequestForAliveReceivedDataDelegate = new ServerFacade.AliveRequestDelegate(ProcessRequestAliveReceived);
            // Template reused by establishChannelConnection and updateSoundStatus; its channel
            // list is refreshed before each serialization.
            mSoundData = new SoundData();
            mSoundData.mSender = HostNameInfo.GetLocalNameGiven();
            mSoundData.mSenderIsManikin = mIsManikin;
			
            soundStatusTimer = new System.Windows.Forms.Timer();
            soundStatusTimer.Tick += new EventHandler(soundStatusTimer_Tick);
            soundStatusTimer.Interval = 5 * 1000;
            soundStatusTimer.Start();

            // Without directed UDP one send/receive pair on the broadcast address carries all
            // sound. With it, updatedClientStatus adds a pair per peer once its TCP link connects.
            if (!useDirectedUDP)
            {
                System.Diagnostics.Trace.WriteLine("Adding send and receive jobs");
                addSendJob(ConfigManager.BroadcastAddress);
                AddReceiverJob(ConfigManager.BroadcastAddress);
            }

            // Asks for alive data immediately instead of waiting for the first 5 s tick.
            mClientFacade.RequestAliveData();

            mRequestAliveDataTimer = new System.Windows.Forms.Timer();
            mRequestAliveDataTimer.Interval = 5000;
            mRequestAliveDataTimer.Tick += new EventHandler(requestAliveData);
            mRequestAliveDataTimer.Start();

            mSendUpdatedSoundQualityTimer = new System.Windows.Forms.Timer();
            mSendUpdatedSoundQualityTimer.Interval = 5000;
            mSendUpdatedSoundQualityTimer.Tick += new EventHandler(sendUpdatedSoundQuality);
            mSendUpdatedSoundQualityTimer.Start();

            mClientFacade.SetLocalAddress(IPAddress.Any);
        }
        #endregion

        #region PublicFunctions

        /// <summary>
        /// Creates the instance on first call and returns null for good once Stop has run.
        /// </summary>
        public static VoiceManager sGet()
        {
            if (sThis == null && !sDisposed)
            {
                sThis = new VoiceManager();
            }
            return sThis;
        }

        public static bool isDisposed()
        {
            return sDisposed;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by the network handlers show
        /// through to the caller.
        /// </summary>
        public Dictionary<string, Dictionary<string, Attendee>> getChannels()
        {
            return mChannels;
        }

        public string getLocalMachineName()
        {
            return HostNameInfo.GetLocalNameGiven();
        }
        
        /// <summary>
        /// These timers are not stopped by Stop, so each tick checks isDisposed before doing work.
        /// </summary>
        private void requestAliveData(System.Object sender, System.EventArgs eventArgs)
        {
            if (!VoiceManager.isDisposed())
            {
                ClientFacade.sGet().RequestAliveData();
            }
        }

        private void sendUpdatedSoundQuality(System.Object sender, System.EventArgs eventArgs)
        {
            if (!VoiceManager.isDisposed())
            {
                configMngr.sendSoundQualityConfigUpdate();
            }
        }

        /// <summary>
        /// For each attendee of the channel, scans the connected clients for a manikin whose sender
        /// name equals the attendee name exactly and returns the first match. For example, a
        /// channel with attendees "inst1" and "man1", where "man1" is a connected manikin, gives
        /// true with manikinName "man1". A lock timeout is logged and gives false with an empty
        /// name. Locks are taken mChannels first, then mConnectedClients, the same order as
        /// checkDiscardPacket and removeChannelAttendees.
        /// </summary>
        private bool manikinPresentInChannel(string channel, out string manikinName)
        {
            manikinName = "";
            try
            {
                using (TimedLock.Lock(mChannels))
                {
                    if (mChannels.Count > 0 && mChannels.ContainsKey(channel))
                    {
                        if (mChannels[channel].Keys != null)
                        {
                            foreach (KeyValuePair<string, Attendee> kvp in mChannels[channel])
                            {
                                string attendeeName = kvp.Value.getName();

                                using (TimedLock.Lock(mConnectedClients))
                                {
                                    foreach (KeyValuePair<string, ClientInfo> idx in mConnectedClients)
                                    {
                                        if (idx.Value.clientSoundInfo.mSenderIsManikin == true)
                                        {
                                            if (attendeeName == idx.Value.clientSoundInfo.mSender)
                                            {
                                                manikinName = attendeeName;
                                                return true;
                                            }
                                        }
                                    }

                                }

                            }

                        }
                    }
                }
            }
            catch (Haack.Threading.LockTimeoutException lt)
            {
                log.Info("manikinPresentInChannel(), lock timeout" + lt.Message);
            }
            return false;
        }

        /// <summary>
        /// Broadcasts the new status only when a channel was actually removed.
        /// </summary>
        public void removeChannelData(string channel)
        {
            using (TimedLock.Lock(mChannelsData))
            {
                if (mChannelsData.ContainsKey(channel))
                {
                    mChannelsData.Remove(channel);
                    updateSoundStatus();
                }
            }
        }

        /// <summary>
        /// Creates the status entry or overwrites its status, then broadcasts. The int is cast to
        /// byte, so only the low 8 bits survive; for example, 257 is stored as 1, which counts as
        /// online.
        /// </summary>
        public void setChannelData(string channel, int status)
        {
            using (TimedLock.Lock(mChannelsData))
            {
                ChannelStatus channelStatus;
                if (!mChannelsData.ContainsKey(channel))
                {
                    channelStatus = new ChannelStatus();
                    channelStatus.mName = channel;
                    channelStatus.mStatus = (byte)status;
                    mChannelsData.Add(channel, channelStatus);
                }
                else
                {
                    mChannelsData[channel].mStatus = (byte)status;
                }

                updateSoundStatus();
            }
        }

        /// <summary>
        /// True only when the channel is known and its status byte is exactly 1; a null or unknown
        /// channel gives false, which makes processChat drop sound addressed to it.
        /// </summary>
        public bool isChannelOnLine(string channel)
        {
            bool status = false;

            using (TimedLock.Lock(mChannelsData))
            {
                if (channel != null)
                {
                    if (mChannelsData.Count > 0 && mChannelsData.ContainsKey(channel))
                    {
                        status = (int)mChannelsData[channel].mStatus == 1 ? true : false;
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Copies the values into a new array, so callers get a snapshot that later changes do not
        /// affect. A lock timeout yields an empty array, and checkChannelInformation treats an
        /// empty list from a manikin as that manikin leaving.
        /// </summary>
        public ChannelStatus[] getSoundDataList()
        {
            try
            {
                using (TimedLock.Lock(mChannelsData))
                {
                    Dictionary<String, NetDataLib.ChannelStatus>.ValueCollection soundDataList = mChannelsData.Values;
                    NetDataLib.ChannelStatus[] sndLst = new NetDataLib.ChannelStatus[soundDataList.Count];
                    soundDataList.CopyTo(sndLst, 0);

                    return sndLst;
                }
            }
            catch (Haack.Threading.LockTimeoutException lt)
            {
                log.Info("getSoundDataList(), lock timeout" + lt.Message);
            }

            return new NetDataLib.ChannelStatus[0];
        }

        /// <summary>
        /// Builds the receiver list for outgoing sound: the active channel first, then its attendee
        /// names. For example, active channel "P1" with attendees "a" and "b" gives ["P1","a","b"].
        /// With no active channel or an unknown one, the result is a single element holding
        /// mActiveChannel, possibly null. processChat and checkDiscardPacket on receivers read
        /// element 0 as the channel.
        /// </summary>
        public string[] getSendList()
        {
            ArrayList sendList = new ArrayList();
            using (TimedLock.Lock(mChannels))
            {
                if (mActiveChannel != null)
                {
                    if (mChannels.Count > 0 && mChannels.ContainsKey(mActiveChannel))
                    {
                        if (mChannels[mActiveChannel].Keys != null)
                        {
                            sendList.AddRange(mChannels[mActiveChannel].Keys);
                        }
                    }
                }
            }
            string[] sendListArray = new string[sendList.Count + 1];
            sendListArray[0] = mActiveChannel;
            sendList.CopyTo(sendListArray, 1);

            return sendListArray;
        }

        public void setActiveChannel(string name)
        {
            mActiveChannel = name;
        }

        public string getActiveChannel()
        {
            return mActiveChannel;
        }

        public void setInstructorConnectionDelegate(Delegates.DisplayNewConnectionsCallback callback)
        {
            displayInstructorConnections = callback;
        }

        public void setManikinConnectionDelegate(Delegates.DisplayNewConnectionsCallback callback)
        {
            displayManikinConnections = callback;
        }

        public void setChannelUpdateDelegate(Delegates.DisplayNewConnectionsCallback callback)
        {
            displayChannelUpdate = callback;
        }

        public void setGuiUpdateDelegate(Delegates.DisplayNewConnectionsCallback callback)
        {
            updateGui = callback;
        }

        /// <summary>
        /// Keeps the existing attendee map when the name is already present; otherwise stores the
        /// passed dictionary itself, so later edits by the caller are visible here.
        /// </summary>
        public void addChannel(string name, Dictionary<string, Attendee> attendees)
        {
            using (TimedLock.Lock(mChannels))
            {
                if (!mChannels.ContainsKey(name))
                {
                    mChannels.Add(name, attendees);
                }
            }
        }

        /// <summary>
        /// Removes the attendee map, frees the channel number for reuse and drops this node's
        /// status entry, which also broadcasts the new status.
        /// </summary>
        public void removePrivateChannel(string name, int channelNumber)
        {
            using (TimedLock.Lock(mChannels))
            {
                if (mChannels.ContainsKey(name))
                {
                    mChannels.Remove(name);
                }
            }

            ReleaseChannelNumber(channelNumber);

            removeChannelData(name);
        }

        /// <summary>
        /// Does nothing when the channel or the attendee is unknown.
        /// </summary>
        public void removeChannelAttendee(string channel, string attendee)
        {
            using (TimedLock.Lock(mChannels))
            {
                if (mChannels.ContainsKey(channel))
                {
                    Dictionary<string, Attendee> users = mChannels[channel];
                    if (users.ContainsKey(attendee))
                    {
                        users.Remove(attendee);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the attendee is newly added or its status changed. On a status change
        /// the IP is refreshed too, but type is never updated for an existing attendee. A channel
        /// not yet in mChannels is left alone and gives false, so a channel must first be created
        /// through addChannel.
        /// </summary>
        public bool updateChannelAttendee(string channel, string attendee, int status, string type, string address)
        {
            bool updated = false;

            using (TimedLock.Lock(mChannels))
            {
                if (mChannels.ContainsKey(channel))
                {
                    Dictionary<string, Attendee> users = mChannels[channel];
                    if (!users.ContainsKey(attendee))
                    {
                        users.Add(attendee, new Attendee(attendee, status, type, address));
                        updated = true;
                    }
                    else
                    {
                        Attendee att = users[attendee];
                        if (att.getStatus() != status)
                        {
                            att.setStatus(status);
                            att.setIP(address);
                            users[attendee] = att;
                            updated = true;
                        }
                    }
                }
            }

            return updated;
        }
        /// <summary>
        /// Lists instructors whose last alive packet is under 8 s old, that is under 80,000,000
        /// ticks, whatever their TCP connection status.
        /// </summary>
        public Dictionary<string, ClientInfo> getAliveInstructors()
        {
            Dictionary<string, ClientInfo> newList = new Dictionary<string, ClientInfo>();

            using (TimedLock.Lock(mConnectedClients))
            {
                foreach (KeyValuePair<string, ClientInfo> kvp in mConnectedClients)
                {
                    if (!kvp.Value.clientSoundInfo.mSenderIsManikin)
                    {
                        if ((DateTime.Now.Ticks - kvp.Value.timeForLastAlivePacket) < TimeSpan.TicksPerSecond * 8)
                        {
                            newList.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
            }

            return newList;
        }

        /// <summary>
        /// Get list of connected instructors and manikins
        /// </summary>
        /// <returns></returns>
        public ArrayList getConnectedClients()
        {
            ArrayList newList = new ArrayList();
            using (TimedLock.Lock(mConnectedClients))
            {
                foreach (KeyValuePair<string, ClientInfo> kvp in mConnectedClients)
                {
                    if (kvp.Value.connectionStatus == ConnectionStatus.CONNECTED)
                    {
                        newList.Add(kvp);
                    }
                }
            }

            return newList;
        }

        /// <summary>
        /// Get list of connected instructors.
        /// </summary>
        /// <returns></returns>
        public ArrayList getConnectedInstructors()
        {
            ArrayList newList = new ArrayList();
            using (TimedLock.Lock(mConnectedClients))
            {
                foreach (KeyValuePair<string, ClientInfo> kvp in mConnectedClients)
                {
                    if (kvp.Value.clientSoundInfo.mSenderIsManikin == false && kvp.Value.connectionStatus == ConnectionStatus.CONNECTED)
                    {
                        newList.Add(kvp.Key);
                    }
                }
            }

            return newList;
        }

        /// <summary>
        /// Get list of connected manikins
        /// </summary>
        /// <returns></returns>
        public ArrayList getConnectedManikins()
        {
            ArrayList newList = new ArrayList();
            using (TimedLock.Lock(mConnectedClients))
            {
                foreach (KeyValuePair<string, ClientInfo> kvp in mConnectedClients)
                {
                    if (kvp.Value.clientSoundInfo.mSenderIsManikin == true && kvp.Value.connectionStatus == ConnectionStatus.CONNECTED)
                    {
                        newList.Add(kvp.Key);
                    }
                }
            }

            return newList;
        }

        /// <summary>
        /// Picks the field by a case-insensitive scheme prefix; addresses starting with neither
        /// "tcp" nor "udp" register nothing. Every job shares the name jobNameChat.
        /// </summary>
        public void addSendJob(string adr)
        {
            if (adr.ToLower().StartsWith("tcp"))
            {
                mVoiceSendJobChatTCP = mServerFacade.AddSendJob(jobNameChat, adr, null, null, FormatterType.UNDEFINED, false, -1, false, serviceData);
            }
            else if (adr.ToLower().StartsWith("udp"))
            {
                mVoiceSendJobChatUDP = mServerFacade.AddSendJob(jobNameChat, adr, null, null, FormatterType.UNDEFINED, false, -1, false, serviceData);
            }
        }

        /// <summary>
        /// Every received packet on this address goes to processChat.
        /// </summary>
        public void AddReceiverJob(string addr)
        {
            mClientFacade.AddReceiveJob(addr, jobNameChat, new DataPacketDelegate(processChat), false, FormatterType.UNDEFINED);
        }

        /// <summary>
        /// Connects to the peer's TCP listener on port 9898. For this node itself, or a null
        /// address, it instead refreshes the alive data with the same third argument true that
        /// soundStatusTimer_Tick uses.
        /// </summary>
        private void AddTcpConnection(string addr, string remoteName)
        {
            if (addr != null && remoteName != NetDataLib.HostNameInfo.GetLocalNameGiven())
            {
                string server = "tcp://" + addr + ":9898";
                Uri endPoint = new Uri(server);
                mTcpManager.Connect(endPoint);
            }
            else
            {
                mServerFacade.UpdateAliveData(myType, getSoundDataList(), true);
            }
        }
        /// <summary>
        /// Listens on all interfaces on the same port 9898 that AddTcpConnection dials, so each
        /// peer is both server and client. Every received byte array is passed to
        /// processTcpPackets, and connection events are mapped onto client status.
        /// </summary>
        public void StartConnectionListener()
        {
            string localServer = "tcp://" + IPAddress.Any.ToString() + ":9898";
            mTcpManager = new TcpManager(new ByteArrayFromDelegate(processTcpPackets));
            mTcpManager.StartSetupSocket(new Uri(localServer));
            
            mTcpManager.ConnectionAdded += new TcpManager.ConnectionChangedHandler(OnConnectionAdded);
            mTcpManager.ConnectionLost += new TcpManager.ConnectionChangedHandler(OnConnectionLost);

            configMngr.registerTcpManager(mTcpManager);
        }

        /// <summary>
        /// TCP events carry only the remote IP, so client status is updated by IP rather than by
        /// name.
        /// </summary>
        private void OnConnectionAdded(string ip)
        {
            updatedClientStatus(ip, ConnectionStatus.CONNECTED);
        }

        private void OnConnectionLost(string ip)
        {
            updatedClientStatus(ip, ConnectionStatus.DISCONNECTED);
        }

        public void forceDisplayManikinConnections()
        {
            if (displayManikinConnections != null)
            {
                displayManikinConnections();
                log.Info("forceDisplayManikinConnections: displayManikinConnections performed");
            }
            else
            {
                log.Info("forceDisplayManikinConnections: displayManikinConnections was Null !!");
            }
        }

        /// <summary>
        /// Writes clients, TCP sockets, connected manikins and UDP job counters to the log while
        /// mConnectedClients is locked.
        /// </summary>
        public void dumpConnectionStatusInfo()
        {
            log.Info("-------------------------Connection Status Dump start----------------------------");

            using (TimedLock.Lock(mConnectedClients))
            {
                // dump out ConnectedClients
                foreach (KeyValuePair<string, ClientInfo> kvp in mConnectedClients)
                {
                    // dump clientInfo:
                    log.Info("ClientInfo:");
                    log.Info("Key: " + kvp.Key + " ipadress: " + kvp.Value.ipAddress + " connectionStatus " + kvp.Value.connectionStatus + " sender: " + kvp.Value.clientSoundInfo.mSender + " isManikin: " + kvp.Value.clientSoundInfo.mSenderIsManikin);
                    if (kvp.Value.clientSoundInfo != null)
                    {
                        if (kvp.Value.clientSoundInfo.mChannelStatus != null)
                        {
                            foreach (ChannelStatus channelStatus in kvp.Value.clientSoundInfo.mChannelStatus)
                            {
                                log.Info("channel name: " + channelStatus.mName + " channel status: " + channelStatus.mStatus);
                            }
                        }
                    }

                }

                // dump mTcpManager status
                log.Info("Tcp connection status: Connected = " + mTcpManager.IsConnected() + " ready to receive = " + mTcpManager.IsReadyToReceive() + " ready to send = " + mTcpManager.IsReadyToSend());
                // dump TCP manager job
                log.Info("TCP Clients:");
                foreach (SocketReceiver sr in mTcpManager.getClientList())
                {
                    log.Info("Socket remote endpoint: " + sr.GetSocket().RemoteEndPoint.ToString() + 
                        " local endpoint: " + sr.GetSocket().LocalEndPoint.ToString() + " Connected = " + sr.GetSocket().Connected + " received " +
                        sr.GetReceiveCounter());
                }

                log.Info("Connected manikins: ");
                foreach (string manikinName in getConnectedManikins())
                {
                    log.Info(manikinName);
                }

                // send udp job
                if (mVoiceSendJobChatUDP != null)
                {
                    log.Info("Udp Send connection status: No of jobs = " + mVoiceSendJobChatUDP.GetJobData().mJobsTotalCounter +
                        " name = " + mVoiceSendJobChatUDP.GetJobData().mName + " sent = " + mVoiceSendJobChatUDP.GetJobData().mSendTotalCounter +
                        " received = " + mVoiceSendJobChatUDP.GetJobData().mReceiveTotalCounter );
                }

                // receiveUDP Job
                DataTransmitJob recJob = mClientFacade.GetJob(jobNameChat);
                if (recJob != null)
                {
                    log.Info("Udp Receive connection status: No of jobs = " + recJob.GetJobData().mJobsTotalCounter + 
                        " name = " + recJob.GetJobData().mName + " sent = " + recJob.GetJobData().mSendTotalCounter +
                        " received = " + recJob.GetJobData().mReceiveTotalCounter + " errors = " + recJob.GetTotalReceiveErrorCount());
                }
            }

            log.Info("============================Connection Status Dump end============================");
        }
        
        /// <summary>
        /// Finds the first client with this IP whose status differs and sets the new status. On
        /// disconnect the entry is removed and the loop ends at once; continuing to enumerate after
        /// changing the dictionary would throw. On connect with directed UDP, a send/receive pair
        /// is added for that peer. UI callbacks and config notifications run after the lock is
        /// released, and the result tells whether any client changed.
        /// </summary>
        private bool updatedClientStatus(string ip, ConnectionStatus newStatus)
        {
            bool updated = false;
            bool updatedInstructor = false;
            using (TimedLock.Lock(mConnectedClients))
            {
                foreach (KeyValuePair<string, ClientInfo> kvp in mConnectedClients)
                {
                    if (kvp.Value.ipAddress == ip && kvp.Value.connectionStatus != newStatus)
                    {
                        kvp.Value.connectionStatus = newStatus;
                        if (kvp.Value.clientSoundInfo.mSenderIsManikin)
                        {
                            updated = true;
                        }
                        else
                        {
                            updatedInstructor = true;
                        }
                        if (newStatus == ConnectionStatus.DISCONNECTED)
                        {
                            log.Info("Removing disconnected client: " + kvp.Key + " ip: " + kvp.Value.ipAddress);
                            mConnectedClients.Remove(kvp.Key);
                        }
                        else if (newStatus == ConnectionStatus.CONNECTED && useDirectedUDP)
                        {
                            log.Info("Add Directed UDP Send Receive client: " + kvp.Key + " ip: " + kvp.Value.ipAddress );
                            addUdpSendReceiveAddr( kvp.Value.ipAddress );
                        }
                        break;
                    }
                }
            }

            if (updated)
            {
                if (displayManikinConnections != null)
                {
                    displayManikinConnections();
                }
                configMngr.manikinStateChanged(newStatus);
            }

            if (updatedInstructor)
            {
                if (displayInstructorConnections != null)
                {
                    displayInstructorConnections();
                }
                configMngr.instructorStateChanged(newStatus);

                if (newStatus == ConnectionStatus.DISCONNECTED)
                {
                    // Built the same way as in addUdpSendReceiveAddr, so the string matches the
                    // endpoint added when the peer connected.
                    string endPoint = "udp://" + ip + audioUdpPort;
                    mServerFacade.DeleteFromSendJob(jobNameChat, endPoint);
                }
            }

            return updated || updatedInstructor;
        }

        /// <summary>
        /// Add new UDP jobs for communication with <para>ipAddress</para>
        /// <para>ipAddress</para> a new peer/instructor on the network
        /// </summary>
        /// <param name="ipAddress"></param>
        public void addUdpSendReceiveAddr(string ipAddress)
        {
            string endPoint = "udp://" + ipAddress + audioUdpPort;
            addSendJob(endPoint);
            AddReceiverJob(endPoint);
        }

        /// <summary>
        /// Process received TCP packets
        /// </summary>
        /// <param name="aData"></param>
        private void processTcpPackets(byte[] aData, System.Net.EndPoint aLocalEndPoint, System.Net.EndPoint aRemoteEndPoint)
        {
            DataPacket dataPacket = DataSerialization.DeserializePacket(aData);
            if (dataPacket == null)
            {
                return;
            }

            string remoteIp = aRemoteEndPoint.ToString();
            // Keeps the text before the first colon, so "host:port" becomes "host".
            if (remoteIp.IndexOf(":") > 0)
            {
                remoteIp = remoteIp.Substring(0, remoteIp.IndexOf(":"));
            }
            dataPacket.mSenderIp = remoteIp;

            if (dataPacket.mContentsData.mType == ContentsType.SOUND_DATA)
            {
                // Receivers are laid out as channel name, destination machine, sender IP, matching
                // establishChannelConnection; the destination is compared case-insensitively.
                if (dataPacket.mContentsData.mReceivers != null && dataPacket.mContentsData.mReceivers.Length >= 3)//Channel name, destination
                {
                    string dest = dataPacket.mContentsData.mReceivers[1].ToLower();
                    if (dest.Equals(localMachineName.ToLower()))
                    {
                        String channelName = dataPacket.mContentsData.mReceivers[0];
                        String attendee = dataPacket.mContentsData.mReceivers[2];
                        Dictionary<String, Attendee> attendees = new Dictionary<string, Attendee>();
                        Attendee initiator = new Attendee(dataPacket.mSenderId, 0, "Instructor", remoteIp);
                        Attendee receiver = new Attendee(localMachineName, 0, "Instructor", configMngr.getLocalIpAddress());
                        attendees.Add(dataPacket.mSenderId, initiator);
                        attendees.Add(localMachineName, receiver);
                        // If the channel already exists, addChannel keeps the old attendee map and
                        // this new one is discarded.
                        addChannel(channelName, attendees);
                        if (displayChannelUpdate != null)
                        {
                            displayChannelUpdate();
                        }
                    }
                }
                byte[] bits = dataPacket.mContentsData.GetBinary();
                // updateSoundStatus sends no binary when mSoundData is still null, and such
                // packets skip the reconciliation here.
                if (bits != null && bits.Length > 0)
                {
                    SoundData soundData = DataSerialization.DeserializeSoundData(bits);
                    checkChannelInformation(soundData.mSender, dataPacket.mSenderIp, soundData.mSenderIsManikin ? "Manikin" : "Instructor", soundData.mChannelStatus);
                }
            }
            else if (dataPacket.mContentsData.mType == (ContentsType.CONFIG_COMMAND))
            {
                configMngr.handleConfigParams(dataPacket);
            }
        }

        /// <summary>
        /// Asks a peer over TCP to open a private channel. Receiver slot 1 holds the target machine
        /// name, which processTcpPackets on that peer compares with its own name. The current
        /// channel list is attached so the peer can update membership at once.
        /// </summary>
        public void establishChannelConnection(string channelName, string attendee)
        {
            if (mTcpManager != null)
            {
                ContentsData tempContentsData = new ContentsData();
                tempContentsData.mType = ContentsType.SOUND_DATA;
                tempContentsData.mLayoutKind = LayoutKind.NoArguments;
                tempContentsData.mFormatterVersion = "";
                tempContentsData.mReceivers = new string[]{channelName, attendee, configMngr.getLocalIpAddress()};
                mSoundData.mChannelStatus = getSoundDataList();
                tempContentsData.SetBinary(DataSerialization.SerializeSoundData(mSoundData));
                DataPacket tempDataObject = new DataPacket();
                tempDataObject.mSenderId = NetDataLib.HostNameInfo.GetLocalNameGiven();
                tempDataObject.mContentsData = tempContentsData;

                mTcpManager.SendDataPacket(tempDataObject);
            }
        }

        /// <summary>
        /// Pushes this node's channel list both into the broadcast alive data and as a TCP sound
        /// packet without receivers, which processTcpPackets on peers only reconciles and never
        /// turns into a new channel.
        /// </summary>
        public void updateSoundStatus()
        {
            if (mServerFacade != null)
            {
                mServerFacade.UpdateAliveData(myType, getSoundDataList(), false);
            }
            if (mTcpManager != null)
            {
                ContentsData tempContentsData = new ContentsData();
                tempContentsData.mType = ContentsType.SOUND_DATA;
                tempContentsData.mLayoutKind = LayoutKind.NoArguments;
                tempContentsData.mFormatterVersion = "";
                if (mSoundData != null)
                {
                    mSoundData.mChannelStatus = getSoundDataList();
                    tempContentsData.SetBinary(DataSerialization.SerializeSoundData(mSoundData));
                }
                DataPacket tempDataObject = new DataPacket();
                tempDataObject.mSenderId = NetDataLib.HostNameInfo.GetLocalNameGiven();
                tempDataObject.mContentsData = tempContentsData;

                mTcpManager.SendDataPacket(tempDataObject);
            }
        }

        /// <summary>
        /// Runs every 5 s: refreshes alive data with the third argument true, then calls
        /// updateSoundStatus, which refreshes it again with false and sends the TCP status.
        /// </summary>
        private void soundStatusTimer_Tick(object sender, EventArgs e)
        {
            if (mServerFacade != null)
            {
                mServerFacade.UpdateAliveData(myType, getSoundDataList(), true);
            }
            updateSoundStatus();
        }

        #endregion

        #region NetdataLibFunctions

        /// <summary>
        /// Send <para>alive</para> signal to <para>ipAddress</para>.
        /// If the <para>connectBack</para> flag is True the packet will contain an request for a message that we are "alive".
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <param name="connectBack"></param>
        public void ConnectManually(string ipAddress, bool connectBack)
        {
            if (mServerFacade != null && !VoiceManager.sDisposed)
            {
                try
                {
                    mServerFacade.setConnectBack(connectBack);
                    mServerFacade.UpdateAliveData(myType, getSoundDataList(), false);

                    mServerFacade.ProcessRequestAliveReceived(ipAddress);
                }
                catch (Exception){}
            }
        }

        /// <summary>
        /// Called by the server facade for alive requests. It refreshes the channel list before
        /// replying so the reply is current, swallows errors and always returns 0.
        /// </summary>
        private long ProcessRequestAliveReceived(string remoteIp)
        {
            if (mServerFacade != null && !VoiceManager.sDisposed)
            {
                try
                {
                    mServerFacade.UpdateAliveData(myType, getSoundDataList(), false);
                    mServerFacade.ProcessRequestAliveReceived(remoteIp);
                }
                catch (Exception){}
            }

            return 0;
        }


        /// <summary>
        /// Register the user/instructor/attendee to the manager
        /// </summary>
        /// <param name="aPacket"></param>
        /// <returns></returns>
        public long ProcessAliveData(DataPacket aPacket)
        {
            lock (ProcessAliveDataLock)
            {
                bool updatedInstructor = false;
                bool updated = false;

                AliveData aliveData = DataSerialization.DeserializeAliveData(aPacket);
                string clientKey = aliveData.mSender;
                string sender = aliveData.mSender.ToLower();
                aliveData.mIP = aPacket.mSenderIp;
                aliveData.mTime = System.DateTime.Now.Ticks;
                bool needToConnect = false;

                if (sender != localMachineName.ToLower())
                {
                    // Any node type other than the two known strings ends processing here,
                    // returning 0 without touching channels.
                    if (aliveData.mRev != "Instructor" && aliveData.mRev != "Manikin")
                    {
                        return 0;
                    }
                    bool remoteIsManikin = aliveData.mRev == "Manikin";

                    // A manikin does not track other manikins; every other pairing is registered.
                    if (!mIsManikin || !remoteIsManikin)
                    {
                        using (TimedLock.Lock(mConnectedClients))
                        {
                            ClientInfo client;
                            if (mConnectedClients.ContainsKey(sender))
                            {
                                client = mConnectedClients[sender];
                            }
                            else
                            {
                                client = new ClientInfo();
                                client.connectionStatus = ConnectionStatus.CONNECTING;
                                client.ipAddress = aPacket.mSenderIp;
                                client.clientSoundInfo = new NetDataLib.SoundData();
                                client.clientSoundInfo.mSender = clientKey;
                                client.clientSoundInfo.mSenderIsManikin = remoteIsManikin;
                                System.Diagnostics.Trace.WriteLine("Client " + clientKey + " was added to the list of connecting clients");
                                mConnectedClients.Add(sender, client);

                                if (remoteIsManikin)
                                {
                                    updated = true;
                                }
                                else
                                {
                                    updatedInstructor = true;
                                }
                                System.Diagnostics.Trace.WriteLine("Adding TCP receive job: " + client.ipAddress);
                                AddTcpConnection(client.ipAddress, clientKey);
                            }

                            client.timeForLastAlivePacket = System.DateTime.Now.Ticks;
                            // Any status other than CONNECTED, including CONNECTING, means a
                            // connect-back request is still wanted.
                            needToConnect = client.connectionStatus == ConnectionStatus.CONNECTED ? false : true;
                        }
                    }

                    
                }
                // Must run before the new channel list is stored, because removeChannelAttendees
                // compares the previously stored list with this new one.
                checkChannelInformation(clientKey, aliveData.mIP, aliveData.mRev, aliveData.mSoundStatus);
                // The channels are stored once they have been compared with the ones sent before.
                using (TimedLock.Lock(mConnectedClients))
                {
                    if (mConnectedClients.ContainsKey(sender))
                    {
                        mConnectedClients[sender].clientSoundInfo.mChannelStatus = aliveData.mSoundStatus;
                    }
                }
                if (updatedInstructor)
                {
                    if (displayInstructorConnections != null)
                    {
                        System.Diagnostics.Trace.WriteLine("Updating displayed instructors in GUI.. invoked by client " + clientKey); 
                        displayInstructorConnections();
                    }

                }

                if (updated)
                {
                    if (displayManikinConnections != null)
                    {
                        displayManikinConnections();
                    }

                }

                // Replies only when the peer asked for it. For example, a peer still CONNECTING
                // gets a reply that also asks it to connect back, while a CONNECTED peer or this
                // machine gets a plain reply.
                if (aliveData.ConnectBack)
                {
                    if (needToConnect && sender != localMachineName.ToLower())
                    {
                        ConnectManually(aPacket.mSenderIp, true);
                    }
                    else
                    {
                        ConnectManually(aPacket.mSenderIp, false);
                    }
                }

            }


            return 0;
        }

        /// <summary>
        /// For a manikin, a non-empty or null list leaves it registered, while an empty list
        /// removes it from the connected clients and refreshes the manikin display. It then removes
        /// the client from channels it no longer reports and adds or updates it in each reported
        /// channel. The channel display refreshes once if anything changed.
        /// </summary>
        private void checkChannelInformation(string soundClient, string ip, string chanType, NetDataLib.ChannelStatus[] newSoundDataList)
        {
            bool updated = false;

            if (chanType.Equals("Manikin"))
            {
                bool disconnected = newSoundDataList != null && newSoundDataList.Length == 0;
                if (disconnected)
                {
                    using (TimedLock.Lock(mConnectedClients))
                    {
                        if (mConnectedClients.ContainsKey(soundClient.ToLower()))
                        {
                            mConnectedClients.Remove(soundClient.ToLower());
                        }
                    }
                    if (displayManikinConnections != null)
                    {
                        displayManikinConnections();
                    }
                }
            }

            bool removed = removeChannelAttendees(soundClient, newSoundDataList);

            if (newSoundDataList != null)
            {
                for (int i = 0; i < newSoundDataList.Length; i++)
                {
                    if (updateChannelAttendee(newSoundDataList[i].mName, soundClient, newSoundDataList[i].mStatus, chanType, ip))
                    {
                        updated = true;
                    }
                }
            }

            if (updated || removed)
            {
                if (displayChannelUpdate != null)
                {
                    displayChannelUpdate();
                }
            }
        }

        /// <summary>
        /// Compares the client's stored channel list with the new one and removes the client from
        /// stored channels that disappeared. For example, stored [A,B] and new [B], with both
        /// channels known, removes it from A only. A stored channel unknown in mChannels is kept. A
        /// null or empty new list leaves the flag at its initial true, so the client is removed
        /// from every stored channel. The result tells whether any removal happened.
        /// </summary>
        private bool removeChannelAttendees(string soundClient, NetDataLib.ChannelStatus[] newSoundDataList)
        {
            bool remove = true;
            bool removed = false;
            using (TimedLock.Lock(mChannels))
            {
                using (TimedLock.Lock(mConnectedClients))
                {
                    // The client table is looked up by the lower-case name, while channel
                    // attendees are removed using soundClient as given.
                    string clientKey = soundClient.ToLower(); // the clients are held under the lower-case name
                    if (mConnectedClients.ContainsKey(clientKey) && mConnectedClients[clientKey] != null && mConnectedClients[clientKey].clientSoundInfo.mChannelStatus != null)
                    {
                        NetDataLib.ChannelStatus[] oldSoundDataList = mConnectedClients[clientKey].clientSoundInfo.mChannelStatus;
                        foreach (NetDataLib.ChannelStatus chinfo in oldSoundDataList)
                        {
                            string channel = chinfo.mName;
                            if (newSoundDataList != null && newSoundDataList.Length > 0)
                            {
                                if (mChannels.ContainsKey(channel))
                                {
                                    remove = true;
                                    foreach (NetDataLib.ChannelStatus newChinfo in newSoundDataList)
                                    {
                                        if (channel == newChinfo.mName)
                                        {
                                            remove = false;
                                        }
                                    }
                                }
                                else
                                {
                                    remove = false;
                                }
                            }
                            if (remove)
                            {
                                removeChannelAttendee(channel, soundClient);
                                removed = true;
                            }
                        }
                    }
                }
            }
            return removed;
        }

        #endregion

        #region SoundHandling

        /// <summary>
        /// A manikin always plays, whatever disablePlayback says.
        /// </summary>
        public void startPlaying()
        {
            if (!disablePlayback || mIsManikin) // Always enable playback for Manikin
            {
                player.StartPlaying();
            }
        }

        public void stopPlaying()
        {
            player.StopPlaying();
        }

        /// <summary>
        /// Re-enables sending and starts the recorder only when it is not already running, so
        /// repeated calls are harmless.
        /// </summary>
        public void startRecording()
        {
            sendingAudio = true;
            if( !recorder.IsRecording )
                recorder.StartRecording();
        }

        public void stopRecording()
        {
            recorder.StopRecording();
        }

        /// <summary>
        /// The recorder keeps running; sendMessage just drops its frames until startRecording is
        /// called again.
        /// </summary>
        public void stopSendingAudio()
        {
            sendingAudio = false;
        }

        public RecordingStatisticsInfo getRecordingStats()
        {
            return recorder.getRecordingStats;
        }

        public PlayStatisticsInfo getPlayStats()
        {
            return player.getPlayStats;
        }

        public void resetPlaybackDriverCounter()
        {
            player.resetPlaybackDriverCount();
        }

        public void resetPlaybackCounters()
        {
            player.resetPlaybackCounters();
        }

        public void resetDataReceivedCounter()
        {
            player.resetDataReceivedCounter();
        }

        public void resetRecordedFramesCounter()
        {
            recorder.resetRecordedFrames();
        }

        public void resetRecordFrameStat()
        {
            recorder.resetFrameStats();
        }

        /// <summary>
        /// Removes each local channel first, so each removal broadcasts while the facades still
        /// exist. It then deletes the jobs, drops the facades and UI callbacks, and disposes the
        /// audio objects. Each try/finally clears the field even if Dispose throws. Marking
        /// disposed last makes later timer ticks and sGet do nothing.
        /// </summary>
        public void Stop()
        {
            mAudioDeviceConfiguration.Stop();

            foreach (ChannelStatus status in getSoundDataList())
            {
                removeChannelData(status.mName);
            }

            mServerFacade.DeleteFromSendJob(jobNameChat);
            mServerFacade.DeleteFromSendJob(jobNameTcpChannel);

            mClientFacade.DeleteFromReceiveJob("UDP_ALIVESTATUSJOB");
            mServerFacade.DeleteFromSendJob("UDP_ALIVESTATUSJOB");

            mClientFacade.RemoveAllConnections();
            mClientFacade = null;
            mServerFacade = null;

            displayInstructorConnections = null;
            displayManikinConnections = null;
            displayChannelUpdate = null;

            if (recorder != null)
            {
                try
                {
                    recorder.Dispose();
                }
                finally
                {
                    recorder = null;
                }
            }

            if (player != null)
            {
                try
                {
                    player.Dispose();
                }
                finally
                {
                    player = null;
                }
            }

            if (masterSpeaker != null)
            {
                try
                {
                    masterSpeaker.Dispose();
                }
                finally
                {
                    masterSpeaker = null;
                }
            }

            if (Mic != null)
            {
                try
                {
                    Mic.Dispose();
                }
                finally
                {
                    Mic = null;
                }
            }

            sDisposed = true;
            sThis = null;
        }
        /// <summary>
        /// True only while the recorder runs and manikinName both appears in the current send list,
        /// whose first element is the channel name, and is among the connected manikins. Both
        /// comparisons are exact string matches.
        /// </summary>
        private bool isRecordingToManikin(String manikinName)
        {
            if( !recorder.IsRecording )
                return false;
            bool recordingToManikin = false;
            foreach( String peer in getSendList() ) {
                if( peer == manikinName && getConnectedManikins().Contains( peer ) )
                    recordingToManikin = true;
            }
            return recordingToManikin;
        }
        /// <summary>
        /// Used on instructors only. A packet from a connected manikin is discarded when
        /// muteManikinAudioWhenSpeaking is set, a manikin is in the packet's channel and this node
        /// is sending to that manikin. A packet from another instructor is discarded when
        /// disablePeerInstructorAudioInManikinChannel is set, a manikin is in the channel and this
        /// node is not sending to it. Otherwise it returns false.
        /// </summary>
        public bool checkDiscardPacket(DataPacket aPacket)
        {         
            if (!mIsManikin) // only applicable for instructors
            {
                String channel = aPacket.mContentsData.mReceivers[0];
                
                String manikin = "";
                bool manikinIsPresentInSameChannel;
                if (mIsManikin)
                {
                    manikinIsPresentInSameChannel = true;
                }
                else
                {
                    // Called before the locks below are taken, because manikinPresentInChannel
                    // takes the same two locks itself.
                    manikinIsPresentInSameChannel = manikinPresentInChannel(channel, out manikin);
                }
                using (TimedLock.Lock(mChannels))
                {
                    using (TimedLock.Lock(mConnectedClients))
                    {
                        foreach (KeyValuePair<string, ClientInfo> idx in mConnectedClients)
                        {
                            if (muteManikinAudioWhenSpeaking)
                            {
                                if (idx.Value.clientSoundInfo.mSenderIsManikin && aPacket.mSenderId == idx.Value.clientSoundInfo.mSender)
                                {
                                    // only mute manikin that is in the same channel as the peer
                                    if (manikinIsPresentInSameChannel && isRecordingToManikin(manikin))
                                    {
                                        return true;
                                    }
                                }
                            }
                            if (disablePeerInstructorAudioInManikinChannel)
                            {
                                if (!idx.Value.clientSoundInfo.mSenderIsManikin && aPacket.mSenderId == idx.Value.clientSoundInfo.mSender)
                                {
                                    if (manikinIsPresentInSameChannel && !isRecordingToManikin(manikin))
                                    {
                                        return true;
                                    }
                                }

                            }
                        }

                    }
                }
            }

            return false;
        }

        public void SetEnableDisablePeerInstructorAudioInManikinChannel(bool enableDisable)
        {
            disablePeerInstructorAudioInManikinChannel = enableDisable;
        }

        /// <summary>
        /// Process received UDP chat packets
        /// </summary>
        /// <param name="aPacket"></param>
        /// <returns></returns>
        public long processChat(DataPacket aPacket)
        {
            if (!mIsSpeakerMuted)
            {
                string destination = aPacket.mContentsData.mReceivers[0];
                if (isChannelOnLine(destination))
                {
                    byte[] bits = aPacket.mContentsData.GetBinary();
                    bool discardPacket = false;

                    if (checkDiscardPacket(aPacket))
                    {
                        discardPacket = true;
                    }

                    if (player != null)
                    {
                        // Compares through a ushort cast because the sound and network formatter
                        // enums are separate types.
                        if (aPacket.mContentsData.mFormatterType == (NetDataLib.FormatterType)(ushort)SoundFormatterType.SPEEX)
                        {
                            var appClock = DateTime.Now - appStartTime;
                            var receiveTime = DateTime.Now - lastSpeexReceiveTime;
                            if (ConfigManager.logRxProcChatSpeexFrames)
                            {
                                log.Info("RX10 processChat " + receiveTime.TotalMilliseconds + " sn " + (uint)aPacket.mContentsData.mSequenceNumber + " ses " + aPacket.mContentsData.mSequenceEndNumber + " ts " + appClock.TotalMilliseconds);
                            }

                            lastSpeexReceiveTime = DateTime.Now;
                            if (aPacket.mContentsData.mSequenceNumber == 0)
                            {
                                log.Info("RX12 processChat SEQ_NO_WRAP_AROUND sn " + (uint)aPacket.mContentsData.mSequenceNumber);
                            }
                        }
                        player.OnWriteBuffer(aPacket, destination, discardPacket);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Wraps an encoded frame into a sound packet addressed by getSendList, with an increasing
        /// sequence number and the session number. The UDP job is used when it exists, and an
        /// instructor sends only while its microphone is not muted, whereas a manikin always sends.
        /// The TCP job is a fallback only without directed UDP.
        /// </summary>
        public void sendMessage(byte[] msg, SoundFormatterType fType)
        {
            if (!sendingAudio)
                return;
            ContentsData tempMessage = new ContentsData();
           
            tempMessage.mType = ContentsType.SOUND_DATA;
            tempMessage.mLayoutKind = LayoutKind.NoArguments;
            tempMessage.mFormatterType = (FormatterType)fType;
            tempMessage.mFormatterVersion = "";
            tempMessage.SetBinary(msg);
            tempMessage.mReceivers = getSendList();
            sendAudioSeqNo++;
            // The counter is uint, and in the default unchecked context the cast gives negative
            // ints above int.MaxValue; after 4294967295 it wraps to 0.
            tempMessage.mSequenceNumber = (int)sendAudioSeqNo;
            tempMessage.mSequenceEndNumber = sendSessionNumber;

            var appClock = DateTime.Now - appStartTime;
            var sendTime = DateTime.Now - lastSpeexSendTime;
            if (ConfigManager.logTxSendMessage)
            {
                log.Info("TX30 sendMessage " + sendTime.TotalMilliseconds + " sn " + (uint)tempMessage.mSequenceNumber + " ses " + tempMessage.mSequenceEndNumber + " ts " + appClock.TotalMilliseconds);
            }
            lastSpeexSendTime = DateTime.Now;

            if (useDirectedUDP)
            {
                if (mVoiceSendJobChatUDP != null)
                {
                    if (!configMngr.IsManikin)
                    {
                        if (!Mic.isMicMuted)
                        {
                            mVoiceSendJobChatUDP.SendRaw(tempMessage);
                        }
                    }
                    else
                    {
                        mVoiceSendJobChatUDP.SendRaw(tempMessage);
                    }
                }
            }
            else
            {
                if (mVoiceSendJobChatUDP != null)
                {
                    if (!configMngr.IsManikin)
                    {
                      if (!Mic.isMicMuted)
                      {
                          mVoiceSendJobChatUDP.SendRaw(tempMessage);
                      }
                    }
                    else
                    {
                        mVoiceSendJobChatUDP.SendRaw(tempMessage);
                    }
                    
                }
                else
                {
                    if(mVoiceSendJobChatTCP != null)
                      mVoiceSendJobChatTCP.SendRaw(tempMessage);
                }
            }
        }

        public void emulateOutOfOrder(ContentsData contensData)
        {
        }

        /// <summary>
        /// The recorder decides which codec encodes later frames.
        /// </summary>
        public void SetCodec(SoundFormatterType fType)
        {
            recorder.SetActiveCodec(fType);
        }

        /// <summary>
        /// Affects only incoming sound, through the check at the start of processChat; outgoing
        /// audio is unchanged.
        /// </summary>
        public void muteAll()
        {
            mIsSpeakerMuted = true;
        }

        public void unMuteAll()
        {
            mIsSpeakerMuted = false;
        }

        public bool isSpeakerMuted()
        {
            return mIsSpeakerMuted;
        }

        public void SetAttendeeVolume(string attendee, float vol)
        {
            if (mAttendeeVolume.ContainsKey(attendee) == false)
            {
                mAttendeeVolume.Add(attendee, vol);
            }
            else
            {
                mAttendeeVolume[attendee] = vol;
            }
        }

        /// <summary>
        /// Unknown attendees are stored at 1.0 when first read, so repeated lookups grow the map.
        /// </summary>
        public float GetAttendeeVolume(string attendee)
        {
            if (mAttendeeVolume.ContainsKey(attendee) == false)
            {
                mAttendeeVolume.Add(attendee, 1.0f);
            }

            return mAttendeeVolume[attendee];

        }

        public float GetChannelVolume(string channel)
        {
            if (mChannelVolume.ContainsKey(channel) == false)
            {
                mChannelVolume.Add(channel, 1.0f);
            }

            return mChannelVolume[channel];
        }

        public void SetChannelVolume(string channel, float volume)
        {
            if (mChannelVolume.ContainsKey(channel) == false)
            {
                mChannelVolume.Add(channel, volume);
            }
            else
            {
                mChannelVolume[channel] = volume;
            }
        }

        /// <summary>
        /// Returns the lowest volume among the attendee's channels, starting from 1.0. For example,
        /// channels at 0.5 and 0.8 give 0.5, a single channel at 1.5 gives 1.0, and no channels
        /// give 1.0.
        /// </summary>
        public float GetChannelVolumeFromAttendee(string attendee)
        {
            List<string> channels = GetChannelsAttendeePresentIn(attendee);
            float vol = 1.0f;
            foreach (string chan in channels)
            {
                if (GetChannelVolume(chan) < vol)
                {
                    vol = GetChannelVolume(chan);
                }
            }

            return vol;
        }

        /// <summary>
        /// Matches attendee keys exactly, so case differences count as different attendees.
        /// </summary>
        private List<string> GetChannelsAttendeePresentIn(string attendee)
        {
            List<string> channels = new List<string>();

            using (TimedLock.Lock(mChannels))
            {
                foreach (KeyValuePair<string, Dictionary<string, VoiceConfTypes.Attendee>> idx in mChannels)
                {
                    if (idx.Value.ContainsKey(attendee))
                    {
                        channels.Add(idx.Key);
                    }
                }
            }

            return channels;
        }

        /// <summary>
        /// Returns the lowest unused number from 0 to 7 without reserving it, or -1 when all eight
        /// are taken. For example, with 0, 1 and 3 in use it returns 2.
        /// </summary>
        public int PeekFirstAvailableChannelNumber()
        {
            for (int channelNumber = 0; channelNumber < MAXCHANNELS; channelNumber++)
            {
                if (!usedChannels.Contains(channelNumber))
                {
                    return channelNumber;
                }
            }

            return -1;
        }

        /// <summary>
        /// Same search as PeekFirstAvailableChannelNumber, but reserves the number found; callers
        /// must release it through ReleaseChannelNumber, as removePrivateChannel does.
        /// </summary>
        public int GetFirstAvailableChannelNumber()
        {
            int channelNumber = PeekFirstAvailableChannelNumber();
            if (channelNumber < 0)
            {
                return -1;
            }

            usedChannels.Add(channelNumber);

            return channelNumber;
        }

        /// <summary>
        /// Removes one occurrence; an unknown number or -1 changes nothing.
        /// </summary>
        public void ReleaseChannelNumber(int channel)
        {
            usedChannels.Remove(channel);
        }

        public int GetNumberOfActiveChannels()
        {
            return usedChannels.Count;
        }

        public void DumpInfo()
        {
            using (TimedLock.Lock(mChannels))
            {
                using (TimedLock.Lock(mConnectedClients))
                {
                    System.Diagnostics.Trace.WriteLine("DumpInfo - mConnectedInstructors");
                    foreach (String name in mConnectedClients.Keys)
                    {
                        System.Diagnostics.Trace.WriteLine("mConnectedInstructor contains = " + name);
                    }

                    System.Diagnostics.Trace.WriteLine("DumpInfo - mChannels");
                    foreach (String channel in mChannels.Keys)
                    {
                        foreach (String attendee in mChannels[channel].Keys)
                        {
                            System.Diagnostics.Trace.WriteLine("mChannels contains channel = " + channel + " with attendee " + attendee);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Frees both audio devices, then asks AecManager to enable cancellation. On success it
        /// sets playback notifications and restarts playing and recording. On failure it reports
        /// the error to the config manager and leaves both devices freed.
        /// </summary>
        public bool EnableEchoCanceller()
        {
            using (TimedLock.Lock(threadLock))
            {
                player.freeAudioResources();
                recorder.freeAudioResources();

                if (AECmanager.EnableAec())
                {
                    player.setNotifications();

                    player.StartPlaying();
                    recorder.StartRecording();

                    log.Info("Acoustic Echo Canceller successfully enabled!");

                    return true;
                }
                else
                {
                    log.Info("Enabling of Acoustic Echo Canceller FAILED!");

                    configMngr.handleEchoCancellerActivationError();

                    return false;
                }
            }
        }

        /// <summary>
        /// Frees both devices and asks AecManager to turn cancellation off. Only on success does it
        /// rebind them to the configured devices and restart them; on failure nothing is restarted
        /// and nothing is logged.
        /// </summary>
        public void DisableEchoCanceller()
        {
            using (TimedLock.Lock(threadLock))
            {
                player.freeAudioResources();
                recorder.freeAudioResources();

                if (AECmanager.DisableAec())
                {
                    DeviceConf con = getDeviceConfiguration();
                    player.SetAudioDevice(con.outputDevice);
                    recorder.SetAudioDevice(con.inputDevice);

                    player.StartPlaying();
                    recorder.StartRecording();

                    log.Info("Acoustic Echo Canceller disabled");
                }
            }
        }

        /// <summary>
        /// Only records the request, so it can be called from any thread. Calls before the next
        /// tick overwrite each other, and the last value wins.
        /// </summary>
        public void changeAECState(bool on) {
            echoCancellerStateChanged = true;
            echoCancellerStateOn = on;
        }

        /// <summary>
        /// Acts on at most one pending request per 500 ms tick. A successful enable reports true,
        /// while a disable reports false whatever its outcome. The flag is cleared after either
        /// attempt, so a failed enable is not retried.
        /// </summary>
        private void EnableDisableAECTimer_Tick(object sender, EventArgs e)
        {
            if (echoCancellerStateChanged) {
                if (echoCancellerStateOn)
                {
                    if(EnableEchoCanceller())
                      configMngr.echoCancellerStateChange(true);
                }
                else
                {
                    DisableEchoCanceller();
                    configMngr.echoCancellerStateChange(false);
                }
                echoCancellerStateChanged = false;
            }
        }

        public DeviceConf getDeviceConfiguration()
        {
            return mAudioDeviceConfiguration;
        }

        /// <summary>
        /// Switches the player only; mAudioDeviceConfiguration is not changed here, and that
        /// configuration is what DisableEchoCanceller rebinds to.
        /// </summary>
        public void outputDeviceChanged(AudioDevice dev)
        {
            player.SetAudioDevice(dev);
        }

        /// <summary>
        /// Switches the recorder only; DisableEchoCanceller later rebinds it to the input device in
        /// mAudioDeviceConfiguration.
        /// </summary>
        public void inputDeviceChanged(AudioDevice dev)
        {
            recorder.SetAudioDevice(dev);
        }
        #endregion

    }
}
