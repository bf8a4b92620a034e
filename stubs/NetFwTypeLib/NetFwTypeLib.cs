// Stand-in for the Windows Firewall COM types (NetFwTypeLib) used by 018's NetworkTools. The
// firewall manager itself is a COM object ("HNetCfg.FwMgr") that exists only on Windows.
namespace NetFwTypeLib
{
    public enum NET_FW_IP_VERSION_
    {
        NET_FW_IP_VERSION_V4 = 0,
        NET_FW_IP_VERSION_V6 = 1,
        NET_FW_IP_VERSION_ANY = 2
    }

    public enum NET_FW_IP_PROTOCOL_
    {
        NET_FW_IP_PROTOCOL_TCP = 6,
        NET_FW_IP_PROTOCOL_UDP = 17
    }

    public interface INetFwMgr
    {
        void IsPortAllowed(string imageFileName, NET_FW_IP_VERSION_ ipVersion, int portNumber, string localAddress,
            NET_FW_IP_PROTOCOL_ ipProtocol, out object allowed, out object restricted);
    }
}
