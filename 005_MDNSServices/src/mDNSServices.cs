#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using Apple.DNSSD;

#endregion

namespace MDNSServices {
    /// <summary>
    /// MDNSServiceArgs class that contains the arguments for Event Message <see cref="IMDNSService.ServiceAdded"/>, <see cref="IMDNSService.ServiceRemoved"/>. 
    /// </summary>
    public class MDNSServiceArgs : EventArgs {

        /// <summary>
        /// Initializes a new instance of the <see cref="MDNSServiceArgs"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="item">The item.</param>
        public MDNSServiceArgs(string name, MDNSServiceItem item) {
            Name = name;
            Item = item;
        }
        /// <summary>
        /// Gets the name of the service.
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// Gets the item of the MDNS service.
        /// </summary>
        public MDNSServiceItem Item { get; private set; }
    }

    /// <summary>
    /// MDNSServiceFactory use to created a instance for instance of <see cref="IMDNSService"/>
    /// </summary>
    public static class MDNSServiceFactory {
        /// <summary>
        /// Creates the IMDNSService from a service type list.
        /// </summary>
        /// <param name="serviceTypeList">List of the service type</param>
        /// <returns>Returns a instance of <see cref="IMDNSService"/></returns>
        public static IMDNSService CreateService(List<string> serviceTypeList) {
            return new MDNSServiceImpl(serviceTypeList);
        }
    }

    /// <summary>
    /// mDNSPublisher class that provide functionality to publish a service.
    /// </summary>
    public class mDNSPublisher : IDisposable {
        static readonly Regex typeRegex = new Regex("^_[a-z]+[0-9a-z-]*\\._(tcp|udp)$");

        private ServiceRef serviceRef;
        private String name;
        private String type;
        private int port;

        /// <summary>	
        /// Gets the unique id (the service name).
        /// </summary>
        public String Id {
            get { return name; }
            private set { name = value; }
        }

        /// <summary>
        /// Convert dictionary in a byte array with same format at BonjourSharp.
        /// </summary>
        private byte[] ToTxtRecord(Dictionary<string, string> dictionary) {
            if (dictionary == null || dictionary.Count == 0)
                return new byte[] { 0 };

            MemoryStream mem_stream = new MemoryStream();

            foreach (KeyValuePair<string, string> entry in dictionary) {
                if (entry.Key.Contains("=")) {
                    return null;
                }

                byte[] key = Encoding.UTF8.GetBytes(entry.Key);
                if (key.Length > 253) {
                    return null;
                }

                byte[] value = Encoding.UTF8.GetBytes(entry.Value ?? "");

                int len = key.Length + (value == null ? 0 : value.Length) + 1;
                if (len > 254) {
                    return null;
                }

                mem_stream.WriteByte((byte)len);
                mem_stream.Write(key, 0, key.Length);
                mem_stream.WriteByte((byte)'=');
                mem_stream.Write(value, 0, value.Length);
                Console.WriteLine(entry.Key + "=" + entry.Value);
            }

            return mem_stream.ToArray();
        }

        /// <summary>
        /// Determines whether the specified [force use] [mDNS status].
        /// </summary>
        /// <param name="forceUse">if set to <c>true</c> [force use].</param>
        /// <returns> Check the status of mDNSResponder</returns>
        private static bool mDNSStatus(bool forceUse = true) {
            switch (HandleService.getStatus) {
                case HandleService.ServiceStatus_t.NotInstalled:
                    if (forceUse) {
                        if (HandleService.installService()) {
                            return true;
                        }
                    }
                    return false;
                case HandleService.ServiceStatus_t.Paused:
                    return false;
                case HandleService.ServiceStatus_t.Stopped:
                    if (forceUse) {
                        if (HandleService.startService() == null) {
                            return true;
                        }
                    }
                    return false;
                case HandleService.ServiceStatus_t.Running:
                    return true;
            }
            return false;
        }

        private Dictionary<string, string> dataContent = new Dictionary<string, string>();
        private readonly object lockObj = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="mDNSPublisher"/> class.
        /// </summary>
        public mDNSPublisher() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="mDNSPublisher"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="textRecord">The text record.</param>
        /// <param name="port">The port.</param>
        public mDNSPublisher(mZalrevelDNSTypes type, Dictionary<string, String> textRecord = null, int port = 80) {
            Init(type, textRecord, port);
        }

