/*
 * Keeps a live table of DNS-SD services of the given types by chaining callbacks: a browse reply
 * opens a resolver, a resolve reply stores host, port and TXT data and opens an A-record query,
 * and the query reply attaches an IPv4 address. Every open handle is tracked in serviceRefList
 * with a kind and an id, and found services live in serviceList keyed by unescaped full name. A
 * polling timer expires old addresses, re-resolves known services, sweeps stale handles and
 * restarts browsing every 50 s. Locks on serviceRefList, serviceList, networkIndexMap and
 * pollingTimer guard state shared between the timer thread and the DNS-SD callbacks. Disconnect
 * stops the timer and releases every handle.
 */
using System;
using System.Collections.Generic;
using Apple.DNSSD;
using System.Net;
using System.Net.NetworkInformation;
using System.Timers;
using System.Net.Sockets;
using System.ServiceProcess;

namespace MDNSServices
{
	class MDNSServiceImpl : IMDNSService
	{
		/// <summary>
		/// Every live DNS-SD handle: browsers keyed by service type, resolvers by unescaped full
		/// name, A-record queries by full name plus interface index; each is disposed when removed.
		/// </summary>
		private List<ServiceRefItem> serviceRefList = new List<ServiceRefItem>();
		/// <summary>
		/// Timings in milliseconds: browsing restarts after 50 s, resolvers and queries are swept
		/// after 5 s, addresses expire after 20 s unseen, and the timer fires every 4 s.
		/// </summary>
		private const double ResetBrowseInterval = 50000.0;
		private const double MaxServiceRefItemAge = 5000.0;
		private const double DefaultPollingTimerInterval = 4000.0;
		private const double MaxAddressAge = 20000.0;
		private const double MaxPollingTickPostpone = 12000.0;
		/// <summary>
		/// Interface index that marks a reply from this machine; such services get the loopback
		/// address instead of an A-record query.
		/// </summary>
		private const int LocalHostInterfaceIndex = 10000001;
    	public event System.Action<string> LogEvent;
		public event AddedService AddedService;
		public event ChangedService ChangedService;
		public event RemovedService RemovedService;
		private Dictionary<string, MDNSServiceItem> serviceList = new Dictionary<string, MDNSServiceItem>();
		/// <summary>
		/// Stamped by every callback and read by PollingTick to skip a tick right after traffic.
		/// </summary>
		private DateTime lastResponse = DateTime.Now;
		private DateTime lastBrowseReset = DateTime.Now;
		private const int kDNSServiceClass_IN = 1; // Internet
		private const int kDNSServiceType_A   = 1; // Host address
		/// <summary>
		/// Maps IPv4 interface index to interface; rebuilt on each poll and used to tag each
		/// resolved address with its interface.
		/// </summary>
		private Dictionary<int, NetworkInterface> networkIndexMap = new Dictionary<int, NetworkInterface>();
		private List<string> serviceTypeList = null;
		private System.Timers.Timer pollingTimer = null;
		/// <summary>
		/// Read in PollingTick's finally block so a tick that ends after Disconnect does not
		/// re-enable the timer.
		/// </summary>
		private volatile bool disconnected = false;

