/*
 * Builds the labelled list of servers shown at login and holds the user's choice.
 * GetAvailableServerList asks the manikin for discovered servers, labels each one with version and
 * session status, notes whether this computer's engine answered, and stores the pairs in
 * serverList. The SelectedId setter looks the chosen id up in that same list under the same lock,
 * or wraps typed text in a new ManikinInfo. SelectedServerAddress turns the selection into the
 * string LoginController passes to Connect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalrevelSimulatorAPI;
using System.Net.NetworkInformation;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;

namespace Common.Model
{
    public class LoginModel : INotifyPropertyChanged
    {
        private IManikin manikin;

        public event PropertyChangedEventHandler PropertyChanged;

        #region SimulationControlSettings

        // Cached DNS lookups, want to use the hostname if its a PC with a weird name(could be anything).
        private SortedList<string, string> dnsCache = new SortedList<string, string>();

        /// <summary>
        /// Set only through SelectedId; null until the form pushes a choice.
        /// </summary>
        private ManikinInfo selectedManikin;
        /// <summary>
        /// Reset to false at the start of every scan and set when a compatible server reports this
        /// machine's host name.
        /// </summary>
        private bool localManikinReplied;

        /// <summary>
        /// Pairs of display label and server info. The list is cleared and refilled on each scan,
        /// and both the scan and the SelectedId setter lock on it.
        /// </summary>
        private List<Tuple<string, ManikinInfo>> serverList = new List<Tuple<string,ManikinInfo>>();

        public LoginModel(IManikin manikin)
        {
            this.manikin = manikin;
        }

        public string SelectedServerAddress
        {
            get
            {
                if (selectedManikin == null)
                {
                    return null;
                }

                if (selectedManikin.AddressList == null || selectedManikin.AddressList.Count() == 0)
                {
                    // This is relevant when starting up the same server as the one doing auto discovery:
                    // When discovery is started the ManikinInfo.AddressList is empty so we cannot pick the address
                    // from there like we do when the manikinInfo is received over the network, so fall back to 
                    // using the name, hoping that it's in a DNS or that the server uses NetBIOS(obsolete these days).
                    return selectedManikin.ComputerName;
                }

                // Uses only the first entry of the address list, with its Item1 turned into text
                // for Connect.
                return selectedManikin.AddressList.First().Item1.ToString();
            }
        }

        public string SelectedId
        {
            get
            {
                if (selectedManikin == null)
                {
                    return null;
                }
                return selectedManikin.Id;
            }
            set
            {
                // Find the manikin in the serverlist which has the desired id
                if (value == null)
                {
                    selectedManikin = null;
                }

                bool found;
                // Ids are compared with ==, so typed text that equals a discovered id selects that
                // discovered server.
                lock (serverList)
                {
                    found = false;
                    foreach (Tuple<string, ManikinInfo> tuple in serverList)
                    {
                        String id = tuple.Item2.Id;
                        if (id == value)
                        {
                            selectedManikin = tuple.Item2;
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        // If the server was not reported by the discovery or we didn't use the discovery at all
                        // then we have manually entered a server name or address, or just have no server name
                        // at all.
                        selectedManikin = new ManikinInfo()
                        {
                            ComputerName = value, // If there was none it doesn't matter, then we explicitly know that we don't have a server name.
                            Id = null
                        };
                    }
                }
            }
        }

        public bool LocalManikinReplied
        {
            get { return localManikinReplied; }
        }


        /// <summary>
        /// Scans the network for manikin servers and then returns the list of available ones.
        /// </summary>
        /// <returns>The all available discovered manikin servers.</returns>
        public List<Tuple<string,ManikinInfo>> GetAvailableServerList()
        {
            lock (serverList)
            {
                serverList.Clear();
                localManikinReplied = false;

                // Only major and minor are compared. Example: ours 3.1.7 and a server's 3.2.0 give
                // "3.1" and "3.2", so the label becomes "NAME (Incompatible version: 3.2. Ours is
                // 3.1)". Build and revision differences are ignored.
                Version wantedVersion = new Version(manikin.GetVersion());
                string wantedVersionString = wantedVersion.Major + "." + wantedVersion.Minor;

                var discoveryList = manikin.GetDiscoveryList();
                foreach (ManikinInfo info in discoveryList)
                {
                    Version version = new Version(info.Version);
                    String versionString = version.Major + "." + version.Minor;
                    String label = info.ComputerName;

                    if (wantedVersionString != versionString)
                    {
                        label += " (Incompatible version: " + versionString + ". Ours is " + wantedVersionString + ")";
                    }
                    else
                    {
                        try
                        {
                            // Incompatible servers skip this block, so they never set
                            // localManikinReplied and get no status text.
                            if (info.ComputerName == Dns.GetHostName())
                            {
                                // The sim engine on this computer is running.
                                localManikinReplied = true;
                            }

                            // A non-empty PhysicalCheck takes precedence over SessionMaster, so at
                            // most one status suffix is added.
                            if (info.PhysicalCheck != "")
                            {
                                label += " (Pulse checked)";
                            }
                            else if (info.SessionMaster != "")
                            {
                                label += " (Simulation running, started by ";

                                String sessionMaster = info.SessionMaster;
                                // Keeps the text before the first space. Example: "PC7 extra"
                                // becomes "PC7"; a space at index 0 leaves the value whole.
                                if (sessionMaster.IndexOf(" ") > 0)
                                {
                                    sessionMaster = sessionMaster.Substring(0, sessionMaster.IndexOf(" ")).Trim();
                                }

                                // Each name is resolved at most once per model. A successful
                                // lookup caches the host name and a failed one caches the name
                                // itself, so later scans reuse the stored result without another
                                // DNS call.
                                if (dnsCache.ContainsKey(sessionMaster))
                                {
                                    sessionMaster = dnsCache[sessionMaster];
                                }
                                else
                                {
                                    try
                                    {
                                        String oldAddress = sessionMaster;
                                        sessionMaster = Dns.GetHostEntry(sessionMaster).HostName;
                                        dnsCache[oldAddress] = sessionMaster;
                                    }
                                    catch (Exception)
                                    {
                                        dnsCache[sessionMaster] = sessionMaster;
                                    }
                                }

                                // Example label: "HOST (Simulation running, started by
                                // MASTER/SERVER)".
                                label += sessionMaster + "/" + info.SessionServer + ")";
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure while building the status text is reported to the manikin,
                            // and the server is still listed with the label built so far.
                            manikin.ReportException(ex, "SelectManikinForm.updateAvailableManikins: " + ex.Message);
                        }
                    }

                    serverList.Add(new Tuple<String, ManikinInfo>(label, info));
                }

                return serverList;
            }
        }

        #endregion // SimulationControlSettings

    }
}
