namespace RalvoNor
{
    /// <summary>
    /// What an adapter's gateway is (ComputerInfo.GetGatewayType).
    /// </summary>
    public enum GatewayType
    {
        Unknown,
        Manikin,
        AccessPoint,
        Router
    }

    /// <summary>
    /// What a device on the network is (ComputerInfo.GetDeviceType).
    /// </summary>
    public enum DeviceType
    {
        Unknown,
        Manikin,
        Client,
        Other
    }
}
