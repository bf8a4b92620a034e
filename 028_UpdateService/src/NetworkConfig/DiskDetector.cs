namespace NetworkConfig
{
    using System;
    using System.IO;
    using System.Management;

    class DiskDetector : IDisposable
    {
        private ManagementEventWatcher w = null;

        public DiskDetector()
        {
            // Configure and start listener for inserted disks.
            try
            {
                WqlEventQuery q;
                q = new WqlEventQuery();
                q.EventClassName = "__InstanceOperationEvent";
                q.WithinInterval = new TimeSpan(0, 0, 3);

                q.Condition = @"TargetInstance ISA 'Win32_DiskDriveToDiskPartition' ";

                w = new ManagementEventWatcher(q);
                w.EventArrived += new EventArrivedEventHandler(HandleEventWatcherEvent);
                w.Start();
            }
            catch (Exception e)
            {
                Console.WriteLine("Failed to listen to drive changes" + e.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                if (w != null)
                    w.Stop();

            }
            catch (Exception) { }
        }

        public static string FindDriveForFile(string FileName)
        {
            string drive;
            FileInfo f = null;
            // Get all disk drives in the system
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");
            foreach (ManagementObject queryObj in searcher.Get())
            {
                f = null;
                drive = GetValueInQuotes(queryObj["Dependent"].ToString())+@"/";
                f = new FileInfo(drive + FileName);
                if (f.Exists)
                    return drive;
                
            }
            return ("");
        }

        private static string GetValueInQuotes(String inValue)
        {

            int beg = 0;
            int end = 0;
            beg = inValue.IndexOf("\"") + 1;

            // using beg position, find ending quote and return before it
            // find second occurrence of quote in the string
            end = inValue.IndexOf("\"", beg);
            if (beg >= end)
                return "";
            return inValue.Substring(beg, end - beg);
        }

        public void HandleEventWatcherEvent(object sender, EventArrivedEventArgs e)
        {
            ManagementBaseObject ManObj = e.NewEvent;

            if (ManObj.ClassPath.ClassName == "__InstanceCreationEvent")
            {
                ManObj = (ManagementBaseObject)ManObj["TargetInstance"];
                string dep = ManObj.Properties["Dependent"].Value.ToString();
                
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDiskToPartition");
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (dep.Equals(queryObj.Properties["Antecedent"].Value.ToString()))
                    {
                        string drive = (queryObj["Dependent"].ToString().Split('"'))[1];
                        if (DiskArrived != null)
                            DiskArrived(this, new DiskDetectorEventArgs(drive));
                        break;
                    }
                }
            }
        }
        #region events
        public event DiskDetectorEventHandler DiskArrived;
        #endregion
    }

    public class DiskDetectorEventArgs : EventArgs
    {
        public String Drive;
        public DiskDetectorEventArgs(string aDrive)
        {
            Drive = aDrive;
        }
    }
}