        /// <summary>	
        /// Initializes a new instance of the mDNSPublisher class.
        /// </summary>
        public mDNSPublisher(String name, String type, Dictionary<String, String> textRecord = null, int port = 80) {
            Init(name, type, textRecord, port);
        }
        /// <summary>
        /// Initializes the publisher
        /// </summary>
        /// <param name="type">The type of information to publish</param>
        /// <param name="textRecord">Optinal textrecord to attach to the service</param>
        /// <param name="port">Optional port to announce</param>
        public void Init(mZalrevelDNSTypes type, Dictionary<String, String> textRecord = null, int port = 80) {
            var hostName = Dns.GetHostName();
            var process = Process.GetCurrentProcess();
            var processId = process.Id;
            var processName = process.ProcessName;

            // Special cases for client and servers that has a different name from the process
            if (processName == "VoiceConferenceApplication")
                processName = "VC";
            else if (processName == "ri_app")
                processName = "SE";
            else if (processName == "CtgServer")
                processName = "CT";

            var announcementName = hostName + ";" + processName + ";" + processId;
            var announcementType = type.ToString();
            //
            // WORKAROUND FOR MONO BUG FIX https://bugzilla.xamarin.com/show_bug.cgi?id=8293
            //
            announcementType = announcementType.Replace("_tcp", "._tcp");
            announcementType = announcementType.Replace("_udp", "._udp");
            Init(announcementName, announcementType, textRecord, port);
        }

        private void Init(String name, String type, Dictionary<String, String> textRecord, int port = 80) {
            if (name == null) throw new ArgumentNullException("name");
            if (type == null) throw new ArgumentNullException("type");
            if (!typeRegex.IsMatch(type)) throw new ArgumentOutOfRangeException("type must be on the form _app-proto._tcp or _app-proto._udp where 'app-proto' is your protocol, e.g. 'ctg-server2' or 'simlink'");
            if (port < 0 || port > 65535) throw new ArgumentOutOfRangeException("invalid port number");

            if (textRecord != null) {
                foreach (var entry in textRecord) {
                    SetRecord(entry.Key, entry.Value);
                }
            }

            this.name = name;
            this.type = type;
            this.port = port;
        }

        /// <summary>
        /// frees the resources consumed by the publisher
        /// </summary>
        public void Dispose() {
            UnPublish();
        }

        /// <summary>
        /// Occurs when reply to publish is received. Is false if some error occured
        /// </summary>
        public event PublishReplyEvent PublishReply;

        /// <summary>
        /// delegate definition used for reporting whether the servce was published successfully
        /// </summary>
        public delegate void PublishReplyEvent(bool ok);

        private void RegisterReply(ServiceRef sdRef, ServiceFlags flags, ErrorCode errorCode, string name, string regtype, string domain) {

            if (PublishReply != null) {
                if (errorCode == 0) {
                    PublishReply(true);
                }
                else {
                    PublishReply(false);
                }
            }
        }

        private void UpdateTxtRecord() {
            byte[] textData = ToTxtRecord(dataContent);
            lock (lockObj) {
                DNSService.UpdateRecord(serviceRef, null, 0, textData, 0);
            }
        }

        /// <summary>
        /// Publish the service. Throws <see cref="DNSSDException"/> if an error occurred (e.g. if mDNSResponder is not installed or not started).
        /// </summary>
        public void Publish() {
            UnPublish();
            byte[] textData = ToTxtRecord(dataContent);

            lock (lockObj) {
                serviceRef = DNSService.Register(0, 0, name, type, null, null, port, textData, RegisterReply);
            }
        }

        /// <summary>
        /// Stops publishing the service after <see cref="Publish">Publish()</see> has been called.
        /// </summary>
        public void UnPublish() {
            if (serviceRef != null) {
                lock (lockObj) {
                    serviceRef.Dispose();
                    serviceRef = null;
                }
            }
        }

        /// <summary>
        /// true if the service is currently published
        /// </summary>
        public Boolean IsPublished { get { return serviceRef != null; } }

        /// <summary>
        /// Sets a value that will be published once the service has been published
        /// </summary>
        /// <param name="key">The dictionary key for the given value</param>
        /// <param name="value">The value to publish. Once published the value can be looked up using this key</param>
        public void SetRecord(String key, String value) {
            dataContent[key] = value;
            if (IsPublished) {
                UpdateTxtRecord();
            }
        }
        /// <summary>
        /// Deletes a key from the dictionary
        /// </summary>
        /// <param name="key">The dictionary key to delete </param>
        public void DeleteRecord(String key) {
            dataContent.Remove(key);
            if (IsPublished) {
                UpdateTxtRecord();
            }
        }
        /// <summary>
        /// Adds all key value pairs from a given dictionary to the internal publish-ready dictionary
        /// </summary>
        /// <param name="records">Dictionary with key value pairs</param>
        public void SetRecords(Dictionary<String, String> records) {
            foreach (var kv in records) {
                dataContent[kv.Key] = kv.Value;
            }

            if (IsPublished) {
                UpdateTxtRecord();
            }
        }
        /// <summary>
        /// Gets a value from the internal dictionary
        /// </summary>
        /// <param name="key">The dictionary key</param>
        /// <returns>The value corresponding to the given key</returns>
        public String GetRecord(String key) {
            return dataContent.ContainsKey(key) ? dataContent[key] : "";
        }
        /// <summary>
        /// Clear all key value pairs from the internal dictionary
        /// </summary>
        public void ClearRecords() {
            dataContent.Clear();
        }
    }

