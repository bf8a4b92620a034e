/*
 * Discovers controller computers on the local networks and keeps a sorted-on-demand list of their
 * names and addresses. Constructing an instance starts a sender thread and a listener thread at
 * once. The sender broadcasts a fixed query from each IPv4 adapter about every two seconds, and
 * the listener records UDP replies. When the MulticastCompatibilityMode setting is 'true', a third
 * thread also records messages sent to a multicast group. A message carries a computer name, which
 * is added with the sender's address, or that name followed by ':REMOVE', which deletes it. Both
 * listeners change ComputerList under listLock and raise PropertyChanged with
 * 'ManikinListUpdated'; EndListener stops the threads by setting a flag and closing the sockets.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.ComponentModel;
using System.Configuration;


namespace ManikinUpdateClient
{
    /// <summary>
    /// System to find available controller computers
    /// </summary>
    class GetManikinIPs : INotifyPropertyChanged
    {
        #region Variables
        //List variables

        Dictionary<string, IPAddress> ComputerList;
        /// <summary>
        /// Read by all three threads without a lock; volatile makes the value set by EndListener
        /// visible to their loop checks.
        /// </summary>
        volatile bool _ShouldStop;

        Thread m_BroadCastListenerThread;
        Thread m_BroadcastThread;
        Thread m_MulticastReceiveThread;

        private object listLock;//multithreading lock

        /// <summary>
        /// Created on the listener thread but closed by EndListener from another thread, so a
        /// blocked Receive throws and the loop can see _ShouldStop.
        /// </summary>
        UdpClient udpClient;
        MulticastReceiver multicastReceiver;

        /// <summary>
        /// Milliseconds the sender thread waits before its first adapter scan and first broadcast.
        /// </summary>
        int m_StartDelay;
        #endregion

        #region Constructor

        public GetManikinIPs()
        {
            m_StartDelay = 0;
             Initialize();
        }

        public GetManikinIPs(int startDelay)
        {
            m_StartDelay = startDelay;
             Initialize();
        }

        private void Initialize()
        {
            ComputerList = new Dictionary<string, IPAddress>();
            listLock = new object();

            m_BroadCastListenerThread = new Thread(new ThreadStart(BroadCastResponseListener));
            m_BroadCastListenerThread.Start();

            m_BroadcastThread = new Thread(new ThreadStart(BroadCastSender));
            m_BroadcastThread.Start();

            // Unless the setting is exactly 'true', multicastReceiver stays null and EndListener
            // skips it.
            if (ConfigurationManager.AppSettings.Get("MulticastCompatibilityMode") != null && ConfigurationManager.AppSettings.Get("MulticastCompatibilityMode").Equals("true"))
            {
                m_MulticastReceiveThread = new Thread(new ThreadStart(MulticastListener));
                m_MulticastReceiveThread.Start();
            }
        }
        #endregion
        #region OnNotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Called from the listener threads while listLock is held, so subscribers run on a
        /// background thread.
        /// </summary>
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion


        private void BroadCastSender()
        {
            System.Threading.Thread.Sleep(m_StartDelay);
            //Collect network adapters and BroadCasters

            string computerName = Dns.GetHostName().ToString();//Gets the own hostname
            LinkedList<BroadCaster> BroadCastNetworks = new LinkedList<BroadCaster>();
            // Adapters are scanned before the loop and again after each round, so a new adapter
            // gets queries from the next round on; BroadCasters are only added, never removed.
            checkforNewNetworks(ref computerName, ref BroadCastNetworks);
            
            while (!_ShouldStop)
            {
                //Broadcast the query on every subnet
                foreach (BroadCaster b in BroadCastNetworks)
                {
                    b.Send(Encoding.ASCII.GetBytes("ANY_LANVIVIA_UPDATESERVICE?"));
                }
                checkforNewNetworks(ref computerName, ref BroadCastNetworks);
                Thread.Sleep(2000);
            }

            //Close all network adapters
            foreach (BroadCaster b in BroadCastNetworks)
            {
                b.Close();
            }
        }

        /// <summary>
        /// Gives each new IPv4 address its own BroadCaster on a port one above the highest in use,
        /// starting at 16001. With an empty list and two addresses, the first gets 16001 and the
        /// second 16002.
        /// </summary>
        private void checkforNewNetworks(ref String HostName, ref LinkedList<BroadCaster> list)
        {
            int port = 16000;//Port to send broadcast to
            IPAddress[] localHosts = Dns.GetHostAddresses(HostName);//Gets network adapters IP addresses
            foreach (IPAddress ha in localHosts)//For each network adapter
            {
                if (System.Net.Sockets.AddressFamily.InterNetwork == ha.AddressFamily) //IPv4 adapter
                {
                    bool found = false;
                    foreach (BroadCaster b in list)
                    {
                        //Evade double BroadCaster Port Allocations
                        if (b.getPort > port)
                        {
                            port = b.getPort;
                        }
                        if (b.getIP.Equals(ha))//If this IP already have a BroadCaster
                        {
                            found = true;//Do not create a new one
                        }
                    }
                    if (!found) //Found new network adapter
                    {
                        BroadCaster bc = new BroadCaster(ha, ++port);//Create a new BroadCaster for this adapter
                        list.AddFirst(bc);//Put in list of BroadCasters
                    }
                }
            }
        }

        private void MulticastListener()
        {
            IPAddress[] localHosts = Dns.GetHostAddresses(Dns.GetHostName().ToString());//Get all of localhosts IPs

            // Kept in the field so EndListener can close it and end a blocked Receive.
            MulticastReceiver receiver = multicastReceiver = new MulticastReceiver();
            // join each adapter that is supporting multicast receiving
            foreach (IPAddress ha in localHosts)
            {
                if (ha.AddressFamily == AddressFamily.InterNetwork)
                {
                    receiver.JoinMulticastGroup(ha);
                }
            }

            //Receive messages

            while (!_ShouldStop)
            {
                byte[] receiveBytes;
                try
                {
                    // The filter swallows the exception only when a stop was requested; other
                    // exceptions are not caught here.
                    receiveBytes = receiver.Receive();
                }
                catch (Exception) when (_ShouldStop)
                {
                    return; // EndListener closed the receiver, which left the group
                }
                string receiveString = Encoding.ASCII.GetString(receiveBytes);

                lock (listLock)
                {
                    //process computername and corresponding ip adress
                    //processing commands
                    if (receiveString.Contains(":REMOVE"))
                    {
                        // The text before ':REMOVE' is the key, so 'PC1:REMOVE' deletes the entry
                        // a plain 'PC1' message added.
                        int startindex = receiveString.IndexOf(":REMOVE", 0);
                        if (ComputerList.ContainsKey(receiveString.Substring(0, startindex)))
                        {
                            ComputerList.Remove(receiveString.Substring(0, startindex));
                            NotifyPropertyChanged("ManikinListUpdated");
                        }
                    }
                    else
                    {
                        // A name already present keeps its first address, and repeats raise no
                        // notification.
                        if (!ComputerList.ContainsKey(receiveString))
                        {
                            // SendersIP holds the sender filled in by the Receive call above on
                            // this thread.
                            ComputerList.Add(receiveString, receiver.SendersIP);
                            NotifyPropertyChanged("ManikinListUpdated");
                        }
                    }
                }
                Thread.Sleep(100);
            }
            try
            {
                // Reached only when the loop ends without Receive throwing; if EndListener closed
                // the socket first, the ObjectDisposedException is ignored.
                receiver.DropMulticastGroup();
            }
            catch (ObjectDisposedException)
            {
                // EndListener closed the receiver first, which left the group
            }
        }

        private void BroadCastResponseListener()
        {
            // Binds to the port named by BroadCastResponsePort in the application settings.
            udpClient = new UdpClient(Convert.ToInt32(ConfigurationManager.AppSettings.Get("BroadCastResponsePort")));
            string returnData = null;
            while (!_ShouldStop)
            {
                // Any address and port 0 accept every sender; Receive overwrites this with the
                // actual sender, whose address is stored for new names.
                IPEndPoint RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

                try
                {
                    Byte[] receiveBytes = udpClient.Receive(ref RemoteIpEndPoint);
                    returnData = System.Text.Encoding.ASCII.GetString(receiveBytes);

                    lock (listLock)
                    {
                        //process computername and corresponding ip adress
                        //processing commands
                        if (returnData.Contains(":REMOVE"))
                        {
                            int startindex = returnData.IndexOf(":REMOVE", 0);
                            if (ComputerList.ContainsKey(returnData.Substring(0, startindex)))
                            {
                                ComputerList.Remove(returnData.Substring(0, startindex));
                                NotifyPropertyChanged("ManikinListUpdated");
                            }
                        }
                        else
                        {
                            if (!ComputerList.ContainsKey(returnData))
                            {
                                ComputerList.Add(returnData, RemoteIpEndPoint.Address);
                                NotifyPropertyChanged("ManikinListUpdated");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    //Dont print information, when ending program UDPClient is closed
                    if (!_ShouldStop)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
                Thread.Sleep(50);
            }
            udpClient.Close();
        }




        /// <summary>
        /// Get configured ips list
        /// </summary>
        public SortedList<string, IPAddress> GetList
        {
            get
            {
                // Copies under the lock, so callers can enumerate the result while the listeners
                // keep changing ComputerList; entries come out ordered by computer name.
                SortedList<string, IPAddress> ComputerListTemp;
                lock (listLock)
                {
                    ComputerListTemp = new SortedList<string, IPAddress>(ComputerList);
                }
                return ComputerListTemp;
            }
        }


        public void EndListener()
        {
            // The flag is set before the sockets close so the listeners' catch blocks treat the
            // resulting exceptions as a shutdown; the sender sees it on its next round and closes
            // its BroadCasters itself.
            _ShouldStop = true;
            udpClient.Close();
            if (multicastReceiver != null)
            {
                multicastReceiver.Close();
            }
        }
    }
}
