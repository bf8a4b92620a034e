// Stand-in for the Bonjour SDK's .NET API Apple.DNSSD (dnssd.NET, not served by any registry): the calls
// MDNSServices makes, handed on to the multicast DNS library Makaretu.Dns.Multicast (NuGet).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using Makaretu.Dns;

namespace Apple.DNSSD
{
    [Flags]
    public enum ServiceFlags
    {
        MoreComing = 0x1,
        Add = 0x2,
        Default = 0x4,
        NoAutoRename = 0x8,
        Shared = 0x10,
        Unique = 0x20,
        BrowseDomains = 0x40,
        RegistrationDomains = 0x80
    }

    public enum ErrorCode
    {
        NoError = 0,
        Unknown = -65537,
        NoSuchName = -65538,
        BadParam = -65540
    }

    public delegate void DNSServiceBrowseReply(ServiceRef sdRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode,
        string serviceName, string regtype, string replyDomain);
    public delegate void DNSServiceResolveReply(ServiceRef sdRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode,
        string fullName, string hostName, int port, byte[] txtRecord);
    public delegate void DNSServiceQueryRecordReply(ServiceRef sdRef, ServiceFlags flags, int interfaceIndex, ErrorCode errorCode,
        string fullName, int rrtype, int rrclass, byte[] rdata, int ttl);
    public delegate void DNSServiceRegisterReply(ServiceRef sdRef, ServiceFlags flags, ErrorCode errorCode,
        string name, string regtype, string domain);

    /// <summary>A record added to a registration (unused here: the TXT record is updated with a null RecordRef).</summary>
    public class RecordRef
    {
    }

    /// <summary>An operation in progress (browse, resolve, query, registration); Dispose ends it.</summary>
    public class ServiceRef : IDisposable
    {
        internal Action Stop;
        internal ServiceProfile Profile;

        public void Dispose()
        {
            Action stop = Stop;
            Stop = null;
            if (stop != null) stop();
        }
    }

    public static class DNSService
    {
        const int LocalHostInterfaceIndex = 10000001;
        static readonly object sync = new object();
        static MulticastService mdns;
        static ServiceDiscovery discovery;

        static ServiceDiscovery Discovery
        {
            get
            {
                lock (sync)
                {
                    if (discovery == null)
                    {
                        mdns = new MulticastService { UseIpv6 = false };
                        discovery = new ServiceDiscovery(mdns);
                        mdns.Start();
                    }
                    return discovery;
                }
            }
        }

        static string[] Labels(string name)
        {
            return name.TrimEnd('.').Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static string Escape(string label)
        {
            return label.Replace("\\", "\\\\").Replace(".", "\\.").Replace(" ", "\\032");
        }

        static List<string> TxtStrings(byte[] txt)
        {
            var result = new List<string>();
            for (int i = 0; txt != null && i < txt.Length; i += txt[i] + 1)
                if (txt[i] > 0 && i + 1 + txt[i] <= txt.Length)
                    result.Add(Encoding.UTF8.GetString(txt, i + 1, txt[i]));
            return result;
        }

        static byte[] TxtBytes(IEnumerable<string> strings)
        {
            var bytes = new List<byte>();
            foreach (string s in strings)
            {
                byte[] b = Encoding.UTF8.GetBytes(s);
                bytes.Add((byte)b.Length);
                bytes.AddRange(b);
            }
            return bytes.Count == 0 ? new byte[] { 0 } : bytes.ToArray();
        }

        /// <summary>The index of the local interface an answer came in on (by the sender's subnet).</summary>
        static int InterfaceIndex(IPEndPoint remote)
        {
            if (remote == null || IPAddress.IsLoopback(remote.Address)) return LocalHostInterfaceIndex;
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                try
                {
                    IPInterfaceProperties props = nic.GetIPProperties();
                    foreach (UnicastIPAddressInformation a in props.UnicastAddresses)
                    {
                        if (a.Address.AddressFamily != AddressFamily.InterNetwork || a.IPv4Mask == null) continue;
                        byte[] local = a.Address.GetAddressBytes(), mask = a.IPv4Mask.GetAddressBytes(), other = remote.Address.GetAddressBytes();
                        bool same = true;
                        for (int i = 0; i < 4; i++) same &= (local[i] & mask[i]) == (other[i] & mask[i]);
                        if (same) return props.GetIPv4Properties().Index;
                    }
                }
                catch (NetworkInformationException) { }
            }
            return LocalHostInterfaceIndex;
        }

        public static ServiceRef Register(ServiceFlags flags, int interfaceIndex, string name, string regtype, string domain,
            string host, int port, byte[] txtRecord, DNSServiceRegisterReply callBack)
        {
            ServiceDiscovery sd = Discovery;
            var profile = new ServiceProfile(name, regtype, (ushort)port);
            DomainName hostName = new DomainName(host ?? (Dns.GetHostName() + ".local"));
            foreach (ResourceRecord r in profile.Resources)
            {
                if (r is SRVRecord) ((SRVRecord)r).Target = hostName;
                if (r is AddressRecord) r.Name = hostName;
            }
            profile.HostName = hostName;
            SetTxt(profile, txtRecord);
            sd.Advertise(profile);
            sd.Announce(profile);
            var sref = new ServiceRef { Profile = profile };
            sref.Stop = () => sd.Unadvertise(profile);
            if (callBack != null) callBack(sref, 0, ErrorCode.NoError, name, regtype, "local.");
            return sref;
        }

