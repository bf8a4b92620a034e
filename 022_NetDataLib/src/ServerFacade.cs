/*
 * Runs the process-wide network hub. A single instance, created on the first sGet call, owns the
 * send jobs keyed by name, the transports keyed by normalized URI string, and a background thread
 * that sends every job on a timer. Incoming bytes arrive in ProcessReceivedData, which either
 * answers alive requests or hands packets to the job with the matching name. An alive message
 * describing this node is rebuilt by PrepareServerAliveLink after most job, transport and flag
 * changes, and it is sent directly to each requester. Every few seconds the thread compares the
 * local non-IPv6 address set with the last one seen; on a change it closes the request receiver,
 * reloads links from app settings and rebuilds the alive message. Where both locks are held,
 * mDataTransmitJobList is taken before mTransportationLinkList.
 */
namespace NetDataLib
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Threading;
    using System.Configuration;
    using System.Xml.Serialization;
    using System.Reflection;
    using log4net;
    using NetCommonLib;
    using SaveRestore;
    using System.Windows.Forms;
    using System.Net.NetworkInformation;
    using System.Management;

    public sealed class ServerFacade
    {
        /// <summary>
        /// Called with the requester's IP text when an alive request arrives. The constructor
        /// points it at ProcessRequestAliveReceived; setting it to null makes requests go
        /// unanswered.
        /// </summary>
        public delegate long AliveRequestDelegate(string remoteIp);
        public AliveRequestDelegate RequestForAliveReceivedDataDelegate;
        
        /// <summary>
        /// Milliseconds of summed sleep between network-change checks in the send thread.
        /// </summary>
        public const int mServerAliveObsolescence = 5000;

        /// <summary>
        /// The singleton, set by the constructor itself as well as by sGet.
        /// </summary>
        private static ServerFacade sThis;
        private Uri mAliveLinkUri;
        private Uri mRequestAliveLinkUri;
        /// <summary>
        /// Listens on mRequestAliveLinkUri. PrepareServerAliveLink creates it lazily, and
        /// ConfigureLinksOnNetworkChanges drops it so that it is rebuilt.
        /// </summary>
        private UdpReceiver mUDPAliveRequestReceiver;
        /// <summary>
        /// Job that sends the alive message. It is not in mDataTransmitJobList, so the send thread
        /// never sends it; only UpdateAliveData and ProcessRequestAliveReceived do.
        /// </summary>
        private DataTransmitJob mServerAliveJob;
        /// <summary>
        /// Wildcard-address forms of transport URIs, advertised as mLink in alive data;
        /// AddLinksFromConfigFile clears it before refilling.
        /// </summary>
        private List<string> mSimplifiedLinkList = new List<string>();
        private string mSimplifiedRPC;

        private Thread mSendServerDataThread;
        private AliveData mAliveData;
        /// <summary>
        /// Upper bound in milliseconds on one send-thread sleep; the SendOnChangeInterval setting
        /// overrides it.
        /// </summary>
        private int mSendOnChangeInterval = 200;
        /// <summary>
        /// Addresses from DoNotUseIpN settings, excluded when wildcard hosts are expanded and when
        /// RPC endpoints are collected.
        /// </summary>
        private List<string> mDoNotUseIpList;
        private List<Uri> mRpcServerUriList;

        private SortedList<string, DataTransmitJob> mDataTransmitJobList;
        private SortedList<string, ITransportation> mTransportationLinkList;
        private ServiceHost serviceHost;
        /// <summary>
        /// Until this is set true, the send thread sends nothing and alive requests get -1.
        /// </summary>
        public bool mReadyToSend = false;
        private int alivePort;
        /// <summary>
        /// Incremented after each send-thread pass; SetPlaybackState watches it to wait for a pass
        /// boundary.
        /// </summary>
        private int sendCounter = 0;
        /// <summary>
        /// Signature of the last fully served set of non-IPv6 local addresses, each followed by
        /// '|'.
        /// </summary>
        private string mInterfaceNames = "";
        private int SimMan3GManikinType = 0;
        private bool IsVirtualManikin = false;
        private bool ConnectBack = false;

        /// <summary>
        /// Reads the interval and alive URIs from app settings, starts the send thread, then loads
        /// ignored IPs and builds all links. A non-numeric SendOnChangeInterval or a malformed URI
        /// throws out of construction.
        /// </summary>
        private ServerFacade()
        {
            sThis = this;

            NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;

            string sendOnChangeInterval = appSettings["SendOnChangeInterval"];
            if (sendOnChangeInterval != null && sendOnChangeInterval.Length != 0)
            {
                mSendOnChangeInterval = int.Parse(sendOnChangeInterval);
            }

            string aliveLink = appSettings["AliveLinkUri"];
            if (aliveLink == null || aliveLink.Length == 0)
            {
                aliveLink = "udp://224.168.100.9:15000/";
            }
            aliveLink = HostNameInfo.ReplaceLocalHostSynonymsWith(aliveLink, IPAddress.Any.ToString(), false);
            mAliveLinkUri = new Uri(aliveLink);

            alivePort = mAliveLinkUri.Port;

            string requestAliveLink = appSettings["AliveRequestLinkUri"];
            if (requestAliveLink == null || requestAliveLink.Length == 0)
            {
                // Without a setting, requests are heard on the alive link's scheme and host one
                // port higher, e.g. alive port 9000 gives request port 9001.
                requestAliveLink = mAliveLinkUri.Scheme + "://" + mAliveLinkUri.Host + ":" + (mAliveLinkUri.Port + 1) + "/";
            }
            else
            {
                requestAliveLink = HostNameInfo.ReplaceLocalHostSynonymsWith(requestAliveLink, IPAddress.Any.ToString(), false);
            }
            mRequestAliveLinkUri = new Uri(requestAliveLink);

            mDoNotUseIpList = new List<string>();
            mRpcServerUriList = new List<Uri>();
            mDataTransmitJobList = new SortedList<string, DataTransmitJob>();
            mTransportationLinkList = new SortedList<string, ITransportation>();

            // The thread runs from here on but sends nothing until mReadyToSend is set.
            mSendServerDataThread = new Thread(new ThreadStart(this.SendServerDataThread));
            mSendServerDataThread.IsBackground = true;
            mSendServerDataThread.Name = "MulticastValuesThread";
            mSendServerDataThread.Start();

            // Ignored IPs are loaded before links are configured, because address expansion and
            // RPC filtering consult them.
            AddIgnoredIPFromConfigFile();
            ConfigureLinksOnNetworkChanges();
            RequestForAliveReceivedDataDelegate = ProcessRequestAliveReceived;
        }

        public void SetServiceHost(ServiceHost host)
        {
            serviceHost = host;
        }

        /// <summary>
        /// A URI whose host is not localhost is added as given, if not already present. A localhost
        /// URI is stored in wildcard form for the alive message and expanded into one URI per
        /// usable local IPv4 address. Returns -1 if the URI cannot be parsed, otherwise the result
        /// of rebuilding the alive data.
        /// </summary>
        public int AddRpcUriAddress(string aUri)
        {
            try
            {
                Uri uri = new Uri(aUri);
                // Only the literal name localhost, in any case, takes the expansion path.
                if ("localhost" != uri.Host.ToLower())
                {
                    if (!mRpcServerUriList.Contains(uri))
                    {
                        mRpcServerUriList.Add(uri);
                    }
                }
                else
                {
                    mSimplifiedRPC = uri.AbsoluteUri.Replace("localhost", IPAddress.Any.ToString());
                    List<string> localIPList = GetUnicastIPAddresses(true, false);
                    foreach (string nic in localIPList)
                    {
                        string newUrl = uri.AbsoluteUri.Replace("localhost", nic);
                        Uri addedUri = new Uri(newUrl);
                        if (null != addedUri && !mRpcServerUriList.Contains(addedUri))
                        {
                            mRpcServerUriList.Add(addedUri);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ClientWarningManager.get().reportException(e, "Invalid RPC URI found in app.config file!");
                return -1;
            }
            return PrepareServerAliveLink();
        }

        // Sending of provided data
        public DataTransmitJob AddSendJob(string aJobName, string aListeningUri,
            DataPacketDelegate aOnSendDataCallbackDelegate, RetrieveContentsDataDelegate aOnSendDataFetchDelegate,
            FormatterType aFormatterType, bool aSendOnChange,
            int aSendInterval, bool aReceiveAsynchronously, ServiceData aServiceData)
        {
            // With no callback given, a transport is built for aListeningUri and its
            // SendDataPacket becomes the callback. An empty URI or a failed transport returns
            // null.
            if (null == aOnSendDataCallbackDelegate)
            {
                if (null == aListeningUri || 0 >= aListeningUri.Length)
                {
                    return null;
                }
                ITransportation transportation;
                transportation = AddTransportationLink(aListeningUri, aServiceData);
                if (null == transportation)
                {
                    return null;
                }
                aOnSendDataCallbackDelegate = transportation.SendDataPacket;
            }

            DataTransmitJob dataTransmitJob = null;
            lock (mDataTransmitJobList)
            {
                // An existing job keeps its settings and only gains this callback. Removing first
                // stops the same transport method from being attached twice, since delegates with
                // equal target and method compare equal.
                if (mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    dataTransmitJob.RemoveTransportationLink(aOnSendDataCallbackDelegate);
                    dataTransmitJob.AddTransportationLink(aOnSendDataCallbackDelegate);
                }
                else
                {
                    // A new job takes all the given settings; either way the job itself is
                    // returned.
                    dataTransmitJob = new DataTransmitJob(aJobName, aOnSendDataCallbackDelegate,
                        aOnSendDataFetchDelegate, null, aFormatterType, aSendOnChange, aSendInterval, aReceiveAsynchronously);
                    mDataTransmitJobList.Add(aJobName, dataTransmitJob);
                }
                PrepareServerAliveLink();
            }
            return dataTransmitJob;
        }

        /// <summary>
        /// Normalizes the URI, then creates or refreshes one transport per target host, keyed by
        /// the URI string carrying that host. A wildcard host is recorded for the alive message and
        /// expanded to every usable local IPv4 address; any other host is used alone. Returns the
        /// transport for the last host handled, or null when expansion finds no address.
        /// </summary>
        public ITransportation AddTransportationLink(string aServerUri, ServiceData aServiceData)
        {
            List<string> serverUriList = new List<string>();
            ITransportation transportation = null;
            lock (mTransportationLinkList)
            {
                aServerUri = HostNameInfo.ReplaceLocalHostSynonymsWith(aServerUri, IPAddress.Any.ToString(), false);
                aServerUri = HostNameInfo.AutoGeneratePortNumber(aServerUri);

                if (aServerUri.Contains(IPAddress.Any.ToString()))
                {
                    mSimplifiedLinkList.Add(aServerUri);

                    serverUriList = GetUnicastIPAddresses(true, false);
                }
                else
                {
                    serverUriList.Add((new Uri(aServerUri)).Host);
                }
                foreach (string ipAddress in serverUriList)
                {
                    Uri serverUri = new Uri(aServerUri);
                    serverUri = new Uri(aServerUri.Replace(serverUri.Host, ipAddress));
                    // A repeated URI reuses the stored transport. UDP senders rebuild their
                    // sockets, and the passed service data is not attached to an existing
                    // transport.
                    bool previouslyDefinedTransportation = mTransportationLinkList.TryGetValue(serverUri.ToString(), out transportation);
                    if (previouslyDefinedTransportation)
                    {
                        if (typeof(UdpSender) == transportation.GetType())
                        {
                            ((UdpSender)transportation).ReCreateMultiSockets();
                        }
                    }
                    else
                    {
                        // A scheme equal to tcp, ignoring case, gets a TcpServer that feeds
                        // ProcessReceivedData; every other scheme gets a UDP sender.
                        if (serverUri.Scheme.ToUpper().CompareTo(ProtocolType.Tcp.ToString().ToUpper()) == 0)
                        {
                            transportation = new TcpServer(ProcessReceivedData);
                        }
                        else
                        {
                            transportation = new UdpSender();
                            string maxString = ConfigurationManager.AppSettings["MaxUdpPacketSize"];
                            // 65507 is the largest UDP payload over IPv4 (65535 minus 20 IP and 8
                            // UDP header bytes); MaxUdpPacketSize overrides it.
                            int max = 65507;
                            if (maxString != null && maxString != "")
                            {
                                max = int.Parse(maxString);
                            }
                            transportation.SetMaxPacketSize(max);
                        }
                        transportation.Connect(serverUri);
                        transportation.AddServiceData(aServiceData);
                        mTransportationLinkList.Add(serverUri.ToString(), transportation);
                    }
                }
            }
            PrepareServerAliveLink();
            return transportation;
        }

        /// <summary>
        /// Drops the named job entirely, or returns -1 if it is unknown; its transports stay
        /// registered.
        /// </summary>
        public int DeleteFromSendJob(string aJobName)
        {
            lock (mDataTransmitJobList)
            {
                DataTransmitJob dataTransmitJob = null;
                if (!mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    return -1;
                }
                mDataTransmitJobList.Remove(aJobName);
                PrepareServerAliveLink();
            }
            return 0;
        }

        /// <summary>
        /// Detaches one transport from a job but keeps the job. aListeningUri must match the stored
        /// key exactly, meaning the normalized per-host URI string, or -2 is returned; an unknown
        /// job gives -1.
        /// </summary>
        public int DeleteFromSendJob(string aJobName, string aListeningUri)
        {
            lock (mDataTransmitJobList)
            {
                DataTransmitJob dataTransmitJob = null;
                if (!mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    return -1;
                }
                ITransportation transportation = null;
                if (!mTransportationLinkList.TryGetValue(aListeningUri, out transportation))
                {
                    return -2;
                }
                DataPacketDelegate aOnSendDataCallbackDelegate = transportation.SendDataPacket;
                dataTransmitJob.RemoveTransportationLink(aOnSendDataCallbackDelegate);
            }
            return 0;
        }

        /// <summary>
        /// Sum of each job's own send frequency, or 0.0 with no jobs.
        /// </summary>
        public double GetActualSendFrequency()
        {
            lock (mDataTransmitJobList)
            {
                double result = 0.0;
                foreach (KeyValuePair<string,DataTransmitJob> pair in mDataTransmitJobList)
                {
                    result += pair.Value.GetActualSendFrequency();
                }
                return result;
            }
        }

        public DataTransmitJob GetSendJob(string aJobName)
        {
            lock (mDataTransmitJobList)
            {
                DataTransmitJob dataTransmitJob = null;
                if (mDataTransmitJobList.TryGetValue(aJobName, out dataTransmitJob))
                {
                    return dataTransmitJob;
                }
                return null;
            }
        }

        public AliveData GetServerAliveData()
        {
            return mAliveData;
        }

        /// <summary>
        /// Replaces the revision and channel states in the shared alive record and loads a
        /// binary-serialized copy into the alive job, sending it at once only when asked and ready.
        /// Does nothing until PrepareServerAliveLink has produced both the record and the job. A
        /// later rebuild reloads the job with XML but keeps these two fields, because the record
        /// object is reused.
        /// </summary>
        public void UpdateAliveData(string revision, ChannelStatus[] soundDataList, bool sendUpdate)
        {
            lock (mTransportationLinkList)
            {
                if (mAliveData != null && mServerAliveJob != null)
                {
                    mAliveData.mRev = revision;
                    mAliveData.mSoundStatus = soundDataList;
                    byte[] data = DataSerialization.SerializeAliveData(mAliveData, FormatterType.BINARY);
                    ContentsData serverAliveData = new ContentsData();
                    serverAliveData.mName = "AliveData";
                    serverAliveData.mType = ContentsType.ALIVEDATA;
                    serverAliveData.mLayoutKind = LayoutKind.OBJECTS;
                    serverAliveData.mFormatterType = FormatterType.BINARY;
                    serverAliveData.mOrderIsCritical = false;
                    serverAliveData.SetBinary(data);
                    mServerAliveJob.SetSendData(serverAliveData);

                    if (sendUpdate && mReadyToSend)
                    {
                        mServerAliveJob.Send(true);
                    }
                }
            }
        }

        /// <summary>
        /// Each flag setter stores the value and rebuilds the alive payload so the next alive
        /// message carries it.
        /// </summary>
        public void setSimMan3GManikinType(int manikinType)
        {
            this.SimMan3GManikinType = manikinType;
            PrepareServerAliveLink();
        }

        public void setIsVirtualManikin(bool isVirtualManikin)
        {
            this.IsVirtualManikin = isVirtualManikin;
            PrepareServerAliveLink();
        }
        
            public void setConnectBack(bool connectBack)
        {
            this.ConnectBack = connectBack;
            PrepareServerAliveLink();
        }

        /// <summary>
        /// Creates the instance on the first call, which is when the send thread starts and links
        /// are first configured.
        /// </summary>
        public static ServerFacade sGet()
        {
            if (sThis == null)
            {
                sThis = new ServerFacade();
            }
            return sThis;
        }
     
        public int PrepareServerAliveLink()
        {
            return PrepareServerAliveLink(mAliveLinkUri);
        }

        /// <summary>
        /// Makes sure the request receiver exists, binds a freshly built alive job to the transport
        /// for url, and reloads it with the current alive record as XML. For a url other than the
        /// alive link, a missing transport is created as a directed UDP sender and cached; for the
        /// alive link itself, a missing transport returns 0 and leaves no alive job. Returns -1 for
        /// an empty url, else 0.
        /// </summary>
        public int PrepareServerAliveLink(Uri url)
        {
            lock (mTransportationLinkList)
            {
                if (null == mUDPAliveRequestReceiver)
                {
                    mUDPAliveRequestReceiver = new UdpReceiver(ProcessReceivedData);
                    mUDPAliveRequestReceiver.Connect(mRequestAliveLinkUri, IPAddress.Any);
                }
            }
            if (null == url || url.ToString().Length == 0)
            {
                return -1;
            }
            lock (mTransportationLinkList)
            {
                // Cleared so the job is always recreated below, bound to this url's transport;
                // after a request reply it stays bound to that requester until the next rebuild.
                mServerAliveJob = null;
                ITransportation dataPacketTransportation;
                if (!mTransportationLinkList.TryGetValue(url.ToString(), out dataPacketTransportation))
                {
                    if (url == mAliveLinkUri)
                    {
                        return 0;
                    }
                    UdpSender sender = new UdpSender();
                    sender.UseDirectedUDP = true;
                    dataPacketTransportation = sender;
                    dataPacketTransportation.Connect(url);
                    mTransportationLinkList.Add(url.ToString(), dataPacketTransportation);
                }
                string aliveJobName = "ALIVE";
                if (null == mServerAliveJob)
                {
                    DataPacketDelegate dataPacket = dataPacketTransportation.SendDataPacket;
                    try
                    {
                        mServerAliveJob = new DataTransmitJob(aliveJobName, dataPacket,
                                                                null, null, FormatterType.XML, false, 
                                                                -1, false);
                    }
                    catch (TypeInitializationException te)
                    {
                        ClientWarningManager.get().reportException(te);
                    }
                } 
                if (null == mAliveData)
                {
                    mAliveData = new AliveData();
                    // Name, assembly version and creation ticks are set once; later calls keep
                    // them, and only mRev may be replaced, by UpdateAliveData.
                    mAliveData.mSender = HostNameInfo.GetLocalNameGiven();
                    mAliveData.mRev = Assembly.GetAssembly(mAliveData.GetType()).GetName().Version.ToString();
                    mAliveData.mTime = DateTime.Now.Ticks;
                }
                mAliveData.mLink = mSimplifiedLinkList;
                mAliveData.mRPC = mSimplifiedRPC;

                // Session info is re-read from shared storage on every rebuild.
                mAliveData.mSession = new Session();
                mAliveData.mSession.mMaster = AliveDataStorage.GetInstance().mMasterClientId;
                mAliveData.mSession.mServer = AliveDataStorage.GetInstance().mServerUserId;

                mAliveData.SimMan3GManikinType = (short)SimMan3GManikinType;
                mAliveData.IsVirtualManikin = IsVirtualManikin;
                mAliveData.ConnectBack = ConnectBack;
                if (AliveDataStorage.GetInstance().mLastPhysicalCheck == "")
                {
                    mAliveData.mSession.mPhysCheck = "";
                }
                else
                {
                    DateTime now = DateTime.Now;

                    // The stored physical-check value is read as ticks and compared against
                    // current UTC ticks. 5e7 ticks of 100 ns is 5 s, so a value older than five
                    // seconds is erased and no longer advertised. A non-numeric value throws from
                    // long.Parse.
                    if (now.ToUniversalTime().Ticks - long.Parse(AliveDataStorage.GetInstance().mLastPhysicalCheck) > 5e7)
                    {
                        AliveDataStorage.GetInstance().mLastPhysicalCheck = "";
                        mAliveData.mSession.mPhysCheck = "";
                    }
                    else
                    {
                        mAliveData.mSession.mPhysCheck = AliveDataStorage.GetInstance().mLastPhysicalCheck;
                    }
                }

                byte[] dataSer = DataSerialization.SerializeAliveData(mAliveData, FormatterType.XML);
                ContentsData serverAliveData = new ContentsData();
                serverAliveData.mName = "AliveData";
                serverAliveData.mType = ContentsType.ALIVEDATA;
                serverAliveData.mLayoutKind = LayoutKind.OBJECTS;
                serverAliveData.mFormatterType = FormatterType.XML;
                serverAliveData.mOrderIsCritical = false;
                serverAliveData.SetBinary(dataSer);
                mServerAliveJob.SetSendData(serverAliveData);
            }
            return 0;
        }

        /// <summary>
        /// Callback for the request receiver and for every TCP server made here. Bytes with the
        /// fixed three-byte prefix tested below are alive requests. Everything else is
        /// deserialized: packets whose sender id starts with REQUEST_ALIVE are also treated as
        /// requests, and the rest go to the job named in their job data. Packets that deserialize
        /// to null or name no registered job are dropped.
        /// </summary>
        public void ProcessReceivedData(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint)
        {
            // check if this is a request for alive, if so ignore everything else
            // no need to try to decode.. it is just what it is...
            if (aData.Length >= 3 && aData[2] == 38
                && aData[1] == 0 && aData[0] == 0)
            {
                if (null != RequestForAliveReceivedDataDelegate)
                {
                    // The endpoint text is cut at its first colon, so "host:port" yields "host".
                    String ipAddress = aRemoteEndPoint.ToString();
                    if (ipAddress.IndexOf(":") >= 0)
                    {
                        ipAddress = ipAddress.Substring(0, ipAddress.IndexOf(":"));
                    }

                    RequestForAliveReceivedDataDelegate(ipAddress);
                }
                return;
            }

            DataPacket dataPacket = DataSerialization.DeserializePacket(aData);
            if (null == dataPacket)
            {
                return;
            }

            if (dataPacket.mSenderId.StartsWith("REQUEST_ALIVE"))
            {
                if (null != RequestForAliveReceivedDataDelegate)
                {
                    String senderIpAddress = aRemoteEndPoint.ToString();
                    if (senderIpAddress.IndexOf(":") >= 0)
                    {
                        senderIpAddress = senderIpAddress.Substring(0, senderIpAddress.IndexOf(":"));
                    }

                    RequestForAliveReceivedDataDelegate(senderIpAddress);
                }
            }
            else
            {
                DataTransmitJob dataTransmitJob = null;
                lock (mDataTransmitJobList)
                {
                    if (null == dataPacket
                        || !mDataTransmitJobList.TryGetValue(dataPacket.mJobData.mName, out dataTransmitJob))
                    {
                        return;
                    }
                }
                // Receive is called after the lock is released, so the job list lock is not held
                // while the job handles the packet.
                dataTransmitJob.Receive(dataPacket);
            }
        }

        /// <summary>
        /// Blocks, polling every 50 ms, until the send thread finishes another pass, then switches
        /// playback under the job list lock, so this switch does not land in the middle of a pass.
        /// If the send thread has stopped, this never returns.
        /// </summary>
        public void SetPlaybackState(bool toPlayBackState)
        {
            int currSendCounter = sendCounter;

            while (true)
            {
                lock (mDataTransmitJobList)
                {
                    if (currSendCounter != sendCounter)
                    {
                        PlaybackManagerRef.sGet().setIsPerformingPlayback(toPlayBackState);
                        break;
                    }
                }
                Thread.Sleep(50);


            }
        }

        /// <summary>
        /// Replies to one requester. It builds a link to senderIp on the alive port with the alive
        /// link's scheme, rebinds the alive job to a directed UDP sender for it, and sends
        /// immediately. Returns -1 when not ready or when no alive job exists, otherwise what Send
        /// returns.
        /// </summary>
        public long ProcessRequestAliveReceived(string senderIp)
        {
            if (mServerAliveJob == null || !mReadyToSend)
            {
                return -1;
            }

            String aliveLinkStr = mAliveLinkUri.Scheme + "://" + senderIp + ":" + alivePort + "/";
            Uri aliveLink = new Uri(aliveLinkStr);

            lock (mTransportationLinkList)
            {
                PrepareServerAliveLink(aliveLink);

                if (mServerAliveJob == null)
                {
                    return -1;
                }
                return mServerAliveJob.Send(true);
            }
        }

        //---------------------------- Private or Protected members -----------------------

        private void SendServerDataThread()
        {
            // Each pass sends every job under both locks, sleeps, refreshes alive data when the
            // physical check has changed or expired, and rechecks the network about every 5000 ms
            // of summed sleep.
            long sleepTime;
            long srvTimeCounter = 0;

            while (true)
            {
                // The sleep starts at mSendOnChangeInterval and shrinks to the smallest positive
                // interval a job returns; e.g. jobs returning 500 and 50 with the 200 ms default
                // give a 50 ms sleep.
                sleepTime = mSendOnChangeInterval;
                lock (mDataTransmitJobList)
                {
                    lock (mTransportationLinkList)
                    {
                        foreach (KeyValuePair<string, DataTransmitJob> pair in mDataTransmitJobList)
                        {
                            try
                            {
                                // While not ready, the first job ends the pass, so nothing is
                                // sent, but sendCounter still advances.
                                if (!mReadyToSend)
                                {
                                    break;
                                }

                                // During playback only jobs whose names start with ALIVE, PBML or
                                // PMS keep sending; every other job has its buffered data cleared
                                // instead.
                                if (PlaybackManagerRef.sGet().isPerformingPlayback())
                                {
                                    string name = pair.Value.GetJobData().mName;
                                    if (name.StartsWith("ALIVE") || name.StartsWith("PBML") ||
                                        name.StartsWith("PMS"))
                                    {
                                        long sendInterval = pair.Value.Send(false);
                                        if (sendInterval > 0 && sendInterval < sleepTime)
                                        {
                                            sleepTime = sendInterval;
                                        }
                                    }
                                    else
                                    {
                                        // clear buffer
                                        pair.Value.ClearData();
                                    }
                                }
                                else
                                {
                                    long sendInterval = pair.Value.Send(false);
                                    if (sendInterval > 0 && sendInterval < sleepTime)
                                    {
                                        sleepTime = sendInterval;
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                // A failing job is reported and the pass continues with the next
                                // job.
                                ClientWarningManager.get().reportException(e);
                            }
                        }
                    }
                    sendCounter++;
                }
                Thread.Sleep((int) sleepTime);

                // check if we need to send new alive with password
                if (!AliveDataStorage.GetInstance().mUpdated)
                {
                    // An expired physical check (older than 5 s, the same test as in
                    // PrepareServerAliveLink) forces a rebuild, which drops the stale value from
                    // the alive message.
                    if (AliveDataStorage.GetInstance().mLastPhysicalCheck != "")
                    {
                        DateTime now = DateTime.Now;

                        if (now.ToUniversalTime().Ticks - long.Parse(AliveDataStorage.GetInstance().mLastPhysicalCheck) > 5e7)
                        {
                            AliveDataStorage.GetInstance().mUpdated = true;
                        }
                    }
                }

                if (AliveDataStorage.GetInstance().mUpdated)
                {
                    AliveDataStorage.GetInstance().mUpdated = false;
                    PrepareServerAliveLink();
                }

               // With the default 200 ms sleep, the counter passes 5000 after 26 passes (5200 ms)
               // and then resets.
               srvTimeCounter = srvTimeCounter + sleepTime;
                if (srvTimeCounter > mServerAliveObsolescence)
                {
                    srvTimeCounter = 0;
                    ConfigureLinksOnNetworkChanges();
                }
            } 
            // never reach this point
        }

        /// <summary>
        /// Reads DoNotUseIp1, DoNotUseIp2 and so on until the first missing or empty key, so a gap
        /// ends the list: keys 1, 2 and 4 load only the first two.
        /// </summary>
        private void AddIgnoredIPFromConfigFile()
        {
            NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;
            int count = 1;
            String ip = appSettings.Get("DoNotUseIp" + count);
            while (ip != null && ip.Length > 0)
            {
                mDoNotUseIpList.Add(ip);
                ip = appSettings.Get("DoNotUseIp" + (++count));
            }
        }

        /// <summary>
        /// Rebuilds links from settings: the alive transport with XML service data, each
        /// ParameterLinkUriN transport sharing one C1 service record, and the RPC list from the
        /// service host's endpoints minus ignored hosts. Parameter keys stop at the first gap, as
        /// DoNotUseIpN keys do.
        /// </summary>
        private void AddLinksFromConfigFile()
        {
            mSimplifiedLinkList.Clear();

            NameValueCollection appSettings = System.Configuration.ConfigurationManager.AppSettings;
            ServiceData aliveServiceData;
            if ((null != mAliveLinkUri) && (0 < mAliveLinkUri.ToString().Length))
            {
                aliveServiceData = new ServiceData();
                aliveServiceData.mName = "AliveService";
                aliveServiceData.mContentsType = ContentsType.ALIVEDATA;
                aliveServiceData.mFormatterTypeList = new FormatterType[1];
                aliveServiceData.mFormatterTypeList[0] = FormatterType.XML;
                AddTransportationLink(mAliveLinkUri.ToString(), aliveServiceData);
            }

            ServiceData parameterServiceData = new ServiceData();
            parameterServiceData.mName = "SimulatorParametersService";
            parameterServiceData.mContentsType = ContentsType.PAR;
            parameterServiceData.mFormatterTypeList = new FormatterType[1];
            parameterServiceData.mFormatterTypeList[0] = FormatterType.C1;

            int count = 1;
            String paramServerUri = appSettings.Get("ParameterLinkUri" + count);
            while (paramServerUri != null && paramServerUri.Length > 0)
            {
                AddTransportationLink(paramServerUri, parameterServiceData);
                paramServerUri = appSettings.Get("ParameterLinkUri" + (++count));
            }
            // The RPC list is emptied and refilled only from service host endpoints; with no
            // service host set it stays empty.
            mRpcServerUriList.Clear();
            if (serviceHost != null)
            {
                foreach (ServiceEndpoint ep in serviceHost.Description.Endpoints)
                {
                    //Ignore all ip addresses on client.config:DoNotUseIp section
                    Boolean discard = false;
                    foreach (String ip in mDoNotUseIpList)
                    {
                        if (ep.ListenUri.Host.Equals(ip))
                        {
                            discard = true;
                            break;
                        }
                    }
                    if (!discard)
                    {
                        AddRpcUriAddress(ep.ListenUri.AbsoluteUri);
                    }
                }
            }
        }

        public void ConfigureLinksOnNetworkChanges()
        {
            ConfigureLinksOnNetworkChanges(false);
        }

        /// <summary>
        /// Builds a signature from the non-IPv6 unicast addresses of every up interface and
        /// reconfigures when it differs from the stored one or forceUpdate is set. The request
        /// receiver is closed first so that PrepareServerAliveLink recreates it. The signature is
        /// stored only when every transport reports using all NICs; otherwise the old one is kept
        /// and the next periodic check reconfigures again. With no addresses and no force, the
        /// empty signature equals the initial value and nothing is configured.
        /// </summary>
        public void ConfigureLinksOnNetworkChanges(bool forceUpdate)
        {
			String interfaceNames = "";
			NetworkInterface[] nifs = NetworkInterface.GetAllNetworkInterfaces();
			foreach ( NetworkInterface nif in nifs )
			{   
			// An interface that fails while being read is reported and skipped, and the signature
			// is built from the others.
			try {	
			bool nifUP = ( nif != null && OperationalStatus.Up == nif.OperationalStatus );
			IPInterfaceProperties ifp = ( (nifUP) ? nif.GetIPProperties() : null );
			int i, len = ( (null!=ifp) ? ifp.UnicastAddresses.Count : 0 );
			for ( i = 0; i < len; i++ )
			{
				IPAddress ipa = ifp.UnicastAddresses[i].Address;
				AddressFamily af = (AddressFamily) ( (null!=ipa) ? (int)ipa.AddressFamily : -1 );
				if ( nifUP && null!=ipa && AddressFamily.InterNetworkV6!=af )
				{
					interfaceNames += nif.GetIPProperties().UnicastAddresses[i].Address.ToString() + "|";
				}
			}
			}
			catch ( Exception ex )
			{
				ClientWarningManager.get().reportException(ex);
			}
			}
            if (interfaceNames != mInterfaceNames || forceUpdate)
            {
				// before we start... close UDP receiver
				if ( null!=mUDPAliveRequestReceiver )
				{
					mUDPAliveRequestReceiver.CloseConnection();
					mUDPAliveRequestReceiver = null;
				}
                AddLinksFromConfigFile();
                PrepareServerAliveLink();
            }
			
			//---------------------------------------------------------
			bool allIntfUsed = true;
			lock (mTransportationLinkList)
			{
			foreach ( KeyValuePair<string, ITransportation> pair in mTransportationLinkList )
			{   
				ITransportation transportation = pair.Value;
				if ( !transportation.IsUsingAllNICs() )
				{
					allIntfUsed = false;
					break;
				}
			}
			}
			if ( allIntfUsed )
			{	// only update mInterfaceNames when we are sure we see all the NICS
				mInterfaceNames = interfaceNames;
			}
        }

        /// <summary>
        /// Lists address text for interfaces that are up and report a positive speed, filtered by
        /// family and by the ignored list; unlike the signature in ConfigureLinksOnNetworkChanges,
        /// zero-speed interfaces are excluded.
        /// </summary>
        private List<string> GetUnicastIPAddresses(bool aIncludeIpv4, bool aIncludeIpv6)
        {
            List<string> unicastAddresses = new List<string>();
            NetworkInterface[] nifs = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface nif in nifs)
            {
                if ((nif.OperationalStatus == OperationalStatus.Up) && nif.Speed > 0)
                {
                    foreach (UnicastIPAddressInformation unicast in nif.GetIPProperties().UnicastAddresses)
                    {
                        if ((aIncludeIpv4 && unicast.Address.AddressFamily == AddressFamily.InterNetwork)
                            || (aIncludeIpv6 && unicast.Address.AddressFamily == AddressFamily.InterNetworkV6))
                        {
                            Boolean discard = false;
                            String ipAddress = unicast.Address.ToString();
                            foreach (String ip in mDoNotUseIpList)
                            {
                                if (ipAddress.Equals(ip))
                                {
                                    discard = true;
                                    break;
                                }
                            }
                            if (!discard)
                            {
                                unicastAddresses.Add(ipAddress);
                            }
                        }
                    }
                }
            }
            return unicastAddresses;
        }
    }
}