		/// <summary>
		/// Copies the type list, then builds the interface map, opens the browsers and starts the
		/// 4000 ms polling timer.
		/// </summary>
		public MDNSServiceImpl(List<string> serviceTypeList)
		{
			this.serviceTypeList = new List<string>(serviceTypeList);
			UpdateNetworkIndexMap();
			StartBrowse();
			pollingTimer = new System.Timers.Timer();
			pollingTimer.Elapsed += PollingTick;
			pollingTimer.Interval = DefaultPollingTimerInterval;
			pollingTimer.Start();
		}
		private void StartBrowse()
		{
			// One browser per type; a null handle from Browse is skipped, so that type is not
			// browsed until the next reset.
			lock (serviceRefList)
			{
				foreach (var serviceType in serviceTypeList)
				{
					var serviceRef = DNSService.Browse( 0, 0, serviceType, null, OnBrowseReply);
					if (serviceRef != null)
					{
						serviceRefList.Add(new ServiceRefItem(ServiceRefType.Browser, serviceRef, serviceType));
					}
				}
			}
		}
		/// <summary>
		/// Disposes every handle of every kind and empties the list; StartBrowse must follow to
		/// resume discovery.
		/// </summary>
		private void DisposeServiceRefs()
		{
			lock (serviceRefList)
			{
				foreach (var mdnsServiceRef in serviceRefList)
				{
					mdnsServiceRef.Dispose();
				}
				serviceRefList.Clear();
			}
		}
		public void Disconnect()
		{
			try
			{
				Log("MDNS.Disconnect()");
				// Setting the flag under the timer lock pairs with PollingTick's finally, so a
				// running tick cannot turn the timer back on afterwards.
				lock (pollingTimer)
				{
					disconnected = true;
					pollingTimer.Stop();
				}
				// Pending resolvers and queries are released too; serviceList keeps its entries.
				DisposeServiceRefs();
			}
			catch (System.Exception ex)
			{
				Log(ex, "MDNS.Disconnect");
			}
		}
		
         private void Log(string message)
         {
	        // Sent only when someone is subscribed, on whatever thread called Log.
	        if (LogEvent != null)
	        {
        		LogEvent(message);
		    }
         }
         
         private void Log(Exception ex, string message)
         {
         	Log(String.Format("{0}: {1}", message, ex));
         }

		/// <summary>
		/// Collects the name of every enum value whose bits are all set in flags and joins them
		/// with '|'; 'NoFlags' comes back only when none matches.
		/// </summary>
		private static string ToString(ServiceFlags flags)
		{
			var ret = new List<string>();

			foreach (ServiceFlags flag in Enum.GetValues(typeof(ServiceFlags)))
			{
				if ((flags & flag) == flag)
				{
					ret.Add(flag.ToString());
				}
			}

			if (ret.Count == 0)
			{
				return "NoFlags";
			}
			return String.Join("|", ret.ToArray());
		}

		public Dictionary<string, MDNSServiceItem> ServiceList
		{
			get
			{
				// Only the dictionary is copied; its MDNSServiceItem values are the same objects
				// the callbacks keep updating.
				lock (serviceList)
				{
					// Make a copy
					return new Dictionary<string, MDNSServiceItem>(serviceList);
				}
			}
		}
		private void RaiseAddedService(string name, MDNSServiceItem item)
		{
			// Each Raise method logs first, then fires its event only if it has subscribers.
			Log(String.Format("MDNS.Added {0}", item.ToString()));

			if (AddedService != null)
			{
				AddedService(this, new MDNSServiceArgs(name, item));
			}
		}
		private void RaiseChangedService(string name, MDNSServiceItem item)
		{
			Log(String.Format("MDNS.Changed {0}", item.ToString()));

			if (ChangedService != null)
			{
				ChangedService(this, new MDNSServiceArgs(name, item));
			}
		}
		private void RaiseRemovedService(string name)
		{
			Log(String.Format("MDNS.Removed {0}", name));
			
			if (RemovedService != null)
			{
				RemovedService(this, name);
			}
		}

