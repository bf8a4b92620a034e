/*
 * Keeps a single instance that opens UDP or TCP receive links, routes each incoming packet to a
 * named receive job, and tracks "alive" announcements from servers. Bytes from every link enter
 * ProcessReceivedData, pass the content-type filter, get their sender IP stamped in
 * ProcessReceivedPacket, and reach a job's Receive, whose delegate (ProcessAliveData or
 * ProcessAliveDataBasic for alive jobs) records the announcement. Packets on the configured alive
 * link are also re-broadcast on the local subnet under another job name, so those copies are
 * recorded but not relayed again. The job list, link list and alive list are each locked on
 * themselves. The recorded alive data is then turned into lists of connection URIs that callers
 * index by position.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Net.Sockets;
using System.Configuration;
using System.Collections.Specialized;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using System.Windows.Forms;
using System.Threading;
using log4net;
using NetCommonLib;

namespace NetDataLib
{
	/// <summary>
	/// This singleton class does the following:
	/// * supports adding/removing/sending data packets to specified n/w connections (via a job)
	/// * supports receiving data packets
	/// </summary>
	public sealed class ClientFacade
	{
		/// <summary>
		/// Bitmask of ContentsType values; a packet is kept only if its contents type shares a bit
		/// with it. The constructor sets it to ALIVEDATA only.
		/// </summary>
		private UInt32 mReceiveContentFilter;
		/// <summary>
		/// Age limit for alive entries in milliseconds; multiplied by 10000 to compare with
		/// DateTime ticks (100 ns each), so 5000 ms is 50,000,000 ticks.
		/// </summary>
		public const Int32 mServerAliveObsolescence = 5000;

		/// <summary>
		/// Job name put on relayed alive packets. It does not start with "ALIVE", so
		/// ProcessReceivedPacket matches it by exact name and leaves its sender IP untouched.
		/// </summary>
		private const String LocalBroadcastJobName = "REALIVE";

		/// <summary>
		/// Fixed payload that RequestAliveData sends on the request link.
		/// </summary>
		private byte[] mRequestAliveMsg = new byte[] { 0, 0, 38 };
		private static ClientFacade sThis = null;

		private UdpSender mRequestAliveSender = null;
		/// <summary>
		/// Set by AddServerAliveJob, either from configuration or as the alive link's port plus
		/// one; the request sender connects to it.
		/// </summary>
		private System.Uri mRequestAliveLinkUri = null;

		private UdpSender mLocalBroadcastAliveSender = null;

		/// <summary>
		/// Null until SetLocalAddress is called or a single-address overload substitutes
		/// IPAddress.Any.
		/// </summary>
		private System.Net.IPAddress mLocalAddress = null;
		/// <summary>
		/// Appended in arrival order by ProcessAliveDataBasic; entries older than
		/// mServerAliveObsolescence are pruned only when a new packet arrives.
		/// </summary>
		private List<AliveData> mAliveDataList = null;
		/// <summary>
		/// Keyed by job name; SortedList order decides which "ALIVE" job ProcessReceivedPacket
		/// picks first.
		/// </summary>
		private SortedList<string, DataTransmitJob> mDataTransmitJobList = null; // data receive.send jobs
		/// <summary>
		/// Keyed by "&lt;local address&gt;&lt;-&gt;&lt;server URI&gt;", so one link exists per
		/// address and URI pair.
		/// </summary>
		private SortedList<string, ITransportation> mTransportationLinkList = null; // server links

		// ConnectionManager methods
		private List<String> connectionUriList = new List<String>();          // List of URIs for connections
		/// <summary>
		/// Parallel to connectionUriList: entry i is the data link URI for connection i, or "" for
		/// a plain WCF entry.
		/// </summary>
		private List<String> connectionDataUriList = new List<String>();          // List of URIs for connections
		private List<int> connectionDataPing = new List<int>();          // List of URIs for connections

		#region Constructors

		/// <summary>
		/// The constructor of this class has been made private to prevent manual initialization
		/// </summary>
		private ClientFacade()
		{
			// Assigned first so ClientFacade.sThis is usable on the next line, before sGet stores
			// the finished object.
			sThis = this;
			ClientFacade.sThis.SetReceiveContentFilter((UInt32)ContentsType.ALIVEDATA);

			mAliveDataList = new List<AliveData>();
			mDataTransmitJobList = new SortedList<string, DataTransmitJob>();
			mTransportationLinkList = new SortedList<string, ITransportation>();

			// Must run before mRequestAliveSender.Connect below, because it sets
			// mRequestAliveLinkUri.
			AddServerAliveJob();

			mRequestAliveSender = new UdpSender();
			// Default used when the MaxUdpPacketSize setting is missing or empty; a non-numeric
			// setting makes int.Parse throw from the constructor.
			int maxSize = 65507;
			string maxUdpSize = System.Configuration.ConfigurationManager.AppSettings["MaxUdpPacketSize"];
			if (null != maxUdpSize && maxUdpSize != "")
			{
				// max size of data != size of packet since the packet contains parameters = job name, server name
				maxSize = int.Parse(maxUdpSize);
			}
			mRequestAliveSender.SetMaxPacketSize(maxSize);
			mRequestAliveSender.Connect(mRequestAliveLinkUri);

			mLocalBroadcastAliveSender = new UdpSender();
			mLocalBroadcastAliveSender.UseLocalBroadcast = true;
			mLocalBroadcastAliveSender.Connect(new Uri(GetLocalBroadcastUri(true)));
		}

		/// <summary>
		/// -1 means not read yet; GetLocalBroadcastUri reads the setting once and caches the port.
		/// </summary>
		private int mLocalBroadcastPort = -1;

		private string GetLocalBroadcastUri(bool sender)
		{
			if (mLocalBroadcastPort < 0)
			{
				var cs = ConfigurationManager.AppSettings;
				// TryParse writes 0 on failure, so the fallback below always overwrites it when
				// the setting is absent or not a number.
				if (!Int32.TryParse(cs["AliveLocalBroadcastPort"], out mLocalBroadcastPort))
				{
					mLocalBroadcastPort = 15007;
				}
			}
			var bc = sender ? IPAddress.Broadcast : IPAddress.Any;
			return String.Format("udp://{0}:{1}/", bc, mLocalBroadcastPort);
		}

		/// <summary>
		/// AddServerAliveJob
		/// </summary>
		public void AddServerAliveJob()
		{
			// The configured alive link uses ProcessAliveData, which records and relays; the local
			// broadcast job uses ProcessAliveDataBasic, which only records, so relayed packets are
			// not relayed again.
			AddServerAliveJob(ProcessAliveData);
			AddLocalBroadcastAliveJob(ProcessAliveDataBasic);
		}

		private void AddLocalBroadcastAliveJob(DataPacketDelegate aDataPacketDelegate)
		{
			var uri = GetLocalBroadcastUri(false);
			var address = IPAddress.Any;
			// Opens the link itself first; AddReceiveJob then asks for the same URI and address,
			// builds the same key and reuses this link.
			AddTransportationLink(uri, address, TripleBool.False, TripleBool.True);
			AddReceiveJob(uri, LocalBroadcastJobName, aDataPacketDelegate, false, address, FormatterType.XML);
		}

		/// <summary>
		/// AddServerAliveJob
		/// </summary>
		public void AddServerAliveJob(DataPacketDelegate aDataPacketDelegate)
		{
			// Use local address
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			string serverUri = appSettings["AliveLinkUri"];
			if (null == serverUri || serverUri.Length == 0)
			{
				// Default multicast alive address used when AliveLinkUri is missing or empty.
				serverUri = "udp://224.168.100.9:15000/";
			}
			serverUri = HostNameInfo.ReplaceLocalHostSynonymsWith(serverUri, IPAddress.Any.ToString(), false);

			string requestAliveLinkUri = appSettings["AliveRequestLinkUri"];
			if (null == requestAliveLinkUri || requestAliveLinkUri.Length == 0)
			{
				System.Uri serverUriObj = new System.Uri(serverUri);
				requestAliveLinkUri = serverUriObj.Scheme + "://" + serverUriObj.Host + ":" + (serverUriObj.Port + 1) + "/";
				mRequestAliveLinkUri = new System.Uri(requestAliveLinkUri);
			}
			else
			{
				requestAliveLinkUri = HostNameInfo.ReplaceLocalHostSynonymsWith(requestAliveLinkUri, IPAddress.Any.ToString(), false);
				mRequestAliveLinkUri = new System.Uri(requestAliveLinkUri);
			}

			// The "ALIVE" prefix is what ProcessReceivedPacket uses to route every alive packet to
			// this job whatever name the packet carries.
			AddReceiveJob(serverUri, "ALIVE_" + IPAddress.Any.ToString(), aDataPacketDelegate, false, IPAddress.Any, FormatterType.XML);
		}

		/// <summary>
		/// RemoveServerAliveJob
		/// </summary>
		public void RemoveServerAliveJobs()
		{
			// Recomputes the same alive URI as AddServerAliveJob so it can be matched against each
			// link's URI list.
			NameValueCollection appSettings = ConfigurationManager.AppSettings;
			string serverUri = appSettings["AliveLinkUri"];
			if (null == serverUri || serverUri.Length == 0)
			{
				serverUri = "udp://224.168.100.9:15000/";
			}
			serverUri = HostNameInfo.ReplaceLocalHostSynonymsWith(serverUri, IPAddress.Any.ToString(), false);

			var lburi = GetLocalBroadcastUri(false);
			lock (mTransportationLinkList)
			{
				for (int n = 0; n < mTransportationLinkList.Values.Count; n++)
				{
					ITransportation aTransportation = mTransportationLinkList.Values[n];
					for (int i = 0; i < aTransportation.GetUriList().Length; ++i)
					{
						var checkUri = aTransportation.GetUriList()[i];
						if (checkUri == serverUri || checkUri == lburi)
						{
							aTransportation.CloseConnection();
							// Removing at n shifts the next link into slot n; n-- keeps the loop
							// from skipping it. The break stops scanning a link that was just
							// removed.
							mTransportationLinkList.RemoveAt(n);
							n--;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Add/Reuse receive job
		/// </summary>
		public DataTransmitJob AddReceiveJob(string aServerUri, string aJobName, DataPacketDelegate aDataPacketDelegate, Boolean aReceiveAsynchronously, FormatterType formatterType)
		{
			// Falls back to IPAddress.Any when SetLocalAddress was never called, and keeps that
			// value for later calls.
			if (null == mLocalAddress)
			{
				mLocalAddress = IPAddress.Any;
			}

			return AddReceiveJob(aServerUri, aJobName, aDataPacketDelegate, aReceiveAsynchronously, mLocalAddress, formatterType);
		}

		/// <summary>
		/// AddReceiveJob
		/// </summary>
		public DataTransmitJob AddReceiveJob(string aServerUri, string aJobName, DataPacketDelegate aDataPacketDelegate, Boolean aReceiveAsynchronously, IPAddress aLocalAddress, FormatterType formatterType)
		{
			// Opens or reuses the link first; its return value is not checked, so the job is
			// looked up or created even when this returns null.
			AddTransportationLink(aServerUri, aLocalAddress);

			DataTransmitJob aDataTransmitJob = null;
			lock (mDataTransmitJobList)
			{
				// An existing job with this name is returned as is; the delegate, formatter and
				// async flag of a later call are then ignored.
				if (false == mDataTransmitJobList.TryGetValue(aJobName, out aDataTransmitJob))
				{
					aDataTransmitJob = new DataTransmitJob(aJobName, null, null, aDataPacketDelegate, formatterType, false,  -1, aReceiveAsynchronously);
					mDataTransmitJobList.Add(aJobName, aDataTransmitJob);
				}
			}

			return aDataTransmitJob;
		}

		/// <summary>
		/// Removes all connections and all jobs
		/// </summary>
		public void RemoveAllConnections()
		{
			// Takes the job lock, then the link lock; anything else that takes both should keep
			// this order.
			lock (mDataTransmitJobList)
			{
				lock (mTransportationLinkList)
				{
					foreach (KeyValuePair<string, ITransportation> kvp in mTransportationLinkList)
					{
						try
						{
							ITransportation aTransportation = kvp.Value;
							// A failure closing one link is reported and the loop goes on, so
							// every link gets a close attempt before both lists are cleared.
							aTransportation.CloseConnection();
						}
						catch (Exception eFinal)
						{
							ClientWarningManager.get().reportException(eFinal);
						}
					}

					mTransportationLinkList.Clear();
					mDataTransmitJobList.Clear();
				}
			}
		}

		/// <summary>
		/// DeleteFromReceiveJob
		/// </summary>
		public int DeleteFromReceiveJob(string aJobName)
		{
			DataTransmitJob aDataTransmitJob = null;
			lock (mDataTransmitJobList)
			{
				aDataTransmitJob = null;
				// Returns -1 when no job has that name and 0 after removal; the link the job used
				// stays open.
				if (false == mDataTransmitJobList.TryGetValue(aJobName, out aDataTransmitJob))
				{
					return -1; // not existed
				}

				mDataTransmitJobList.Remove(aJobName);
			}

			return 0;
		}

		/// <summary>
		/// GetJob
		/// </summary>
		public DataTransmitJob GetJob(string aJobName)
		{
			DataTransmitJob aDataTransmitJob = null;
			if (false == mDataTransmitJobList.TryGetValue(aJobName, out aDataTransmitJob))
			{
				return null;
			}
			return aDataTransmitJob;
		}

		/// <summary>
		/// AddTransportationLink
		/// </summary>
		public ITransportation AddTransportationLink(string aServerUri)
		{
			if (null == mLocalAddress)
			{
				mLocalAddress = IPAddress.Any;
			}
			return AddTransportationLink(aServerUri, mLocalAddress);
		}

		/// <summary>
		/// AddTransportationLink
		/// </summary>
		public ITransportation AddTransportationLink(string aServerUri, IPAddress aLocalAddress)
		{
			return AddTransportationLink(aServerUri, aLocalAddress, TripleBool.NotUsed, TripleBool.NotUsed);
		}

		/// <summary>
		/// AddTransportationLink
		/// </summary>
		public ITransportation AddTransportationLink(string aServerUri, IPAddress aLocalAddress, TripleBool useMulticastUDP, TripleBool useDirectedUDP)
		{
			// Returns null for a null URI or local address instead of throwing.
			if (null == aServerUri || 0 > aServerUri.Length || null == aLocalAddress)
			{
				return null;
			}

			ITransportation aTransportation = null;
			lock (mTransportationLinkList)
			{
				// Use local address
				aServerUri = HostNameInfo.ReplaceLocalHostSynonymsWith(aServerUri, IPAddress.Loopback.ToString(), false);

				// If existed, then reuse it
				string uriKey = aLocalAddress.ToString() + "<->" + aServerUri.ToString();
				// Same local address and URI give the same key, so repeated calls return the
				// existing link without reconnecting.
				if (true == mTransportationLinkList.TryGetValue(uriKey, out aTransportation))
				{
					return aTransportation;
				}

				// Not existed, then create one
				int ret = 0;
				System.Uri aServerSocket = new System.Uri(aServerUri);
				// Scheme compared case-insensitively with "UDP"; any other scheme, e.g. net.tcp,
				// gets the TCP client.
				if (aServerSocket.Scheme.ToString().ToUpper().CompareTo(System.Net.Sockets.ProtocolType.Udp.ToString().ToUpper()) == 0)
				{
					UdpReceiver udpReceiver = new UdpReceiver(ProcessReceivedData);
					aTransportation = udpReceiver;
					ret = udpReceiver.Connect(aServerSocket, aLocalAddress);
				}
				else
				{
					aTransportation = new TcpClient(ProcessReceivedData);
					ret = aTransportation.Connect(aServerSocket, aLocalAddress);
				}
				if (0 != ret)
				{
					// A failed Connect is not stored, so a later call with the same key tries to
					// connect again.
					return null;
				}
				mTransportationLinkList.Add(uriKey, aTransportation);
			}

			return aTransportation;
		}
	
		/// <summary>
		/// Sums each job's own receive frequency; 0 when there are no jobs.
		/// </summary>
		public double GetActualReceiveFrequency()
		{
			double frequency = 0;
			lock (mDataTransmitJobList)
			{
				foreach (KeyValuePair<string, DataTransmitJob>kvp in mDataTransmitJobList) {
					frequency += kvp.Value.GetActualReceiveFrequency();
				}
			}
			return frequency;
		}

		public int GetNumberOfReceiveJobs()
		{
			return mDataTransmitJobList.Count;
		}
		#endregion

		// Get all servers that is alive from specific server sent within specified time period
		public List<string> GetServerAliveNamesNoOlderThan(double maxTime)
		{
			List<string> result = new List<string>();
			lock (mAliveDataList)
			{
				// maxTime is in milliseconds; ×10000 turns it into ticks. A sender with several
				// fresh entries appears several times.
				foreach (var aliveInfo in mAliveDataList)
					if (DateTime.Now.Ticks - aliveInfo.mTime < (long)(maxTime * 10000.0))
						result.Add(aliveInfo.mSender);
			}

			return result;
		}

		/// return list of calculated most recent available servers
		public List<AliveData> GetServerAliveDataNoOlderThan(double maxTime)
		{
			SortedList<string, AliveData> sorted = new SortedList<string, AliveData>();
			List<AliveData> result = new List<AliveData>();
			lock (mAliveDataList)
			{
				foreach (var aliveInfo in mAliveDataList)
				{
					// The SortedList only records senders already taken: the first fresh entry per
					// sender in list order, which is the earliest-added one, wins.
					if (DateTime.Now.Ticks - aliveInfo.mTime < (long)(maxTime * 10000.0) && !sorted.ContainsKey(aliveInfo.mSender))
					{
						sorted[aliveInfo.mSender] = aliveInfo;
						result.Add(aliveInfo);
					}
				}
			}
			return result;
		}

		// return list of the calculated most recent available servers but only if the servername (in mSender) contains the string in the
		// second paramter (ignoring capitalization) (or if the string is null)
		public List<AliveData> GetServerAliveDataNoOlderThan(double maxTime, string hostName)
		{
			List<AliveData> result = new List<AliveData>();
			lock (mAliveDataList)
			{
				// No de-duplication here. A null hostName matches everything, and so does "",
				// because IndexOf with an empty string returns 0.
				foreach (var aliveInfo in mAliveDataList)
					if (DateTime.Now.Ticks - aliveInfo.mTime < (long)(maxTime * 10000.0))
						if (hostName == null || aliveInfo.mSender.IndexOf(hostName, StringComparison.OrdinalIgnoreCase) >= 0 || aliveInfo.mIP.IndexOf(hostName, StringComparison.OrdinalIgnoreCase) >= 0)
							result.Add(aliveInfo);
			}
			return result;
		}

		public List<AliveData> GetServerAliveInfo()
		{
			// Returns the shared list itself, the same object the other methods lock on while
			// reading or changing it.
			return mAliveDataList;
		}

		public AliveData GetServerAliveInfoByNameOrIp(string aServerNameOrIp)                                          // user check if server is reachable or not
		{
			// Local host synonyms become this machine's DNS host name before matching.
			aServerNameOrIp = HostNameInfo.ReplaceLocalHostSynonymsWith(aServerNameOrIp, Dns.GetHostName(), true);

			lock (mAliveDataList)
			{
				foreach (var aliveInfo in mAliveDataList)
				{
					AliveData aliveData = aliveInfo;
					// The sender match uses the upper-cased query with a case-sensitive Contains,
					// while the RPC match below uses the query as given; the first entry matching
					// either is returned.
					if (aliveData.mSender.Contains(aServerNameOrIp.ToUpper()))
					{
						return aliveData;
					}

					if (aliveData.mRPC.Contains(aServerNameOrIp))
					{
						return aliveData;
					}
				}
			}
			return null;
		}

		#region Process

		/// <summary>
		/// sGet()
		/// </summary>
		public static	ClientFacade sGet()
		{
			// Creates the instance on first use; the constructor has already stored itself in
			// sThis by the time this assignment runs.
			if (null == sThis)
			{
				sThis = new ClientFacade();
			}
			return sThis;
		}

		/// <summary>
		/// ProcessAliveData
		/// </summary>
		private long ProcessAliveDataBasic(DataPacket aPacket)
		{
			AliveData aliveData = DataSerialization.DeserializeAliveData(aPacket);
			// mSenderIp comes from the remote endpoint in ProcessReceivedPacket, except for
			// relayed packets, which keep the IP they carried.
			aliveData.mIP = aPacket.mSenderIp; // Over-ride whatever the sender claims (could be 0.0.0.0) with the IP address of the server.
			lock (mAliveDataList)
			{
				for (int i = 0; i < mAliveDataList.Count; i++)
				{
					AliveData lastData = mAliveDataList[i];
					DateTime curTime = DateTime.Now;
					// Prunes entries older than 5000 ms (50,000,000 ticks) before adding the new
					// one, so the list only shrinks when packets arrive.
					if (curTime.Ticks - lastData.mTime > mServerAliveObsolescence * 10000)
					{
						mAliveDataList.RemoveAt(i);
						i--;
					}
				}
				// The receive time, not any time inside the packet, is what the age checks compare
				// against.
				aliveData.mTime = DateTime.Now.Ticks;
				mAliveDataList.Add(aliveData);
			}
			return 0;
		}

		/// <summary>
		/// ProcessAliveData
		/// </summary>
		private long ProcessAliveData(DataPacket aPacket)
		{
			ProcessAliveDataBasic(aPacket);
			//relay the data
			if (aPacket != null && aPacket.mJobData != null)
			{
				// Renaming to the local-broadcast job name keeps receivers from overwriting the
				// original server IP, and routes the copy to ProcessAliveDataBasic so it is not
				// relayed again.
				aPacket.mJobData.mName = LocalBroadcastJobName;
			}
			if (mLocalBroadcastAliveSender != null)
				mLocalBroadcastAliveSender.SendDataPacket(aPacket);
			return 0;
		}

		/// <summary>
		/// Inform data to the receive job
		/// </summary>
		public void ProcessBufferedData(string aJobName)
		{
			DataTransmitJob aDataTransmitJob = null;
			lock (mDataTransmitJobList)
			{
				// Only the lookup is locked; ProcessBufferedData runs outside the lock.
				mDataTransmitJobList.TryGetValue(aJobName, out aDataTransmitJob);
			}

			if (null == aDataTransmitJob)
			{
				return;
			}

			aDataTransmitJob.ProcessBufferedData();
		}

		/// <summary>
		/// Inform data to the receive jobs
		/// </summary>
		public void ProcessReceivedData(byte[] aData, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint)
		{
			DataPacket aPacket = DataSerialization.DeserializePacket(aData);
			if (null == aPacket)
			{
				return;
			}
			// With the filter at ALIVEDATA (0x1), a PAR packet (0x2) gives 0 and is dropped.
			// Packets with no contents data always pass.
			if (null != aPacket.mContentsData && 0 == (mReceiveContentFilter & (UInt32)aPacket.mContentsData.mType))
			{
				// Packet that should be filtered out! Not a packet that we are currently interested in.
				return;
			}

			// Aquire IP address of sender, rather than whatever they say it is
			ProcessReceivedPacket(aPacket, aLocalEndPoint, aRemoteEndPoint);
		}

		/// <summary>
		/// ProcessReceivedData
		/// </summary>
		public void ProcessReceivedPacket(DataPacket aPacket, EndPoint aLocalEndPoint, EndPoint aRemoteEndPoint)
		{
			DataTransmitJob aDataTransmitJob = null;
			string remoteIp = "";
			string localIp = "";
			if (null != aRemoteEndPoint && aPacket.mJobData.mName != LocalBroadcastJobName)
			{
				remoteIp = aRemoteEndPoint.ToString();
				int ptIndx = remoteIp.IndexOf(":");
				if (ptIndx > 0)
				{
					remoteIp = remoteIp.Substring(0, ptIndx);
				}
				aPacket.mSenderIp = remoteIp;
			}

			lock (mDataTransmitJobList) //  Thread locked!
			{
				foreach(KeyValuePair<string, DataTransmitJob>kvp in mDataTransmitJobList) {
					try
					{
						string key = kvp.Key;
						// Any packet name starting with "ALIVE" goes to the first job whose key
						// starts with "ALIVE". Other names need a case-insensitive exact match
						// with a job key.
						if (aPacket.mJobData.mName.StartsWith("ALIVE"))
						{
							if (!key.StartsWith("ALIVE"))
							{
								continue;
							}

							localIp = aLocalEndPoint.ToString();
							int ptIndx = localIp.IndexOf(":");
							if (ptIndx > 0)
							{
								localIp = localIp.Substring(0, ptIndx);
							}
							aPacket.mReceiverIp = localIp;
							aPacket.mJobData.mName = aPacket.mJobData.mName + "_" + remoteIp;
							aDataTransmitJob = kvp.Value;
							break;
						}
						else
						{
							if (key.ToLower() == aPacket.mJobData.mName.ToLower())
							{
								aDataTransmitJob = kvp.Value;
								break;
							}
						}
					}
					catch (Exception eFinal)
					{
						// An exception while checking one job is reported and the scan moves on to
						// the next job.
						ClientWarningManager.get().reportException(eFinal);
					}
				} 	// Thread locked!
			}

			if (null != aDataTransmitJob)
			{
				// Delivery happens outside the job lock, so handlers may call back into this class
				// without blocking other receivers.
				aDataTransmitJob.Receive(aPacket);
			}
		}
		#endregion

		public void SetLocalAddress(IPAddress aIpAddress)
		{
			mLocalAddress = aIpAddress;
		}

		/// <summary>
		/// Replaces the whole mask rather than adding to it; pass ALIVEDATA|PAR (0x3) to keep both
		/// kinds.
		/// </summary>
		public void SetReceiveContentFilter(UInt32 aReceiveContentFilter)
		{
			mReceiveContentFilter = aReceiveContentFilter;
		}

		public void RequestAliveData()
		{
			// Re-adds the alive jobs; existing links and jobs are reused by key and name, and the
			// request URI is re-read from configuration.
			AddServerAliveJob();
			mRequestAliveSender.ReCreateMultiSockets();
			mRequestAliveSender.SendMessage(mRequestAliveMsg);
		}

		#region Manikin Connection Controller

		/// <summary>
		/// Rebuilds connectionUriList and connectionDataUriList from fresh alive data and returns
		/// display strings with the same indexes as those lists.
		/// </summary>
		public List<String> updateManikinConnectionList(String selectedManikin, IPAddress localIP)
		{
			List<String> retList = new List<String>();

			// release connection URI list to be empty
			connectionUriList.Clear();
			connectionDataUriList.Clear();

			// Corner case fix - if the selectedManikin is null, then then this is being called for an update on all manikin connections
			// which is designed to be the case for the Instructor to find everyone on the network

			List<String> okManikins = new List<string>();
			List<string> checkManikins = new List<string>();
			List<AliveData> okManikinData = GetServerAliveDataNoOlderThan(ClientFacade.mServerAliveObsolescence, selectedManikin);


			// A null selectedManikin also differs from "", so it triggers the retry too. The loop
			// pumps UI messages for about 500 ms while replies arrive.
			if (okManikinData.Count == 0 && selectedManikin != "")
			{
				// Servers are not always listening, so ask for alive data again and wait
				// a short while before checking the alive data once more.
				ClientFacade.sGet().RequestAliveData();
				var sw = Stopwatch.StartNew();
				while (sw.ElapsedMilliseconds < 500)
				{
					Thread.Sleep(1);
					Application.DoEvents();
				}
				sw.Stop();

				okManikinData = GetServerAliveDataNoOlderThan(ClientFacade.mServerAliveObsolescence, selectedManikin);
			}


			string patientInterface = "net.tcp://127.0.0.1:15021/LanviviaServices/ManikinService/Binary";
			// Create 'fake' alive data packet to always add this as a valid connection option
			if (selectedManikin != null && selectedManikin.Equals(Dns.GetHostName()))
			{
				AliveData aliveData = new AliveData();
				aliveData.mRPC = patientInterface;
				aliveData.mIP = "127.0.0.1";
				okManikinData.Insert(0, aliveData);
			}

			// The following creates a list of valid connection links to pull from the alive packets.

			foreach (AliveData aliveData in okManikinData)
			{
				if (aliveData.mIP.Equals("127.0.0.255"))
				{
					// Overwrite connect to localhost address
					aliveData.mIP = "127.0.0.1";
				}
				string connectionUri = aliveData.mRPC.Replace(IPAddress.Any.ToString(), aliveData.mIP);
				if (!okManikins.Contains(connectionUri))
				{
					okManikins.Add(connectionUri);

					if (!checkManikins.Contains(connectionUri))
					{
						checkManikins.Add(connectionUri);
					}
				}


				if ((aliveData != null) && (aliveData.mLink != null))
				{
					// Add all links 
					foreach (String link in aliveData.mLink)
					{
						if ((link != null) && (link != ""))
						{
							String linkUri = link.Replace(IPAddress.Any.ToString(), aliveData.mIP);

							if (!checkManikins.Contains(linkUri))
							{
								checkManikins.Add(linkUri);
							}
						}
					}
				}

				if (localIP == null)
				{
					localIP = IPAddress.Any;
				}
			}


			foreach (String connectionUri in okManikins)
			{
				// Only RPC URIs containing this substring, case-insensitively, produce entries.
				if (connectionUri != null && connectionUri.ToLower().Contains("sapsservices"))
				{
					String connectionUriTrimmed = connectionUri;
					if (connectionUriTrimmed.IndexOf(":/") > 0)
					{
						connectionUriTrimmed = connectionUriTrimmed.Substring(connectionUriTrimmed.IndexOf(":/") + 3);
					}
					if (connectionUriTrimmed.IndexOf(":") > 0)
					{
						connectionUriTrimmed = connectionUriTrimmed.Substring(0, connectionUriTrimmed.IndexOf(":"));
					}

					foreach (String checkUri in checkManikins)
					{
						String checkUriTrimmed = checkUri;
						if (checkUriTrimmed.IndexOf(":/") > 0)
						{
							checkUriTrimmed = checkUriTrimmed.Substring(checkUriTrimmed.IndexOf(":/") + 3);
						}
						if (checkUriTrimmed.IndexOf(":") > 0)
						{
							checkUriTrimmed = checkUriTrimmed.Substring(0, checkUriTrimmed.IndexOf(":"));
						}
						// UDP links are paired with every service; other links only with a service
						// on the same host.
						if (checkUri.StartsWith("udp") || connectionUriTrimmed == checkUriTrimmed)
						{
							String listItem = "";

							if (connectionUri.Equals(checkUri))
							{
								// A link equal to the service URI is labelled WCF and gets "" as
								// its data URI; UDP or TCP links add " / <link>" and store the
								// link. Other links are skipped.
								listItem += "[WCF] ";
							}
							else if (checkUri.ToLower().Contains("udp"))
							{
								listItem += "[UDP] ";
							}
							else if (checkUri.ToLower().Contains("tcp"))
							{
								listItem += "[TCP] ";
							}
							else
							{
								continue; // not a link
							}

							listItem += " " + connectionUri;
							lock (connectionDataUriList)
							{
								if (listItem.ToLower().Contains("wcf")) // Null value
								{
									if (!connectionUri.Equals(checkUri))
									{
										continue;
									}
									connectionDataUriList.Add("");
								}
								else
								{
									listItem += " / " + checkUri;
									connectionDataUriList.Add(checkUri);
								}
							}
							retList.Add(listItem);
							connectionUriList.Add(connectionUri);
						}
					}
				}
			}

			return retList;

		}

		public int getNumConnectionEntries()
		{
			// Reflects the last updateManikinConnectionList call; the indexes match its returned
			// list.
			return connectionUriList.Count; // No control thread
		}

		public String getConnectionUri(int index)
		{
			return connectionUriList[index]; // No control thread
		}

		public String getConnectionDataUri(int index)
		{
			return connectionDataUriList[index]; // No control thread
		}

		public String getConnectionDataUri(String aProtocolType)
		{
			lock (connectionDataUriList)
			{
				foreach (String uri in connectionDataUriList)
				{
					// First data URI containing the protocol name, case-insensitively; an empty
					// aProtocolType matches the first entry, even "".
					if (uri.ToUpper().Contains(aProtocolType.ToUpper()))
					{
						return uri;
					}
				}

			}
			return null;
		}

		public int getConnectionPing(int index)
		{
			return connectionDataPing[index];
		}

		/// <summary>
		/// Emulates some java network connectivity methods that are not included in the .net C# environment
		/// Allows simple determination if local IP is in the broadcast space
		/// </summary>
		public List<NetworkInterface> getAvailableLocalNetworks()
		{
			NetworkInterface[] networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
			List<NetworkInterface> availableInterfaces = new List<NetworkInterface>();
			foreach (var networkInterface in networkInterfaces)
			{
				// Only interfaces that are up are kept; loopback is included when it is up.
				if (networkInterface.OperationalStatus == OperationalStatus.Up) // Only interfaces that are active
				{
					availableInterfaces.Add(networkInterface);
				}
			}

			return availableInterfaces;
		}

		public string getAvailableLocalIPAsString()
		{
			string allIP = "";

			List<NetworkInterface> availableInterfaces = getAvailableLocalNetworks();
			foreach (var networkInterface in availableInterfaces)
			{
				foreach (IPAddressInformation ip in networkInterface.GetIPProperties().UnicastAddresses)
				{
					if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
					{
						allIP += ip.Address + ";";
					}
				}
			}

			return allIP;
		}

		public List<IPAddress> getAvailableLocalIPFromString(string s)
		{
			List<IPAddress> retVal = new List<IPAddress>();
			string[] lines = s.Split(';');
			foreach (string line in lines)
			{
				try
				{
					// Skips the empty piece after the trailing ';'. An address that fails to parse
					// is reported and skipped, and the rest are still returned.
					if (line != "")
					{
						IPAddress addr = IPAddress.Parse(line);
						retVal.Add(addr);
					}
				}
				catch (Exception eFinal)
				{
					ClientWarningManager.get().reportException(eFinal);
				}
			}
			return retVal;
		}

		public int getBestTarget(String hostManikin, IPAddress localAddress)
		{
			updateManikinConnectionList(hostManikin, localAddress);

			int connIndex = 0;

			// Pick the one that has the local host
			for (int x = 0; x < this.getNumConnectionEntries(); x++)
			{
				if (connectionUriList[x].Contains("127.0.0.1"))
				{
					connIndex = x;
				}
			}

			return connIndex;
		}

		public double getWanStrength(string InstanceName)
		{
			try
			{
				// Escapes backslashes and single quotes so the instance name stays inside the
				// quoted WQL string.
				string escapedInstanceName = (InstanceName ?? "").Replace("\\", "\\\\").Replace("'", "\\'");
				var wmiConnection = new ManagementScope("root\\wmi");
				var ReceivedSignalQuery = new ObjectQuery("SELECT * FROM MSNdis_80211_ReceivedSignalStrength Where active=true And InstanceName='" + escapedInstanceName + "'");
				using ManagementObjectSearcher inforDBM = new ManagementObjectSearcher(wmiConnection, ReceivedSignalQuery);
				using ManagementObjectCollection signalCollection = inforDBM.Get();
				foreach (ManagementObject obj in signalCollection)
					return Double.Parse(obj["Ndis80211ReceivedSignalStrength"].ToString());
				return Double.NaN;
			}
			catch (Exception)
			{
				return -100;
			}
		}

		public string getSignalStrengthDescription(double strength)
		{
			// Double.Equals treats NaN as equal to NaN, unlike ==, so this test works.
			if (strength.Equals(Double.NaN))
			{
				return "Unknown connection strength";
			}
			else if (strength > -50.0)
			{
				return "Very good connection";
			}
			else if (strength > -60.0)
			{
				return "Good connection";
			}
			else if (strength > -70.0)
			{
				return "Ok connection";
			}
			else if (strength > -80.0)
			{
				return "Bad connection";
			}
			else
			{
				return "Very bad connection";
			}


		}

		#endregion
	}

	/// <summary>
	/// ICMP packet
	/// </summary>
	public class IcmpPacket
	{
		/// <summary>
		/// Plain field holder; the empty constructor leaves the numbers at zero and Data null.
		/// </summary>
		public byte Type;
		public byte SubCode;
		public UInt16 CheckSum;
		public UInt16 Identifier;
		public UInt16 SequenceNumber;
		public byte[] Data;

		public IcmpPacket()
		{

		}
	}
}