    /// <summary>
    /// static class provide manipulate the mDNSResponder service
    /// </summary>
    public static class HandleService {
        /// <summary>
        /// Enum class to access service status.
        /// </summary>
        public enum ServiceStatus_t {
            ContinuePending = 0,
            Paused = 1,
            PausePending = 2,
            Running = 3,
            StartPending = 4,
            Stopped = 5,
            StopPending = 6,
            NotInstalled = 7,
            mDNSResponderDisabled = Stopped,
            mDNSResponderRunning = Running,
            mDNSResponderNotInstalled = NotInstalled,
            PlatformNotSupported = 8
        }
        /// <summary>
        /// Default service path.
        /// </summary>
        private const string m_DefaultServicePath = @".\";
        /// <summary>
        /// Path of the folder holding mdnsresponder.exe.
        /// </summary>
        private static string m_ServicePath = @".\";
        /// <summary>
        /// Gets or sets the service path.
        /// </summary>
        public static string servicePath {
            //if we need to exec sc.exe, delete the mdnsresponder.exe, or something,
            //the app need the privilage.
            get { return m_ServicePath; }
            set { m_ServicePath = value; }
        }

        public static ServiceStatus_t getStatus {
            get {
                var tempSc = new ServiceController();
                try {
                    tempSc.ServiceName = "Bonjour Service";
                    switch (tempSc.Status) {
                        case ServiceControllerStatus.ContinuePending:
                            return ServiceStatus_t.ContinuePending;
                        case ServiceControllerStatus.Paused:
                            return ServiceStatus_t.Paused;
                        case ServiceControllerStatus.PausePending:
                            return ServiceStatus_t.PausePending;
                        case ServiceControllerStatus.Running:
                            return ServiceStatus_t.Running;
                        case ServiceControllerStatus.StartPending:
                            return ServiceStatus_t.StartPending;
                        case ServiceControllerStatus.Stopped:
                            return ServiceStatus_t.Stopped;
                        case ServiceControllerStatus.StopPending:
                            return ServiceStatus_t.StopPending;
                    }
                } catch {
                    return ServiceStatus_t.NotInstalled;
                } finally {
                    tempSc.Dispose();
                }
                return ServiceStatus_t.NotInstalled;
            }
        }