		public double PollingTimerInterval
		{
			get
			{
				return pollingTimer.Interval;
			}
			set
			{
				// Only a different value is written to the timer.
				if (pollingTimer.Interval != value)
				{
					pollingTimer.Interval = value;
				}
			}
		}
		/// <summary>
		/// Timer handler: returns early after recent traffic, otherwise either restarts browsing
		/// when 50 s have passed since the last reset or refreshes every known service.
		/// </summary>
		private void PollingTick(Object sender, ElapsedEventArgs e)
		{
			var dtNow = DateTime.Now;
			var timeSinceLastResponse = dtNow.Subtract(lastResponse);
			var pollingTickPostpone = timeSinceLastResponse.TotalMilliseconds;
			var timeSinceLastBrowseReset = DateTime.Now.Subtract(lastBrowseReset);
			var browseTickPostpone = timeSinceLastBrowseReset.TotalMilliseconds;

			// Both bounds must hold, so a tick 1500 ms after the last reply returns here and one
			// at 3000 ms goes on; this return comes before the timer is disabled, so it keeps
			// running.
			if (pollingTickPostpone < MaxPollingTickPostpone && pollingTickPostpone < 2000) // 2000 says Bonjour
			{
				Log("Skipping polling this time because request/response has recently occurred");
				return;
			}

			if (pollingTimer != null)
			{
				// The timer stays off while the tick works so ticks don't overlap; the finally
				// block turns it back on.
				pollingTimer.Enabled = false;
			}
			try
			{
				UpdateNetworkIndexMap();

				// Search again to make sure we find services that may otherwise have been ignored
				if (browseTickPostpone > ResetBrowseInterval)
				{
					// E.g. 52000 ms since the last reset: every handle, pending resolvers and
					// queries included, is dropped and new browsers are opened.
					lastBrowseReset = DateTime.Now;
					DisposeServiceRefs();
					StartBrowse();
				}
				else
				{
					// Items whose addresses expired are collected here and their Changed events
					// are raised after the serviceList lock is released.
					var changedItems = new List<MDNSServiceItem>();
					lock (serviceList)
					{
						// Search for resolve-records that need updating
						foreach (var serviceItem in serviceList)
						{
							var mdnsItem = serviceItem.Value;
							// Drops addresses not seen for 20000 ms and reports whether any went.
							if (mdnsItem.RemoveAddressesOlderThan(MaxAddressAge))
							{
								changedItems.Add(mdnsItem);
							}
							var nameSplit = mdnsItem.FullName.Split('.');
							// An unescaped name such as 'My Printer._ipp._tcp.local.' splits into
							// five parts, the last empty; a name holding another dot gives a
							// different count and is only logged.
							if (nameSplit.Length != 5)
							{
								Log(String.Format("MDNS.PollingTick: {0} does not contain five dots: name._type1._type2.local.", mdnsItem.FullName));
							}
							else
							{
								var name = nameSplit[0];
								var type = nameSplit[1];
								var type2 = nameSplit[2];
								var domain = nameSplit[3] + ".";
								var type_str = type + "." + type2 + ".";
								// Feeding the parts back as an Add reply makes OnBrowseReply open
								// a resolver if none is pending, so host, port and address get
								// refreshed; for the example above domain is 'local.' and type_str
								// '_ipp._tcp.'.
								OnBrowseReply(null, ServiceFlags.Add, 0, ErrorCode.NoError, name, type_str, domain);
							}
						}
					}
					// With no item or handle given, this only sweeps resolvers and queries older
					// than 5000 ms.
					RemoveServiceRefItems(null, null);

					foreach (var item in changedItems)
					{
						RaiseChangedService(item.FullName, item);
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex, "PollingTick");
			}
			finally
			{
				if (pollingTimer != null)
				{
					// Checked under the same lock Disconnect uses, so the timer stays off once
					// disconnected.
					lock (pollingTimer)
					{
						if (!disconnected)
						{
							pollingTimer.Enabled = true;
						}
					}
				}
			}
		}
		/// <summary>
		/// Returns the first handle with matching kind and id, or null; the lock is released before
		/// the caller uses the result.
		/// </summary>
		private ServiceRefItem FindServiceRefItem(string id, ServiceRefType type)
		{
			lock (serviceRefList)
			{
				foreach (var item in serviceRefList)
				{
					if (item.Type == type && item.Id == id)
					{
						return item;
					}
				}
			}
			return null;
		}
		/// <summary>
		/// Removes the given item or the item holding the given handle, plus every resolver or
		/// query older than 5000 ms; browsers go only when named. Removals are gathered first
		/// because the list can't change inside the foreach.
		/// </summary>
		private void RemoveServiceRefItems(ServiceRefItem searchItem, ServiceRef searchRef)
		{
			lock (serviceRefList)
			{
				var now = DateTime.Now;
				var removeList = new List<ServiceRefItem>();
				foreach (var item in serviceRefList)
				{
					if ((searchItem != null && searchItem == item)
					 || (searchRef != null && searchRef == item.Ref))
					{
						removeList.Add(item);
					}
					else if (item.Type != ServiceRefType.Browser)
					{
						var createdElapsed = now.Subtract(item.Created).TotalMilliseconds;
						if (createdElapsed > MaxServiceRefItemAge)
						{
							removeList.Add(item);
						}
					}
				}
				foreach (var item in removeList)
				{
					item.Dispose();
					serviceRefList.Remove(item);
				}
			}
		}

		/// <summary>
		/// Browse callback: a removal closes the service's resolvers and drops the service; an add
		/// opens a resolver unless one is already pending for that name.
		/// </summary>
		private void OnBrowseReply(ServiceRef browseRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode, string name, string type, string domain)
		{
			try
			{
				// Stamped even for error replies, so PollingTick treats any reply as recent
				// traffic.
				lastResponse = DateTime.Now;

				if (errorCode != ErrorCode.NoError)
				{
					return;
				}

				// type and domain arrive with trailing dots, so 'My\032Printer' + '.' +
				// '_ipp._tcp.' + 'local.' becomes 'My Printer._ipp._tcp.local.', the same key
				// serviceList uses.
				var fullName = MDNSServiceItem.RemoveEscaping(name + "." + type + domain);

				// Without the Add flag the reply is a removal; MoreComing alone only says further
				// replies follow.
				if (flags == 0 || flags == ServiceFlags.MoreComing)
				{
					ServiceRefItem resolveRef;
					// Loops until none is left, in case several resolvers carry the same name.
					while ((resolveRef = FindServiceRefItem(fullName, ServiceRefType.Resolver)) != null)
					{
						lock (serviceRefList)
						{
							resolveRef.Dispose();
							serviceRefList.Remove(resolveRef);
						}
					}

					// Matches by prefix, see RemoveServiceItem.
					RemoveServiceItem(fullName);
				}
				else
				{
					if (FindServiceRefItem(fullName, ServiceRefType.Resolver) == null)
					{
						lock (serviceRefList)
						{
							// Interface 0 resolves on all interfaces; replies go to
							// OnResolveReply.
							var resolveServiceRef = DNSService.Resolve(0, 0, name, type, domain, OnResolveReply);
							serviceRefList.Add(new ServiceRefItem(ServiceRefType.Resolver, resolveServiceRef, fullName));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex, "MDNS.OnBrowseReply");
			}
		}
		
		/// <summary>
		/// Sometimes we will recieve index 2147483647 for status so we must guard against this by checking its range
		/// </summary>
		/// <param name="interfaceIndex"></param>
		/// <returns></returns>
		private static bool IsValidInterfaceIndex(int interfaceIndex)
		{
			// Accepts 1 through 999; zero, negatives and anything from 1000 up are rejected.
			return interfaceIndex > 0 && interfaceIndex < 1000;
		}
		
		/// <summary>
		/// Resolve callback: stores or updates host, port and TXT, raises Added or Changed, then
		/// starts an A-record query on the reply's interface unless the reply is local or its index
		/// is out of range.
		/// </summary>
		private void OnResolveReply(ServiceRef resolveRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode, string fullNameEscaped, string hostName, int port, byte[] txtRecord)
		{
			try
			{
				lastResponse = DateTime.Now;

				if (errorCode != ErrorCode.NoError)
				{
					return;
				}

				// DNS-SD API says that the full name has escaped elements so we need to remove those to make a proper full name.
				var fullName = MDNSServiceItem.RemoveEscaping(fullNameEscaped);
				
				// With flags 0 the resolver for this name is closed now; other flags leave it open
				// until the 5000 ms sweep in PollingTick.
				if (flags == 0)
				{
					// Remove the resolv request we have made
					var resolveRef2 = FindServiceRefItem(fullName, ServiceRefType.Resolver);
					if (resolveRef2 != null)
					{
						lock (serviceRefList)
						{
							resolveRef2.Dispose();
							serviceRefList.Remove(resolveRef2);
						}
					}
				}
				
				// Add or update service item						
				var thisServiceItem = new MDNSServiceItem(fullName, hostName, 0, port, txtRecord);

				// newService and changedService pick the event raised once the lock is released;
				// checkQueryAgain stays true only for a usable interface index.
				var newService = false;
				var changedService = false;
				var checkQueryAgain = true;

				lock (serviceList)
				{
					MDNSServiceItem existingServiceItem;
					if (!serviceList.TryGetValue(fullName, out existingServiceItem))
					{
						serviceList.Add(fullName, thisServiceItem);
						newService = true;
					}
					else
					{
						// An existing item keeps its addresses; only host, name, port and TXT are
						// compared and copied.
						if (existingServiceItem.CopyFrom_ExceptAddresses(thisServiceItem))
						{
							changedService = true;
						}
					}
					
					// Switches to the stored instance so later address updates land on the item in
					// the list, not on the temporary one.
					thisServiceItem = serviceList[fullName];
				}

				if (interfaceIndex == LocalHostInterfaceIndex)
				{
					var location = new MDNSServiceItemLocation(IPAddress.Loopback, null, LocalHostInterfaceIndex);
					if (thisServiceItem.AddOrUpdateAddress(location))
					{
						// A new service already gets an Added event, so its first address doesn't
						// also count as a change.
						if (!newService)
						{
							changedService = true;
						}
					}
					checkQueryAgain = false;
				}
				else if (!IsValidInterfaceIndex(interfaceIndex))
				{
					Log(String.Format("MDNS.OnResolveReply: Interface index {0} is not valid for service {1} on host {2}",
						interfaceIndex, fullNameEscaped, hostName));
					checkQueryAgain = false;
				}

				if (newService)
				{
					RaiseAddedService(thisServiceItem.FullName, thisServiceItem);
				}
				if (changedService)
				{
					RaiseChangedService(thisServiceItem.FullName, thisServiceItem);
				}
				
				if (checkQueryAgain)
				{
					// Make sure we don't already have the query registered
					string hostNameRef = fullName + interfaceIndex.ToString();
					// The key joins name and index, e.g. 'My Printer._ipp._tcp.local.' on index 3
					// gives 'My Printer._ipp._tcp.local.3'; a pending query with that key is not
					// opened twice.
					if (FindServiceRefItem(hostNameRef, ServiceRefType.Query) == null)
					{
						lock (serviceRefList)
						{
							// Asks for the host's IPv4 A record on the reply's interface only; the
							// answer arrives in OnQueryRecordReply.
							var hostResolveServiceRef = DNSService.QueryRecord(0,
								interfaceIndex, hostName ,kDNSServiceType_A,kDNSServiceClass_IN ,OnQueryRecordReply);
							serviceRefList.Add(new ServiceRefItem(ServiceRefType.Query, hostResolveServiceRef, hostNameRef));
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex, "MDNS.OnResolveReply");
			}
		}
		/// <summary>
		/// A-record callback: attaches the IPv4 address to every service on that host and closes
		/// each service's query for that interface.
		/// </summary>
		private void OnQueryRecordReply(ServiceRef sref, ServiceFlags flags, int ifindex, ErrorCode errorCode,
			string hostName, int rrType, int rrClass, byte[] rrData, int ttl)
		{
			try
			{
				lastResponse = DateTime.Now;

				if (rrType != kDNSServiceType_A || rrClass != kDNSServiceClass_IN)
				{
					Log(String.Format("MDNS.OnQueryRecordReply: unexpected type {0} or class {1}", rrType, rrClass));
					return;
				}

				// IPAddress throws for data that is neither 4 nor 16 bytes, which the catch below
				// logs; 16 bytes give IPv6, rejected next.
				var ipAddress = new IPAddress(rrData);
				if (ipAddress == null || ipAddress.AddressFamily != AddressFamily.InterNetwork)
				{
					Log(String.Format("MDNS.OnQueryRecordReply: address was not IPv4 {0} for hostname {1}", ipAddress, hostName));
					return;
				}

				var list = new List<MDNSServiceItem>();
				lock (serviceList)
				{
					// Several services can share one host, so each of them gets the address.
					foreach (MDNSServiceItem item in serviceList.Values)
					{
						if (item.HostName == hostName)
						{
							list.Add(item);
						}
					}
				}
				if (list.Count == 0)
				{
					Log(String.Format("MDNS.OnQueryRecordReply: unable to find already existing service item for hostname {0}", hostName));
					return;
				}

				// Null when the index isn't in the map, e.g. an interface that came up since the
				// last poll; the address is stored anyway.
				var networkInterface = GetIPv4NetworkInterface(ifindex);
				foreach (var item in list)
				{
					if (item.AddOrUpdateAddress(new MDNSServiceItemLocation(ipAddress, networkInterface, ifindex)))
					{
						RaiseChangedService(item.FullName, item);
					}

					// Remove query ref now we have our reply					
					string hostNameRef = item.FullName + ifindex.ToString();

					// Same key OnResolveReply built, so the query opened for this service on this
					// interface is released.
					ServiceRefItem foundHostResolvReference = FindServiceRefItem(hostNameRef, ServiceRefType.Query);
					if (foundHostResolvReference != null)
					{
						lock (serviceRefList)
						{
							foundHostResolvReference.Dispose();
							serviceRefList.Remove(foundHostResolvReference);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log(ex, "MDNS.OnQueryRecordReply");
			}
		}
		
		/// <summary>
		/// Removes only the first service whose full name starts with the given name, then raises
		/// Removed outside the lock with that key.
		/// </summary>
		private void RemoveServiceItem(string fullName)
		{
			string searchString = null;
			// Find the corresponding service name
			lock (serviceList)
			{
				foreach (var item in serviceList)
				{
					if (item.Value.FullName.StartsWith(fullName))
					{
						searchString = item.Key;
						break;
					}
				}
				if (searchString != null)
				{
					serviceList.Remove(searchString);
				}
			}
			if (searchString != null)
			{
				RaiseRemovedService(searchString);
			}
		}
		
		/// <summary>
		/// Rebuilds the map from interfaces that are up and support IPv4, keyed by their IPv4
		/// index; an interface whose properties throw is logged and skipped.
		/// </summary>
		private void UpdateNetworkIndexMap()
		{
			try
			{
				lock (networkIndexMap)
				{
					networkIndexMap.Clear();
					NetworkInterface[] nets = NetworkInterface.GetAllNetworkInterfaces();
					foreach (var net in nets)
					{
						if (net.OperationalStatus != OperationalStatus.Up || !net.Supports(NetworkInterfaceComponent.IPv4))
						{
							continue;
						}
						try
						{
							var properties = net.GetIPProperties();
							if (properties == null)
							{
								continue;
							}
							var prop = properties.GetIPv4Properties();
							if (prop == null)
							{
								continue;
							}
							networkIndexMap.Add(prop.Index, net);
						}
						catch (NetworkInformationException ex)
						{
							Log(string.Format("MDNS.UpdateNetworkIndexMap GetIPv4Properties: Exception {0}", ex));
						}
					}
				}
			}
			catch (NetworkInformationException ex)
			{
				Log(string.Format("MDNS.UpdateNetworkIndexMap GetAllNetworkInterfaces: Exception {0}", ex));
			}
		}

		private NetworkInterface GetIPv4NetworkInterface(int index)
		{
			lock (networkIndexMap)
			{
				NetworkInterface found;
				if (networkIndexMap.TryGetValue(index, out found))
				{
					return found;
				}
				return null;
			}
		}
	}
}
