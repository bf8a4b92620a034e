namespace NetworkConfig
{
    using System.Collections.Generic;
    using UpdateService;

    /// <summary>
    /// Runs the configuration items at service start and hands every disk that arrives to them
    /// (a USB stick with configuration or a folder for log reports).
    /// </summary>
    class ConfigManager
    {
        private readonly List<IConfigItem> m_Items = new List<IConfigItem>();
        private readonly DiskDetector m_DiskDetector;

        public ConfigManager()
        {
            m_Items.Add(new LogCollectorManager());
            foreach (IConfigItem item in m_Items)
            {
                item.StartUpCheck();
            }
            m_DiskDetector = new DiskDetector();
            m_DiskDetector.DiskArrived += new DiskDetectorEventHandler(OnDiskArrived);
        }

        private void OnDiskArrived(object sender, DiskDetectorEventArgs e)
        {
            foreach (IConfigItem item in m_Items)
            {
                item.DiskArrived(e.Drive);
            }
        }
    }
}