        public static bool installService() {
            using (var p4ss = new Process()) {
                p4ss.StartInfo.UseShellExecute = true;
                p4ss.StartInfo.FileName = m_ServicePath + "mdnsresponder.exe";
                p4ss.StartInfo.Arguments = "-install";
                p4ss.StartInfo.CreateNoWindow = false;
                p4ss.Start();
                p4ss.WaitForExit();
                if (p4ss.ExitCode == 0) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Start the service
        /// </summary>
        /// <returns>Error description if got error , if no error then return NULL </returns>
        public static string startService() {
            string errStr = null;
            Process p = new Process();
            try {
                WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
                WindowsPrincipal wp = new System.Security.Principal.WindowsPrincipal(wi);
                bool isAdmin = wp.IsInRole(WindowsBuiltInRole.Administrator);

                // if the service not install, the return code will indicate this. 
                p.StartInfo.FileName = "sc.exe";
                p.StartInfo.Arguments = "start \"Bonjour Service\"";

                if (System.Environment.OSVersion.Version.Major >= 6 || !isAdmin) {
                    // we need to raise ourselves to administrator privilage.
                    p.StartInfo.Verb = "runas";
                }

                p.Start();
                p.WaitForExit(10000);

                // in win7, sc.exe return 5 if it don't has privilage.
                // it's weird... when we run the app by visual studio2010, the runas will be failed.
                // i don't know why, but it seams that VS will deny us to raise privilage....
                if (p.ExitCode != 0) {
                    var p1 = new Process();

                    p1.StartInfo.FileName = "net";
                    p1.StartInfo.Arguments = "helpmsg " + p.ExitCode;
                    p1.StartInfo.UseShellExecute = false;
                    p1.StartInfo.RedirectStandardOutput = true;
                    p1.Start();
                    errStr = p1.StandardOutput.ReadToEnd();
                    errStr = errStr.Trim();
                    p1.WaitForExit();
                    p1.Close();
                }
            } catch (Exception e) {
                errStr = e.Message;
            } finally {
                if (p != null) {
                    p.Close();
                }
            }
            return errStr;
        }
    }

    /// <summary>
    /// Represents advertised location for a special service instance. 
    /// A service instance could be accessed from multiple locations with the same IP Adress
    /// if it runs on a computer with multiple network interfaces attached.
    /// </summary>
    public class MDNSServiceItemLocation : IEqualityComparer<MDNSServiceItemLocation>, IComparable<MDNSServiceItemLocation> {
        public IPAddress IPAddress { get; private set; }
        public NetworkInterface NetworkInterface { get; private set; }
        public int InterfaceIndex { get; private set; }
        private DateTime lastObserved = DateTime.Now;

        private readonly string LoopbackAddress = IPAddress.Loopback.ToString();
        /// <summary>
        /// Initializes a new instance of the <see cref="MDNSServiceItemLocation"/> class.
        /// </summary>
        /// <param name="ipAddress">Service instance IP Adress</param>
        /// <param name="networkInterface">Network interface of IP Adress</param>
        /// <param name="interfaceIndex">Network interface index</param>
        public MDNSServiceItemLocation(IPAddress ipAddress, NetworkInterface networkInterface, int interfaceIndex) {
            IPAddress = ipAddress;
            NetworkInterface = networkInterface;
            InterfaceIndex = interfaceIndex;
        }

        public DateTime LastObserved {
            get { return lastObserved; }
            set { lastObserved = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MDNSServiceItemLocation"/> class.
        /// </summary>
        /// <param name="ipAddress">Service instance IP Adress</param>
        /// <param name="networkInterface">Network interface of IP Address</param>
        public MDNSServiceItemLocation(IPAddress ipAddress, NetworkInterface networkInterface) {
            IPAddress = ipAddress;
            NetworkInterface = networkInterface;
            InterfaceIndex = -1;

            if (NetworkInterface != null && NetworkInterface.Supports(NetworkInterfaceComponent.IPv4)) {
                IPInterfaceProperties ipProperties = NetworkInterface.GetIPProperties();
                if (ipProperties != null) {
                    IPv4InterfaceProperties ipv4Properties = ipProperties.GetIPv4Properties();
                    if (ipv4Properties != null) {
                        InterfaceIndex = ipv4Properties.Index;
                    }
                }
            }
        }

        public override string ToString() {
            return IPAddress.ToString();
        }

        public bool Equals(MDNSServiceItemLocation x, MDNSServiceItemLocation y) {
            return x.IPAddress.ToString() == y.IPAddress.ToString();
        }

        public int GetHashCode(MDNSServiceItemLocation a) {
            return a.IPAddress.ToString().GetHashCode();
        }

        private static bool IsWireless(NetworkInterface nif) {
            if (nif == null) {
                return false;
            }
            return nif.NetworkInterfaceType == NetworkInterfaceType.Wireless80211;
        }

        /// <summary>
        /// Order location with loopback before all other, and ethernet ip addresses before wireless ip addresses
        /// </summary>
        /// <param name="other">Other location to compare to</param>
        /// <returns>An integer that indicates whether the current instance precedes, or follows the other object
        /// in the sort order</returns>
        public int CompareTo(MDNSServiceItemLocation other) {
            string thisIp = IPAddress.ToString();
            string otherIp = other.IPAddress.ToString();

            // Handle loopback
            bool thisIsLoopback = thisIp == LoopbackAddress;
            bool otherIsLoopback = otherIp == LoopbackAddress;
            if (thisIsLoopback && !otherIsLoopback)
                return -1;
            if (!thisIsLoopback && otherIsLoopback)
                return 1;

            // Handle wireless
            bool thisIsWireless = IsWireless(this.NetworkInterface);
            bool otherIsWireless = IsWireless(other.NetworkInterface);
            if (thisIsWireless && !otherIsWireless)
                return 1;
            if (!thisIsWireless && otherIsWireless)
                return -1;

            return thisIp.CompareTo(otherIp);
        }
    }

    /// <summary>
    /// Helper class to store ServiceRefs together with a type and creation time. Used internally by mDNSServices classes
    /// </summary>
    class ServiceRefItem : IDisposable {
        public ServiceRefType Type { get; private set; }
        public DateTime Created { get; private set; }
        public ServiceRef Ref { get; private set; }
        public string Id { get; private set; }

        public ServiceRefItem(ServiceRefType type, ServiceRef sref, string id = null) {
            this.Type = type;
            this.Ref = sref;
            Created = DateTime.Now;
            Id = id;
        }


        /// <summary>
        /// Releases the ServiceRef, if any
        /// </summary>
        public void Dispose() {
            if (Ref != null) {
                Ref.Dispose();
            }
            Ref = null;
        }
    }

}
