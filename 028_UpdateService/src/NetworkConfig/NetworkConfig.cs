namespace NetworkConfig
{
    /// <summary>
    /// Handler signature for disk events, which carry a DiskDetectorEventArgs.
    /// </summary>
    public delegate void DiskDetectorEventHandler(object sender, DiskDetectorEventArgs e);

    /// <summary>
    /// This interface should be implemented by all classes that
    /// responds to configuration updates on drive
    /// </summary>
    interface IConfigItem
    {
        /// <summary>
        /// Runs at service start.
        /// </summary>
        bool StartUpCheck();

        /// <summary>
        /// Called with the root path of a newly inserted drive.
        /// </summary>
        int DiskArrived(string DrivePath);
    }
}
