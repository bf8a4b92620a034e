namespace NetworkConfig
{
    /// <summary>
    /// Restarts network adapter drivers so that changed adapter settings apply.
    /// </summary>
    static class NetworkConfigManager
    {
        /// <summary>
        /// Restarts every adapter device whose description starts the given description.
        /// </summary>
        public static void RestartNetAdapterDeviceDriver(string description)
        {
            NetAdapterDeviceClass netDevice = new NetAdapterDeviceClass();
            foreach (Device adapter in netDevice.DevicesByDevice)
            {
                if (description.Length >= adapter.Description.Length &&
                    adapter.Description == description.Substring(0, adapter.Description.Length))
                {
                    adapter.Restart();
                }
            }
        }
    }
}
