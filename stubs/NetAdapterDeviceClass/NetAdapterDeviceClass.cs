// Stand-in for the network adapter device-class library (Windows SetupAPI) used by 027, 028 and 019:
// lists the network adapter devices and restarts one. No device driver can be restarted here, so the
// list is empty and Restart does nothing.
using System.Collections.Generic;

/// <summary>
/// The network adapter devices of this machine.
/// </summary>
public class NetAdapterDeviceClass
{
    private readonly List<Device> devices = new List<Device>();

    public List<Device> DevicesByDevice
    {
        get { return devices; }
    }
}

/// <summary>
/// One network adapter device.
/// </summary>
public class Device
{
    public Device(string description)
    {
        Description = description;
    }

    public string Description { get; private set; }

    public void Restart()
    {
    }
}