        static void SetTxt(ServiceProfile profile, byte[] txtRecord)
        {
            foreach (TXTRecord txt in profile.Resources.OfType<TXTRecord>())
                txt.Strings = TxtStrings(txtRecord);
        }

        public static void UpdateRecord(ServiceRef sdRef, RecordRef recordRef, ServiceFlags flags, byte[] rdata, int ttl)
        {
            if (sdRef == null || sdRef.Profile == null) throw new ArgumentException("not a registration", "sdRef");
            SetTxt(sdRef.Profile, rdata);
            Discovery.Announce(sdRef.Profile);
        }

        public static ServiceRef Browse(ServiceFlags flags, int interfaceIndex, string regtype, string domain, DNSServiceBrowseReply callBack)
        {
            ServiceDiscovery sd = Discovery;
            DomainName service = new DomainName(Labels(regtype).Concat(Labels(domain ?? "local")).ToArray());
            string type = string.Join(".", Labels(regtype)) + ".";
            var sref = new ServiceRef();
            EventHandler<ServiceInstanceDiscoveryEventArgs> found = (s, e) =>
            {
                if (e.ServiceInstanceName.Parent() == service)
                    callBack(sref, ServiceFlags.Add, InterfaceIndex(e.RemoteEndPoint), ErrorCode.NoError, e.ServiceInstanceName.Labels[0], type, "local.");
            };
            EventHandler<ServiceInstanceShutdownEventArgs> gone = (s, e) =>
            {
                if (e.ServiceInstanceName.Parent() == service)
                    callBack(sref, 0, InterfaceIndex(e.RemoteEndPoint), ErrorCode.NoError, e.ServiceInstanceName.Labels[0], type, "local.");
            };
            sd.ServiceInstanceDiscovered += found;
            sd.ServiceInstanceShutdown += gone;
            sref.Stop = () => { sd.ServiceInstanceDiscovered -= found; sd.ServiceInstanceShutdown -= gone; };
            sd.QueryServiceInstances(new DomainName(Labels(regtype)));
            return sref;
        }

        public static ServiceRef Resolve(ServiceFlags flags, int interfaceIndex, string name, string regtype, string domain, DNSServiceResolveReply callBack)
        {
            ServiceDiscovery sd = Discovery;
            DomainName instance = new DomainName(new[] { name }.Concat(Labels(regtype)).Concat(Labels(domain ?? "local")).ToArray());
            string escaped = Escape(name) + "." + string.Join(".", Labels(regtype)) + "." + string.Join(".", Labels(domain ?? "local")) + ".";
            var sref = new ServiceRef();
            SRVRecord srv = null;
            TXTRecord txt = null;
            EventHandler<MessageEventArgs> answer = (s, e) =>
            {
                lock (sref)
                {
                    foreach (ResourceRecord r in e.Message.Answers.Concat(e.Message.AdditionalRecords))
                    {
                        if (r.Name != instance) continue;
                        if (r is SRVRecord) srv = (SRVRecord)r;
                        if (r is TXTRecord) txt = (TXTRecord)r;
                    }
                    if (srv == null || txt == null || sref.Stop == null) return;
                    sref.Dispose();
                }
                callBack(sref, 0, InterfaceIndex(e.RemoteEndPoint), ErrorCode.NoError, escaped, srv.Target + ".", srv.Port, TxtBytes(txt.Strings));
            };
            sd.Mdns.AnswerReceived += answer;
            Action ask = () =>
            {
                sd.Mdns.SendQuery(instance, DnsClass.IN, DnsType.SRV);
                sd.Mdns.SendQuery(instance, DnsClass.IN, DnsType.TXT);
            };
            // asked again each second until answered: a responder multicasts a record at most once a second,
            // so a query just after another browser's gets no answer of its own
            var again = new System.Threading.Timer(_ => ask(), null, 1000, 1000);
            sref.Stop = () => { sd.Mdns.AnswerReceived -= answer; again.Dispose(); };
            ask();
            return sref;
        }

        public static ServiceRef QueryRecord(ServiceFlags flags, int interfaceIndex, string fullName, int rrtype, int rrclass, DNSServiceQueryRecordReply callBack)
        {
            ServiceDiscovery sd = Discovery;
            DomainName host = new DomainName(Labels(fullName));
            var sref = new ServiceRef();
            EventHandler<MessageEventArgs> answer = (s, e) =>
            {
                foreach (ResourceRecord r in e.Message.Answers.Concat(e.Message.AdditionalRecords))
                {
                    if (r.Name != host || (int)r.Type != rrtype || (int)r.Class != rrclass) continue;
                    byte[] data = r is AddressRecord ? ((AddressRecord)r).Address.GetAddressBytes() : r.GetData();
                    callBack(sref, 0, interfaceIndex, ErrorCode.NoError, fullName, rrtype, rrclass, data, (int)r.TTL.TotalSeconds);
                }
            };
            sd.Mdns.AnswerReceived += answer;
            sref.Stop = () => sd.Mdns.AnswerReceived -= answer;
            sd.Mdns.SendQuery(host, (DnsClass)rrclass, (DnsType)rrtype);
            return sref;
        }
    }
}
